namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Key name for values of the local computer settings (SettingsLocal) kept with SimplerAESMongo.
        /// </summary>
        public const string SETTINGS_LOCAL_MONGO_KEY_NAME = "SettingsLocal";

        public static string EncryptStringMongo(string str)
        {
            return EncryptStringMongo(str, SETTINGS_LOCAL_MONGO_KEY_NAME);
        }

        public static string DecryptStringMongo(string str)
        {
            return DecryptStringMongo(str, SETTINGS_LOCAL_MONGO_KEY_NAME);
        }
    }
}
