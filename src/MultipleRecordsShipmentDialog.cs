using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Přehled spojených zásilek: seznam spojených zásilek (Key = Guid spojení, Value = text s čísly
    /// dokladů) a pod ním doklady vybrané zásilky, každý na jednom řádku.
    /// </summary>
    public partial class MultipleRecordsShipmentDialog : Form
    {
        public MultipleRecordsShipmentDialog()
        {
            InitializeComponent();
        }

        public void LsbSpojenePrimary_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LsbSpojenePrimary.SelectedItem is KeyValuePair<string, string> item)
            {
                TxtSpojeneDetail.Text = (item.Value ?? "").Replace(", ", Environment.NewLine);
            }
            else
            {
                TxtSpojeneDetail.Text = "";
            }
        }
    }
}
