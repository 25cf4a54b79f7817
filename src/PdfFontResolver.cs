/*
 * Finds TrueType fonts for PDFsharp where it has no fonts of its own to use (Mono on Linux): the
 * requested family if a file of that name is installed, otherwise a font of the same kind
 * (serif, sans, monospace) from Liberation, DejaVu or FreeFont under the usual font folders,
 * otherwise any installed TTF. A missing bold or italic face is simulated from the regular one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace TalneZo
{
    public class PdfFontResolver : IFontResolver
    {
        /// <summary>
        /// Fallback families of each kind, tried in array order after the requested family. Each is
        /// a lowercase file stem without a style suffix.
        /// </summary>
        private static readonly string[] SerifoveRodiny = { "liberationserif", "dejavuserif", "freeserif" };
        private static readonly string[] BezpatkoveRodiny = { "liberationsans", "dejavusans", "freesans" };
        private static readonly string[] NeproporcionalniRodiny = { "liberationmono", "dejavusansmono", "freemono" };

        // jméno souboru bez přípony malými písmeny -> cesta
        private readonly Dictionary<string, string> _soubory = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Scans the folders once, at construction; later lookups only read _soubory. Folders are
        /// read in the listed order and the first file found for a stem wins, so a system font
        /// hides a same-named one in a user folder. An empty result from GetFolderPath is filtered
        /// out.
        /// </summary>
        public PdfFontResolver()
        {
            string[] adresare =
            {
                "/usr/share/fonts",
                "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "fonts"),
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts)
            };
            foreach (string adresar in adresare.Where(a => !string.IsNullOrEmpty(a) && Directory.Exists(a)))
            {
                // An exception while enumerating stops that folder only. Entries already added are
                // kept, and the scan goes on with the next folder.
                try
                {
                    // Only .ttf files are taken, with the extension matched regardless of case.
                    foreach (string soubor in Directory.EnumerateFiles(adresar, "*.*", SearchOption.AllDirectories)
                        .Where(f => f.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase)))
                    {
                        string jmeno = Path.GetFileNameWithoutExtension(soubor).ToLowerInvariant();
                        if (!_soubory.ContainsKey(jmeno))
                            _soubory[jmeno] = soubor;
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// For each candidate family, an exact styled file is tried first. Failing that, its
        /// regular file is returned with bold or italic flags so that PDFsharp simulates the style.
        /// Example: "Arial" bold checks "arial-bold", "arialbold", "arialbd", "arialb", and then
        /// "arial-regular", "arial" with simulation.
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            foreach (string rodina in Rodiny(familyName))
            {
                string jmeno = Varianty(rodina, isBold, isItalic).FirstOrDefault(v => _soubory.ContainsKey(v));
                if (jmeno != null)
                    return new FontResolverInfo(jmeno);
                if (isBold || isItalic)
                {
                    jmeno = Varianty(rodina, false, false).FirstOrDefault(v => _soubory.ContainsKey(v));
                    if (jmeno != null)
                        return new FontResolverInfo(jmeno, isBold, isItalic);
                }
            }
            // When nothing matches, the first stem in ordinal order is used, so the choice is
            // stable between runs. With no fonts found at all, the result is null.
            string nejaky = _soubory.Keys.OrderBy(k => k, StringComparer.Ordinal).FirstOrDefault();
            return nejaky == null ? null : new FontResolverInfo(nejaky, isBold, isItalic);
        }

        /// <summary>
        /// faceName is a stem passed to FontResolverInfo above, so it is a key of _soubory; unknown
        /// names give null. The file is read from disk on every call.
        /// </summary>
        public byte[] GetFont(string faceName)
        {
            return _soubory.TryGetValue(faceName, out string cesta) ? File.ReadAllBytes(cesta) : null;
        }

        /// <summary>
        /// The family itself (without spaces, and its first word, e.g. "times" for the Windows
        /// file names), then the replacement families of its kind.
        /// </summary>
        private static IEnumerable<string> Rodiny(string familyName)
        {
            // A null or blank family yields no names of its own, and with no keyword matching it
            // falls to the sans list.
            string nazev = (familyName ?? "").Trim().ToLowerInvariant();
            if (nazev.Length > 0)
            {
                yield return nazev.Replace(" ", "");
                // "Times New Roman" yields "timesnewroman", then "times"; a one-word name is
                // yielded once.
                string prvniSlovo = nazev.Split(' ')[0];
                if (prvniSlovo != nazev.Replace(" ", ""))
                    yield return prvniSlovo;
            }

            string[] nahradni;
            // The checks run sans, then mono, then serif. "DejaVu Sans Mono" contains "sans" and
            // so gets the sans list, and "Microsoft Sans Serif" does too. Unrecognised names
            // default to sans.
            if (nazev.Contains("sans") || nazev.Contains("arial") || nazev.Contains("helvetica") || nazev.Contains("verdana") || nazev.Contains("segoe") || nazev.Contains("tahoma") || nazev.Contains("calibri"))
                nahradni = BezpatkoveRodiny;
            else if (nazev.Contains("mono") || nazev.Contains("courier") || nazev.Contains("consol"))
                nahradni = NeproporcionalniRodiny;
            else if (nazev.Contains("serif") || nazev.Contains("times") || nazev.Contains("georgia") || nazev.Contains("cambria") || nazev.Contains("garamond"))
                nahradni = SerifoveRodiny;
            else
                nahradni = BezpatkoveRodiny;
            foreach (string rodina in nahradni)
                yield return rodina;
        }

        private static IEnumerable<string> Varianty(string rodina, bool tucne, bool kurziva)
        {
            string[] pripony;
            // Suffixes are appended straight to the stem, e.g. "dejavusans" + "-bold". The empty
            // suffix in the regular case lets a bare stem such as "arial" match.
            if (tucne && kurziva)
                pripony = new[] { "-bolditalic", "-boldoblique", "bolditalic", "boldoblique", "bi", "z" };
            else if (tucne)
                pripony = new[] { "-bold", "bold", "bd", "b" };
            else if (kurziva)
                pripony = new[] { "-italic", "-oblique", "italic", "oblique", "i" };
            else
                pripony = new[] { "-regular", "", "regular", "-book" };
            return pripony.Select(p => rodina + p);
        }
    }
}
