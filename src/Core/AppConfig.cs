namespace SMTSApp.Core
{
    public static class AppConfig
    {
        public static string Name { get; set; }
        public static string UserIdentifier { get; set; }

        // Forgets what an earlier start left; App sets both values anew.
        public static void Initialize()
        {
            Name = null;
            UserIdentifier = null;
        }
    }
}
