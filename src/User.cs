namespace TalneZo
{
    /// <summary>
    /// Uživatel ze seznamu uživatelů profilu (řádek "Jméno [kód]"); kód slouží k přihlášení čtečkou.
    /// </summary>
    public class User
    {
        public string Name { get; set; }
        public string Code { get; set; }

        public string GetUserName()
        {
            return Name;
        }
    }
}
