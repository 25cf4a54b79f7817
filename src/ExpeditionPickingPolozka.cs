/*
 * Holds one stock item for expedition picking and, per ExpeditionPickingDoklad, an amount record
 * with how much is left for check, how much is checked, and how much of that was checked by
 * scanner or by hand. SetCheckedAmount moves quantity between those counters. The Get... sums feed
 * the Is... status checks, which can also stamp or clear the checker's user and time through
 * NastavInfoOKontroloroviPolozkyVJednomDokladu. Equality and hashing use StockItemId alone. Data
 * from the mobile side is merged per matching doklad, and SortDokladyVPolozce reorders the
 * doklady.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace TalneZo
{
    public class ExpeditionPickingPolozka
    {
        public int StockItemId { get; set; }
        public string Code { get; set; }
        public string EAN { get; set; }
        public string DodavatelEAN { get; set; }
        public string PLU { get; set; }
        public string SerialNumber { get; set; }
        public string Name { get; set; }
        public string ImagePath { get; set; }
        public int MobileImageName { get; set; }
        public string Pozice { get; set; }
        /// <summary>
        /// The keys are ExpeditionPickingDoklad objects rather than strings, so this dictionary is
        /// read and written through DeepDictionaryConverter.
        /// </summary>
        [JsonConverter(typeof(DeepDictionaryConverter<ExpeditionPickingDoklad, ExpeditionPickingPolozkaAmountInfo>))]
        public Dictionary<ExpeditionPickingDoklad, ExpeditionPickingPolozkaAmountInfo> ListOfDoklady { get; set; }
        [JsonProperty("ListOfPozice")]
        public List<ExpeditionPickingPozice> ListOfPozice { get; set; }

        /// <summary>
        /// Selection state is kept out of the JSON, so it is not sent or restored with the item.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected = false;

        /// <summary>
        /// Both collections start empty rather than null.
        /// </summary>
        public ExpeditionPickingPolozka()
        {
            ListOfDoklady = new Dictionary<ExpeditionPickingDoklad, ExpeditionPickingPolozkaAmountInfo>();
            ListOfPozice = new List<ExpeditionPickingPozice>();
        }

        public string MakeListOfPozicAsString()
        {
            return string.Join(", ", ListOfPozice?.Select(x => x.Position));
        }

        #region Povolani metody sushce pro vypsani do ListView
        /// <summary>
        /// Two items with the same StockItemId are equal and hash alike whatever their other fields
        /// hold, so hashed collections treat them as one item.
        /// </summary>
        public override int GetHashCode()
        {
            return StockItemId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ExpeditionPickingPolozka);
        }

        public bool Equals(ExpeditionPickingPolozka obj)
        {
            return (obj != null && obj.StockItemId == this.StockItemId);
        }
        #endregion

        #region Zjisteni zkontrolovaneho mnozstvi polozky
        /// <summary>
        /// Finds the record for Doklad by scanning entries with Equals. When no entry matches,
        /// FirstOrDefault yields a pair with a null key and nothing changes. The return value tells
        /// whether any amount moved.
        /// </summary>
        public bool SetCheckedAmount(ExpeditionPickingDoklad Doklad, float Amount, bool Insert, bool CheckedByScanner)
        {
            bool ret = false;

            if (this.ListOfDoklady?.Count() > 0)
            {
                var doklad = this.ListOfDoklady.Where(x => x.Key.Equals(Doklad)).FirstOrDefault();

                if(doklad.Key != null && doklad.Value != null)
                {
                    // Insert caps Amount at LeftForCheck. For example, with LeftForCheck 3 and
                    // Amount 5, only 3 is moved: LeftForCheck becomes 0 and Checked rises by 3.
                    // Nothing happens once LeftForCheck is 0.
                    if (Insert)
                    {
                        if (doklad.Value.LeftForCheck > 0)
                        {
                            if (doklad.Value.LeftForCheck < Amount)
                                Amount = doklad.Value.LeftForCheck;

                            doklad.Value.LeftForCheck -= Amount;
                            doklad.Value.Checked += Amount;
                            if (CheckedByScanner)
                                doklad.Value.CheckedByScanner += Amount;
                            else
                                doklad.Value.CheckedByHand += Amount;
                            ret = true;
                        }
                    }
                    else
                    {
                        // Removal caps Amount at Checked and takes it from the scanner count
                        // first. For example, with Checked 4, CheckedByScanner 1, CheckedByHand 3
                        // and Amount 3, the scanner count drops to 0 and the hand count drops by
                        // the remaining 2, to 1.
                        if (doklad.Value.Checked > 0)
                        {
                            if (doklad.Value.Checked < Amount)
                                Amount = doklad.Value.Checked;

                            doklad.Value.LeftForCheck += Amount;
                            doklad.Value.Checked -= Amount;

                            if (doklad.Value.CheckedByScanner >= Amount)
                                doklad.Value.CheckedByScanner -= Amount;
                            else
                            {
                                float Checked = doklad.Value.CheckedByScanner;
                                float CheckedByHand = Amount - Checked;
                                doklad.Value.CheckedByScanner -= Checked;
                                doklad.Value.CheckedByHand -= CheckedByHand;
                            }

                            ret = true;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Sums Checked over every doklad. The result is 0 when there are no doklady.
        /// </summary>
        public float GetZkontrolovaneMnozstviVeVsechDokladech()
        {
            float sum = 0;

            if(this.ListOfDoklady?.Count() > 0)
                sum = this.ListOfDoklady.Sum(x => x.Value.Checked);

            return sum;
        }

        /// <summary>
        /// Sums the required Amount over every doklad. The result is 0 when there are no doklady.
        /// </summary>
        public float GetCelkoveMnozstviVeVsechDokladech()
        {
            float sum = 0;

            if (this.ListOfDoklady?.Count() > 0)
                sum = this.ListOfDoklady.Sum(x => x.Value.Amount);

            return sum;
        }

        /// <summary>
        /// Filters the entries equal to Doklad and sums their Checked. The result is 0 when none
        /// match.
        /// </summary>
        public float GetZkontrolovaneMnozstviVJednomDokladu(ExpeditionPickingDoklad Doklad)
        {
            float sum = 0;

            if (this.ListOfDoklady?.Count() > 0)
            {
                var dict = this.ListOfDoklady.Where(x => x.Key.Equals(Doklad))?.ToDictionary(p => p.Key, p => p.Value);
                if (dict != null && dict?.Count() > 0)
                    sum = dict.Sum(x => x.Value.Checked);
            }

            return sum;
        }

        /// <summary>
        /// Like the checked-amount variant, but sums Amount for the matching doklad.
        /// </summary>
        public float GetCelkoveMnozstviVJednomDokladu(ExpeditionPickingDoklad Doklad)
        {
            float sum = 0;

            if (this.ListOfDoklady?.Count() > 0)
            {
                var dict = this.ListOfDoklady.Where(x => x.Key.Equals(Doklad))?.ToDictionary(p => p.Key, p => p.Value);
                if (dict != null && dict?.Count() > 0)
                    sum = dict.Sum(x => x.Value.Amount);
            }

            return sum;
        }

        /// <summary>
        /// This is an exact float comparison of the two sums. An item with no doklady gives 0 == 0
        /// and counts as fully checked.
        /// </summary>
        public bool IsPolozkaZkontrolovanaVeVsechDokladech()
        {
            if (GetZkontrolovaneMnozstviVeVsechDokladech() == GetCelkoveMnozstviVeVsechDokladech())
                return true;
            return false;
        }

        /// <summary>
        /// When the flag is set, the checker info for Doklad is stamped on a full match and cleared
        /// otherwise, so a later removal also wipes it. A Doklad missing from the item sums to 0 on
        /// both sides and returns true.
        /// </summary>
        public bool IsPolozkaZkontrolovanaVJednomDokladu(ExpeditionPickingDoklad Doklad, bool NastavInfoOUzivateliPriZkontrolovaniCelePolozky)
        {
            if (GetZkontrolovaneMnozstviVJednomDokladu(Doklad) == GetCelkoveMnozstviVJednomDokladu(Doklad))
            {
                if(NastavInfoOUzivateliPriZkontrolovaniCelePolozky)
                    NastavInfoOKontroloroviPolozkyVJednomDokladu(Doklad, true);
                return true;
            }
            else
            {
                if (NastavInfoOUzivateliPriZkontrolovaniCelePolozky)
                    NastavInfoOKontroloroviPolozkyVJednomDokladu(Doklad, false);
            }

            return false;
        }

        /// <summary>
        /// True as soon as any quantity of the doklad is checked, including when it is fully
        /// checked.
        /// </summary>
        public bool IsPolozkaCastecneZkontrolovanaVJednomDokladu(ExpeditionPickingDoklad Doklad)
        {
            if (GetZkontrolovaneMnozstviVJednomDokladu(Doklad) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Setting stamps the current time and the user name from Program.frm1. Clearing resets the
        /// time to DateTime.MinValue and the user to an empty string.
        /// </summary>
        public void NastavInfoOKontroloroviPolozkyVJednomDokladu(ExpeditionPickingDoklad Doklad, bool SetInfo)
        {
            if (this.ListOfDoklady?.Count() > 0)
            {
                var doklad = this.ListOfDoklady.Where(x => x.Key.Equals(Doklad)).FirstOrDefault();

                if(doklad.Key != null && doklad.Value != null)
                {
                    if (SetInfo)
                    {
                        doklad.Value.CheckDate = DateTime.Now;
                        doklad.Value.CheckUser = Program.frm1.GetActualUserName(false, null);
                    }
                    else
                    {
                        doklad.Value.CheckDate = DateTime.MinValue;
                        doklad.Value.CheckUser = "";
                    }
                }
            }
        }
        #endregion

        #region Metody pro zpracovani a stahovani souboru z mobilni appky
        /// <summary>
        /// Runs only when ImagePath names an existing file. Otherwise MobileImageName keeps its
        /// previous value.
        /// </summary>
        public void MakeUniqueImageName()
        {
            if (!string.IsNullOrEmpty(ImagePath) && File.Exists(ImagePath))
            {
                MobileImageName = ImagePath.GetHashCode();
            }
        }

        /// <summary>
        /// Walks the mobile item's doklady and copies data only into records whose doklad key is
        /// also present here. Doklady found only on the mobile side are skipped.
        /// </summary>
        public void ZkopirujDataZMobilniPolozky(ExpeditionPickingPolozka polMobile)
        {
            foreach (KeyValuePair<ExpeditionPickingDoklad, ExpeditionPickingPolozkaAmountInfo> itemMobile in polMobile.ListOfDoklady)
            {
                if(ListOfDoklady.TryGetValue(itemMobile.Key, out ExpeditionPickingPolozkaAmountInfo info))
                {
                    info.CopyDataFromMobileItemToPickedItem(itemMobile.Value);
                }
            }
        }
        #endregion

        #region Metody pro vypsani polozek dokladu
        /// <summary>
        /// Splits the doklady into groups, sorts each group by PohodaNumber ignoring case in the
        /// current culture, and assigns a new dictionary built by inserting the groups in order.
        /// When the flag is set, selected doklady come first, then those with quantity left for
        /// check, then the fully checked ones.
        /// </summary>
        public void SortDokladyVPolozce(bool PresunPipnutyDokladNaZacatek)
        {
            if(this.ListOfDoklady?.Count() > 0)
            {
                Dictionary<ExpeditionPickingDoklad, ExpeditionPickingPolozkaAmountInfo> FirstDokladyToCheck;
                Dictionary<ExpeditionPickingDoklad, ExpeditionPickingPolozkaAmountInfo> ScannedDokladyToCheck;
                Dictionary<ExpeditionPickingDoklad, ExpeditionPickingPolozkaAmountInfo> CheckedDokladyToCheck;

                if (PresunPipnutyDokladNaZacatek)
                {
                    FirstDokladyToCheck = ListOfDoklady.Where(x => x.Key.IsSelected == true)?.OrderBy(x => x.Key.PohodaNumber, StringComparer.CurrentCultureIgnoreCase)?.ToDictionary(p => p.Key, p => p.Value);

                    ScannedDokladyToCheck = ListOfDoklady.Where(x => x.Key.IsSelected == false && x.Value.LeftForCheck != 0)?.OrderBy(x => x.Key.PohodaNumber, StringComparer.CurrentCultureIgnoreCase)?.ToDictionary(p => p.Key, p => p.Value);

                    CheckedDokladyToCheck = ListOfDoklady.Where(x => x.Key.IsSelected == false && x.Value.LeftForCheck == 0)?.OrderBy(x => x.Key.PohodaNumber, StringComparer.CurrentCultureIgnoreCase)?.ToDictionary(p => p.Key, p => p.Value);

                    // The groups cannot overlap, because IsSelected and LeftForCheck split the
                    // entries cleanly, so ToDictionary meets no duplicate keys here.
                    this.ListOfDoklady = FirstDokladyToCheck?.Concat(ScannedDokladyToCheck)?.Concat(CheckedDokladyToCheck)?.ToDictionary(x => x.Key, x => x.Value);
                }
                else
                {
                    // Without the flag, selection is ignored and only the split between unfinished
                    // and finished doklady applies.
                    ScannedDokladyToCheck = ListOfDoklady.Where(x => x.Value.LeftForCheck != 0)?.OrderBy(x => x.Key.PohodaNumber, StringComparer.CurrentCultureIgnoreCase)?.ToDictionary(p => p.Key, p => p.Value);

                    CheckedDokladyToCheck = ListOfDoklady.Where(x => x.Value.LeftForCheck == 0)?.OrderBy(x => x.Key.PohodaNumber, StringComparer.CurrentCultureIgnoreCase)?.ToDictionary(p => p.Key, p => p.Value);

                    this.ListOfDoklady = ScannedDokladyToCheck?.Concat(CheckedDokladyToCheck)?.ToDictionary(x => x.Key, x => x.Value);
                }
            }
        }
        #endregion

        #region Provedeni zvyrazneni
        /// <summary>
        /// Only the first row in the list is highlighted, and only while the item is not yet fully
        /// checked across all its doklady.
        /// </summary>
        private bool ChciPolozkuZVyraznit(int indexVSeznamu)
        {
            if (indexVSeznamu == 0 && !IsPolozkaZkontrolovanaVeVsechDokladech())
                return true;

            return false;
        }
        #endregion
    }
}
