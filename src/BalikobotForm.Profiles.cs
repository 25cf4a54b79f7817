/*
 * Handles the settings-profile and dispatch-note (výdejky) sections of the form: filter-list
 * buttons, saving, loading, deleting and switching settings profiles, reading dispatch notes into
 * a local database, and filling printer lists. Profile state is spread over ListOfProfiles
 * (objects), lstSettingList and CmbProfiles (names), lblActualSettingsName and SetObj (the active
 * profile), and the save, delete and switch handlers keep these in step. A save first goes through
 * UlozNastaveniSKontrolouOpravneni for the shared-settings permission checks, then through
 * BtnSaveSettingsWrapper, which either refreshes SetObj from the form or clones it into a new
 * profile. A profile switch ends in CmbProfilesSelectedIndexChangedWrapper. That method closes the
 * databases, runs the stop program, loads the chosen profile into the form and then runs the start
 * program.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        #region nastaveni

        private void BtnFilterInvoicesAdd_Click(object sender, EventArgs e)
        {
            // Passes the invoice filter list together with its combobox and default-filter text
            // box, so the helper gets every control that shows invoice filters.
            Functions.AddItemToListbox(txtInvoiceFilterNameToAdd, lstFilterListInvoices, CmbInvoicesFilters, txtDefaultFilterInvoices);
        }

        private async void BtnFilterInvoicesTest_Click(object sender, EventArgs e)
        {
            // Without a selected filter nothing is queried and only a warning is shown.
            if (lstFilterListInvoices.SelectedItem != null)
            {
                using (new HourGlass())
                {
                    try
                    {
                        // Connection values are read straight from the text boxes, not from
                        // SetObj, so the test uses what is on the form now, including unsaved
                        // edits. The selected filter name is the last argument and is read back as
                        // PohodaObj.FilterName on the next line.
                        PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, lstFilterListInvoices.SelectedItem.ToString());
                        // Queries with the Invoices DB type; BtnFilterVydejkyTest_Click repeats
                        // the same steps with the Vydejky type.
                        var records = await PohodaObj.GetDataFromPohodaByFilter(PohodaObj.FilterName, PohodaObj.AccountUnitIC, Db.DbType.Invoices, false);
                        TestIfFilterExists(records, true);
                    }
                    catch (Exception ex)
                    {
                        // Any exception from setting up or running the query is shown here instead
                        // of leaving this async void handler, where it would be raised on the UI
                        // synchronization context.
                        MessageBox.Show("Nastala chyba při ověřování filtru." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Není vybraný žádný filtr", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BtnFilterInvoicesRemove_Click(object sender, EventArgs e)
        {
            Functions.RemoveItemFromListBox(lstFilterListInvoices, CmbInvoicesFilters, txtDefaultFilterInvoices);
        }

        private void BtnFilterInvoicesSetDefault_Click(object sender, EventArgs e)
        {
            Functions.SetDefaultFilter(lstFilterListInvoices, CmbInvoicesFilters, txtDefaultFilterInvoices);
        }

        // nastaví jednotlivý profil nastavení jako výchozí
        private void BtnSetDefaultSettitngs_Click(object sender, EventArgs e)
        {
            // Nothing is changed when no profile is selected in the list.
            if (lstSettingList.SelectedItem != null)
            {
                // With cloud settings in use, a user may set a default only under the
                // shared-settings rules below; without them, no check is made.
                if (SettingsCloudPouzivamNastaveniZCloudu())
                {
                    // Either condition is enough. For example, primary checkbox off but
                    // private-profile storage on still lets the default be set.
                    if (SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni() || SetLocalObj.SettingsCloudChciUkladatVychoziProfilDoSoukromehoProfilu())
                    {
                        using (new HourGlass())
                        {
                            Functions.SetDefaultProfileByName(lstSettingList.SelectedItem.ToString());
                        }
                        MessageBox.Show("Profil '" + lstSettingList.SelectedItem.ToString() + "' byl označen jako výchozí.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (!SetLocalObj.SettingsCloudChciUkladatVychoziProfilDoSoukromehoProfilu())
                    {
                        MessageBox.Show("Nemůžete si nastavit výchozí profil, protože nemáte nastaveno, že chcete informaci o výchozím profilu ukládat do soukromého nastavení.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni())
                    {
                        MessageBox.Show("Nemůžete si nastavit výchozí profil, protože nemáte nastaveno toto sdílené nastavení jako hlavní.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Local settings: the selected profile is marked as default with no permission
                    // check.
                    using (new HourGlass())
                    {
                        Functions.SetDefaultProfileByName(lstSettingList.SelectedItem.ToString());
                    }
                    MessageBox.Show("Profil '" + lstSettingList.SelectedItem.ToString() + "' byl označen jako výchozí.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("Není vybraný žádný profil.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// An empty name does nothing and shows nothing. There are three paths: SetObj without a
        /// StringId is cloned into a new profile, a name equal to SetObj.ProfileName updates SetObj
        /// in place, and any other name is cloned into a new profile unless that name is already
        /// listed. SHowMessageAfterUpdate only affects the in-place update message.
        /// </summary>
        public async Task BtnSaveSettingsWrapper(bool SHowMessageAfterUpdate = true)
        {
            // pokud bylo zadáno jméno profilu
            if (!string.IsNullOrEmpty(txtSettingsName.Text))
            {
                // Trimming happens after the empty check, so a name of spaces only passes the
                // check and becomes an empty string here.
                txtSettingsName.Text = txtSettingsName.Text.Trim();
                // vytahnu seznam jmen profilů
                List<string> OnlyNames = lstSettingList.Items.Cast<string>().ToList();

                // Stays null on the in-place update and on a duplicate name, which makes the
                // save-as-new block below skip. A non-null value means a new profile must be
                // stored.
                Settings ActualSettings = null;

                // pokud profil ještě nikdy nebyl uložen a instance SetObj nemá nastavené ID - typicky po spuštění programu, kdy ještě nebyl uložen žádný profil, je aktuálně nastavený profil
                // výchozí profil - je vytahnut z hodnot instance
                if (string.IsNullOrEmpty(SetObj.StringId))
                {
                    ActualSettings = new Settings();

                    // Clone copies SetObj's values into a separate object, so the active profile
                    // is not changed by the steps that follow.
                    using (new HourGlass()) { ActualSettings = Settings.Clone(SetObj); };
                    // MongoId is blanked and Id zeroed, then StringId is rebuilt from Id, so the
                    // copy carries none of the source profile's identifiers into SaveSettings.
                    ActualSettings.MongoId = "";
                    ActualSettings.Id = 0;
                    ActualSettings.UpdateStringIdWithId();
                }
                // pokud se jedná o editaci existujícího profilu
                else
                {
                    // pokud se nemění název profilu, pouze jeho hodnoty, tak se jen upraví profil v DB
                    if (SetObj.ProfileName == txtSettingsName.Text)
                    {
                        using (new HourGlass())
                        {
                            // Each GetActual* call reads one section of the current form controls
                            // into SetObj, so the database receives what the user sees, not the
                            // values loaded earlier.
                            SetObj.ReadDefaultServicesFromGridView();
                            SetObj.GetActualMappingSettings();
                            SetObj.GetActualPohodaSettings();
                            SetObj.GetActualBalikobotSettings();
                            SetObj.GetActualEmailSettings();
                            SetObj.GetActualPrinterSettings();
                            SetObj.GetActualBranchesSettings();
                            SetObj.GetActualOtherSettings();
                            SetObj.GetActualLicenseSettings();
                            SetObj.GetActualRetailysSettings();
                            SetObj.GetActualFlexiBeeSettings();
                            SetObj.GetActualShoptetSettings();
                            SetObj.GetActualWeby24Settings();
                            SetObj.GetActualUpgatesSettings();
                            SetObj.GetActualMoneyS3Settings();
                            SetObj.GetActualMoneyS4Settings();
                            SetObj.GetActualPumaSettings();
                            SetObj.GetActualCyrilorSettings();
                            SetObj.GetActualBaselinkerSettings();
                            SetObj.GetActualSmsSettings();
                            SetObj.GetActualFilterSettings();
                            SetObj.GetActualRetailysFilterSettings();

                            // The shipper data currently held in BBotObj is attached to the
                            // profile before saving, because SaveSettings is called with false.
                            SetObj.BalikobotData = BBotObj.AllShippersData;  // 20.7.2018 - doplněno uložení aktuálních dat Balikobotu k souboru s nastavením - do DB
                            // The profile colour is stored as the JSON of the label's ForeColor,
                            // which BtnSettingsColor_Click sets.
                            SetObj.ProfileColor = JsonConvert.SerializeObject(lblActualSettingsName.ForeColor);
                            DbObj.SaveSettings(SetObj, false);  // 20.7.2018 - tuto funkci upraveno tak, aby neukládala Balikobot, protože je uložen výše
                        }
                        // Only this update path honours SHowMessageAfterUpdate; the new-profile
                        // and duplicate-name messages are always shown.
                        if (SHowMessageAfterUpdate)
                        {
                            MessageBox.Show("Profil '" + SetObj.ProfileName + "' byl aktualizován.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        } 
                    }
                    // pokud se ale jedná o uložení nového profilu, udělám zkopírování instance existujícího
                    else
                    {
                        // pokud neexistuje zadaný název profilu, je jméno v pořádku a pokračuji v uložení
                        if (!OnlyNames.Contains(txtSettingsName.Text))
                        {
                            // A new name that is not yet in the list: the active profile is
                            // copied, and the copy becomes the new profile.
                            ActualSettings = new Settings();

                            // vytvořím instanci třídy Setings a naplním ji existujícími hodnotami aktuální instance
                            using (new HourGlass()) { ActualSettings = Settings.Clone(SetObj); };
                            
                            // pokud se jedná o nový profil, tak se mi do objektu zkopírovaly informace o id profilu - je potřeba je smazat
                            ActualSettings.MongoId = "";
                            ActualSettings.Id = 0;
                            ActualSettings.UpdateStringIdWithId();
                        }
                        else
                        {
                            // The name is taken already, so ActualSettings stays null and nothing
                            // is saved.
                            @MessageBox.Show("Profil '" + txtSettingsName.Text + "' již existuje. Prosím zadejte jiný název profilu.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // v případě, že je třeba uložit hodnoty do nového profilu, tak se provede uložení
                if (ActualSettings != null)
                {
                    // pokud neexistuje zadaný název profilu, je jméno v pořádku a pokračuji v uložení
                    if (!OnlyNames.Contains(txtSettingsName.Text))
                    {

                        // The name check is repeated here because the first path (SetObj without
                        // StringId) did not check it. For example, with no StringId and a name "A"
                        // already listed, the clone is made but the error below is shown and
                        // nothing is stored.
                        using (new HourGlass())
                        {
                            // Reads the same form sections as the update path into the copy, so
                            // the new profile holds the form's current values.
                            ActualSettings.ReadDefaultServicesFromGridView();
                            ActualSettings.GetActualMappingSettings();
                            ActualSettings.GetActualPohodaSettings();
                            ActualSettings.GetActualBalikobotSettings();
                            ActualSettings.GetActualEmailSettings();
                            ActualSettings.GetActualSmsSettings();
                            ActualSettings.GetActualRetailysSettings();
                            ActualSettings.GetActualFlexiBeeSettings();
                            ActualSettings.GetActualShoptetSettings();
                            ActualSettings.GetActualWeby24Settings();
                            ActualSettings.GetActualUpgatesSettings();
                            ActualSettings.GetActualMoneyS3Settings();
                            ActualSettings.GetActualMoneyS4Settings();
                            ActualSettings.GetActualPumaSettings();
                            ActualSettings.GetActualCyrilorSettings();
                            ActualSettings.GetActualBaselinkerSettings();
                            ActualSettings.GetActualBranchesSettings();
                            ActualSettings.GetActualOtherSettings();
                            ActualSettings.GetActualLicenseSettings();
                            ActualSettings.GetActualPrinterSettings();
                            ActualSettings.GetActualFilterSettings();
                            ActualSettings.GetActualRetailysFilterSettings();

                            ActualSettings.BalikobotData = BBotObj.AllShippersData;  // 20.7.2018 - doplněno uložení aktuálních dat Balikobotu k souboru s nastavením - do DB
                            ActualSettings.ProfileColor = JsonConvert.SerializeObject(lblActualSettingsName.ForeColor);
                            ActualSettings.ProfileName = txtSettingsName.Text;  // jméno uložim až na konci, protože se mi v něm nechtěně můžou doplnit hodnoty, které jsme zadal předtím.
                            // A copied profile is never the default, even when its source was.
                            ActualSettings.IsProfileDefault = false;
                            DbObj.SaveSettings(ActualSettings, false);  // 20.7.2018 - tuto funkci upraveno tak, aby neukládala Balikobot, protože je uložen výše

                            // The profile is read back from the database by name, so
                            // ListOfProfiles, the list box and SetObj get the stored record rather
                            // than the local copy.
                            var newProfile = DbObj.ReadProfileByName(ActualSettings.ProfileName);
                            ListOfProfiles.Add(newProfile);
                            lstSettingList.Items.Add(newProfile.ProfileName);
                            // The chained assignment sets the label text and selects the new list
                            // item. The selection also copies the name into txtSettingsName
                            // through lstSettingList_SelectedIndexChanged.
                            lstSettingList.SelectedItem = lblActualSettingsName.Text = newProfile.ProfileName;
                            // The new profile becomes active, so a later save under the same name
                            // updates it in place.
                            SetObj = newProfile;
                        }

                        MessageBox.Show("Profil '" + SetObj.ProfileName + "' byl uložen.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The profiles combobox is refilled from the list box names, with the new
                        // profile's name passed in.
                        await Functions.FillComboboxWithProfiles(CmbProfiles, lstSettingList.Items.Cast<string>().ToList(), SetObj.ProfileName);
                    }
                    else
                    {
                        @MessageBox.Show("Profil '" + txtSettingsName.Text + "' již existuje. Prosím zadejte jiný název profilu.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        // uložení aktuálních nastavení z objektu
        private async void BtnSaveSettings_Click(object sender, EventArgs e)
        {
            // Every save button click goes through the permission check before
            // BtnSaveSettingsWrapper runs.
            await UlozNastaveniSKontrolouOpravneni();
        }

        private async Task UlozNastaveniSKontrolouOpravneni()
        {
            // Starts as false; each denied branch leaves it false, so the save only runs when a
            // branch sets it.
            bool MuzuZmenitSettings = false;
            if (SettingsCloudPouzivamNastaveniZCloudu())
            {
                // pokud se snažím upravit stejný profil jako aktuálné uložen ve formuláři, tak u něj nemusím kontrolovat podmínky z nastavení "sdílené", protože profil se pouze edituje.
                if (SetObj.ProfileName == txtSettingsName.Text)
                {
                    (bool resultAdmin, string adminName) = DbObj.DbMongo.JsemNastavenJakoAdminProSettings(GetCloudSettingsUserId());
                    // The tuple from the query just above tells whether this user is the
                    // shared-settings admin and who the admin is. && binds tighter than ||, so the
                    // test reads (admin and primary checkbox) or private storage. For example,
                    // with resultAdmin false and private storage on, the save is allowed.
                    if (resultAdmin && SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni() || SetLocalObj.SettingsCloudChciUkladatDoSoukromehoProfilu())
                    {
                        MuzuZmenitSettings = true;
                    }
                    else if (!SetLocalObj.SettingsCloudChciUkladatDoSoukromehoProfilu())
                    {
                        // Reached only when the first test failed; the messages are tried in
                        // order, and the first failed condition is reported.
                        MessageBox.Show("Nemůžete uložit profil, protože nemáte nastaveno ukládání do soukromého nastavení.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni())
                    {
                        MessageBox.Show("Nemůžete uložit profil, protože nejste označen jako správce sdíleného nastavení.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!resultAdmin)
                    {
                        MessageBox.Show("Nemůžete uložit profil, protože sdílené nastavení aktuálně spravuje uživatel '" + adminName + "'.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // pokud je název nového profilu jiný, tak budu chtít uložit nový profil a musím zkontrolovat nastavení "sdílené".
                else
                {
                    (bool resultAdmin, string adminName) = DbObj.DbMongo.JsemNastavenJakoAdminProSettings(GetCloudSettingsUserId());
                    // A new profile name needs both admin status and the primary checkbox;
                    // private-profile storage does not allow it on this path.
                    if (resultAdmin && SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni())
                    {
                        MuzuZmenitSettings = true;
                    }
                    else if (!SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni())
                    {
                        MessageBox.Show("Nemůžete uložit profil, protože nejste označen jako správce sdíleného nastavení.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!resultAdmin)
                    {
                        // adminName comes from the same query and names the user who currently
                        // manages the shared settings.
                        MessageBox.Show("Nemůžete uložit profil, protože sdílené nastavení aktuálně spravuje uživatel '" + adminName + "'.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                // With local settings there is no restriction on saving.
                MuzuZmenitSettings = true;
            }

            if (MuzuZmenitSettings)
            {
                // Uses the default true, so a successful in-place update always shows its message
                // from here.
                await BtnSaveSettingsWrapper();
            }
        }

        // smazání profilu - nesmí se dát smazat profil "výchozí"
        private async void BtnDeleteSettings_Click(object sender, EventArgs e)
        {
            if (lstSettingList.SelectedItem != null)
            {
                // The built-in profile is recognised by its display name, and that name can never
                // be deleted.
                if (lstSettingList.SelectedItem.ToString() != "Výchozí nastavení")
                {
                    // Button2 (No) is the default button, so pressing Enter does not delete.
                    if (@MessageBox.Show("Opravdu chcete smazat vybraný profil '" + lstSettingList.SelectedItem.ToString() + "' ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The item is captured before it is removed from the list box, because
                        // removal changes SelectedItem while selItem is still needed for the
                        // message.
                        object selItem = lstSettingList.SelectedItem;
                        // profileObj is needed after deletion to check whether the deleted profile
                        // was the default.
                        var profileObj = ListOfProfiles.Find(x => x.ProfileName == selItem.ToString());
                        string Error = "";
                        // An empty return means success; any other text is the error shown below,
                        // for example when the profile is the only one.
                        using (new HourGlass()) { Error = DbObj.DeleteProfile(profileObj); }
                        if (string.IsNullOrEmpty(Error)) // pokud jde o jediný profil, tak smazat nepůjde a musi funkce vrátit chybu
                        {
                            // Removes every in-memory profile with that name, matching the list
                            // box entry removed next.
                            ListOfProfiles.RemoveAll(x => x.ProfileName == selItem.ToString());
                            lstSettingList.Items.Remove(selItem);
                            // Deleting the default profile moves the default back to the built-in
                            // profile, so a default always exists.
                            if (profileObj.IsProfileDefault == true) // pokud jsem vymazal výchozí profil, tak chci aktuální výchozí nastavit na výchozí nastavení v aplikace
                            {
                                Functions.SetDefaultProfileByName("Výchozí nastavení");
                            }
                            using (new HourGlass())
                            {
                                // The combobox is rebuilt from the remaining names, with the
                                // current default profile name passed in.
                                await Functions.FillComboboxWithProfiles(CmbProfiles, lstSettingList.Items.Cast<string>().ToList(), TxtDefaultSettingsName.Text);
                            }
                            MessageBox.Show("Profil '" + selItem.ToString() + "' byl smazán.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(Error, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Tento profil nelze smazat ani změnit.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Není vybraný žádný profil.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // načtení jednotlivého profilu
        private async void BtnReadSettings_Click(object sender, EventArgs e)
        {
            if (lstSettingList.SelectedItem != null)
            {
                // On Yes, the current profile is saved first; on No, its unsaved changes are lost
                // when the selected profile is loaded.
                if (@MessageBox.Show("Chcete před načtením profilu '" + lstSettingList.SelectedItem.ToString() + "' nejdříve uložit stávající profil '" + lblActualSettingsName.Text + "', abyste nepřišli o změny?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // automaticky nastavím jméno stejného, jako se mi načte nový a uložím na původní - takže se mi automaticky přepíšou názvy
                    txtSettingsName.Text = lblActualSettingsName.Text;
                    // txtSettingsName now equals the active profile's name, so the save takes the
                    // in-place update path instead of creating a copy under the selected name.
                    await UlozNastaveniSKontrolouOpravneni();
                    // po přepsání problému přejmenuju profil na aktuální profil
                    txtSettingsName.Text = lstSettingList.SelectedItem.ToString();
                }

                using (new HourGlass())
                {
                    // This handler only swaps SetObj and the displayed names; pushing profile
                    // values into the form controls is done in
                    // CmbProfilesSelectedIndexChangedWrapper.
                    SetObj = ListOfProfiles.Find(x => x.ProfileName == lstSettingList.SelectedItem.ToString());
                    txtSettingsName.Text = lblActualSettingsName.Text = SetObj.ProfileName;
                    await Functions.FillComboboxWithProfiles(CmbProfiles, lstSettingList.Items.Cast<string>().ToList(), SetObj?.ProfileName);
                }

                MessageBox.Show("Profil '" + SetObj.ProfileName + "' byl načten.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Není vybraný žádný profil.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void lstSettingList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstSettingList.SelectedItem != null)
            {
                // Keeps the name box in step with the selection, so Save and Read act on the
                // selected name unless the user types another one.
                txtSettingsName.Text = lstSettingList.SelectedItem.ToString();
            }
        }

        // Automatické přepínání na profil podle jména - volané z plánovače úloh
        // funkce ověří, jestli vyhledávací filtr je aktuálně zvolený/aktivní nastavený na správném profilu
        // pokud ne, pokoušá se zvolit profil, podle názvu předaného jako parametr - pokud název uvedený jako parametr neexistuje, nic se nestane a vrací chybu
        public async Task<string> NastavProfilPodleJmena(string ProfilName)
        {
            // An empty name returns the same empty string as success, so the caller sees no error.
            if (string.IsNullOrEmpty(ProfilName))
            { return ""; }

            // A negative index means the name is not among the combobox items.
            int IndexProfilu = Functions.FindTextValueInSimpleCombobox(CmbProfiles, ProfilName);

            if (IndexProfilu < 0)
            {
                return "Profil '" + ProfilName + "' neexistuje, proto se nic neprovedlo. Zkontrolujte název profilu (na velikosti písmen nezáleží, na diakritice ano).";
            }
            else
            {
                // Switches only when the profile is not already selected, so the databases are not
                // closed and the stop and start programs do not run without a need.
                if (CmbProfiles.SelectedIndex != IndexProfilu)
                {
                    await NastaviProfilVComboboxuANahrajeSpravneNastaveni(IndexProfilu, ProfilName);
                }
            }

            return "";
        }

        public async Task NastaviProfilVComboboxuANahrajeSpravneNastaveni(int SelectedIndex, string ProfilName)
        {
            // The handler is detached so that setting SelectedIndex does not start a second load
            // through the event; the wrapper is then called directly. PrepinaniProfiluBezi is not
            // set on this path.
            CmbProfiles.SelectedIndexChanged -= CmbProfiles_SelectedIndexChanged;
            CmbProfiles.SelectedIndex = SelectedIndex;

            // protože při změně v comboboxu, se nespustí automaticky událost vyvolaná změnou comboboxu - je to pojistka, protože na některých PC se to nespustilo
            try
            {
                await CmbProfilesSelectedIndexChangedWrapper(ProfilName);
            }
            finally
            {
                // Reattached after the switch completes, also when the wrapper throws.
                CmbProfiles.SelectedIndexChanged += CmbProfiles_SelectedIndexChanged;
            }
        }

        public async Task CmbProfilesSelectedIndexChangedWrapper(string SelectedProfile)
        {
            // A null or empty name, for example from a combobox with nothing selected, does
            // nothing.
            if (!string.IsNullOrEmpty(SelectedProfile))
            {
                // The current profile's databases and individual records are dropped, and the
                // individual-shipment form is reset with a null sender, before the new profile is
                // loaded.
                DbObj.ZavriDatabazePriZmeneProfilu();
                ListOfIndividiRecords?.Clear();
                BtnIndividiNew_Click(null, EventArgs.Empty);

                using (new HourGlass())
                {
                    // The stop program text is read before the new profile fills the form, so this
                    // runs the command of the profile being left.
                    await Functions.RunExternalProgram(TxtBBStopRunProgram.Text);
                }

                using (new HourGlass())
                {
                    // najdu si profil ve výpisu a jeho hodnoty naplním do instance nastavení SetObj
                    SetObj = ListOfProfiles.Find(x => x.ProfileName == SelectedProfile);
                    // Pushes SetObj's values into the form controls; it is awaited so the steps
                    // below see the new profile's settings.
                    await SetObj.FillFormsWithSettings();
                    // Which functions are enabled depends on the new profile's data source.
                    EnableFunctionsBasedOnDataSource(SetObj.OtherSettings.ActualDataSource);
                    NaplnDopravceSamostatnychZasilek();

                }

                // The chained assignment updates the label and selects the profile in the list,
                // which also sets txtSettingsName through its handler.
                lstSettingList.SelectedItem = lblActualSettingsName.Text = SetObj.ProfileName;
                SetProfileNameText(SetObj.ProfileName);

                using (new HourGlass())
                {
                    // Read after the form has been filled, so this runs the start program set on
                    // the profile just loaded.
                    await Functions.RunExternalProgram(TxtBBStartRunProgram.Text);
                }


            }
        }

        private async void CmbProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection change made while a switch is still awaiting is ignored; disabling the
            // combobox also blocks new choices during the switch.
            if (PrepinaniProfiluBezi) { return; }
            PrepinaniProfiluBezi = true;
            CmbProfiles.Enabled = false;

            try
            {
                // SelectedItem?.ToString gives null when nothing is selected, and the wrapper then
                // does nothing.
                await CmbProfilesSelectedIndexChangedWrapper(((ComboBox)sender).SelectedItem?.ToString());
            }
            finally
            {

                // Runs in finally, so the guard and the combobox are released even when loading
                // the profile throws.
                PrepinaniProfiluBezi = false;
                CmbProfiles.Enabled = true;
            }


        }

        private void BtnSettingsColor_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // The colour goes to both the form background and the label's ForeColor; the label
                // colour is what saves store as ProfileColor.
                BackColor = lblActualSettingsName.ForeColor = colorDialog1.Color;
            }
        }
        #endregion nastaveni

        #region vydejky

        private async void btnReadVydejky_Click(object sender, EventArgs e)
        {
            // Passes null as the document list.
            await btnVydejkyReadData(null);
        }

        private async Task btnVydejkyReadData(List<string> ListOfDoklady)
        {
            // Without a dispatch-note directory nothing is read and an error tells the user where
            // to set it.
            if (!string.IsNullOrEmpty(SetObj.VydejkyDbDir))
            {
                using (new HourGlass())
                {
                    try
                    {
                        string dbname = "";
                        string year = "";

                        // The data source string decides which connector supplies the database
                        // name and year. For any source other than "pohoda" or "flexibee", both
                        // stay empty strings when passed to CreateVydejkyDb.
                        if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                        {
                            // With no filter selected in CmbVydejkyFilters, SelectedItem is null,
                            // and the ToString call throws into the catch below.
                            PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, CmbVydejkyFilters.SelectedItem.ToString());
                            dbname = PohodaObj.AccountUnitIC;
                            year = PohodaObj.AccountUnitYear;
                        }
                        else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                        {
                            // SelectedValue?.ToString passes null to the connector when the filter
                            // or company combobox has no selection.
                            FlexiBeeObj.SetFlexiBeeParams(txtFBServer.Text, txtFBUser.Text, txtFBPass.Text, CmbFlexiBeeFiltersVydejkyGrid.SelectedValue?.ToString());
                            FlexiBeeObj.SetFlexiBeeCompanyDbName(cmbFBUcetniJednotky.SelectedValue?.ToString());
                            dbname = FlexiBeeObj.GetFlexiBeeCompanyDbName();
                            year = FlexiBeeObj.CompanyYear;
                        }

                        // Creates or opens the dispatch-note database for this company and year in
                        // the chosen directory; ProcessReadingData then reads into
                        // DbObj.ActualDatabase.
                        DbObj.CreateVydejkyDb(dbname, year, SetObj.VydejkyDbDir);
                        await ProcessReadingData(DbObj.ActualDatabase, ListOfDoklady);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Nastala chyba při načítání výdejek." + Environment.NewLine + "Chyba: " + e.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Nelze načíst výdejky, protože nemáte nastavený datový adresář pro výdejky. Nastavíte v menu Nastavení/Datové adresáře.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnFilterVydejkyAdd_Click(object sender, EventArgs e)
        {
            Functions.AddItemToListbox(txtVydejkyFilterNameToAdd, lstFilterListVydejky, CmbVydejkyFilters, txtDefaultFilterVydejky);
        }

        private async void BtnFilterVydejkyTest_Click(object sender, EventArgs e)
        {
            if (lstFilterListVydejky.SelectedItem != null)
            {
                using (new HourGlass())
                {
                    try
                    {
                        PohodaObj.SetUserData(txtPohodaMserverUrl.Text, txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, lstFilterListVydejky.SelectedItem.ToString());
                        var records = await PohodaObj.GetDataFromPohodaByFilter(PohodaObj.FilterName, PohodaObj.AccountUnitIC, Db.DbType.Vydejky, false);
                        TestIfFilterExists(records, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Nastala chyba při ověřování filtru." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Není vybraný žádný filtr", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BtnFilterVydejkyRemove_Click(object sender, EventArgs e)
        {
            Functions.RemoveItemFromListBox(lstFilterListVydejky, CmbVydejkyFilters, txtDefaultFilterVydejky);
        }

        private void BtnFilterVydejkySetDefault_Click(object sender, EventArgs e)
        {
            Functions.SetDefaultFilter(lstFilterListVydejky, CmbVydejkyFilters, txtDefaultFilterVydejky);
        }

        private void BtnArchiveVydejkyDbFile_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Opravdu chcete archivovat aktuální datový soubor a přesunout aktuální data o výdejkách do archivu?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Archives the file at the current dispatch-note database path, after the user has
                // confirmed with Yes.
                Functions.ArchiveFile(DbObj.ActualVydejkyDbFile, Db.DbType.Vydejky);
            }
        }

        // zvolení datového adresáře
        private void BtnSelectVydejkyDbDir_Click(object sender, EventArgs e)
        {
            //pokud v aktuálním adresáři něco je, tak ho nastavím, jako výchozí pro výběr
            if (!string.IsNullOrEmpty(SetObj.VydejkyDbDir))
            {
                // The previously set directory is preselected in the dialog.
                this.folderBrowserDialog1.SelectedPath = SetObj.VydejkyDbDir;
            }

            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chained assignment stores the directory in SetObj and shows it in the text
                // box.
                SetObj.VydejkyDbDir = TxtVydejkyDbDir.Text = this.folderBrowserDialog1.SelectedPath;

                // The open database is closed first so the next step creates it in the new
                // directory.
                DbObj.CloseVydejkyDb();
                try
                {
                    if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                    {
                        DbObj.CreateVydejkyDb(PohodaObj.AccountUnitIC, PohodaObj.AccountUnitYear, SetObj.VydejkyDbDir);
                    }
                    else if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                    {
                        DbObj.CreateVydejkyDb(FlexiBeeObj.GetFlexiBeeCompanyDbName(), FlexiBeeObj.CompanyYear, SetObj.VydejkyDbDir);
                    }
                }
                catch (Exception) { }
            }

            // Runs also when the dialog is cancelled, so the enabled state always follows the
            // three stored directories.
            EnableFunctionsBasedOnDbDirs(SetObj.OrdersDbDir, SetObj.InvoicesDbDir, SetObj.VydejkyDbDir);
        }

        private void BtnReadPrintersForLabels_Click(object sender, EventArgs e)
        {
            ReadListOfPrinters(CmbListOfPrintersForLabels);
        }

        private void BtnReadPrintersForProtocols_Click(object sender, EventArgs e)
        {
            ReadListOfPrinters(CmbListOfPrintersForProtocols);
        }

        /// <summary>
        /// Rebuilds the printer list of the given combobox and keeps the earlier selection when
        /// there was one.
        /// </summary>
        public void ReadListOfPrinters(ComboBox cmb)
        {
            string ActualPrinter = "";
            // The selected printer name is remembered before Clear removes it.
            if (cmb.Items.Count > 0 && cmb.SelectedItem != null)
            {
                ActualPrinter = cmb.SelectedItem.ToString();
            }

            // The list is cleared before the printers are queried, so if the query throws, the
            // combobox is left empty.
            cmb.Items.Clear();
            try
            {
                foreach (String printer in PdfiumViewer.PrintJobLog.InstalledPrinters())
                {
                    cmb.Items.Add(printer);
                }
                if (cmb.Items.Count > 0)
                { 
                    // The earlier printer is restored by value. The first printer is only chosen
                    // when nothing was selected before.
                    if (!string.IsNullOrEmpty(ActualPrinter))
                    {
                        cmb.SelectedItem = ActualPrinter;
                    }
                    else
                    {
                        cmb.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nastala chyba při načítání seznamu tiskáren. " + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ChkPrintLabelsAutomatically_CheckedChanged(object sender, EventArgs e)
        {
            // The printer combobox and its read button can be used only while automatic label
            // printing is checked.
            if (((CheckBox)sender).Checked)
            {
                CmbListOfPrintersForLabels.Enabled = BtnReadPrintersForLabels.Enabled = true;
            }
            else
            {
                CmbListOfPrintersForLabels.Enabled = BtnReadPrintersForLabels.Enabled = false;
            }
        }

        private void ChkPrintProtocolsAutomatically_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for protocols: the protocol printer controls are enabled only while
            // automatic protocol printing is checked.
            if (((CheckBox)sender).Checked)
            {
                CmbListOfPrintersForProtocols.Enabled = BtnReadPrintersForProtocols.Enabled = true;
            }
            else
            {
                CmbListOfPrintersForProtocols.Enabled = BtnReadPrintersForProtocols.Enabled = false;
            }
        }

        #endregion vydejky
    }
}
