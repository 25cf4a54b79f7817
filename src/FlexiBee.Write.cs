/*
 * Writes shipment results, error notes and document states back to FlexiBee records and returns an
 * error text that is empty when nothing went wrong. Each public write method follows the same
 * sequence: fetch only the fields it needs plus "zamekK" for the record, call UnlockIfNeccessary
 * with that lock value, build a nested dictionary keyed by the agenda, post it with
 * MakeSaveRequest, and finally call LockIfNeccessary with the same lock value. The agenda
 * (evidence) comes from GetEvidenceBasedOnDbType, so one method serves several document types.
 * UpdatePopisWithError is the text helper that WriteErrorToFlexi uses to rewrite "popis".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace TalneZo
{
    public partial class FlexiBee
    {
        #region "Write to FlexiBee"

        /// <summary>
        /// Returns an error message, or an empty string when the write went through and the lock
        /// was restored. When delete is true, a label is removed from "stitky"; otherwise LabelId
        /// is written as the label.
        /// </summary>
        public async Task<string> WritePackageDataToFlexiBee(string PackagesNumbers, string TrackUrls, string LabelId, string TextStatus, DateTime StatusDate, DateTime DeliveredDate, Db.DbType dbType
               , string FBCompany, int FlexiBeeItemId, bool delete, List<RecordItem>? ListOfCheckedItemsWithSarze, string UserName, bool IsIntercut)
        {
            // An unchecked option on the main form returns the same empty string as a successful
            // write, so callers cannot tell a skipped write from a completed one.
            if (!Program.frm1.ChkFlexiBeeWriteData.Checked)
            {
                return "";
            }

            if (!License.IsAllowedWriteDataToOtherSystems())
            {
                return "Pro tuto funkci nemáte zakoupenou licenci. Prosím kontaktujte mě na info@vendor.example pro další informace.";
            }

            string err = "";
            string ActualLock = "";
            string ActualDoprava = "";
            string ActualStitky = "";
            string agenda = GetEvidenceBasedOnDbType(dbType);
            string url = PrepareUrlWithParameters(FBCompany, agenda, "id=" + FlexiBeeItemId.ToString());
            // "stitky" is fetched only for delete, because only that branch needs the current
            // labels.
            List<string> list = new List<string> { "zamekK", "doprava" };
            if (delete)
            {
                list.Add("stitky");
            }
            var queryParams = PrepareQueryParams(list, agenda);
            // If the GET returns null or the item is missing, the current values stay empty
            // strings and the write still goes ahead with them.
            JObject? result = await MakeGetRequest(url, queryParams);
            if (result != null)
            {
                JObject? ItemData = GetItemFromFlexiBeeResponse(result, FlexiBeeItemId, agenda);
                if (ItemData != null)
                {
                    if (ItemData["zamekK"] != null)
                    {
                        ActualLock = ItemData["zamekK"].ToString();
                    }
                    if (ItemData["doprava"] != null)
                    {
                        ActualDoprava = ItemData["doprava"].ToString();
                    }
                    if (ItemData["stitky"] != null)
                    {
                        ActualStitky = ItemData["stitky"].ToString();
                    }
                }
            }

            if (delete)
            {
                if (!String.IsNullOrEmpty(ActualStitky))
                {
                    // Splitting on ',' and trimming turns "A, B, C" into ["A","B","C"], so
                    // matching against label keys ignores the spaces.
                    List<string>? arrStitky = ActualStitky.Split(',')?.Select(p => p?.Trim())?.ToList();
                    if ((arrStitky != null) && (arrStitky.Count() > 0))
                    {
                        // Merges both label sets into one lookup; a key present in both sets would
                        // make ToDictionary throw.
                        Dictionary<string, string> ArrOfAllLabels = ArrOfTalralioLabels.Concat(ArrOfTalralioLabelsV2).ToDictionary(s => s.Key, s => s.Value);
                        foreach (KeyValuePair<string, string> pair in ArrOfAllLabels)
                        {
                            // Only the first label key found in the merged dictionary's order is
                            // removed, and then the loop stops. For example, "A, B, C" with B a
                            // known key becomes "A, C". If no key matches, ActualStitky keeps its
                            // original text.
                            if (arrStitky.Contains(pair.Key))
                            {
                                arrStitky.Remove(pair.Key);
                                ActualStitky = String.Join(", ", arrStitky.ToArray());
                                break;
                            }
                        }
                    }
                }
            }
            await UnlockIfNeccessary(dbType, FBCompany, FlexiBeeItemId, ActualLock);
            // The new "doprava" text is derived from the text read above, so the package data is
            // merged into the existing content rather than replacing it.
            string newdoprava = Functions.UpdateTextWithPackageData(ActualDoprava, PackagesNumbers, TrackUrls, TextStatus, StatusDate, DeliveredDate);

            Dictionary<string, dynamic> data = new Dictionary<string, dynamic>
            {
                [agenda] = new Dictionary<string, object>
                {
                    ["id"] = FlexiBeeItemId.ToString(),
                    ["doprava"] = newdoprava,
                    ["stitky"] = LabelId
                }
            };
            // In delete mode the initial LabelId is overwritten: "stitky@removeAll" is sent
            // together with the remaining labels. In normal mode LabelId is written.
            if (delete)
            {
                data[agenda]["stitky@removeAll"] = "true";
                data[agenda]["stitky"] = ActualStitky;
            }
            else data[agenda]["stitky"] = LabelId;

            if (IsIntercut)
            {
                // "cisSml" receives the user name only for intercut writes.
                data[agenda]["cisSml"] = UserName;
            }
            // The two item branches are exclusive. When IsMojeMana is true, only received orders
            // get serial numbers, in "poznam". Otherwise only issued invoices get them, in
            // "sarze".
            if (Functions.IsMojeMana(Program.frm1.TxtBbApiName.Text))
            {
                if (agenda == FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA)
                {
                    if ((ListOfCheckedItemsWithSarze != null) && (ListOfCheckedItemsWithSarze.Count() > 0))
                    {
                        // data[agenda] is dynamic, so this indexer stores a new list on the inner
                        // dictionary. Items with an empty CheckedSerialNumber are skipped, which
                        // means an empty list can still be sent.
                        data[agenda][POLOZKY_OBCH_DOKLADU] = new List<Dictionary<string, string>>();
                        foreach (RecordItem Zaznam in ListOfCheckedItemsWithSarze)
                        {
                            if (!String.IsNullOrEmpty(Zaznam.CheckedSerialNumber))
                            {
                                data[agenda][POLOZKY_OBCH_DOKLADU].Add(new Dictionary<string, string> { ["id"] = Zaznam.Id.ToString(), ["poznam"] = Zaznam.CheckedSerialNumber });
                            }
                        }
                    }
                }
            }
            else if (agenda == FLEXIBEE_EVIDENCE_FAKTURA_VYDANA)
            {
                if ((ListOfCheckedItemsWithSarze != null) && (ListOfCheckedItemsWithSarze.Count() > 0))
                {
                    data[agenda][POLOZKY_FAKTURY] = new List<Dictionary<string, string>>();
                    foreach (RecordItem Zaznam in ListOfCheckedItemsWithSarze)
                    {
                        if (!String.IsNullOrEmpty(Zaznam.CheckedSerialNumber))
                        {
                            data[agenda][POLOZKY_FAKTURY].Add(new Dictionary<string, string> { ["id"] = Zaznam.Id.ToString(), ["sarze"] = Zaznam.CheckedSerialNumber });
                        }
                    }
                }
            }

            // Only the save is wrapped; its exception message becomes the result so that the
            // relock below always runs.
            try
            {
                JObject jsonData = PreparePostData(data);
                await MakeSaveRequest(PrepareUrlWithParameters(FBCompany, agenda, "id=" + FlexiBeeItemId.ToString()), jsonData);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            // A failed relock appends DOKLAD_ZUSTAL_ODEMCENY to any save error, separated by a
            // space.
            if (!await LockIfNeccessary(dbType, FBCompany, FlexiBeeItemId, ActualLock))
            {
                err = err + (String.IsNullOrEmpty(err) ? "" : " ") + DOKLAD_ZUSTAL_ODEMCENY;
            }
            return err;

        }
        #endregion


        /// <summary>
        /// Stores ErrorText as a marker inside the record's "popis" and returns an error message,
        /// or an empty string on success.
        /// </summary>
        public async Task<string> WriteErrorToFlexi(string ErrorText, Db.DbType dbType, string FBCompany, int FlexiBeeItemId)
        {
            string err = "";
            string ActualLock = "";
            string ActualPopis = "";
            string agenda = GetEvidenceBasedOnDbType(dbType);
            string url = PrepareUrlWithParameters(FBCompany, agenda, "id=" + FlexiBeeItemId.ToString());
            List<string> list = new List<string> { "zamekK", "popis" };
            var queryParams = PrepareQueryParams(list, agenda);
            JObject? result = await MakeGetRequest(url, queryParams);
            if (result != null)
            {
                JObject? ItemData = GetItemFromFlexiBeeResponse(result, FlexiBeeItemId, agenda);
                if (ItemData != null)
                {
                    if (ItemData["zamekK"] != null)
                    {
                        ActualLock = ItemData["zamekK"].ToString();
                    }
                    if (ItemData["popis"] != null)
                    {
                        ActualPopis = ItemData["popis"].ToString();
                    }
                }
            }
            await UnlockIfNeccessary(dbType, FBCompany, FlexiBeeItemId, ActualLock);

            // The new "popis" is derived from the text read above, so any earlier marker is
            // replaced instead of duplicated.
            string newpopis = UpdatePopisWithError(ActualPopis, ErrorText);

            Dictionary<string, dynamic> data = new Dictionary<string, dynamic>
            {
                [agenda] = new Dictionary<string, object>
                {
                    ["id"] = FlexiBeeItemId.ToString(),
                    ["popis"] = newpopis
                }
            };
            // The state is set to CHYBA only for a non-empty error. An empty ErrorText still
            // rewrites "popis", which removes the old marker.
            if (!String.IsNullOrEmpty(ErrorText))
            {
                data[agenda]["stavDoklObch"] = "code:CHYBA";
            }
            try
            {
                JObject jsonData = PreparePostData(data);
                await MakeSaveRequest(PrepareUrlWithParameters(FBCompany, agenda, "id=" + FlexiBeeItemId.ToString()), jsonData);
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            if (!await LockIfNeccessary(dbType, FBCompany, FlexiBeeItemId, ActualLock))
            {
                err = err + (String.IsNullOrEmpty(err) ? "" : " ") + DOKLAD_ZUSTAL_ODEMCENY;
            }
            return err;
        }

        /// <summary>
        /// An empty stav makes no request at all and returns an empty string.
        /// </summary>
        public async Task<string> WriteStavObjToFlexi(string stav, Db.DbType dbType, string FBCompany, int FlexiBeeItemId)
        {
            string err = "";
            string ActualLock = "";
            if (!String.IsNullOrEmpty(stav))
            {
                string agenda = GetEvidenceBasedOnDbType(dbType);
                string url = PrepareUrlWithParameters(FBCompany, agenda, "id=" + FlexiBeeItemId.ToString());
                List<string> list = new List<string> { "zamekK" };
                var queryParams = PrepareQueryParams(list, agenda);
                JObject? result = await MakeGetRequest(url, queryParams);
                if (result != null)
                {
                    JObject? ItemData = GetItemFromFlexiBeeResponse(result, FlexiBeeItemId, agenda);
                    if (ItemData != null)
                    {
                        if (ItemData["zamekK"] != null)
                        {
                            ActualLock = ItemData["zamekK"].ToString();
                        }
                    }
                }
                await UnlockIfNeccessary(dbType, FBCompany, FlexiBeeItemId, ActualLock);

                Dictionary<string, dynamic> data = new Dictionary<string, dynamic>
                {
                    [agenda] = new Dictionary<string, object>
                    {
                        ["id"] = FlexiBeeItemId.ToString(),
                        ["stavDoklObch"] = "code:" + stav
                    }
                };
                try
                {
                    JObject jsonData = PreparePostData(data);
                    await MakeSaveRequest(PrepareUrlWithParameters(FBCompany, agenda, "id=" + FlexiBeeItemId.ToString()), jsonData);
                }
                catch (Exception ex)
                {
                    err = ex.Message;
                }
                if (!await LockIfNeccessary(dbType, FBCompany, FlexiBeeItemId, ActualLock))
                {
                    err = err + (String.IsNullOrEmpty(err) ? "" : " ") + DOKLAD_ZUSTAL_ODEMCENY;
                }
            }
            return err;
        }



        /// <summary>
        /// Replaces the "chyba_balikobot:...;" marker in Text with one for Error and keeps the rest
        /// of the text. A null Text is treated as empty.
        /// </summary>
        public string UpdatePopisWithError(string Text, string Error)
        {
            if (Text == null)
            {
                Text = "";
            }
            string Chyba = "";
            string lastChar = "";
            if (Text.Length > 0)
            {
                // The last character is taken before the old marker is removed, so the separator
                // check below looks at the original ending.
                lastChar = Text.Substring(Text.Length - 1);
            }
            string chybaText = Functions.GetStringBetween(Text, "chyba_balikobot:", ";");
            if (!String.IsNullOrEmpty(chybaText))
            {
                // Removes the exact marker built from what GetStringBetween returned, escaped so
                // that regex characters in the error text match literally, and ignores case.
                Text = Regex.Replace(Text, Regex.Escape("chyba_balikobot:" + chybaText + ";"), "", RegexOptions.IgnoreCase);
            }
            if (!String.IsNullOrEmpty(Error))
            {
                Chyba = Chyba + "chyba_balikobot:" + Error + ";";
            }
            // Adds ";" only when the original text did not end with one. "abc" with Error "Y"
            // gives "abc;chyba_balikobot:Y;". "abc;chyba_balikobot:X;" with Error "Y" ends in ";",
            // so no extra ";" is added and the result is "abc;chyba_balikobot:Y;". With an empty
            // Error, the same input gives "abc;".
            if ((Text.Length > 0) && (lastChar != ";"))
            {
                Text = Text + ";";
            }
            Text = Text + Chyba;
            return Text;
        }

    }
}
