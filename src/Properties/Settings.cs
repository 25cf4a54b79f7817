namespace TalneZo.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono uklada nezmenena nastaveni s vychozi hodnotou jako prazdna (UpdateServerUrl by po prvnim
            // zavreni programu zustal prazdny); pred ulozenim se jim hodnota nastavi, aby se zapsala
            SettingsSaving += (sender, e) =>
            {
                foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues)
                {
                    object hodnota = value.PropertyValue; // i dosud nectena nastaveni se tim nactou
                    if (value.UsingDefaultValue)
                    {
                        value.PropertyValue = hodnota;
                    }
                }
            };
        }
    }
}
