/*
 * Holds one line item of a record: identifiers, ordered and checked quantities, check metadata,
 * weights and dimensions. CopyDataFromItemToCheckedItem copies identity fields from another item.
 * CopyDataFromPickedItemToCheckedItem copies check progress from a picking entry and reports
 * whether it changed. Two methods read a string dictionary with keys such as "ean" and "HEIGHT" to
 * fill identifiers or return dimensions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TalneZo
{
    public class RecordItem
    {
        public int Id { get; set; } //pohodaid
        public string Code { get; set; }
        /// <summary>
        /// May hold several codes joined with "; ", built by FillItemDataFromShoptet.
        /// </summary>
        public string PLU { get; set; }
        public string EAN { get; set; }
        public string DodavatelEAN { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Zero is read by IsSkladovaPolozka as not a stock item.
        /// </summary>
        public int StockItemId { get; set; } //id_stockitem
        public string Name { get; set; }
        public float Amount { get; set; }
        public float Checked { get; set; }
        public float CheckedByHand { get; set; }
        public float CheckedByScanner { get; set; }
        public string CheckedSerialNumber { get; set; } //pouzivano v OrderList
        public int CheckedSerialNumberItemId { get; set; } //pouzivano v OrderList
        public float LeftForCheck { get; set; }
        public DateTime CheckDate { get; set; }
        public string CheckUser { get; set; }
        public uint Order { get; set; }
        public float FB_hmotMj { get; set; } //hmotnost jedno
        public float FB_hmotObal { get; set; } //hmotnost baleni
        public float FB_KsVBaleni { get; set; }
        public string FB_nomenklatura { get; set; }
        public bool FB_IsSkladovaPolozka { get; set; }
        public float ObjemMj { get; set; }
        public string ImagePath { get; set; }
        public string Position { get; set; }
        public string Note { get; set; }
        public string NameEn { get; set; }
        public float Price { get; set; }
        public string QuantityUnit { get; set; }
        public float PriceEUR { get; set; }
        public string CountryOfOrigin { get; set; }

        /// <summary>
        /// Copies identity and Amount only, leaving every check field untouched. A null source
        /// changes nothing.
        /// </summary>
        public void CopyDataFromItemToCheckedItem(RecordItem SourceItem)
        {
            if (SourceItem != null)
            {
                this.Amount = SourceItem.Amount;
                this.Code = SourceItem.Code;
                this.EAN = SourceItem.EAN;
                this.DodavatelEAN = SourceItem.DodavatelEAN;
                this.PLU = SourceItem.PLU;
                this.Id = SourceItem.Id;
                this.Name = SourceItem.Name;
                this.StockItemId = SourceItem.StockItemId;
            }
        }

        /// <summary>
        /// Returns true only when Checked or LeftForCheck actually differ, compared as exact
        /// floats. The other fields are copied regardless. Example: LeftForCheck 1 changing to 0
        /// returns true, while equal values return false even though CheckDate is overwritten.
        /// </summary>
        public bool CopyDataFromPickedItemToCheckedItem(ExpeditionPickingPolozkaAmountInfo PickedItem)
        {
            bool polozka_zahajena = false;//u vyrizene objednavky muze prijit chybna/stornujici polozka. Vynuluju, tim se neuzavre objednavka. Zustane open a prejde zpet do Ready
            if (PickedItem != null)
            {
                if (this.Checked != PickedItem.Checked)
                {
                    this.Checked = PickedItem.Checked;
                    polozka_zahajena = true;
                }
                this.CheckedByHand = PickedItem.CheckedByHand;
                this.CheckedByScanner = PickedItem.CheckedByScanner;
                if (this.LeftForCheck != PickedItem.LeftForCheck)
                {
                    this.LeftForCheck = PickedItem.LeftForCheck;
                    polozka_zahajena = true;
                }
                this.CheckDate = PickedItem.CheckDate;
                this.CheckUser = PickedItem.CheckUser;
            }
            return polozka_zahajena;
        }

        public void FillItemDataFromShoptet(Dictionary<string, string> ShoptetData, bool UseImages)
        {
            // A missing key leaves the current value in place. Only keys that are present
            // overwrite.
            if (ShoptetData.ContainsKey("ean"))
            {
                this.EAN = ShoptetData["ean"];
            }
            if (ShoptetData.ContainsKey("plu"))
            {
                this.PLU = ShoptetData["plu"];
            }
            if (ShoptetData.ContainsKey("serial_nr"))
            {
                this.SerialNumber = ShoptetData["serial_nr"];
            }
            if (ShoptetData.ContainsKey("external_code"))
            {
                this.DodavatelEAN = ShoptetData["external_code"];
            }
            if (ShoptetData.ContainsKey("LOCATION"))
            {
                this.Position = ShoptetData["LOCATION"];
            }
            if (ShoptetData.ContainsKey("stockitem_id"))
            {
                // An empty or unparsable value keeps the previous StockItemId.
                if (!string.IsNullOrEmpty(ShoptetData["stockitem_id"]))
                {
                    int StockItemId = 0;
                    if (int.TryParse(ShoptetData["stockitem_id"], out StockItemId))
                    {
                        this.StockItemId = StockItemId;
                    }
                }
            }
            // Values are appended, not assigned. Example: PLU "A1", isbn "978" and part_nr "X"
            // give "A1; 978; X". Calling the method again appends them again.
            if (ShoptetData.ContainsKey("isbn"))
            {
                if (!string.IsNullOrEmpty(this.PLU)) //nevim proc se PLU neuklada do PLU kolonky, ale ukladaji se dohromady s ISBN a PartNr
                {
                    this.PLU += "; ";
                }
                this.PLU += ShoptetData["isbn"];
            }
            if (ShoptetData.ContainsKey("part_nr"))
            {
                if (!string.IsNullOrEmpty(this.PLU))
                {
                    this.PLU += "; ";
                }
                this.PLU += ShoptetData["part_nr"];
            }
            // The image is set only when the caller asks for images.
            if (UseImages && ShoptetData.ContainsKey("IMAGE"))
            {
                this.ImagePath = ShoptetData["IMAGE"];
            }

        }

        /// <summary>
        /// Returns (height, width, length) in that order, with 0 for a missing, empty or unparsable
        /// value. With AllowDecimalPoint and the invariant culture, "12.5" parses, but "12,5", "-3"
        /// and " 4" fail and give 0.
        /// </summary>
        public (float, float, float) ReturnItemDimensionsFromShoptet(Dictionary<string, string> ShoptetData)
        {
            float item_vyska = 0;
            float item_sirka = 0;
            float item_hloubka = 0;
            if (ShoptetData.ContainsKey("HEIGHT"))
            {
                if (!string.IsNullOrEmpty(ShoptetData["HEIGHT"]))
                {
                    float vyska = 0;
                    if (float.TryParse(ShoptetData["HEIGHT"], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out vyska))
                    {
                        item_vyska = vyska;
                    }
                }
            }
            if (ShoptetData.ContainsKey("WIDTH"))
            {
                if (!string.IsNullOrEmpty(ShoptetData["WIDTH"]))
                {
                    float sirka = 0;
                    if (float.TryParse(ShoptetData["WIDTH"], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out sirka))
                    {
                        item_sirka = sirka;
                    }
                }
            }
            if (ShoptetData.ContainsKey("LENGTH"))
            {
                if (!string.IsNullOrEmpty(ShoptetData["LENGTH"]))
                {
                    float hloubka = 0;
                    if (float.TryParse(ShoptetData["LENGTH"], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out hloubka))
                    {
                        item_hloubka = hloubka;
                    }
                }
            }
            return (item_vyska, item_sirka, item_hloubka);
        }
        /// <summary>
        /// Derived only from StockItemId being non-zero.
        /// </summary>
        public bool IsSkladovaPolozka()
        {
            return this.StockItemId != 0;
        }
    }
}
