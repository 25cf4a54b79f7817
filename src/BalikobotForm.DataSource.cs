/*
 * Reconfigures a WinForms form for the chosen data source and handles its data files and grid
 * wheel input. EnableFunctionsBasedOnDataSource either restores the three document panels
 * (default) or shows one source panel inside the "tab_load_doklady" page, toggles the matching tab
 * pages and group boxes, and for most sources then calls that source's date-interval setter.
 * EnableFunctionsBasedOnDbDirs only changes the hint tooltips of the three read buttons, according
 * to which data directories are set. Two click handlers fill file-size labels and archive the
 * orders or invoices file after a Yes/No confirmation. The grid handlers hook each combo box
 * editor so that, in two columns, the mouse wheel scrolls the grid instead of changing the cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TalneZo
{
	public partial class BalikobotForm : Form
	{
		#region Full Framework

		/// <summary>
		/// Every branch assigns Enabled (and, for panels, Visible) on every panel, group box and
		/// tab page listed here. The result therefore depends only on dataSource and not on what an
		/// earlier call left enabled. Branches differ in which panel is shown, which tab page is
		/// enabled and which setter runs afterwards.
		/// </summary>
		public void EnableFunctionsBasedOnDataSource (string dataSource)
		{
			// The TabPageCollection string indexer returns null for an unknown key, so each of
			// these keys must exist in its tab control, or the first assignment through that
			// variable throws NullReferenceException. tbPohoda comes from tabControl2 and the
			// other nine come from TabControlSystems.
			TabPage tbPohoda = tabControl2.TabPages["pohoda"];
			TabPage tbRetailys = TabControlSystems.TabPages["retailys"];
			TabPage tbFlexiBee = TabControlSystems.TabPages["flexibee"];
			TabPage tbShoptet = TabControlSystems.TabPages["shoptet"];
			TabPage tbWeby24 = TabControlSystems.TabPages["weby24"];
			TabPage tbCSV = TabControlSystems.TabPages["csv"];
			TabPage tbBaseLinker = TabControlSystems.TabPages["baselinker"];
			TabPage tbMoneyS3 = TabControlSystems.TabPages["moneys3"];
			TabPage tbMoneyS4 = TabControlSystems.TabPages["moneys4"];
			TabPage tbUpgates = TabControlSystems.TabPages["upgates"];

			// These two pages sit in a third tab control. Only the default branch enables the
			// first, and only the flexibee branch enables the second.
			TabPage tbPohodaKBalíkům = TabControlAutomatyActionsDataSources.TabPages["pohoda_automaty"];
			TabPage tbFlexiBeeAutomaty = TabControlAutomatyActionsDataSources.TabPages["flexibee_automaty"];

            // String switch matching is ordinal and case-sensitive, so "Shoptet" or " shoptet"
            // matches no case and takes the default branch.
            switch (dataSource)
			{
				// Default also catches null and any unrecognised value. It shows the three
				// document panels and the Pohoda-named group boxes and hides every source panel,
				// but it does not move any previously reparented panel back.
				default:
					PanelVydejky.Enabled = PanelVydejky.Visible = true;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = true;
					PanelFaktury.Enabled = PanelFaktury.Visible = true;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = true;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = true;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = true;
					GrpExpeditionFlexibee.Enabled = false;

					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					tbBaseLinker.Enabled = false;
					tbRetailys.Enabled = false;
					tbShoptet.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbWeby24.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;

					// This is the only branch that enables tbPohoda and tbPohodaKBalíkům; every
					// source branch disables both.
					tbPohoda.Enabled = true;
					tbPohodaKBalíkům.Enabled = true;
					tbFlexiBeeAutomaty.Enabled = false;
					break;
				case "shoptet":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					// A WinForms control has one parent, so Controls.Add takes the panel out of
					// whatever container held it and puts it into the "tab_load_doklady" page.
					// Location (1, 1) then pins it to that page's top-left corner. Each source
					// branch repeats this pattern with its own panel.
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelShoptet);
					PanelShoptet.Enabled = PanelShoptet.Visible = true;
					PanelShoptet.Location = new Point(1, 1);

					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					tbShoptet.Enabled = true;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbWeby24.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;

					// The source's date-interval setter runs last, after its panel has been
					// reparented, enabled and made visible.
					this.SetShoptetDatesInterval();
					break;
				case "weby24":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelWeby24);
					PanelWeby24.Enabled = PanelWeby24.Visible = true;
					PanelWeby24.Location = new Point(1, 1);

					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					tbWeby24.Enabled = true;
					tbShoptet.Enabled = false;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;

					this.SetWeby24DatesInterval();
					break;
				case "upgates":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelUpgates);
					PanelUpgates.Enabled = PanelUpgates.Visible = true;
					PanelUpgates.Location = new Point(1, 1);

					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;

					tbUpgates.Enabled = true;
					tbShoptet.Enabled = false;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbWeby24.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbCSV.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;

					this.SetUpgatesDatesInterval();
					break;
				case "moneys3":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelMoneyS3);
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = true;
					PanelMoneyS3.Location = new Point(1, 1);

					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					tbMoneyS3.Enabled = true;
					tbShoptet.Enabled = false;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbWeby24.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;

					this.SetMoneyS3DatesInterval();
					break;
				case "moneys4":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelMoneyS4);
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = true;
					PanelMoneyS4.Location = new Point(1, 1);
					// This is the only branch that sets a size as well as a location for its
					// panel.
					PanelMoneyS4.Size = new Size(400, 58);
					// A fresh dictionary is built on each call, so the two Add calls cannot hit a
					// duplicate key. It maps the one-letter keys "o" and "f" to the labels for
					// orders and invoices.
					var diTypMoneyS4PrepinacGrid = new Dictionary<string, string>();
					diTypMoneyS4PrepinacGrid.Add("o", "Objednávky");
					diTypMoneyS4PrepinacGrid.Add("f", "Faktury");
					Functions.FillComboboxFromDict(CmbMoneyS4PrepinacGrid, diTypMoneyS4PrepinacGrid);
					// After the combo is filled from the dictionary, the key "o" is passed to
					// Functions.SetValueInCombobox together with true.
					Functions.SetValueInCombobox(CmbMoneyS4PrepinacGrid, "o", true);

					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					tbMoneyS4.Enabled = true;
					tbShoptet.Enabled = false;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbWeby24.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;

					this.SetMoneyS4DatesInterval();
					break;
				case "cyrilor":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelCyrilor);
					PanelCyrilor.Enabled = PanelCyrilor.Visible = true;
					PanelCyrilor.Location = new Point(1, 1);

					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					// No Cyrilor tab is looked up, so this case only disables the other tabs and
					// enables none.
					tbShoptet.Enabled = false;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbWeby24.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;

					this.SetCyrilorDatesInterval();
					break;
				case "csv":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelCSV);
					PanelCSV.Enabled = PanelCSV.Visible = true;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;
					PanelCSV.Location = new Point(1, 1);

					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;

					tbCSV.Enabled = true;
					tbShoptet.Enabled = false;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbWeby24.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;
					// The csv and default branches are the only ones that end without calling a
					// date-interval setter.
					break;
				case "baselinker":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelBaseLinker);
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = true;
					PanelBaseLinker.Location = new Point(1, 1);

					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					tbBaseLinker.Enabled = true;
					tbShoptet.Enabled = false;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbWeby24.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;

					this.SetBLDatesInterval();
					break;
				case "retailys":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					GrpExpeditionFlexibee.Enabled = false;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelRetailys);
					PanelRetailys.Enabled = PanelRetailys.Visible = true;
					PanelRetailys.Location = new Point(1, 1);

					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = false;
					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					tbRetailys.Enabled = true;
					tbShoptet.Enabled = false;
					tbPohoda.Enabled = false;
					tbFlexiBee.Enabled = false;
					tbWeby24.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = false;

					this.SetRetailysDatesInterval();
					// Items of LstRetailysFilterListOrders go through Cast<string>, which throws
					// InvalidCastException if any item is not a string. The text of
					// TxtRetailysDefaultFilterOrders is passed along as the third argument.
					Functions.FillComboboxWithFilters(CmbOrdersFilters, LstRetailysFilterListOrders.Items.Cast<string>().ToList(), TxtRetailysDefaultFilterOrders.Text);
					break;
				case "flexibee":
					PanelVydejky.Enabled = PanelVydejky.Visible = false;
					PanelObjednavky.Enabled = PanelObjednavky.Visible = false;
					PanelFaktury.Enabled = PanelFaktury.Visible = false;
					TsmOthersPrimaryDokladPrint.Enabled = TsmOthersPrimaryDokladPrint.Visible = false;
					GrpPrintPrimaryDocumentFromPohoda.Enabled = GrpPrintPrimaryDocumentFromPohoda.Visible = false;
					GrpExpeditionPohoda.Enabled = GrpExpeditionPohoda2.Enabled = GrpPickingPohoda.Enabled = false;
					// The flexibee branch is the only one that enables GrpExpeditionFlexibee. It
					// also enables tbFlexiBeeAutomaty below.
					GrpExpeditionFlexibee.Enabled = true;
					TabLoading.TabPages["tab_load_doklady"].Controls.Add(PanelFlexiBee);
					PanelFlexiBee.Enabled = PanelFlexiBee.Visible = true;
					PanelFlexiBee.Location = new Point(1, 1);

					PanelRetailys.Enabled = PanelRetailys.Visible = false;
					PanelShoptet.Enabled = PanelShoptet.Visible = false;
					PanelWeby24.Enabled = PanelWeby24.Visible = false;
					PanelCyrilor.Enabled = PanelCyrilor.Visible = false;
					PanelBaseLinker.Enabled = PanelBaseLinker.Visible = false;
					PanelMoneyS3.Enabled = PanelMoneyS3.Visible = false;
					PanelMoneyS4.Enabled = PanelMoneyS4.Visible = false;
					PanelCSV.Enabled = PanelCSV.Visible = false;
					PanelUpgates.Enabled = PanelUpgates.Visible = false;

					tbFlexiBee.Enabled = true;
					tbShoptet.Enabled = false;
					tbRetailys.Enabled = false;
					tbPohoda.Enabled = false;
					tbWeby24.Enabled = false;
					tbBaseLinker.Enabled = false;
					tbMoneyS3.Enabled = false;
					tbMoneyS4.Enabled = false;
					tbCSV.Enabled = false;
					tbUpgates.Enabled = false;
					tbPohodaKBalíkům.Enabled = false;
					tbFlexiBeeAutomaty.Enabled = true;

					this.SetFlexiBeeDatesInterval();
					break;
			}

			// This runs after the switch for every value, default included, so the agenda filter
			// combo is refilled on each call from the dictionary built for dataSource.
			Functions.FillComboboxFromDict(this.CmbLoadLabelsFilterAgenda, Functions.MakeDictOfAgendasForComboboxFromDataSource(dataSource));
		}

		/// <summary>
		/// Only tooltip text changes here, and the Enabled state of the buttons is left alone. A
		/// non-empty directory clears the hint on its read button. A null or empty one sets a Czech
		/// hint saying the data cannot be loaded until that directory is set under Settings/Data
		/// directories. The three checks are independent. For example, ("X", "", null) clears the
		/// orders hint and sets both the invoices and vydejky hints.
		/// </summary>
		public void EnableFunctionsBasedOnDbDirs (string OrdersDbDir, string InvoicesDbDir, string VydejkyDbDir)
		{
			if (!string.IsNullOrEmpty(OrdersDbDir))
			{
				this.toolTip1.SetToolTip(this.btnReadOrders, "");
			}
			else
			{
				this.toolTip1.SetToolTip(this.btnReadOrders, "Nelze načíst objednávky, protože nemáte nastavený datový adresář pro objednávky. Nastavíte v menu Nastavení/Datové adresáře.");
			}

			if (!string.IsNullOrEmpty(InvoicesDbDir))
			{
				this.toolTip1.SetToolTip(this.btnReadInvoices, "");
			}
			else
			{
				this.toolTip1.SetToolTip(this.btnReadInvoices, "Nelze načíst faktury, protože nemáte nastavený datový adresář pro faktury. Nastavíte v menu Nastavení/Datové adresáře.");
			}

			if (!string.IsNullOrEmpty(VydejkyDbDir))
			{
				this.toolTip1.SetToolTip(this.btnReadVydejky, "");
			}
			else
			{
				this.toolTip1.SetToolTip(this.btnReadVydejky, "Nelze načíst výdejky, protože nemáte nastavený datový adresář pro výdejky. Nastavíte v menu Nastavení/Datové adresáře.");
			}
		}

		/// <summary>
		/// Each file lookup has its own try block, so a failure for one file does not skip the
		/// others. A failure shows an error box with the exception message and leaves that label's
		/// previous text in place.
		/// </summary>
		private void BtnCheckCurrentDbFilesSize_Click (object sender, EventArgs e)
		{
			try
			{
				// The label receives the string returned by Functions.GetFileSize for the path
				// held in DbObj.ActualOrdersDbFile. An exception from reading DbObj is caught here
				// too.
				this.LblOrdersDbFileSize.Text = Functions.GetFileSize(this.DbObj.ActualOrdersDbFile);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Nepodařilo se zjistit velikost datového souboru pro objednávky." + Environment.NewLine + "Chyba: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			try
			{
				this.LblInvoicesDbFileSize.Text = Functions.GetFileSize(this.DbObj.ActualInvoicesDbFile);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Nepodařilo se zjistit velikost datového souboru pro faktury." + Environment.NewLine + "Chyba: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			try
			{
				this.LblVydejkyDbFileSize.Text = Functions.GetFileSize(this.DbObj.ActualVydejkyDbFile);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Nepodařilo se zjistit velikost datového souboru pro výdejky." + Environment.NewLine + "Chyba: " + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The archive call runs only when the user answers Yes; No does nothing. The current
		/// orders file path and Db.DbType.Orders are passed together to Functions.ArchiveFile.
		/// </summary>
		private void BtnArchiveOrdersDbFile_Click (object sender, EventArgs e)
		{
			if (MessageBox.Show("Opravdu chcete archivovat aktuální datový soubor a přesunout aktuální data o objednávkách do archivu?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Functions.ArchiveFile(this.DbObj.ActualOrdersDbFile, Db.DbType.Orders);
			}
		}

		/// <summary>
		/// This mirrors the orders handler, but it passes the current invoices file and
		/// Db.DbType.Invoices.
		/// </summary>
		private void BtnArchiveInvoicesDbFile_Click (object sender, EventArgs e)
		{
			if (MessageBox.Show("Opravdu chcete archivovat aktuální datový soubor a přesunout aktuální data o fakturách do archivu?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Functions.ArchiveFile(this.DbObj.ActualInvoicesDbFile, Db.DbType.Invoices);
			}
		}

		//scrollovani v combeboxu (dropdown list) v tabulce, ktera je dataGridTable. Bohuzel jen bez otevreneho comboboxu
		private void dgwCombo_MouseWheel (object sender, MouseEventArgs e)
		{
			// The sender is the combo editor hooked in dataGridTable_EditingControlShowing, and
			// any other sender stops here. While the list is dropped down, the wheel is left to
			// the combo so it can move through the open items.
			var cmb = sender as ComboBox;
			if (cmb == null || cmb.DroppedDown) return; // pokud je rozbalený, necháme výchozí chování
			if (dataGridTable.CurrentCell == null)
				return;

			// The editor is hooked for every combo column, so this column check is what limits the
			// wheel redirect to shipper_name and service_id. In other combo columns the wheel
			// keeps its default effect on the editor.
			string columnName = dataGridTable.CurrentCell.OwningColumn.Name;
			if (columnName != "shipper_name" && columnName != "service_id")
				return;

			// zabrání scrollu na Formu
			var handedArgs = e as HandledMouseEventArgs;
			// WinForms raises MouseWheel with HandledMouseEventArgs. Setting Handled also skips
			// the combo's default wheel processing, so the cell value is not stepped to the next
			// item.
			if (handedArgs != null)
				handedArgs.Handled = true;

			// Cursor.Position is read when the event is handled and is in screen coordinates,
			// which is what WM_MOUSEWHEEL carries in lParam.
			System.Drawing.Point posScreen = Cursor.Position;
			// The wheel is replayed to the grid window so the grid scrolls as if wheeled directly.
			// wParam holds the delta in its high word with a zero key-state low word, and lParam
			// packs Y high and X low. Delta 120 at (300, 200) gives wParam 120<<16 = 7864320 and
			// lParam (200<<16)|300 = 13107500. Delta -120 gives the high word 0xFF88, which is
			// still read as -120. X & 0xFFFF keeps a negative X from spilling into the high word.
			SendMessage(dataGridTable.Handle, WM_MOUSEWHEEL,
				new IntPtr(e.Delta << 16),
				new IntPtr((posScreen.Y << 16) | (posScreen.X & 0xFFFF)));
		}

		/// <summary>
		/// DataGridView reuses its editing control from cell to cell, so this event can deliver the
		/// same ComboBox many times. That reuse is why the handler is detached before being
		/// attached again.
		/// </summary>
		private void dataGridTable_EditingControlShowing (object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			var dgv = (DataGridView)sender;
			// namapuj wheel na všechny combobox editory v gridu
			if (e.Control is ComboBox)
			{
				e.Control.MouseWheel -= dgwCombo_MouseWheel; // abychom neregistrovali vícekrát
				e.Control.MouseWheel += dgwCombo_MouseWheel;
			}
			// Columns["packages"] returns null if no column has that name, and .Index would then
			// throw. CurrentCell is relied on being set while an editor is shown.
			if (dgv.CurrentCell.ColumnIndex == dgv.Columns["packages"].Index) // povolit editaci v tomto sloupci, pokud je aktivován combobox
			{
				// povolí editaci
				if (e.Control is ComboBox cb)
				{
					// DropDown style turns the editor into an editable text box with a list, so
					// the user can type a value instead of only picking an item.
					cb.DropDownStyle = ComboBoxStyle.DropDown;
				}
			}
		}

		#endregion Full Framework
	}
}
