/*
 * Prepares the app's identity when it is constructed. It reads the saved display name and user
 * identifier from the persistent Application.Properties store, and creates and saves defaults for
 * any that are missing. It then copies both values into AppConfig and SMTSConfig and builds the
 * tabbed main page. The lifecycle overrides are empty.
 */
using SMTSApp.Core;
using SMTSProtocol.Core;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace SMTSApp
{
    public partial class App : Application
    {
        public App()
        {
            AppConfig.Initialize();

            Application.Current.Properties.TryGetValue("Name", out var name);
            Application.Current.Properties.TryGetValue("UserIdentifier", out var userIdentifier);

            // A missing key leaves userIdentifier null, and a non-string value also counts as
            // empty, so a new GUID replaces it and is stored under the same key for later
            // launches.
            if(string.IsNullOrEmpty(userIdentifier as string))
            {
                userIdentifier = Guid.NewGuid().ToString();
                Application.Current.Properties["UserIdentifier"] = userIdentifier;
            }

            if(string.IsNullOrEmpty(name as string))
            {
                name = DeviceInfo.Name ?? "Unknown";
                Application.Current.Properties["Name"] = name;
            }

            AppConfig.Name = name as string;
            AppConfig.UserIdentifier = userIdentifier as string;


            // The protocol layer uses the persisted user identifier as its device identifier, so
            // both stay stable across restarts.
            SMTSConfig.DeviceIdentifier = AppConfig.UserIdentifier;
            SMTSConfig.DeviceName = AppConfig.Name;

            InitializeComponent();

            MainPage = new TabsPage();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
