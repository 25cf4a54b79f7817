/*
 * Wires the settings controls for order statuses, languages and order reloading to UpgatesObj, and
 * keeps paired checkboxes consistent. The two reload buttons share the _isUpgatesSettingsBusy
 * flag, so only one reload runs at a time. The button that was clicked stays disabled until its
 * reload finishes. The status and language loaders fill the controls and then reapply the
 * selections that were saved before. The remaining handlers either mirror one checkbox onto
 * another or make two checkboxes exclusive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo {
    public partial class BalikobotForm : Form {

        /// <summary>
        /// Returns the number of statuses fetched, or 0 when the result is null. Both current
        /// selections are read before the combos are cleared, because clearing would lose them. A
        /// combo with nothing selected falls back to the stored default id from UpgatesObj.
        /// </summary>
        private async Task<int> LoadUpgatesOrderStatusesIntoUI(bool Force) {
            string PreviouslySelected = CmbUpgatesStatuses.SelectedValue?.ToString()
                                        ?? UpgatesObj.DefaultOrderStatusId;
            string PreviouslySelectedAfterSendData = CmbUpgatesOrderStatusAfterSendData.SelectedValue?.ToString()
                                                     ?? UpgatesObj.OrderStatusIdAfterSendData;

            Dictionary<string, string> Statuses = await UpgatesObj.GetOrderStatuses(Force);

            // Both combos are cleared even when the fetch returns nothing, so an empty or null
            // result leaves them empty instead of showing stale statuses.
            Functions.ClearCombobox(CmbUpgatesStatuses);
            Functions.ClearCombobox(CmbUpgatesOrderStatusAfterSendData);

            if (Statuses != null && Statuses.Count() > 0) {
                Functions.FillComboboxFromDict(CmbUpgatesStatuses, Statuses);
                Functions.FillComboboxFromDict(CmbUpgatesOrderStatusAfterSendData, Statuses);
                Functions.SetValueInCombobox(CmbUpgatesStatuses, PreviouslySelected, true);
                Functions.SetValueInCombobox(CmbUpgatesOrderStatusAfterSendData, PreviouslySelectedAfterSendData, true);
            }

            return Statuses?.Count() ?? 0;
        }

        private async Task LoadUpgatesLanguagesIntoUI() {
            var Tuples = await UpgatesObj.GetLanguages();
            // ToDictionary throws if two tuples share the same Item1, so a repeated language id
            // fails here.
            var LanguagesDict = Tuples.ToDictionary(l => l.Item1, l => l.Item2);

            Functions.FillCheckedListBoxFromDict(ChkListUpgatesLanguages, LanguagesDict);
            // Items are ticked only after the list is filled, so the default ids can match
            // existing entries.
            Functions.SetCheckedItemsInCheckedListBox(ChkListUpgatesLanguages, UpgatesObj.DefaultLanguageIds);
        }

        /// <summary>
        /// Returns the keys of the checked items rather than their display text. Cast throws if any
        /// checked item is not a KeyValuePair&lt;string, string&gt;.
        /// </summary>
        private List<string> GetCheckedUpgatesLanguageIds() {
            return ChkListUpgatesLanguages.CheckedItems
                .Cast<KeyValuePair<string, string>>()
                .Select(kv => kv.Key).ToList();
        }

        /// <summary>
        /// Because this is async void, every exception has to be caught inside it. A click while
        /// either reload is running returns at once. The finally block clears the flag and
        /// re-enables the button even when loading fails.
        /// </summary>
        async void BtnUpgatesReloadOrderStatuses_Click(object sender, EventArgs e) {
            if (_isUpgatesSettingsBusy) return;
            _isUpgatesSettingsBusy = true;
            Button clickedButton = sender as Button;
            if (clickedButton != null) clickedButton.Enabled = false;
            try {
                using (new HourGlass()) {
                    // The inner catch reports load failures with their message. The outer catch
                    // only sees errors outside it, such as those from creating or disposing
                    // HourGlass.
                    try {
                        int Count = await LoadUpgatesOrderStatusesIntoUI(true);
                        MessageBox.Show("Číselník stavů objednávek byl znovu načten natvrdo přímo z Upgates (" +
                                        Count.ToString() + " stavů).", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } catch (Exception Ex) {
                        MessageBox.Show("Nepodařilo se znovu načíst stavy objednávek z Upgates. " + Ex.Message,
                                        "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            } catch (Exception Ex) {
                Functions.ShowExceptionMessage(Ex);
            } finally {
                _isUpgatesSettingsBusy = false;
                if (clickedButton != null) clickedButton.Enabled = true;
            }
        }

        async void BtnUpgatesReloadOrders_Click(object sender, EventArgs e) {
            if (_isUpgatesSettingsBusy) return;
            _isUpgatesSettingsBusy = true;
            Button clickedButton = sender as Button;
            if (clickedButton != null) clickedButton.Enabled = false;
            try {
                using (new HourGlass()) {
                    try {
                        // Besides the count, ForceReloadOrders may return the date from which
                        // orders were fetched.
                        var (Count, FromDate) = await UpgatesObj.ForceReloadOrders();
                        // The date is shown with day and month without leading zeros and a 24-hour
                        // time. The text is left empty when no date comes back.
                        string FromText = FromDate.HasValue ? " od " + FromDate.Value.ToString("d.M.yyyy H:mm") : "";
                        // The hint is added only when a date exists: the count covers everything
                        // new or changed since then.
                        string FullScanHint = FromDate.HasValue
                            ? "\nJde o všechny objednávky nové/změněné od tohoto data, ne jen od posledního kliknutí."
                            : "";
                        MessageBox.Show("Z Upgates bylo staženo " + Count.ToString() + " nových nebo změněných objednávek" +
                                        FromText + "." + FullScanHint,
                                        "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } catch (Exception Ex) {
                        MessageBox.Show("Nepodařilo se znovu načíst objednávky z Upgates. " + Ex.Message,
                                        "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            } catch (Exception Ex) {
                Functions.ShowExceptionMessage(Ex);
            } finally {
                _isUpgatesSettingsBusy = false;
                if (clickedButton != null) clickedButton.Enabled = true;
            }
        }


        /// <summary>
        /// The two interval checkboxes mirror each other. Setting Checked to its current value
        /// raises no CheckedChanged, so the mutual updates stop after one round.
        /// </summary>
        private void ChkUpgatesUseDatesInterval_CheckedChanged(object sender, EventArgs e) {
            CheckBox ChkBox = (CheckBox)sender;
            // Checking the second box here runs its handler, which enables the date pickers as
            // well.
            if (ChkBox.Checked) CmbUpgatesDatesInterval.Enabled = ChkUpgatesUseDatesInterval2.Checked = true;
            else CmbUpgatesDatesInterval.Enabled = ChkUpgatesUseDatesInterval2.Checked = false;
        }

        private void ChkUpgatesUseDatesInterval2_CheckedChanged(object sender, EventArgs e) {
            CheckBox ChkBox = (CheckBox)sender;
            if (ChkBox.Checked) DateUpgatesDateTo.Enabled = DateUpgatesDateFrom.Enabled =
                ChkUpgatesUseDatesInterval.Checked = true;
            else DateUpgatesDateTo.Enabled = DateUpgatesDateFrom.Enabled =
                ChkUpgatesUseDatesInterval.Checked = false;
        }

        private void CmbUpgatesDatesInterval_SelectedIndexChanged(object sender, EventArgs e) {
            SetUpgatesDatesInterval();
        }

        #region "Zobrazení / schování hesla"
        /// <summary>
        /// The password is visible only while the mouse button is held down; releasing it hides the
        /// password again.
        /// </summary>
        private void pictureBoxWeby24Pass_MouseDown(object sender, MouseEventArgs e) {
            ShowPasswordChars(TxtWeby24Pass);
        }

        private void pictureBoxWeby24Pass_MouseUp(object sender, MouseEventArgs e) {
            HidePasswordChars(TxtWeby24Pass);
        }
        #endregion

        /// <summary>
        /// Checking either variable-symbol option unchecks the other. Unchecking does nothing, so
        /// both options may end up off.
        /// </summary>
        private void ChkPohodaFaZObjMakeVSFromNumberOrder_CheckedChanged(object sender, EventArgs e) {
            if (((CheckBox)sender).Checked) {
                ChkPohodaFaZObjMakeVSFromCisloObj.Checked = false;
            }
        }

        private void ChkPohodaFaZObjMakeVSFromCisloObj_CheckedChanged(object sender, EventArgs e) {
            if (((CheckBox)sender).Checked) {
                ChkPohodaFaZObjMakeVSFromNumberOrder.Checked = false;
            }
        }

        /// <summary>
        /// The actions group and its save button are enabled only while this box is checked.
        /// </summary>
        private void ChkAutomaty2DoActions_CheckedChanged(object sender, EventArgs e) {
            if (((CheckBox)sender).Checked) {
                GrpAutomaty2Actions.Enabled = BtnAutomaty2SaveSettings.Enabled = true;
            } else {
                GrpAutomaty2Actions.Enabled = BtnAutomaty2SaveSettings.Enabled = false;
            }
        }
    }
}
