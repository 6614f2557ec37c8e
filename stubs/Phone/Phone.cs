// Stands in for the phone: its platform code sets up Xamarin.Forms, launches App and sends it to sleep.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using SMTSProtocol.Core;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SMTSApp.Stubs
{
    public static class Phone
    {
        public static void Main(string[] args)
        {
            Init(args.Length > 0 ? args[0] : "properties.xml");
            var app = new App();
            app.SendStart();
            var page = (TabbedPage)app.MainPage;
            Console.WriteLine($"{page.GetType().Name}: {string.Join(", ", page.Children.Select(p => p.Title))}");
            Console.WriteLine($"{SMTSConfig.DeviceName} {SMTSConfig.DeviceIdentifier}");
            app.SendSleep();
        }

        public static void Init(string propertiesFile)
        {
            Device.PlatformServices = DispatchProxy.Create<IPlatformServices, Services>();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new Resources());
            DependencyService.RegisterSingleton<IDeserializer>(new PropertiesFile(propertiesFile));
        }

        // Answers the members App reaches; the others are never called here.
        public class Services : DispatchProxy
        {
            /// <summary>
            /// Every member other than these four throws NotSupportedException, where real platform
            /// services implement them all; the theme is always Light and the platform always
            /// Android rather than what the device reports.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
            {
                "get_IsInvokeRequired" => false,
                "get_RequestedTheme" => OSAppTheme.Light,
                "get_RuntimePlatform" => Device.Android,
                "GetAssemblies" => AppDomain.CurrentDomain.GetAssemblies(),
                _ => throw new NotSupportedException(method.Name),
            };
        }

        class Resources : ISystemResourcesProvider
        {
            /// <summary>
            /// Returns an empty dictionary, where a real platform supplies its system styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        // Keeps Application.Properties in a file, as the phone keeps them between launches.
        class PropertiesFile(string path) : IDeserializer
        {
            readonly DataContractSerializer serializer = new(typeof(Dictionary<string, object>));

            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                if (!File.Exists(path))
                    return Task.FromResult<IDictionary<string, object>>(null);
                using var stream = File.OpenRead(path);
                return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(stream));
            }

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                using var stream = File.Create(path);
                serializer.WriteObject(stream, new Dictionary<string, object>(properties));
                return Task.CompletedTask;
            }
        }
    }
}
