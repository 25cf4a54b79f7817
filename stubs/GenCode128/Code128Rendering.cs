/*
 * Stands in for the NuGet package GenCode128 (not served here): a Code 128 encoder that draws the
 * barcode bitmap. Own code written from the Code 128 symbology (ISO/IEC 15417): code sets A, B
 * and C with shifts between them, modulo 103 check character, stop pattern with its final bar.
 * Only the member TalneZo calls: Code128Rendering.MakeBarcodeImage(data, barWeight, addQuietZone).
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GenCode128
{
    public static class Code128Rendering
    {
        // Widths of bar, space, bar, space, bar, space (in modules) of the symbol values 0..105,
        // then the stop pattern 106 with its closing bar (seven elements).
        private static readonly string[] Patterns =
        {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112"
        };

        private const int START_A = 103;
        private const int START_B = 104;
        private const int START_C = 105;
        private const int STOP = 106;
        private const int CODE_A = 101;
        private const int CODE_B = 100;
        private const int CODE_C = 99;
        private const int SHIFT = 98;

        // The quiet zone on each side is ten modules wide, the bar height a quarter of the width
        // but at least fifty pixels.
        private const int QUIET_ZONE_MODULES = 10;
        private const int MIN_HEIGHT = 50;

        /// <summary>
        /// Draws InputData as a Code 128 barcode, black on white. BarWeight is the width of one
        /// module in pixels. Characters outside ASCII 0-127 cannot be encoded and throw.
        /// </summary>
        public static Image MakeBarcodeImage(string InputData, int BarWeight, bool AddQuietZone)
        {
            if (InputData == null)
                throw new ArgumentNullException(nameof(InputData));
            if (BarWeight < 1)
                throw new ArgumentOutOfRangeException(nameof(BarWeight), "Šířka modulu musí být aspoň 1.");

            List<int> codes = Encode(InputData);

            int modules = 0;
            foreach (int code in codes)
                foreach (char w in Patterns[code])
                    modules += w - '0';
            int quiet = AddQuietZone ? QUIET_ZONE_MODULES : 0;
            int width = (modules + 2 * quiet) * BarWeight;
            int height = Math.Max(MIN_HEIGHT, width / 4);

            Bitmap bitmap = new Bitmap(width, height);
            bitmap.SetResolution(96, 96); // the screen resolution a new Bitmap has on Windows (libgdiplus leaves 0)
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                int x = quiet * BarWeight;
                foreach (int code in codes)
                {
                    string pattern = Patterns[code];
                    for (int i = 0; i < pattern.Length; i++)
                    {
                        int w = (pattern[i] - '0') * BarWeight;
                        // Even positions are bars, odd positions spaces.
                        if (i % 2 == 0)
                            g.FillRectangle(Brushes.Black, x, 0, w, height);
                        x += w;
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Symbol values of the whole barcode: start, data (with code set changes), check, stop.
        /// Runs of four or more digits go to code set C; otherwise B, or A for control characters.
        /// </summary>
        internal static List<int> Encode(string data)
        {
            foreach (char c in data)
            {
                if (c > 127)
                    throw new ArgumentException("Znak '" + c + "' nelze zakódovat v Code 128.", nameof(data));
            }

            List<int> codes = new List<int>();
            int set = 0; // 'A', 'B' nebo 'C'
            int pos = 0;
            while (pos < data.Length)
            {
                int digits = DigitRun(data, pos);
                bool useC = set == 'C' ? digits >= 2 : (digits >= 4 || (digits == data.Length && digits >= 2));

                if (useC)
                {
                    // An odd run leaves its first digit to set A/B when starting the run, so C
                    // always takes pairs.
                    if (digits % 2 == 1 && set != 'C')
                    {
                        int newSet = NeedsA(data[pos]) ? 'A' : 'B';
                        SwitchTo(codes, ref set, newSet);
                        codes.Add(ValueInSet(data[pos], set));
                        pos++;
                        digits--;
                    }
                    SwitchTo(codes, ref set, 'C');
                    while (digits >= 2)
                    {
                        codes.Add((data[pos] - '0') * 10 + (data[pos + 1] - '0'));
                        pos += 2;
                        digits -= 2;
                    }
                    continue;
                }

                char ch = data[pos];
                if (set == 'A' || set == 'B')
                {
                    bool fits = set == 'A' ? !NeedsB(ch) : !NeedsA(ch);
                    if (!fits)
                    {
                        // A single character of the other set is shifted; a longer stretch
                        // changes the code set.
                        int next = pos + 1 < data.Length ? data[pos + 1] : -1;
                        bool nextFits = next >= 0 && (set == 'A' ? !NeedsB((char)next) : !NeedsA((char)next));
                        if (nextFits)
                        {
                            codes.Add(SHIFT);
                            codes.Add(ValueInSet(ch, set == 'A' ? 'B' : 'A'));
                            pos++;
                            continue;
                        }
                        SwitchTo(codes, ref set, set == 'A' ? 'B' : 'A');
                    }
                }
                else
                {
                    SwitchTo(codes, ref set, NeedsA(ch) ? 'A' : 'B');
                }
                codes.Add(ValueInSet(ch, set));
                pos++;
            }

            if (codes.Count == 0)
                codes.Add(START_B);

            int checksum = codes[0];
            for (int i = 1; i < codes.Count; i++)
                checksum += codes[i] * i;
            codes.Add(checksum % 103);
            codes.Add(STOP);
            return codes;
        }

        private static void SwitchTo(List<int> codes, ref int set, int newSet)
        {
            if (set == newSet)
                return;
            if (codes.Count == 0)
                codes.Add(newSet == 'A' ? START_A : newSet == 'B' ? START_B : START_C);
            else
                codes.Add(newSet == 'A' ? CODE_A : newSet == 'B' ? CODE_B : CODE_C);
            set = newSet;
        }

        private static int DigitRun(string data, int pos)
        {
            int n = 0;
            while (pos + n < data.Length && data[pos + n] >= '0' && data[pos + n] <= '9')
                n++;
            return n;
        }

        // Control characters exist only in set A, lower case letters and a few signs only in B.
        private static bool NeedsA(char c) => c < 32;
        private static bool NeedsB(char c) => c >= 96;

        private static int ValueInSet(char c, int set)
        {
            if (set == 'A')
                return c < 32 ? c + 64 : c - 32;
            return c - 32;
        }
    }
}
