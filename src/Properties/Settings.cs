namespace TalneZo.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono uklada nezmenena nastavení s vychozi hodnotou jako prazdna (UpdateServerUrl by po prvnim
            // zavreni programu zustal prazdny); pred ulozenim se jim hodnota nastavi, aby se zapsala
            SettingsSaving += (sender, e) =>
            {
                foreach (global::System.Configuration.SettingsPropertyValue value in PropertyValues)
                {
                    if (value.UsingDefaultValue)
                    {
                        value.PropertyValue = value.PropertyValue;
                    }
                }
            };
        }
    }
}
