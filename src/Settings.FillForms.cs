using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
   public partial class Settings
   {
      /// <summary>
      /// Builds a new Retailys object from the current Retailys controls and replaces the previous
      /// one, so no earlier values carry over. Both combo boxes must hold KeyValuePair&lt;string,
      /// string&gt; items; any other item type makes Cast throw InvalidCastException, and a
      /// duplicate key makes ToDictionary throw ArgumentException.
      /// </summary>
      public void GetActualRetailysSettings()
      {

         Retailys = new Retailys();
         Retailys.SetRetailysParams(Program.frm1.TxtRetailysAPIServer.Text, Program.frm1.TxtRetailysAPIUser.Text, Program.frm1.TxtRetailysAPIPass.Text, Program.frm1.TxtRetailysToken.Text, "", false);
         Retailys.SetRetailysIc(Program.frm1.TxtRetailysIC.Text, false);

         // Turns the combo items into key/value maps; for example, items ("1", "Shop A") and ("2",
         // "Shop B") become {"1": "Shop A", "2": "Shop B"}.
         Retailys.RetailysCompaniesDict = Program.frm1.CmbRetailysCompaniesForIc.Items?.Cast<KeyValuePair<string, string>>().ToDictionary(x => x.Key, x => x.Value);
         Retailys.RetailysStatusesDict = Program.frm1.CmbRetailysDefaultStatusInFilter.Items?.Cast<KeyValuePair<string, string>>().ToDictionary(x => x.Key, x => x.Value);

         // SelectedValue is null when nothing is selected, and then null is passed on here and
         // stored in the next two properties.
         Retailys.SetRetailysId(Program.frm1.CmbRetailysCompaniesForIc.SelectedValue?.ToString());
         Retailys.DefaultStatusInFilter = Program.frm1.CmbRetailysDefaultStatusInFilter.SelectedValue?.ToString();
         Retailys.DatesInterval = Program.frm1.CmbRetailysDatesInterval.SelectedValue?.ToString();

         // Runs last, after all values are on the new object, and disposes that object's REST
         // client.
         Retailys.DisposeRetailysRestClient();

      }

      /// <summary>
      /// With DisposeRestClient true (the default), a new SMS object replaces SmsSettings and its
      /// REST client is disposed. With false, the existing object is kept and its REST client is
      /// initialized, so SmsSettings must already be set or this throws NullReferenceException. In
      /// both cases the field values are then copied from the SMS controls.
      /// </summary>
      public void GetActualSmsSettings(bool DisposeRestClient = true)
      {
         if (DisposeRestClient)
         {
            SmsSettings = new SMS();
            SmsSettings.DisposeSMSRestClient();
         }
         else
         {
            SmsSettings.InitializeSMSRestClient();
         }
         SmsSettings.ApplicationId = Program.frm1.TxtSmsAppId.Text;
         SmsSettings.ApplicationToken = Program.frm1.TxtSmsAppToken.Text;
         SmsSettings.SenderTextIdentification = Program.frm1.TxtSmsSenderTextIdentification.Text;
         SmsSettings.SenderOwnNumberIdentification = Program.frm1.TxtSmsSenderNumberIdentification.Text;
         // With no selection, SenderIdentificationType is left as it was: the SMS object's own
         // value after a new object is created, or the previous value when the object is reused.
         if (Program.frm1.CmbSmsSenderIdentification.SelectedItem != null)
         {
            // The selected item is unboxed, so it must be a KeyValuePair<string, string>; only its
            // key is stored.
            KeyValuePair<string, string> selItem = (KeyValuePair<string, string>)Program.frm1.CmbSmsSenderIdentification.SelectedItem;
            SmsSettings.SenderIdentificationType = selItem.Key;
         }
         SmsSettings.SMSAfterOrder = Program.frm1.ChkSendSmsAfterOrder.Checked;
         SmsSettings.SmsUnicode = Program.frm1.ChkSmsUnicode.Checked;
         SmsSettings.SmsText = Program.frm1.TxtSmsText.Text;
         SmsSettings.SmsTestNumber = Program.frm1.TxtSmsTestNumber.Text;

      }

      /// <summary>
      /// Reads the two default-shipper grids into DefaultServices (shipper_id to service id) and
      /// DefaultMus (shipper_id to a list of Mu). A grid whose Tag is "true" is skipped;
      /// FillFormsWithSettings sets that tag while it clears and rebuilds the grids. Tag is cast to
      /// string, so a non-string tag throws InvalidCastException, while a null tag counts as not
      /// "true" and the grid is read.
      /// </summary>
      public void ReadDefaultServicesFromGridView()
      {
         if ((string)Program.frm1.GridShippersDefaultServices.Tag != "true")
         {

            // With zero rows the dictionary is not replaced, so the values already held in
            // DefaultServices stay.
            if (Program.frm1.GridShippersDefaultServices.Rows.Count > 0)
            {
               // EndEdit commits a cell that is still being edited, so its new value is in Value
               // before the rows are read.
               Program.frm1.GridShippersDefaultServices.EndEdit();
               this.DefaultServices = new Dictionary<string, string>();
               foreach (DataGridViewRow row in Program.frm1.GridShippersDefaultServices.Rows)
               {
                  // Only rows whose service_id cell is a combo box are read; any other row is
                  // skipped.
                  if (row.Cells["service_id"] is DataGridViewComboBoxCell)
                  {
                     string default_service_id = row.Cells["service_id"].Value?.ToString();
                     string shipper_id = row.Cells["shipper_id"].Value?.ToString();
                     if (!string.IsNullOrEmpty(default_service_id))
                     {
                        // The indexer overwrites, so if two rows share a shipper_id the last one
                        // wins. A null shipper_id makes the indexer throw ArgumentNullException.
                        this.DefaultServices[shipper_id] = default_service_id;
                     }

                  }
               }
            }
         }
         if ((string)Program.frm1.GridShippersDefaultMus.Tag != "true")
         {

            if (Program.frm1.GridShippersDefaultMus.Rows.Count > 0)
            {
               // EndEdit commits any pending edit here too, and DefaultMus is rebuilt from
               // scratch.
               Program.frm1.GridShippersDefaultMus.EndEdit();
               this.DefaultMus = new Dictionary<string, List<Mu>>();
               foreach (DataGridViewRow row in Program.frm1.GridShippersDefaultMus.Rows)
               {
                  if (row.Cells["mu_id"] is DataGridViewComboBoxCell)
                  {
                     string mu_id = row.Cells["mu_id"].Value?.ToString();
                     // A count that does not parse leaves mu_cnt at 0; for example "3" gives 3,
                     // and an empty cell gives 0.
                     int.TryParse(row.Cells["mu_cnt"].Value?.ToString(), out int mu_cnt);
                     string shipper_id = row.Cells["shipper_id"].Value?.ToString();
                     if (!string.IsNullOrEmpty(mu_id))
                     {
                        // Rows are grouped by shipper. Two rows for shipper "x", with unit A and
                        // count 2 and unit B and count 1, give DefaultMus["x"] = [A/2, B/1], in
                        // row order.
                        if (!this.DefaultMus.ContainsKey(shipper_id) || this.DefaultMus[shipper_id] == null)
                        {
                           this.DefaultMus[shipper_id] = new List<Mu>();
                        }
                        Mu newMu = new Mu();
                        newMu.MuType = mu_id;
                        newMu.PiecesCount = mu_cnt;
                        this.DefaultMus[shipper_id].Add(newMu);

                     }

                  }
               }
            }
         }
      }

      /// <summary>
      /// Replaces ServicesMapping with a new object whose AllowMapping comes from the checkbox. Its
      /// list is built by ReadMappedServicesFromGridView, which is given the previous list. That
      /// list is captured before the replacement because the old object is no longer reachable
      /// through this afterwards. If ServicesMapping is null, the first line throws
      /// NullReferenceException.
      /// </summary>
      public void GetActualMappingSettings()
      {
         List<ServiceMapping> existingServicesMappingList = this.ServicesMapping.ServicesMappingList;
         this.ServicesMapping = new ServicesMapping();
         this.ServicesMapping.AllowMapping = Program.frm1.ChkAllowServiceMapping.Checked;
         this.ServicesMapping.ServicesMappingList = this.ServicesMapping.ReadMappedServicesFromGridView(existingServicesMappingList);
      }



      /// <summary>
      /// Loads this settings object into the whole form. The steps run in this order: clear the
      /// grids and caches; fill every settings section into the controls; set the profile color;
      /// load shipper data (downloaded when it is stale, otherwise loaded from the profile); fill
      /// the shipper combo; set up the active data source and its databases; show or hide the
      /// controls that depend on the API name. Most setup steps catch and ignore their own
      /// exceptions, so a failure in one does not stop the rest.
      /// </summary>
      public async Task FillFormsWithSettings()
      {


         //clear forms
         Program.frm1.ClearDataGrid(false);
         // Both clear calls pass false, and they run before the new settings are filled in.
         Program.frm1.ClearIndividiDataGrid(false);
         Program.frm1.GlobalZasilkovnaServicesForCombobox?.Clear();
         // Clear empties the old dictionary for anyone who still holds a reference to it; after
         // that a new empty dictionary is assigned. GlobalZasilkovnaBranchToService is only
         // cleared and not replaced, so if it is null it stays null.
         Program.frm1.GlobalZasilkovnaServicesForCombobox = new Dictionary<string, Dictionary<string, string>>();
         Program.frm1.GlobalShipperBranchesForCombobox?.Clear();
         Program.frm1.GlobalShipperBranchesForCombobox = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>>();
         Program.frm1.GlobalZasilkovnaBranchToService?.Clear();


         // Chooses the API version before anything below uses BBotObj, such as SetUserData and
         // assigning AllShippersData.
         Program.frm1.NastavBBotObjPodleVerzeApi(OtherSettings.UseTalralioApiV2);
         Program.frm1.ChkUseTalralioApiV2.Checked = OtherSettings.UseTalralioApiV2;

         // Disposes the REST clients built from the previous settings; the "?." skips any object
         // that has not been created.
         Program.frm1.ShoptetObj?.DisposeShoptetRestClientRead();
         Program.frm1.ShoptetObj?.DisposeShoptetRestClientWrite();
         Program.frm1.FastcentrikObj?.DisposeFCRestClient();
         Webhooks.DisposeWebhooksRestClients();

         Program.frm1.GridShippersDefaultServices.Tag = Program.frm1.GridShippersDefaultMus.Tag = "true";
         // DataSource is set to null first because DataGridView.Rows.Clear throws
         // InvalidOperationException while the grid is data-bound.
         Program.frm1.GridShippersDefaultServices.DataSource = Program.frm1.GridShippersDefaultMus.DataSource = null;

         Program.frm1.GridShippersDefaultServices.Rows.Clear();
         Program.frm1.GridShippersDefaultServices.Columns.Clear();
         Program.frm1.GridShippersDefaultServices.Refresh();
         Program.frm1.GridShippersDefaultMus.Columns.Clear();
         Program.frm1.GridShippersDefaultMus.Rows.Clear();
         Program.frm1.GridShippersDefaultMus.Refresh();
         Program.frm1.GridShippersDefaultServices.Tag = Program.frm1.GridShippersDefaultMus.Tag = "false";

         // The same unbind-then-clear order is used for the services mapping grid.
         Program.frm1.dgvServicesMapping.DataSource = null;
         Program.frm1.dgvServicesMapping.Rows.Clear();
         Program.frm1.dgvServicesMapping.Refresh();



         Program.frm1.TxtInvoicesDbDir.Text = this.InvoicesDbDir;
         Program.frm1.TxtOrdersDbDir.Text = this.OrdersDbDir;
         Program.frm1.TxtVydejkyDbDir.Text = this.VydejkyDbDir;
         Program.frm1.TxtInvividualDbDir.Text = this.IndividualDbDir;
         Program.frm1.TxtGlobalDbDir.Text = this.GlobalDbDir;



         // Runs after the database directory text boxes are filled, since it is called once they
         // hold the new paths.
         Program.frm1.EnableGlobalDbDirOrMultipleDbDirs();

         //fill settings
         FillPohodaSettings(this.PohodaSettings);
         // These calls fill the controls that later steps read back, such as TxtBbApiName, the
         // data-source text boxes and the automatic-download checkbox and interval.
         FillBalikobotSettings(this.BalikobotSettings);
         FillEmailSettings(this.EmailSettings);
         FillSmsSettings(this.SmsSettings);
         FillMappingSettings(this.ServicesMapping);
         FillBranchesSettings(this.BranchesSettings);
         FillRetailysSettings(this.Retailys);
         FillFlexiBeeSettings(this.FlexiBee);
         FillShoptetSettings(this.Shoptet);
         FillWeby24Settings(this.Weby24);
         FillUpgatesSettings(this.Upgates);
         FillMoneyS3Settings(this.MoneyS3);
         FillMoneyS4Settings(this.MoneyS4);
         FillPumaSettings(this.Puma);
         FillCyrilorSettings(this.Cyrilor);
         FillBaseLinkerSettings(this.BaseLinker);
         FillOtherSettings(this.OtherSettings);
         FillPrinterSettings(this.PrinterSettings);
         FillOrderFilterSettings(this.PohodaOrderFilters);
         FillInvoiceFilterSettings(this.PohodaInvoiceFilters);
         FillVydejkyFilterSettings(this.PohodaVydejkyFilters);
         FillRetailysFilterSettings(this.RetailysOrderFilters, this.RetailysInvoiceFilters);
         FillLicenseSettings(this.LicenseSettings);
         FillLicenseBaseSettings(this.LicenseBaseSettings);
         if (!string.IsNullOrEmpty(ProfileColor))
         {
            // ProfileColor holds a JSON-serialized Color, and the same color is used for the form
            // background and the profile label.
            Color col = JsonConvert.DeserializeObject<Color>(ProfileColor);
            Program.frm1.BackColor = Program.frm1.lblActualSettingsName.ForeColor = col;

         }
         else
         {
            // With no stored color, the label and background go back to the system colors named
            // "ControlText" and "Control".
            Program.frm1.lblActualSettingsName.ForeColor = Color.FromName("ControlText");
            Program.frm1.BackColor = Color.FromName("Control");
         }

         // Set to true only when automatic download is checked, the interval parses, the stored
         // data is older than the interval, and BbSaveBBotDataHandler returns true. For example,
         // with an interval of "24" and data fetched 30 hours ago, 30 > 24, so a download runs.
         bool shippersDataUploadWOLbl = false;
         if (Program.frm1.ChkAutomaticDownloadShippersData.Checked)
         {
            // If there is no selection or the value does not parse, no download is attempted and
            // the code falls through to loading the data below.
            if (double.TryParse(Program.frm1.CmbAutomaticDownloadShippersDataInterval.SelectedValue?.ToString(), out double ShippersDataIntervalHours))
            {
               TimeSpan diff = DateTime.Now - BalikobotDataDateTime;
               if (diff.TotalHours > ShippersDataIntervalHours)
               {
                  shippersDataUploadWOLbl = await Program.frm1.BbSaveBBotDataHandler();
               }
            }
         }
         if (!shippersDataUploadWOLbl)
         {

            // Reached when no download succeeded. If this returns null, the stored BalikobotData
            // is used only when API v2 is off; otherwise, or if that is also null, an empty
            // dictionary is used, so AllShippersData is never left null here.
            Dictionary<string, Shipper> ShippersData = await Program.frm1.NactiCiselnikProfiluAsync(Program.frm1.TxtBbApiName.Text, OtherSettings.UseTalralioApiV2);
            if (ShippersData != null)
            {
               Program.frm1.BBotObj.AllShippersData = ShippersData;
            }
            else
            {
               Dictionary<string, Shipper> d = OtherSettings.UseTalralioApiV2 ? null : this.BalikobotData;
               Program.frm1.BBotObj.AllShippersData = d ?? new Dictionary<string, Shipper>();
            }
         }
         // The "g" format is the short date plus short time of the current culture.
         Program.frm1.LblBBDataUpdateTime.Text = BalikobotDataDateTime.ToString("g");


         //zobrazit pouze dopravce, kteří mají v profilu services
         var allShippersDataForCombobox = new Dictionary<string, string>
         {
            { Consts.AUTOMAT_ALL_SHIPPERS, Consts.AUTOMAT_ALL_SHIPPERS + " = Odeslat všem dopravcům" }
         };
         // Adds only shippers with a non-empty key, a non-null value and at least one service. The
         // AUTOMAT_ALL_SHIPPERS entry is always present. If an exception occurs, it is ignored and
         // the entries added before it stay.
         try
         {
            foreach (var item in Program.frm1.BBotObj.AllShippersData ?? new Dictionary<string, Shipper>())
            {
               var shipper = item.Value;
               if (!string.IsNullOrEmpty(item.Key) && shipper != null && shipper.services != null && shipper.services.Count() > 0)
               {
                  // The indexer overwrites, so a shipper key equal to AUTOMAT_ALL_SHIPPERS would
                  // replace that entry's text.
                  allShippersDataForCombobox[item.Key] = item.Key + " = " + shipper.shipper_fullname;
               }
            }
         }
         catch (Exception e2)
         {

         }
         Functions.FillComboboxFromDict(Program.frm1.CmbAutomatSendDataShipper, allShippersDataForCombobox);
         // An empty stored choice is turned into "all shippers" and written back to OtherSettings
         // before it is selected in the combo.
         if (string.IsNullOrEmpty(OtherSettings.AutomatSendDataShipper))
         {
            OtherSettings.AutomatSendDataShipper = Consts.AUTOMAT_ALL_SHIPPERS;
         }
         Functions.SetValueInCombobox(Program.frm1.CmbAutomatSendDataShipper, OtherSettings.AutomatSendDataShipper, true);


         try
         {
            // Uses the credential text boxes that FillBalikobotSettings has just filled; a failure
            // is ignored.
            Program.frm1.BBotObj.SetUserData(Program.frm1.TxtBbApiName.Text, Program.frm1.TxtBbApiKey.Text, Program.frm1.TxtBbEshopId.Text);
         }
         catch (Exception e)
         {
            //talralio object couldn't be initialized
         }
         try
         {
            //create individual shipments database if licence is valid
            if (License.IsLicenseForIndividualShipments() && !string.IsNullOrEmpty(Program.frm1.SetObj.IndividualDbDir))
            {
               Program.frm1.DbObj.CreateIndividualDb(Program.frm1.LblIndividualDbName.Text, Program.frm1.SetObj.IndividualDbDir);
            }
         }
         catch (Exception e)
         {
            //individual DB initialization error
         }

         // Only the branch that matches ActualDataSource runs; a value matching none of them skips
         // data-source setup entirely. Each branch sets up that source's object from the form
         // controls, then creates its databases keyed by an identifier and a year read from that
         // object. The "pohoda", "flexibee", "moneys3" and "moneys4" branches create orders,
         // invoices and vydejky databases; "retailys" creates orders and invoices; the rest create
         // only orders.
         if (this.OtherSettings.ActualDataSource == "pohoda")
         {
            try
            {
               Program.frm1.PohodaObj.SetUserData(Program.frm1.txtPohodaMserverUrl.Text, Program.frm1.txtPohodaName.Text, Program.frm1.txtPohodaPass.Text, Program.frm1.txtPohodaAccountUnit.Text, "");
            }
            catch (Exception e)
            {
               //pohoda init error
            }
            try
            {
               // AccountUnitIC and AccountUnitYear are read after SetUserData; if SetUserData
               // threw, they hold whatever the object held before.
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.PohodaObj.AccountUnitIC, Program.frm1.PohodaObj.AccountUnitYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
               //orders databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateInvoicesDb(Program.frm1.PohodaObj.AccountUnitIC, Program.frm1.PohodaObj.AccountUnitYear, this.InvoicesDbDir);
            }
            catch (Exception e)
            {
               //invoices databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateVydejkyDb(Program.frm1.PohodaObj.AccountUnitIC, Program.frm1.PohodaObj.AccountUnitYear, this.VydejkyDbDir);
            }
            catch (Exception e)
            {
               //vydejky databse initialization error
            }
         }
         else if (this.OtherSettings.ActualDataSource == "retailys")
         {
            try
            {
               // Sets up the shared RetailysObj from the same controls that
               // GetActualRetailysSettings reads, but on a different object.
               Program.frm1.RetailysObj.SetRetailysParams(Program.frm1.TxtRetailysAPIServer.Text, Program.frm1.TxtRetailysAPIUser.Text, Program.frm1.TxtRetailysAPIPass.Text, Program.frm1.TxtRetailysToken.Text, "", false);
               Program.frm1.RetailysObj.SetRetailysIc(Program.frm1.TxtRetailysIC.Text, false);
            }
            catch (Exception e)
            {
               //Retailys init error
            }
            try
            {
               // The Retailys IC from GetRetailysIc, together with CompanyYear, identifies the
               // databases.
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.RetailysObj.GetRetailysIc(), Program.frm1.RetailysObj.CompanyYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
               //orders databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateInvoicesDb(Program.frm1.RetailysObj.GetRetailysIc(), Program.frm1.RetailysObj.CompanyYear, this.InvoicesDbDir);
            }
            catch (Exception e)
            {
               //invoices databse initialization error
            }
         }
         else if (this.OtherSettings.ActualDataSource == "flexibee")
         {
            try
            {
               // A combo with no selection passes null through SelectedValue?.ToString().
               Program.frm1.FlexiBeeObj.SetFlexiBeeParams(Program.frm1.txtFBServer.Text, Program.frm1.txtFBUser.Text, Program.frm1.txtFBPass.Text, Program.frm1.CmbFlexiBeeFiltersOrdersGrid.SelectedValue?.ToString(), false);
               Program.frm1.FlexiBeeObj.SetFlexiBeeCompanyDbName(Program.frm1.cmbFBUcetniJednotky.SelectedValue?.ToString(), false);
            }
            catch (Exception e)
            {
               //flexibee init error
            }
            try
            {
               // The company database name, not an IC, is the key for the FlexiBee databases.
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Program.frm1.FlexiBeeObj.CompanyYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
               //orders databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateInvoicesDb(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Program.frm1.FlexiBeeObj.CompanyYear, this.InvoicesDbDir);
            }
            catch (Exception e)
            {
               //invoices databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateVydejkyDb(Program.frm1.FlexiBeeObj.GetFlexiBeeCompanyDbName(), Program.frm1.FlexiBeeObj.CompanyYear, this.VydejkyDbDir);
            }
            catch (Exception e)
            {
               //vydejky databse initialization error
            }
         }
         else if (this.OtherSettings.ActualDataSource == "moneys3")
         {
            try
            {
               Program.frm1.MoneyS3Obj.SetMoneyS3Params(Program.frm1.TxtMoneyS3Server.Text, Program.frm1.TxtMoneyS3ClientId.Text, Program.frm1.TxtMoneyS3ClientSecret.Text, "", Program.frm1.ChkMoneyS3UseDatesInterval2.Checked, Program.frm1.CmbMoneyS3UserFields.SelectedValue?.ToString(), false);
               Program.frm1.MoneyS3Obj.SetCompanyGuid(Program.frm1.CmbMoneyS3UcetniJednotky.SelectedValue?.ToString(), false);
            }
            catch (Exception e)
            {
               //MoneyS3 init error
            }
            try
            {
               // The company GUID is the key for the MoneyS3 databases.
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.MoneyS3Obj.GetCompanyGuid(), Program.frm1.MoneyS3Obj.CompanyYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
               //orders databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateInvoicesDb(Program.frm1.MoneyS3Obj.GetCompanyGuid(), Program.frm1.MoneyS3Obj.CompanyYear, this.InvoicesDbDir);
            }
            catch (Exception e)
            {
               //invoices databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateVydejkyDb(Program.frm1.MoneyS3Obj.GetCompanyGuid(), Program.frm1.MoneyS3Obj.CompanyYear, this.VydejkyDbDir);
            }
            catch (Exception e)
            {
               //vydejky databse initialization error
            }
         }
         else if (this.OtherSettings.ActualDataSource == "moneys4")
         {
            try
            {
               Program.frm1.MoneyS4Obj.SetMoneyS4Params(Program.frm1.TxtMoneyS4Server.Text, Program.frm1.TxtMoneyS4ClientId.Text, Program.frm1.TxtMoneyS4ClientSecret.Text, Program.frm1.CmbMoneyS4GroupsOrdersGrid.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4IDVydejniMistoParamName.Text, Program.frm1.TxtMoneyS4PocetBalikuParamName.Text, Program.frm1.TxtMoneyS4VahaParamName.Text, Program.frm1.ChkMoneyS4UseDatesInterval2.Checked, Program.frm1.ChkMoneyS4ObjednavkyPouzitDatumVyrizeni2.Checked, Program.frm1.CmbMoneyS4OrdersStates2.SelectedValue?.ToString(), Program.frm1.TxtMoneyS4FakturyExpediceParamName.Text, Program.frm1.ChkMoneyS4FakturyUseExpediceParam2.Checked, false);
            }
            catch (Exception e)
            {
               //MoneyS4 init error
            }
            try
            {
               // The server value from GetMoneyS4Server is the key for the MoneyS4 databases.
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.MoneyS4Obj.GetMoneyS4Server(), Program.frm1.MoneyS4Obj.CompanyYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
               //orders databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateInvoicesDb(Program.frm1.MoneyS4Obj.GetMoneyS4Server(), Program.frm1.MoneyS4Obj.CompanyYear, this.InvoicesDbDir);
            }
            catch (Exception e)
            {
               //invoices databse initialization error
            }
            try
            {
               Program.frm1.DbObj.CreateVydejkyDb(Program.frm1.MoneyS4Obj.GetMoneyS4Server(), Program.frm1.MoneyS4Obj.CompanyYear, this.VydejkyDbDir);
            }
            catch (Exception e)
            {
               //vydejky databse initialization error
            }
         }
         else if (this.OtherSettings.ActualDataSource == "shoptet")
         {
            try
            {
               Program.frm1.ShoptetObj.SetShoptetEshopName(Program.frm1.TxtShoptetExportUrl.Text, Program.frm1.ChkShoptetUseDatesInterval2.Checked, Program.frm1.CmbShoptetOrdersListUpdateInterval.SelectedValue?.ToString(), Program.frm1.TxtShoptetCisRadaPrefix.Text);
            }
            catch (Exception e)
            {
               //Shoptet init eshop name error
            }
            try
            {
               // Only an orders database is created here, keyed by EshopName and EshopYear.
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.ShoptetObj.EshopName, Program.frm1.ShoptetObj.EshopYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
               //orders databse initialization error
            }
         }
         else if (this.OtherSettings.ActualDataSource == "weby24")
         {
            try
            {
               Program.frm1.Weby24Obj.SetWeby24Params(Program.frm1.TxtWeby24Server.Text, Program.frm1.TxtWeby24User.Text, Program.frm1.TxtWeby24Pass.Text, Program.frm1.TxtWeby24CustomerKey.Text, Program.frm1.TxtWeby24CisRadaPrefix.Text, Program.frm1.ChkWeby24UseDatesInterval2.Checked, false);
            }
            catch (Exception e)
            {
               //Weby24 init error
            }
            try
            {
               // A failure to create the database is caught and ignored, like in the other
               // branches.
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.Weby24Obj.GetWeby24Server(), Program.frm1.Weby24Obj.EshopYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
            }
         }
         else if (this.OtherSettings.ActualDataSource == "upgates")
         {
            try
            {
               Program.frm1.UpgatesObj.SetUpgatesParams(Program.frm1.TxtUpgatesServer.Text, Program.frm1.TxtUpgatesUser.Text, Program.frm1.TxtUpgatesPass.Text, Program.frm1.TxtUpgatesCisRadaPrefix.Text, Program.frm1.ChkUpgatesUseDatesInterval2.Checked, false, Program.frm1.TxtUpgatesEshopUrl.Text);
            }
            catch (Exception e)
            {
               //Upgates init error
            }
            try
            {
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.UpgatesObj.GetUpgatesServer(), Program.frm1.UpgatesObj.EshopYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
            }
         }
         else if (this.OtherSettings.ActualDataSource == "cyrilor")
         {
            try
            {
               Program.frm1.CyrilorObj.SetCyrilorParams(Program.frm1.TxtCyrilorAPIServer.Text, Program.frm1.TxtCyrilorAPIUser.Text, Program.frm1.TxtCyrilorAPIPass.Text, Program.frm1.TxtCyrilorDbName.Text, Program.frm1.TxtCyrilorCisRadaPrefix.Text, Program.frm1.ChkCyrilorUseDatesInterval2.Checked, false);
            }
            catch (Exception e)
            {
               //Cyrilor init error
            }
            try
            {
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.CyrilorObj.GetDbName(), Program.frm1.CyrilorObj.EshopYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
            }
         }
         else if (this.OtherSettings.ActualDataSource == "csv")
         {
            try
            {
               // The "csv" source is handled by PumaObj.
               Program.frm1.PumaObj.SetCSVParams(Program.frm1.TxtCSVSourcePath.Text, Program.frm1.TxtCSVDbName.Text, false);
            }
            catch (Exception e)
            {
               //CSV init error
            }
            try
            {
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.PumaObj.GetDbName(), Program.frm1.PumaObj.EshopYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
            }
         }
         else if (this.OtherSettings.ActualDataSource == "baselinker")
         {
            try
            {
               Program.frm1.BaseLinkerObj.SetBLParams(Program.frm1.TxtBLAPIServer.Text, Program.frm1.TxtBLToken.Text, Program.frm1.TxtBLIC.Text, Program.frm1.ChkBLUseDatesInterval2.Checked, false);
            }
            catch (Exception e)
            {
               //BaseLinker init error
            }
            try
            {
               Program.frm1.DbObj.CreateOrdersDb(Program.frm1.BaseLinkerObj.GetIC(), Program.frm1.BaseLinkerObj.EshopYear, this.OrdersDbDir);
            }
            catch (Exception e)
            {
            }
         }

         // The chained assignment gives every Visible and Enabled property in the chain the same
         // value, so these Shoptet controls are shown and enabled together or hidden and disabled
         // together, depending on IsGALNENO for the API name.
         if (Functions.IsGALNENO(Program.frm1.TxtBbApiName.Text))
         {

            Program.frm1.PanelShoptetCisRadaPrefix.Visible = Program.frm1.PanelShoptetCisRadaPrefix.Enabled = Program.frm1.BtnShoptetOrdersListUpdateNowBOIS.Visible = Program.frm1.BtnShoptetOrdersListUpdateNowBOIS.Enabled = Program.frm1.BtnShoptetSendDataBOIS.Visible = Program.frm1.BtnShoptetSendDataBOIS.Enabled = Program.frm1.ChkShoptetPrintLabelBOIS.Visible = Program.frm1.ChkShoptetPrintLabelBOIS.Enabled = true;
         }
         else
         {
            Program.frm1.PanelShoptetCisRadaPrefix.Visible = Program.frm1.PanelShoptetCisRadaPrefix.Enabled = Program.frm1.BtnShoptetOrdersListUpdateNowBOIS.Visible = Program.frm1.BtnShoptetOrdersListUpdateNowBOIS.Enabled = Program.frm1.BtnShoptetSendDataBOIS.Visible = Program.frm1.BtnShoptetSendDataBOIS.Enabled = Program.frm1.ChkShoptetPrintLabelBOIS.Visible = Program.frm1.ChkShoptetPrintLabelBOIS.Enabled = false;
         }

         // The Pohoda number-series prefix panel depends on IsCalberioCz for the same API name.
         if (Functions.IsCalberioCz(Program.frm1.TxtBbApiName.Text))
         {
            Program.frm1.PanelPohodaCisRadaPrefix.Visible = Program.frm1.PanelPohodaCisRadaPrefix.Enabled = true;
         }
         else
         {
            Program.frm1.PanelPohodaCisRadaPrefix.Visible = Program.frm1.PanelPohodaCisRadaPrefix.Enabled = false;
         }


         if (Functions.ChciUmoznitNastaveniUzivatelu(Program.frm1.TxtBbApiName.Text))
         {
            Program.frm1.GrpUsers.Enabled = Program.frm1.BtnChangeUser.Visible = true;
         }
         else
         {
            // When user settings are not allowed, the user dialog checkbox is also unchecked,
            // while the branch above leaves it unchanged.
            Program.frm1.GrpUsers.Enabled = Program.frm1.BtnChangeUser.Visible = Program.frm1.ChkUsersShowUserDialog.Checked = false;
         }
      }

      /// <summary>
      /// Makes a copy by serializing to JSON and deserializing it again with Json.NET. Only what
      /// Json.NET serializes is carried over; with default settings that means public properties
      /// and fields, so private state and [JsonIgnore] members are not copied. A null source
      /// serializes to "null" and comes back as default(T).
      /// </summary>
      public static T Clone<T>(T source)
      {
         var serialized = JsonConvert.SerializeObject(source);
         return JsonConvert.DeserializeObject<T>(serialized);
      }

      /// <summary>
      /// StringId becomes MongoId when SettingsCloudPouzivamNastaveniZCloudu returns true, and the
      /// text form of Id otherwise.
      /// </summary>
      public void UpdateStringIdWithId()
      {
         if (Program.frm1.SettingsCloudPouzivamNastaveniZCloudu())
         {
            this.StringId = this.MongoId;
         }
         else
         {
            this.StringId = this.Id.ToString();
         }
      }


   }
}
