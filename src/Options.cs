/*
 * Declares the command-line options that the CommandLineParser library fills from the program's
 * arguments, binding each property to a short and a long switch through its Option attribute.
 * Parsing fails if typ, id or zdroj is missing.
 */
using CommandLine;

namespace TalneZo
{
    public class Options
    {
        /// <summary>
        /// The help text names FA, OBJ and SKPV, but nothing here limits the value to them, so any
        /// string is accepted.
        /// </summary>
        [Option('t', "typ", Required = true, HelpText = "Typ agendy: FA, OBJ, SKPV.")]
        public string Typ { get; set; }

        [Option('i', "id", Required = true, HelpText = "ID dokladu.")]
        public string Id { get; set; }

        /// <summary>
        /// Optional string options like this one stay null when omitted.
        /// </summary>
        [Option('p', "profil", Required = false, HelpText = "Název profilu.")]
        public string Profil { get; set; }

        [Option('c', "terminal", Required = false, HelpText = "Číslo terminálu.")]
        public string Terminal { get; set; }

        /// <summary>
        /// A bool option acts as a flag: giving the switch sets true, and leaving it out keeps
        /// false.
        /// </summary>
        [Option('x', "zavritPriChybe", Required = false, Default = false, HelpText = "Zavřít při chybě. Pokud není parametr uvedený, tak při chybě zůstává aplikace otevřená.")]
        public bool ZavritPriChybe { get; set; }

        [Option('l', "log", Required = false, HelpText = "Výstupní log.")]
        public string Log { get; set; }

        [Option('z', "zdroj", Required = true, HelpText = "Zdroj volání přes příkazovou řádku.")]
        public string Zdroj { get; set; }

        [Option('n', "number", Required = false, HelpText = "Číslo dokladu (Dativery).")]
        public string Number { get; set; }

        /// <summary>
        /// No Default is set, so an omitted switch leaves 0.
        /// </summary>
        [Option('b', "pocetBaliku", Required = false, HelpText = "Počet balíků (Dativery).")]
        public int PocetBaliku { get; set; }
    }
}
