using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class OptionsDialog : Form
    {
        /// <summary>
        /// Konstruktor dialogu, kde na začátku provede vyvolání metody inicializace komponent.
        /// </summary>
        public OptionsDialog()
        {
            //Inicializace komponent a design okna
            InitializeComponent();

            //Obarvení tlačítka
            Vzhled.ObarviTlacitko(BtnOptionsSave, Vzhled.Akce.Hlavni);

            //Nastavení barev, fontu a vzhledu mřížek v okně
            Vzhled.UpravVsechnyMrizky(this);
        }

        /// <summary>
        /// Metoda, která zachytí stisk tlačítka v okně.
        /// </summary>
        /// <param name="msg">Stisknutá klávesa</param>
        /// <param name="keyData">Stisknutá klávesa</param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //Vyvolá se metoda zavření dialogu, pokud se stiskne tlačítko Escape
            if (keyData == Keys.Escape)
            {
                // Escape is consumed here, so the key does not reach the focused control.
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Metoda, která nastaví nablízku balíků na pouze pro čtení.
        /// </summary>
        public void DisableParameters()
        {
            //Záložky jsou pouze pro čtení
            JenProCteni = true;
            // This panel sits outside TabOptions, so it has to be locked separately.
            ZamkniProCteni(groupBox28); //Nastaví pouze pro čtení panel s údaji o odesílateli, který je staticky vložen mimo ty záložky.
            ZamkniProCteni(TabOptions); //Nastaví pouze pro čtení záložky balíků.

            //Výběr celkového počtu balíků je zakázán
            CmbOptionsPackagesCount.Enabled = false;

            // Hidden as well as disabled, so the dialog cannot be saved in read-only mode.
            BtnOptionsSave.Visible = BtnOptionsSave.Enabled = false;
        }

        // Formulář je pouze pro čtení
        public bool JenProCteni { get; private set; }

        /// <summary>
        /// Metoda, která nastaví ovládací prvky rodiče a jeho potomků pouze pro čtení.
        /// </summary>
        public static void ZamkniProCteni(Control Rodic)
        {
            if (Rodic == null)
                return;
            // Grids are made read-only rather than disabled, so they can still be scrolled and
            // read. Other input controls are disabled. Containers are entered recursively, and
            // labels are skipped because they take no input.
            foreach (Control Dite in Rodic.Controls)
            {
                DataGridView mrizka = Dite as DataGridView;
                if (mrizka != null)
                {
                    mrizka.ReadOnly = true;
                    mrizka.AllowUserToAddRows = false;
                    mrizka.AllowUserToDeleteRows = false; //Zamezí se možnost smazání řádku
                }
                else if (Dite is ButtonBase || Dite is TextBoxBase || Dite is ListControl || Dite is UpDownBase || Dite is DateTimePicker || Dite is TrackBar)
                //Všechny potomky třídy ButtonBase (Button, CheckBox apod.) + TextBox + ComboBox a ListBox + číselníky + DateTimePicker + TrackBar se zakážou
                {
                    Dite.Enabled = false;
                }
                else if (!(Dite is Label))
                    ZamkniProCteni(Dite); //Jinak se musí znepřístupnit i potomci, protože to může být například Panel, který je jen obdélník se spoustou ovládacích prvků.
            }
        }

        /// <summary>
        /// Metoda, která ovládacím prvkům rodiče a jeho potomků vrátí editaci odebranou metodou ZamkniProCteni.
        /// </summary>
        public static void OdemkniProCteni(Control Rodic)
        {
            // Mirror of ZamkniProCteni: grids get back the editing the designer gives them, and the
            // other input controls are enabled again.
            foreach (Control Dite in Rodic.Controls)
            {
                DataGridView mrizka = Dite as DataGridView;
                if (mrizka != null)
                {
                    mrizka.ReadOnly = false;
                    mrizka.AllowUserToAddRows = mrizka.AllowUserToDeleteRows = true;
                }
                else if (Dite is ButtonBase || Dite is TextBoxBase || Dite is ListControl || Dite is UpDownBase || Dite is DateTimePicker || Dite is TrackBar)
                    Dite.Enabled = true;
                else if (!(Dite is Label))
                    OdemkniProCteni(Dite);
            }
        }

        /// <summary>
        /// Metoda, která povolí editaci parametrů v aktuálním formuláři.
        /// </summary>
        public void EnableParameters()
        {
            //Záložky již nejsou pouze pro čtení
            JenProCteni = false;

            //Povolí se možnost editace parametru dobírky
            TxtOptionsCodPrice.ReadOnly = TxtOptionsWeight.ReadOnly = TxtOptionsPrice.ReadOnly = TxtOptionsNote.ReadOnly = false;
            // Clearing ReadOnly alone is not enough when DisableParameters has disabled the box,
            // so Enabled is set as well.
            TxtOptionsNote.Enabled = TxtOptionsPrice.Enabled = TxtOptionsWeight.Enabled = TxtOptionsCodPrice.Enabled = true; //Hmotnost je vidět a lze měnit

            //Zvolení možnosti výběru celkového počtu balíků je povolena
            CmbOptionsPackagesCount.Enabled = TabOptionsParameters.Enabled = true;

            //Uvolnění rozměrů
            TxtOptionsLenght.ReadOnly = TxtOptionsVolume.ReadOnly = TxtOptionsHeight.ReadOnly = TxtOptionsWidth.ReadOnly = false;
            TxtOptionsLenght.Enabled = TxtOptionsVolume.Enabled = TxtOptionsHeight.Enabled = TxtOptionsWidth.Enabled = true;

            //Uvolní se přepínač, že se jedná o kartu
            ChkOptionsCreditCard.Enabled = true;
            ChkOptionsSwap.Enabled = true;
            CmbOptionsCurrency.Enabled = CmbOptionsInsCurrency.Enabled = true;

            //Povolí se skupina parametrů pro chemii
            foreach (TabPage g in TabOptions.TabPages) //Skupiny nastavíme pouze na více balíků, ne DEFAULT, proto indexof
            {
                // Tab 0 has no OptionsDialogMultiTab, so casting its control would fail. Only tabs
                // from index 1 on are enabled, together with the inputs DisableParameters locked.
                if (TabOptions.TabPages.IndexOf(g) > 0)
                {
                    ((OptionsDialogMultiTab)g.Controls["OptionsDialogMultiTab"]).Enabled = true;
                    OdemkniProCteni(g); //Povolí se i ovládací prvky balíku zakázané metodou ZamkniProCteni
                }
            }
            GrpOptionsADR.Enabled = GrpOptionsMU.Enabled = true;

            //Zviditelní se tlačíto pro uložení
            BtnOptionsSave.Enabled = BtnOptionsSave.Visible = true;

            //Obnoví se stav tlačítek pro přesun celních dat
            AktualizujTlacitkaPresunuCelnichDat();
        }

        /// <summary>
        /// Metoda CmbOptionsPackagesCount_SelectedIndexChanged, ve které dojde zavolání nastavení parametrů záložek.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
		public void CmbOptionsPackagesCount_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Vezme se ovládací prvek a zjistí se z něho informace
            ComboBox SelectedCombo = (ComboBox)sender;

            //Pokud není null, tak se vezme informace
            if (SelectedCombo.SelectedItem != null)
            {
                KeyValuePair<string, string> SelectedKeyValuePair = (KeyValuePair<string, string>)SelectedCombo.SelectedItem;
                // An unparseable key leaves iCount at 0, and a count of 0 removes every tab,
                // including the first.
                int.TryParse(SelectedKeyValuePair.Key, out int iCount);

                //A provede se nastavení počtu balíků a jejich konkretizace
                SetParamTabsForPackageCount(iCount, Program.frm1.ActualRecord);
            }
        }


        /// <summary>
        /// Metoda, která z položek záznamu vyplní jeho datový obsah (v prvním balíku).
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void BtnReadContentDataFromRecordItems_Click(object sender, System.EventArgs e)
        {
            //Načtou se z instance hlavního formuláře datové hodnoty dle položek
            Program.frm1.ActualRecord.FillContentDataFromItems(true);

            //A na projekci colli datové obsahy okna se zobrazí
            ContentData.CreateContentDataColumns(GrdOptionsZasilkovnaContent, "zasilkovna");
            // The columns are rebuilt before filling, so the grid layout matches the data just
            // loaded from the record's items.
            ContentData.FillDataIntoGrid(Program.frm1.ActualRecord.ListOfContentData, GrdOptionsZasilkovnaContent);
        }


        /// <summary>
        /// Metoda Click tlačítka určená k přenosu údajů o dodací adrese na deklaranta importu služby DB Schenker.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void BtnOptionsDbSchenkerImportFromAddress_Click(object sender, EventArgs e)
        {
            CustomsDeclarant.PrevezmiAdresu(GrpOptionsDbSchenkerImportDeclarant, DodaciAdresa);
        }
        
        /// <summary>
        /// Metoda, která upraví přístupnost podrobností exportního deklaranta služby DB Schenker po výběru typu.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void CmbOptionsDbSchenkerExportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomsDeclarant.ZpristupniPodrobnosti(GrpOptionsDbSchenkerExportDeclarant);
        }

        /// <summary>
        /// Metoda, která upraví přístupnost podrobností importního deklaranta služby DB Schenker po výběru typu.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void CmbOptionsDbSchenkerImportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomsDeclarant.ZpristupniPodrobnosti(GrpOptionsDbSchenkerImportDeclarant);
        }




        /// <summary>
        /// Metoda, která upraví textbox země, v níž má plátce DPH registraci.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
		private void ChkOptionsZasilkovnaTaxSubject_CheckedChanged(object sender, EventArgs e)
        {
            TxtOptionsZasilkovnaTaxCountry.ReadOnly = !ChkOptionsZasilkovnaTaxSubject.Checked;
        }


        /// <summary>
        /// Metoda, která upraví skupinu prvků obsahující parametry baterií
        /// </summary>
        private void ChkOptionsFedexBaterie_CheckedChanged(object sender, System.EventArgs e)
        {
            FedexBaterie.Zpristupni(GrpOptionsFedexBaterie);
        }


        /// <summary>
        /// Metoda, která upraví textbox dokumentů, které má řidič vybrat při vyzvednutí - aby to uživatel věděl.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
		private void ChkOptionsGLSVdlService_CheckedChanged(object sender, EventArgs e)
        {
            TxtOptionsGLSVdlServiceDocument.ReadOnly = !ChkOptionsGLSVdlService.Checked;
        }


        /// <summary>
        /// Metoda, která povolí úpravu textu služby SM1 pouze při jejím zatržení.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
		private void ChkOptionsGLSSm1Service_CheckedChanged(object sender, EventArgs e)
        {
            TxtOptionsGLSSm1Text.ReadOnly = !ChkOptionsGLSSm1Service.Checked;
        }


        /// <summary>
        /// Metoda, která povolí zadání věku a data pouze při zatržení požadavku na plnoletost.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void ChkOptionsCPRequireFullAge_CheckedChanged(object sender, EventArgs e)
        {
            TxtOptionsCPAge.ReadOnly = !ChkOptionsCPRequireFullAge.Checked;
            // Unchecking also clears the date's checkbox, so an old age date does not stay set
            // while the requirement is off.
            if (!ChkOptionsCPRequireFullAge.Checked)
                TxtOptionsCPAgeDate.Checked = false;
            TxtOptionsCPAgeDate.Enabled = ChkOptionsCPRequireFullAge.Checked;
        }


        /// <summary>
        /// Metoda, která zpřístupní požadovaný věk pro převzetí zásilky pouze, pokud má uživatel zatrženou značku věku.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void ChkOptionsPPLRequireFullAge_CheckedChanged(object sender, EventArgs e)
        {
            CmbOptionsPPLAgeMinimum.Enabled = ChkOptionsPPLRequireFullAge.Checked;
        }

        /// <summary>
        /// Tato metoda uživateli umožní vybrat, která faktura se má k zásilkám DHL Service World Wide připojit.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void BtnOptionsDHLServiceWYInvoicePathSelect_Click(object sender, EventArgs e)
        {
            // A path already entered opens the picker on that file. Cancel keeps the old path.
            if (!string.IsNullOrEmpty(ChkOptionsDHLServiceWYInvoicePath.Text))
                openFileDialogPDFInvoice.FileName = ChkOptionsDHLServiceWYInvoicePath.Text;
            if (openFileDialogPDFInvoice.ShowDialog() == DialogResult.OK)
                ChkOptionsDHLServiceWYInvoicePath.Text = openFileDialogPDFInvoice.FileName;
        }


        /// <summary>
        /// Jestliže se v průběhu dialogu zatrhne nebo odtrhne možnost DHL Service WorldWide (u kterého lze připojit fakturu), tak se musí upravit možnost uživatele upravit PDF fakturu a její cestu.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void ChkOptionsDHLServiceWY_CheckedChanged(object sender, EventArgs e)
        {
            ChkOptionsDHLServiceWYInvoicePath.ReadOnly = !ChkOptionsDHLServiceWY.Checked;
            BtnOptionsDHLServiceWYInvoicePathSelect.Enabled = ChkOptionsDHLServiceWY.Checked;
        }


        /// <summary>
        /// Metoda, která po vstupu do číselníku označí jeho obsah od začátku do konce - to aby se uživatel hned mohl trefit na to, co chce zadat.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void SelectTextOnEnter(object sender, EventArgs e)
        {
            // Empty text is skipped. Select is called only when there is text to highlight.
            if (sender is NumericUpDown nudControl)
                if (!string.IsNullOrEmpty(nudControl.Text))
                    nudControl.Select(0, nudControl.Text.Length);
        }


        /// <summary>
        /// Tato metoda uživateli umožní vybrat, která faktura se má k zásilkám DPD připojit.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void BtnOptionsDPDInvoicePathSelect_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ChkOptionsDPDInvoicePath.Text))
                openFileDialogPDFInvoice.FileName = ChkOptionsDPDInvoicePath.Text;
            if (openFileDialogPDFInvoice.ShowDialog() == DialogResult.OK)
                ChkOptionsDPDInvoicePath.Text = openFileDialogPDFInvoice.FileName;
        }


        /// <summary>
        /// Metoda, která povolí úpravu směrovacího e-mailu pouze při zatržení služby.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
		private void ChkOptionsDHLDEService3_CheckedChanged(object sender, EventArgs e)
        {
            TxtOptionsDHLDERoutingEmail.ReadOnly = !ChkOptionsDHLDEService3.Checked;
        }


        /// <summary>
        /// Metoda, která upraví textbox pro popis typu zboží, ten povolí toliko pokud je u služby DHL Germany účelem zásilky "OTHER" - jiný. V jiném případě je textbox pouze pro čtení.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void CmbOptionsDHLDEContentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null SelectedValue compares unequal to "OTHER" and makes the description
            // read-only.
            if (CmbOptionsDHLDEContentType.SelectedValue?.ToString() == "OTHER")
                TxtOptionsDHLDEContentTypeDesc.ReadOnly = false;
            else
                TxtOptionsDHLDEContentTypeDesc.ReadOnly = true;
        }


        /// <summary>
        /// Tato metoda uživateli umožní vybrat, která faktura se má k zásilkám Fedex připojit.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void BtnOptionsFedexInvoicePathSelect_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ChkOptionsFedexInvoicePath.Text))
                openFileDialogPDFInvoice.FileName = ChkOptionsFedexInvoicePath.Text;
            if (openFileDialogPDFInvoice.ShowDialog() == DialogResult.OK)
                ChkOptionsFedexInvoicePath.Text = openFileDialogPDFInvoice.FileName;
        }


        /// <summary>
        /// Metoda, která přepočítá objem z rozměrů
        /// </summary>
        /// <param name="Lenght">Délka</param>
        /// <param name="Height">Výška</param>
        /// <param name="Width">Šířka</param>
        /// <returns></returns>
        public static decimal ComputeVolume(decimal Lenght, decimal Height, decimal Width)
        {
            // Inputs are in centimetres and the result is in cubic metres. 50 × 40 × 30 cm gives
            // 0.5 × 0.4 × 0.3 = 0.06. Any zero or negative dimension gives 0 instead of a partial
            // product.
            if (Lenght > 0 && Height > 0 && Width > 0)
                return (Lenght / 100 * (Height / 100) * (Width / 100)); //Převod z centimetrů na metry

            return 0;
        }

        #region Metody pro pole, které lze upravovat


        /// <summary>
        /// Tato metoda uživateli umožní vybrat, která faktura se má k zásilkám Zasilkovny připojit.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void BtnOptionsZasilkovnaInvoicePathSelect_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TxtOptionsZasilkovnaInvoicePath.Text))
                openFileDialogPDFInvoice.FileName = TxtOptionsZasilkovnaInvoicePath.Text;
            if (openFileDialogPDFInvoice.ShowDialog() == DialogResult.OK)
                TxtOptionsZasilkovnaInvoicePath.Text = openFileDialogPDFInvoice.FileName;
        }


        /// <summary>
        /// Tato metoda uživateli umožní vybrat, který dokument EAD se má k zásilkám Zasilkovny připojit.
        /// </summary>
        /// <param name="sender">Kdo zprávu na metodu poslal</param>
        /// <param name="e">Jak</param>
        private void BtnOptionsZasilkovnaEadPathSelect_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TxtOptionsZasilkovnaEadPath.Text))
                openFileDialogPDFInvoice.FileName = TxtOptionsZasilkovnaEadPath.Text;
            if (openFileDialogPDFInvoice.ShowDialog() == DialogResult.OK)
                TxtOptionsZasilkovnaEadPath.Text = openFileDialogPDFInvoice.FileName;
        }


        #endregion


        #region Metody pro ADR a UN skupiny a pro záložky parametrů

        /// <summary>
        /// Metoda, která nastaví konfigurační záložky v oknu dle požadovaného počtu balíků.
        /// </summary>
        /// <param name="PackageCount"></param>
        /// <param name="record"></param>
        public void SetParamTabsForPackageCount(int PackageCount, Record record)
        {
            //Pokud požadovaný počet balíků je větší než počet existujících, tak se musí vytvořit další záložky + doplňkové ovládací prvky
            if (PackageCount > TabOptions.TabPages.Count)
            {
                List<string> options = Program.frm1.BBotObj.GetOptions(record.ShipperCode);
                var mus = Functions.GetMUDictionary(record.ShipperCode, record.ShipperService, Program.frm1.BBotObj.AllShippersData);
                // Counting starts at 2 because tab index 0 always holds the first package's
                // parameters. Only the second and later packages get an OptionsDialogMultiTab
                // page.
                for (int i = 2; i <= PackageCount; i++)
                {
                    // The tab Name is the package number as text, so the lookup below can find an
                    // existing tab by number. Tab "2" is the second package.
                    TabPage tbMore = new TabPage((i.ToString() + ". balík")) { Name = i.ToString() };

                    //Zkontroluje se, zda záložka balíku ještě neexistuje
                    if (TabOptions.TabPages[i.ToString()] == null)
                    {
                        OptionsDialogMultiTab GrpMultiControl = new OptionsDialogMultiTab();
                        tbMore.Controls.Add(GrpMultiControl); //Přidání skupiny s indikačními prvky do nové záložky
                        TabOptions.TabPages.Add(tbMore); //Přidání záložky

                        Functions.SetOptionValue(GrpMultiControl.TxtOptionsPriceMulti, "", "price", options);
                        Functions.SetOptionValue(GrpMultiControl.TxtOptionsHeightMulti, "", "height", options);
                        Functions.SetOptionValue(GrpMultiControl.TxtOptionsLenghtMulti, "", "length", options);
                        Functions.SetOptionValue(GrpMultiControl.TxtOptionsWidthMulti, "", "width", options);
                        Functions.SetOptionValue(GrpMultiControl.TxtOptionsWeightMulti, "", "weight", options);
                        Functions.SetOptionValue(GrpMultiControl.TxtOptionsVolumeMulti, "", "volume", options);
                        Functions.SetOptionValue(GrpMultiControl.TxtOptionsContentMulti, "", "content", options);

                        // The content grid gets columns and is enabled only when the carrier
                        // offers "content_data". MrizkaCelnichDatBaliku and the move buttons
                        // depend on that enabled state.
                        if (options != null && options.Contains("content_data"))
                        {
                            ContentData.CreateContentDataColumns(GrpMultiControl.GrdOptionsContent, record.ShipperCode);
                            GrpMultiControl.GrdOptionsContent.Enabled = true;
                        }

                        //Objem na více balících je vypínač závislý na ovládacím prvku
                        GrpMultiControl.BtnOptionsComputeVolume.Enabled = GrpMultiControl.TxtOptionsVolumeMulti.Enabled;

                        //Vyzvednutí celkového počtu palet
                        if (record.IsMuService())
                        {
                            GrpMultiControl.GrpOptionsMultiMU.Visible = true;
                            // -1 is passed while the tab is only being built. The values are
                            // overwritten below with the package's own index when stored data for
                            // this package exists.
                            Mu mu = record.GetMu(Program.frm1.SetObj.DefaultMus, -1);
                            Functions.FillComboboxFromDict(GrpMultiControl.CmbOptionsMultiMUType, mus);
                            Functions.SetOptionValue(GrpMultiControl.CmbOptionsMultiMUType, mu.MuType, "mu_type", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsMultiMUCount, mu.PiecesCount.ToString(), "pieces_count", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsMultiMULoadingLengthPallets, mu.LoadingLengthPallets.ToString(), "loading_length_pallets", options);
                            Functions.FillComboboxFromDict(GrpMultiControl.CmbOptionsMultiMUSubType, Functions.GetMUSubTypeDictionary(record.ShipperCode, record.ShipperService, Program.frm1.BBotObj.AllShippersData));
                            Functions.SetOptionValue(GrpMultiControl.CmbOptionsMultiMUSubType, mu.MuSubType, "mu_sub_type", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsMultiMUSubCount, mu.MuSubCount.ToString(), "mu_sub_count", options);
                        }
                        else
                        {
                            GrpMultiControl.GrpOptionsMultiMU.Visible = false;
                        }

                        //Vyplnění adrsního sešitu pro chemicky nebezpečné látky
                        bool fedex = options != null && options.Contains("adr_content") && "fedex".Equals(record.ShipperCode, StringComparison.OrdinalIgnoreCase);
                        bool tnt = options != null && options.Contains("adr_content") && "tnt".Equals(record.ShipperCode, StringComparison.OrdinalIgnoreCase);
                        if (options != null && options.Contains("adr_content") && !fedex && !tnt)
                        {
                            GrpMultiControl.GrpOptionsMultiADR.Visible = true;
                            AdrUnit.CreateAdrDataColumns(GrpMultiControl.OptionsMultiADRGrid, record.ShipperCode);
                        }
                        else
                        {
                            GrpMultiControl.GrpOptionsMultiADR.Visible = false;
                        }
                        GrpMultiControl.GrpOptionsMultiFedexAdr.Visible = fedex;
                        // The flag is overwritten for every new tab, so it reflects the last tab
                        // built. Every tab of one record shares the same shipper, so the value is
                        // the same for all of them.
                        FedexAdrZobrazen = fedex; //Do paketových parametrů tato informace přijde
                        GrpMultiControl.GrpOptionsMultiTntAdr.Visible = tnt;
                        TntAdrZobrazen = tnt; //Do paketových parametrů tato informace přijde

                        //Baterie pro Fedex
                        bool fedexbaterie = options != null && options.Contains("battery_data") && "fedex".Equals(record.ShipperCode, StringComparison.OrdinalIgnoreCase);
                        GrpMultiControl.GrpOptionsMultiFedexBaterie.Visible = fedexbaterie;
                        // Set the same way as the ADR flags above, from the last tab built.
                        FedexBaterieZobrazen = fedexbaterie;


                        //Nastavení indikačních prvků na některé požadované hodnoty - pokud existují
                        int iIndex = TabOptions.TabPages.IndexOf(tbMore); //Index nové záložky v Tabu
                        // OptionsMulti holds only the second and later packages, so it is offset
                        // by one from the tab index. The tab at index 1 (second package) reads
                        // OptionsMulti[0], and index 3 reads OptionsMulti[2].
                        int iActualIndex = iIndex - 1;
                        // When OptionsMulti is null, the lifted comparison is false, so a fresh
                        // tab gets the empty values from the else branch instead of throwing.
                        if (record.OptionsMulti?.Count() > iActualIndex)
                        {
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsPriceMulti, record.OptionsMulti[iActualIndex].Price.ToString(), "price", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsHeightMulti, record.OptionsMulti[iActualIndex].Height.ToString(), "height", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsLenghtMulti, record.OptionsMulti[iActualIndex].Length.ToString(), "length", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsWidthMulti, record.OptionsMulti[iActualIndex].Width.ToString(), "width", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsWeightMulti, record.OptionsMulti[iActualIndex].Weight.ToString(), "weight", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsVolumeMulti, record.OptionsMulti[iActualIndex].Volume.ToString(), "volume", options);
                            Functions.SetOptionValue(GrpMultiControl.TxtOptionsContentMulti, record.OptionsMulti[iActualIndex].Content, "content", options);
                            if (options != null && options.Contains("content_data"))
                            {
                                ContentData.CreateContentDataColumns(GrpMultiControl.GrdOptionsContent, record.ShipperCode);
                                ContentData.FillDataIntoGrid(record.OptionsMulti[iActualIndex].ListOfContentData, GrpMultiControl.GrdOptionsContent);
                            }

                            //Vyzvednutí celkového počtu palet
                            if (record.IsMuService())
                            {
                                // Here the tab index, not the OptionsMulti index, is passed to
                                // GetMu, so the second package asks for index 1.
                                Mu mu = record.GetMu(Program.frm1.SetObj.DefaultMus, iIndex);
                                Functions.SetOptionValue(GrpMultiControl.CmbOptionsMultiMUType, mu.MuType, "mu_type", options);
                                Functions.SetOptionValue(GrpMultiControl.TxtOptionsMultiMUCount, mu.PiecesCount.ToString(), "pieces_count", options);
                                Functions.SetOptionValue(GrpMultiControl.TxtOptionsMultiMULoadingLengthPallets, mu.LoadingLengthPallets.ToString(), "loading_length_pallets", options);
                                Functions.SetOptionValue(GrpMultiControl.CmbOptionsMultiMUSubType, mu.MuSubType, "mu_sub_type", options);
                                Functions.SetOptionValue(GrpMultiControl.TxtOptionsMultiMUSubCount, mu.MuSubCount.ToString(), "mu_sub_count", options);
                            }
                            else
                            {
                                // Without MU service the pallet group is already hidden. Disabling
                                // it as well keeps stored pallet values from being edited.
                                GrpMultiControl.GrpOptionsMultiMU.Enabled = false;
                            }

                            //Doplníme dataGridView o také adr sešit (musíme je vyplnit)
                            AdrUnit.FillDataIntoGrid(record.OptionsMulti[iActualIndex].ListOfADRUnits, GrpMultiControl.OptionsMultiADRGrid, record.ShipperCode, record.ShipperService, Program.frm1.BBotObj.AllShippersData);

                            if (fedex)
                                FedexAdr.VyplnDoSkupiny(GrpMultiControl.GrpOptionsMultiFedexAdr, record.OptionsMulti[iActualIndex].FedexAdr);
                            if (tnt)
                                TntAdr.VyplnDoSkupiny(GrpMultiControl.GrpOptionsMultiTntAdr, record.OptionsMulti[iActualIndex].TntAdr);
                            if (fedexbaterie)
                                FedexBaterie.VyplnDoSkupiny(GrpMultiControl.GrpOptionsMultiFedexBaterie, record.OptionsMulti[iActualIndex].FedexBaterie);
                        }
                        else
                        {
                            //Jinak se použijí prázdné hodnoty ve všech ovládacích prvcích
                            AdrUnit.FillDataIntoGrid(null, GrpMultiControl.OptionsMultiADRGrid, record.ShipperCode, record.ShipperService, Program.frm1.BBotObj.AllShippersData);
                            if (fedex)
                                FedexAdr.VyplnDoSkupiny(GrpMultiControl.GrpOptionsMultiFedexAdr, null);
                            if (tnt)
                                TntAdr.VyplnDoSkupiny(GrpMultiControl.GrpOptionsMultiTntAdr, null);
                            if (fedexbaterie)
                                FedexBaterie.VyplnDoSkupiny(GrpMultiControl.GrpOptionsMultiFedexBaterie, null);
                        }
                    }
                }
            }

            //Jinak se počet má zmenšit, proto se musí odstraňovat přebytečné záložky
            else if (PackageCount != TabOptions.TabPages.Count)
                for (int i = TabOptions.TabPages.Count - 1; i >= PackageCount; i--)
                    TabOptions.TabPages.RemoveAt(i);

            // Runs after every change of count, because the move buttons depend on which
            // neighbouring package grids exist.
            AktualizujTlacitkaPresunuCelnichDat();
        }


        /// <summary>
        /// Vrátí řídící mřížku pro zadání celních dat nebo požadovaný balík pro zadání obsahu
        /// </summary>
        /// <param name="IndexBaliku">
        ///     0 pro první balík, 
        ///     >0 pro druhý a další balík</param>
        public DataGridView MrizkaCelnichDatBaliku(int IndexBaliku)
        {
            // Out-of-range indices, such as -1 when moving back from the first package or Count
            // when moving forward from the last, return null. That null is what disables the move
            // buttons.
            if (IndexBaliku < 0 || IndexBaliku >= TabOptions.TabPages.Count)
                return null;

            if (IndexBaliku == 0) // Řídící mřížka pro celní data prvního balíku
                return Potomci(TabOptionsParameters).OfType<DataGridView>().FirstOrDefault(g => MrizkyCelnichDatPrvnihoBaliku.Contains(g.Name) && g.Columns.Count > 0);

            // Obsah druhého a dalšího balíku
            return (TabOptions.TabPages[IndexBaliku].Controls["OptionsDialogMultiTab"] as OptionsDialogMultiTab)?.GrdOptionsContent;
        }

        /// <summary>
        /// Projde rekurzivně všechny potomky rodičovského ovládacího prvku.
        /// </summary>
        /// <param name="Rodic">Ovládací rodičovský prvek</param>
        /// <returns>Potomci rodičovského prvku.</returns>
        private static IEnumerable<Control> Potomci(Control Rodic)
        {
            // Depth-first and lazy: each control is returned before its own children. Changing the
            // Controls collections while enumerating would break the enumeration.
            foreach (Control Dite in Rodic.Controls)
            {
                yield return Dite;
                foreach (Control Vnouce in Potomci(Dite)) //Rekurzivní reference
                {
                    yield return Vnouce;
                }
            }
        }


        /// <summary>
        /// Přesune položky celních dat ze zadané mřížky do předchozího / následujícího balíku
        /// </summary>
        /// <param name="Smer">Směr přesunu (-1: předchozí balík, +1 následující balík)</param>
        public int PresunPolozkyCelnichDat(DataGridView Zdroj, int Smer)
        {
            // Read-only mode and a missing source grid report 0 moved items, so callers need no
            // separate check.
            if (Zdroj == null || JenProCteni)
                return 0;

            int IndexBaliku = 0;
            // Only grids hosted in an OptionsDialogMultiTab belong to later packages. Any other
            // grid is treated as the first package's grid at index 0.
            if (Zdroj.Parent is OptionsDialogMultiTab)
            {
                TabPage Zalozka = Zdroj.Parent.Parent as TabPage;
                IndexBaliku = Zalozka == null ? -1 : TabOptions.TabPages.IndexOf(Zalozka);
                // A multi grid that is not on a tab, or that sits on tab 0, is not a valid source.
                if (IndexBaliku < 1)
                    return 0;
            }

            // Smer is added to the source index. From the third package (index 2), -1 targets
            // index 1 and +1 targets index 3.
            DataGridView Cil = MrizkaCelnichDatBaliku(IndexBaliku + Smer);
            // A disabled target grid means the carrier gives that package no customs content, so
            // nothing is moved.
            if (Cil == null || !Cil.Enabled)
                return 0;            

            return ContentData.PresunRadky(Zdroj, Cil);
        }

        /// <summary>
        /// True, pokud lze zobrazit tlačítko pro přesun celních dat mezi prvním a dalším balíkem
        /// </summary>
        public bool PresunCelnichDatZobrazen { get; private set; }

        /// <summary>
        /// Nastaví viditelnost a stav tlačítek pro přesun celních dat mezi balíky
        /// </summary>
        public void AktualizujTlacitkaPresunuCelnichDat()
        {
            // Nastavení tlačítek u úvodních celních dat
            int PocetBaliku = TabOptions.TabPages.Count;
            // The move buttons on later packages are shown only when the first package has a
            // customs grid. Otherwise the first package could never receive rows.
            PresunCelnichDatZobrazen = MrizkaCelnichDatBaliku(0) != null;
            // The first package's buttons are found by their Tag, which holds the name of the grid
            // they serve.
            foreach (Button Btn in Potomci(TabOptionsParameters).OfType<Button>().Where(b => MrizkyCelnichDatPrvnihoBaliku.Contains(b.Tag as string)))
            {
                DataGridView Cil = MrizkaCelnichDatBaliku(1);
                // The first package can only move forward, so the button needs a second package
                // whose grid exists and is enabled.
                Btn.Enabled = !JenProCteni && PocetBaliku > 1 && Cil != null && Cil.Enabled;
            }
            
            // Nastavení tlačítek u celních dat druhého a dalších balíků
            for (int i = 1; i < PocetBaliku; i++)
            {
                OptionsDialogMultiTab Multi = TabOptions.TabPages[i].Controls["OptionsDialogMultiTab"] as OptionsDialogMultiTab;
                if (Multi == null)
                    continue;

                // Both buttons are disabled when the source grid itself is disabled or the dialog
                // is read-only.
                bool Enabled = !JenProCteni && Multi.GrdOptionsContent.Enabled && PresunCelnichDatZobrazen;
                Multi.BtnOptionsContentPrev.Visible = PresunCelnichDatZobrazen;
                Multi.BtnOptionsContentNext.Visible = PresunCelnichDatZobrazen;
                // Moving back to index 0 needs only an existing grid. MrizkaCelnichDatBaliku(0)
                // already returns a grid only when it has columns.
                Multi.BtnOptionsContentPrev.Enabled = Enabled && MrizkaCelnichDatBaliku(i - 1) != null;
                DataGridView Cil = MrizkaCelnichDatBaliku(i + 1);
                // Moving forward also needs the target enabled. On the last package, i + 1 is out
                // of range and gives null.
                Multi.BtnOptionsContentNext.Enabled = Enabled && Cil != null && Cil.Enabled;
            }
        }

        /// <summary>
        /// Metoda obsluhuje tlačítka pro přenos celních dat z mřížky prvního balíku do druhého balíku.
        /// </summary>
        private void BtnCelniDataDoDalsihoBaliku_Click(object sender, EventArgs e)
        {
            Button Btn = sender as Button;
            // The button's Tag names a sibling grid. A Tag that is not a string becomes an empty
            // name, which finds no control and leaves Zdroj null. PresunPolozkyCelnichDat then
            // returns 0.
            DataGridView Zdroj = Btn?.Parent?.Controls[Btn.Tag as string ?? ""] as DataGridView;
            PresunPolozkyCelnichDat(Zdroj, +1);
        }

        #endregion
    }
}
