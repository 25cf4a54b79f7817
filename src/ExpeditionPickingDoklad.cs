/*
 * Represents one document in expedition picking and tracks how much of its item quantity has been
 * checked. Each item reports its checked and total quantity for a given document, so the document
 * passes itself to the item methods and sums the results. The document counts as fully checked
 * when the two sums match. Sorting rebuilds the item list with selected items first, then
 * unchecked items, then checked items, each group ordered by name. Identity rests only on
 * PohodaNumber, compared ordinally without regard to case.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TalneZo
{
    public class ExpeditionPickingDoklad
    {

        public string AddressInfo { get; set; }
        public string PohodaNumber { get; set; }

        public string OriginalRecordDatabaseId { get; set; }

        /// <summary>
        /// Left out of JSON, along with the item list below.
        /// </summary>
        [JsonIgnore]
        public bool IsSelected;

        [JsonIgnore]
        public List<ExpeditionPickingPolozka> ListOfPolozek { get; set; }
        public int BoxNumber { get; set; }
        public System.Drawing.Color BoxColor { get; set; }

        public int BoxColorForMobile { get; set; }

        public ExpeditionPickingDoklad()
        {
            ListOfPolozek = new List<ExpeditionPickingPolozka>();
        }

        /// <summary>
        /// Uses the same ordinal, case-insensitive rule as Equals and maps a null number to empty,
        /// so numbers that differ only in letter case give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(PohodaNumber ?? string.Empty);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ExpeditionPickingDoklad);
        }

        /// <summary>
        /// A null obj returns false, while two documents that both have a null PohodaNumber compare
        /// equal because string.Equals treats two nulls as equal.
        /// </summary>
        public bool Equals(ExpeditionPickingDoklad obj)
        {
            return obj != null && string.Equals(obj.PohodaNumber, this.PohodaNumber, StringComparison.OrdinalIgnoreCase);
        }

        public float GetZkontrolovaneMnozstviVeVsechPolozkach()
        {
            // A null or empty list gives 0 without asking any item.
            if (this.ListOfPolozek?.Count() > 0)
            {
                return this.ListOfPolozek.Sum(x => x.GetZkontrolovaneMnozstviVJednomDokladu(this));
            }
            return 0;
        }

        public float GetCelkoveMnozstviVeVsechPolozkach()
        {
            if (this.ListOfPolozek?.Count() > 0)
            {
                return this.ListOfPolozek.Sum(x => x.GetCelkoveMnozstviVJednomDokladu(this));
            }
            return 0;
        }

        public bool IsDokladZkontrolovanyVeVsechPolozkach()
        {

            // With no items both sums are 0, so an empty document counts as fully checked; checked
            // 3 of a total of 5 gives false.
            if (GetZkontrolovaneMnozstviVeVsechPolozkach() == GetCelkoveMnozstviVeVsechPolozkach()) return true;
            return false;

        }

        public bool IsDokladZkontrolovanyVJednePolozce(ExpeditionPickingPolozka Polozka)
        {
            // Compares only this item's quantities within this document; Polozka must not be null.
            if (Polozka.GetZkontrolovaneMnozstviVJednomDokladu(this) == Polozka.GetCelkoveMnozstviVJednomDokladu(this)) return true;
            return false;
        }


        /// <summary>
        /// Each group is copied into a new list, sorted by Name in the current culture ignoring
        /// case, and then concatenated. The property ends up holding a new list instance, so code
        /// holding the old list still sees the old order.
        /// </summary>
        public void SortPolozkyVDokladu(bool PresunPipnutouPolozkuNaZacatek)
        {
            if (this.ListOfPolozek?.Count() > 0)
            {

                if (PresunPipnutouPolozkuNaZacatek)
                {
                    // Selected items go first whatever their check state, which is why both groups
                    // below exclude them.
                    List<ExpeditionPickingPolozka> polozkyPipnutePodNoveScanplan = this.ListOfPolozek.Where(x => x.IsSelected == true).ToList();
                    polozkyPipnutePodNoveScanplan.Sort(delegate (ExpeditionPickingPolozka a, ExpeditionPickingPolozka b)
                    {
                        return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
                    });

                    List<ExpeditionPickingPolozka> nezkontrolovanePolozky = this.ListOfPolozek.Where(x => x.IsSelected == false && x.IsPolozkaZkontrolovanaVJednomDokladu(this, false) == false).ToList();
                    nezkontrolovanePolozky.Sort(delegate (ExpeditionPickingPolozka a, ExpeditionPickingPolozka b)
                    {
                        return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
                    });

                    List<ExpeditionPickingPolozka> zkontrolovanePolozky = this.ListOfPolozek.Where(x => x.IsSelected == false && x.IsPolozkaZkontrolovanaVJednomDokladu(this, false) == true).ToList();
                    zkontrolovanePolozky.Sort(delegate (ExpeditionPickingPolozka a, ExpeditionPickingPolozka b)
                    {
                        return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
                    });


                    this.ListOfPolozek = polozkyPipnutePodNoveScanplan.Concat(nezkontrolovanePolozky).Concat(zkontrolovanePolozky).ToList();
                }
                else
                {

                    // Selected items are grouped with the rest by their check state in this
                    // branch.
                    List<ExpeditionPickingPolozka> nezkontrolovanePolozky = this.ListOfPolozek.Where(x => x.IsPolozkaZkontrolovanaVJednomDokladu(this, false) == false).ToList();
                    nezkontrolovanePolozky.Sort(delegate (ExpeditionPickingPolozka a, ExpeditionPickingPolozka b)
                    {
                        return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
                    });

                    List<ExpeditionPickingPolozka> zkontrolovanePolozky = this.ListOfPolozek.Where(x => x.IsPolozkaZkontrolovanaVJednomDokladu(this, false) == true).ToList();
                    zkontrolovanePolozky.Sort(delegate (ExpeditionPickingPolozka a, ExpeditionPickingPolozka b)
                    {
                        return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
                    });


                    this.ListOfPolozek = nezkontrolovanePolozky.Concat(zkontrolovanePolozky).ToList();
                }
            }
        }

        public bool ChciDokladZVyraznit(int indexVSeznamu, ExpeditionPickingPolozka Polozka)
        {
            // Only the first entry can be highlighted, and only while this item is not fully
            // checked in this document; every other index returns false.
            if (indexVSeznamu == 0)
            {
                //pokud je to prvni v seznamu, zvyrazni se
                //ale pokud je cely zkontrolovany, tak se nezvyrazni
                if (!IsDokladZkontrolovanyVJednePolozce(Polozka)) return true;
                return false;
            }

            return false;
        }

    }
}
