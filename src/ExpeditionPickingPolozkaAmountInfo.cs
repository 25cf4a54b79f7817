using System;
using Newtonsoft.Json;

namespace TalneZo
{
    /// <summary>
    /// Množství jedné položky v jednom dokladu při pickingu (kolik je objednáno, kolik už je
    /// napickováno a kým).
    /// </summary>
    public class ExpeditionPickingPolozkaAmountInfo
    {
        /// <summary>
        /// Id (RecordItem.Id) položek dokladu, ze kterých je množství sečteno.
        /// </summary>
        public System.Collections.Generic.List<int> ItemIds { get; set; }
        public uint Order { get; set; }
        public float Amount { get; set; }
        public float Checked { get; set; }
        public float CheckedByHand { get; set; }
        public float CheckedByScanner { get; set; }
        public float LeftForCheck { get; set; }
        public DateTime CheckDate { get; set; }
        public string CheckUser { get; set; }

        public ExpeditionPickingPolozkaAmountInfo()
        {
            ItemIds = new System.Collections.Generic.List<int>();
        }

        /// <summary>
        /// Převezme napickované množství z mobilní aplikace; objednané množství zůstává to z dokladu.
        /// </summary>
        public void CopyDataFromMobileItemToPickedItem(ExpeditionPickingPolozkaAmountInfo MobileItem)
        {
            if (MobileItem == null)
                return;

            this.Checked = MobileItem.Checked;
            this.CheckedByHand = MobileItem.CheckedByHand;
            this.CheckedByScanner = MobileItem.CheckedByScanner;
            this.LeftForCheck = this.Amount - this.Checked;
            this.CheckDate = MobileItem.CheckDate;
            this.CheckUser = MobileItem.CheckUser;
        }

        /// <summary>
        /// Kopie pro jednu položku dokladu s daným množstvím (množství položky se rozdělí mezi
        /// položky dokladu se stejnou skladovou kartou).
        /// </summary>
        public ExpeditionPickingPolozkaAmountInfo CloneForItem(int ItemId, float ItemAmount, float ItemChecked)
        {
            float podilRucne = this.Checked > 0 ? this.CheckedByHand / this.Checked : 0;
            return new ExpeditionPickingPolozkaAmountInfo()
            {
                ItemIds = new System.Collections.Generic.List<int>() { ItemId },
                Order = this.Order,
                Amount = ItemAmount,
                Checked = ItemChecked,
                CheckedByHand = ItemChecked * podilRucne,
                CheckedByScanner = ItemChecked - ItemChecked * podilRucne,
                LeftForCheck = ItemAmount - ItemChecked,
                CheckDate = this.CheckDate,
                CheckUser = this.CheckUser
            };
        }
    }
}
