/*
 * Each test launches App through the Phone stub against its own temporary properties file. One
 * test checks the type of the main page and the style of its first tab; the other checks that the
 * identifier made at first start survives a sleep and a relaunch on the same file.
 */
using System;
using System.IO;
using SMTSApp.Stubs;
using SMTSProtocol.Core;
using Xamarin.Forms;
using Xunit;

namespace SMTSApp.Tests
{
    public class AppTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts with no saved properties.
        /// </summary>
        readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        App Launch()
        {
            Phone.Init(file);
            var app = new App();
            app.SendStart();
            return app;
        }

        [Fact]
        public void StartOpensTabsPageInAppStyles()
        {
            var page = Assert.IsType<TabsPage>(Launch().MainPage);
            var frame = Assert.IsType<Frame>(((ContentPage)page.Children[0]).Content);
            Assert.Equal(Color.FromHex("#F2F1F6"), frame.BackgroundColor);
            Assert.Equal(5f, frame.CornerRadius);
        }

        [Fact]
        public void IdentityIsMadeOnceAndKept()
        {
            var app = Launch();
            var identifier = SMTSConfig.DeviceIdentifier;
            // Any value that parses as a GUID passes here; the exact value is checked only after
            // the relaunch.
            Assert.True(Guid.TryParse(identifier, out _));
            Assert.Equal(Environment.MachineName, SMTSConfig.DeviceName);

            app.Properties["Name"] = "";
            app.SendSleep();
            Launch();
            Assert.Equal(identifier, SMTSConfig.DeviceIdentifier);
            Assert.Equal(Environment.MachineName, SMTSConfig.DeviceName);
        }
    }
}
