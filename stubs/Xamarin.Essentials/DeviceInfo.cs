// Stands in for the device side of Xamarin.Essentials, which only a phone has.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Name => Environment.MachineName;
    }
}
