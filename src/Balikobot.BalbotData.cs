using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace TalneZo
{
    public partial class Balikobot
    {
        public async Task<Dictionary<String, object>> GetBalbotData(List<string> shippers, bool WithBranches, bool WithManipulationUnits, string OutputFilePath = null)
        {
            Dictionary<string, object> ret = new Dictionary<string, object>();
            List<string> errors = new List<string>();
            List<string> SHIPPERS = new List<string>();
            if (shippers?.Count > 0)
            {
                // The intersection keeps the caller's order and drops duplicates and unknown
                // names, so an all-unknown list processes nothing.
                SHIPPERS = shippers.Intersect(SHIPPERS_AVAILABLE).ToList();
            }
            else
            {
                SHIPPERS = SHIPPERS_AVAILABLE;
            }

            // Při OutputFilePath se každý dopravce zapisuje zvlášť do dočasného souboru a
            // po každém se spustí garbage collector (pokud je překročen práh). Tím je v paměti
            // vždy uložen jen jeden dopravce najednou – ne celý slovník všech dopravců.
            if (!string.IsNullOrEmpty(OutputFilePath))
            {
                string tempDir = Path.Combine(Path.GetTempPath(), "TalralioCiselnikTmp_" + System.Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(tempDir);
                try
                {
                    List<(string name, string tempFile)> shipperTempFiles = new List<(string, string)>();
                    long PametPoUklidu = GC.GetTotalMemory(false);

                    foreach (string shipper in SHIPPERS)
                    {
                        (var shipperData, var currErr) = await GetBalbotDataOneShipper(shipper, WithBranches, WithManipulationUnits);
                        errors.AddRange(currErr);

                        // The shipper name becomes the file name directly, so two equal names in
                        // the list would overwrite one temp file and be merged twice.
                        string tempFile = Path.Combine(tempDir, shipper + ".json");
                        using (System.IO.TextWriter tw = System.IO.File.CreateText(tempFile))
                        {
                            JsonSerializer tempSerializer = new JsonSerializer();
                            tempSerializer.Serialize(tw, shipperData);
                        }
                        shipperTempFiles.Add((shipper, tempFile));
                        // Clearing the local only drops this method's reference; whatever the
                        // serializer produced is already on disk, so the memory check below can
                        // see the shipper's data become collectable.
                        shipperData = null;

                        long PametPoDopravci = GC.GetTotalMemory(false);
                        // A forced collection runs only after memory has grown past the threshold
                        // since the last one, so small shippers never trigger a full collection
                        // each.
                        if ((PametPoDopravci - PametPoUklidu) > PRAH_UKLIDU_PRI_STAHOVANI)
                        {
                            GC.Collect();
                            // The baseline is reset after collecting, so the next shipper is
                            // measured against the cleaned-up level rather than the starting one.
                            PametPoUklidu = GC.GetTotalMemory(false);
                        }
                    }

                    // Streamované sloučení všech dopravců do jednoho cílového souboru
                    MergeShipperTempFilesToOutput(shipperTempFiles, OutputFilePath);
                }
                finally
                {
                    // Cleanup failures are swallowed so that a locked temp file cannot hide the
                    // real exception or the result.
                    try { Directory.Delete(tempDir, true); } catch (Exception) { }
                }
                // In file mode the caller gets only a success flag; the data itself lives in the
                // output file.
                ret["data"] = true;
                ret["errors"] = errors;
                return ret;
            }

            // Standardní režim: evaluace do paměti
            Dictionary<string, Shipper> data = new Dictionary<string, Shipper>();
            foreach (string shipper in SHIPPERS)
            {
                List<string> currErr = new List<string>();
                (data[shipper], currErr) = await GetBalbotDataOneShipper(shipper, WithBranches, WithManipulationUnits);
                errors.AddRange(currErr);
            }
            ret["data"] = data;
            ret["errors"] = errors;
            return ret;
        }

        /// <summary>
        /// Slouží ke streamovanému spojení číselníků dopravců z dočasných souborů do jednoho JSON souboru.
        /// Každý dočasný soubor obsahuje jeden JSON objekt dopravce, který se zapíše jako hodnota
        /// vlastnosti pojmenované podle dopravce.
        /// </summary>
        private void MergeShipperTempFilesToOutput(List<(string name, string tempFile)> shipperTempFiles, string outputFilePath)
        {
            using (TextWriter finalWriter = File.CreateText(outputFilePath))
            using (JsonTextWriter writer = new JsonTextWriter(finalWriter))
            {
                writer.WriteStartObject();
                foreach (var item in shipperTempFiles)
                {
                    // Property names come in list order, so the output keeps the order of the
                    // shipper list; an empty list yields an empty JSON object.
                    writer.WritePropertyName(item.name);
                    using (TextReader tempReader = File.OpenText(item.tempFile))
                    using (JsonTextReader jsonReader = new JsonTextReader(tempReader))
                    {
                        // Do cílového proudu zabuduje token objektu ({ ... }) bez nutného deserializování obrovských slovníků
                        jsonReader.Read();
                        writer.WriteToken(jsonReader, writeChildren: true);
                    }
                }
                writer.WriteEndObject();
            }
        }
    }
}
