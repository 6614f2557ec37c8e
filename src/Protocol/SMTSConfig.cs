/*
 * Holds the device identifier and name in settable static properties shared across the process.
 */
namespace SMTSProtocol.Core
{
    public static class SMTSConfig
    {
        public static string DeviceIdentifier { get; set; }
        public static string DeviceName { get; set; }
    }
}
