using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Nové pickovací okno (OtherSettings.PickingUseNewPicking): stejné vychystávání jako
    /// ExpeditionPicking, kódy ze čtečky přijímá přes ZpracujPipnuti.
    /// </summary>
    public class ExpeditionPickingNew : ExpeditionPicking
    {
        public ExpeditionPickingNew()
        {
            Name = "ExpeditionPickingNew";
            if (Program.frm1?.SetObj?.OtherSettings?.PickingNewSortByPosition == true)
                RadioPickingSortByPosition.Checked = true;
        }

        /// <summary>
        /// Zpracuje kód načtený čtečkou.
        /// </summary>
        public async Task ZpracujPipnuti(string text)
        {
            if (!Focused)
                Activate();
            SetCheckType(Consts.ExpeditionCheckTypes.SCANNER);
            TxtExpeditionSearchInput.Focus();
            TxtExpeditionSearchInput.Text = text?.Trim();
            await ExpeditionSearchInputKeyDownWrapper(Keys.Enter);
        }
    }
}
