/*
 * Loads the links (vazby) of one FlexiBee document and turns each into a FlexiBeeVazba. The
 * evidence name comes from the database type and is used both in the request URL and to locate the
 * document array in the returned JSON under "winstrom". Only a response holding exactly one
 * document is read. For each link, the flag chooses a side: the a side, whose evidence is taken
 * from the ref path, or the b side, where the invoice evidence is set from the link type. Any
 * exception ends parsing and becomes an error message, returned with whatever links were already
 * collected.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TalneZo
{
    /// <summary>
    /// Třída pro komunikaci s účetním systémem FlexiBee
    /// </summary>
    public partial class FlexiBee
    {
        /// <summary>
        /// Metoda vrátí seznam všech vazeb k dokladu
        /// </summary>
        /// <param name="FBCompany"></param>
        /// <param name="dbType"></param>
        /// <param name="FlexiBeeItemId"></param>
        /// <returns></returns>
        public async Task<(List<FlexiBeeVazba> vazby, string errorMsg)> GetVazby(string FBCompany, Db.DbType dbType, int FlexiBeeItemId, bool HledamVazbuZPrijateObjNaVydanouFa = false)
        {
            List<FlexiBeeVazba> ret = new List<FlexiBeeVazba>();
            string errors = "";

            string evidence = GetEvidenceBasedOnDbType(dbType);
            // The detail=custom part limits each link to its id and typVazbyK, and relations=vazby
            // asks for the links to be included in the response. The ref and display fields read
            // below are expected alongside them.
            string url = $"c/{FBCompany}/{evidence}/{FlexiBeeItemId}.json?detail=custom:vazby(id,typVazbyK)&relations=vazby";

            try
            {
                // A null response, or one without the evidence key, falls through every check and
                // returns an empty list with an empty error string, the same as a document with no
                // links.
                JObject doklad = await MakeGetRequest(url);
                if (doklad != null && doklad["winstrom"] != null && doklad["winstrom"][evidence] != null)
                {
                    JArray arrDoklad = (doklad["winstrom"][evidence] as JArray);
                    // If the array holds zero or several documents, nothing is parsed and no error
                    // is reported.
                    if (arrDoklad != null && arrDoklad != null && arrDoklad.Count() == 1 && arrDoklad[0] is JObject)
                    {
                        JObject item = (JObject)arrDoklad[0];
                        if (item != null && item["vazby"] != null)
                        {
                            JArray arrSubItem = item["vazby"] as JArray;
                            if (arrSubItem != null && arrSubItem != null && arrSubItem.Count() > 0)
                            {
                                // Each link is handled as dynamic, so v.id and v.typVazbyK resolve
                                // to the JObject properties of the same names. Non-object entries
                                // are skipped.
                                foreach (dynamic v in arrSubItem)
                                {
                                    if (v != null && v is JObject)
                                    {
                                        FlexiBeeVazba vazba = new FlexiBeeVazba();

                                        // A non-numeric id throws on the cast, which aborts the
                                        // whole loop through the catch below, not just this link.
                                        if (v.id != null)
                                            vazba.Id = (int)v.id;

                                        //pokud není PŘIJATÁ OBJEDNÁVKA, jdeme dál
                                        if (!HledamVazbuZPrijateObjNaVydanouFa)
                                        {

                                            //určení evidence a ID dokladu, na který je tato vazba navazována
                                            if (v["a@ref"] != null && !string.IsNullOrEmpty((string)v["a@ref"]))
                                            {
                                                // For a ref such as "c/firma/E/123.json", splitting
                                                // on '/' with empty entries removed gives
                                                // ["c","firma","E","123.json"]. The last segment
                                                // carries the id and the one before it the evidence.
                                                string[] items = ((string)v["a@ref"]).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                                                if (items != null)
                                                {
                                                    int cnt = items.Count();
                                                    if (cnt > 0)
                                                    {
                                                        string val = items[cnt - 1];
                                                        if (!string.IsNullOrEmpty(val))
                                                        {
                                                            // "123.json" splits into ["123","json"], so exactly
                                                            // two parts are required and 123 becomes ObjectId. A
                                                            // last segment without a suffix, or with more dots,
                                                            // leaves ObjectId unset.
                                                            string[] idItems = val.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                                            if (idItems != null && idItems.Count() == 2 && int.TryParse(idItems[0], out int iOutId))
                                                            {
                                                                vazba.ObjectId = iOutId;

                                                                if (v["a"] != null && !string.IsNullOrEmpty((string)v["a"]))
                                                                {
                                                                    // ObjectKod is set only when the id was parsed, so a
                                                                    // link with an unparsable ref keeps no code either.
                                                                    vazba.ObjectKod = RemoveCode((string)v["a"]);
                                                                }
                                                            }
                                                        }
                                                        // The evidence segment is checked independently of
                                                        // the id parse, so EvidenceType can be set even when
                                                        // ObjectId is not.
                                                        if (cnt > 1)
                                                        {
                                                            string evidencetype = items[cnt - 2];
                                                            if (!string.IsNullOrEmpty(evidencetype))
                                                            {
                                                                // Only three known evidences are accepted; any other
                                                                // segment leaves EvidenceType empty for the type
                                                                // check below to decide.
                                                                if (evidencetype == FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA || evidencetype == FLEXIBEE_EVIDENCE_FAKTURA_VYDANA || evidencetype == FLEXIBEE_EVIDENCE_VYDEJKA)
                                                                {
                                                                    vazba.EvidenceType = evidencetype;
                                                                    // Clearing typVazbyK makes the link-type check below
                                                                    // skip this link, so the evidence read from the ref
                                                                    // is not overwritten.
                                                                    v.typVazbyK = null;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            
                                            //typ vazby
                                            if (v.typVazbyK != null && !string.IsNullOrEmpty((string)v.typVazbyK))
                                            {
                                                // When the ref did not give a recognised evidence,
                                                // this invoice link type marks the other side as a
                                                // received order.
                                                if (((string)v.typVazbyK).Equals("typVazbyDokl.obchod_faktura_hla", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    vazba.EvidenceType = FLEXIBEE_EVIDENCE_OBJEDNAVKA_PRIJATA;
                                                }
                                            }

                                        }
                                        else //hledáme vazbu na přijatou objednávku, ale chceme vazbu z přijaté objednávky
                                        {
                                            //určení evidence a ID dokladu, na který je tato vazba navazována
                                            if (v["b@ref"] != null && !string.IsNullOrEmpty((string)v["b@ref"]))
                                            {
                                                // Mirrors the a-side parsing on the b side, but the
                                                // evidence segment is not read here. The evidence
                                                // comes only from the link type below.
                                                string[] items = ((string)v["b@ref"]).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                                                if (items != null)
                                                {
                                                    int cnt = items.Count();
                                                    if (cnt > 0)
                                                    {
                                                        string val = items[cnt - 1];
                                                        if (!string.IsNullOrEmpty(val))
                                                        {
                                                            string[] idItems = val.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                                            if (idItems != null && idItems.Count() == 2 && int.TryParse(idItems[0], out int iOutId))
                                                            {
                                                                vazba.ObjectId = iOutId;

                                                                if (v["b@showAs"] != null)
                                                                {
                                                                    // Unlike the a side, the b-side display value is
                                                                    // stored as is, without RemoveCode.
                                                                    vazba.ObjectKod = (string)v["b@showAs"];
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            //typ vazby
                                            if (v.typVazbyK != null && !string.IsNullOrEmpty((string)v.typVazbyK))
                                            {
                                                if (((string)v.typVazbyK).Equals("typVazbyDokl.obchod_faktura_hla", StringComparison.OrdinalIgnoreCase))
                                                {
                                                    // On this side the same link type points to an
                                                    // issued invoice. Any other type leaves EvidenceType
                                                    // unset.
                                                    vazba.EvidenceType = FLEXIBEE_EVIDENCE_FAKTURA_VYDANA;
                                                }
                                            }
                                        }

                                        // The link is added even when nothing beyond Id was filled
                                        // in, so callers may see entries with a default ObjectId
                                        // and no EvidenceType.
                                        ret.Add(vazba);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message holds only the exception text. Links added before the failure stay
                // in the returned list.
                errors = $"Nepodařilo se načíst vazby k dokladu ID={FlexiBeeItemId.ToString()}: {ex.Message}";
            }

            // Callers must check errorMsg, since an empty list alone does not distinguish a
            // failure from a document without links.
            return (ret, errors);
        }
    }
}
