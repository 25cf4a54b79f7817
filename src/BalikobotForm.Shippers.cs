/*
 * Refreshes the Balikobot carrier data, saves it to a local file and reads it back, then builds
 * the grids for default services and default handling units from the loaded data.
 * BbSaveBBotDataHandler sets the credentials and asks the account for its activated carriers. It
 * downloads their data into a file chosen by API name and API version, then reloads that file into
 * BBotObj.AllShippersData and into the shared GlobalExternalBalikobotData cache under a
 * per-profile key. The delete button clears the same combobox caches and the settings data.
 * BtnReadShippersServices_Click reads AllShippersData, so it only fills rows once data has been
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace TalneZo
{
	public partial class BalikobotForm : Form
	{

		/// <summary>
		/// Returns true only when the downloaded data was read back from the file. When
		/// IsRunFromCommandLine is set, it shows no wait form or message box, so it can run
		/// unattended.
		/// </summary>
		public async Task<bool> BbSaveBBotDataHandler()
		{
			bool ret = false;
			string msg = "";

			// Every failure branch sets this flag, and it alone chooses between the error box and
			// the auto-closing OK dialog. It is separate from ret: a successful reload with
			// entries in data["errors"] returns true but still shows the error box.
			bool errorsOrrured = false;

			WaitForm waitForm = new WaitForm();
			Task<DialogResult> waitFormTask = null;

			try
			{
				// The wait form runs without blocking this method; its task is awaited in finally
				// after Close, so the dialog has finished before the method goes on.
				if (!IsRunFromCommandLine)
					waitFormTask = waitForm.ShowDialogAsync();

				BBotObj.SetUserData(TxtBbApiName.Text, TxtBbApiKey.Text, TxtBbEshopId.Text);

				List<string> ListOfActivatedShippers = null;
				List<string> shippersToLoad = null;

				ListOfActivatedShippers = await BBotObj.CarriersMy();
				// A null or empty reply falls to the else branch and requests the full
				// SHIPPERS_AVAILABLE list. ListOfActivatedShippers then stays null or empty, and
				// that later turns off the zasilkovna service carry-over.
				if (ListOfActivatedShippers?.Count() > 0)
				{
					ListOfActivatedShippers.AddRange(new List<string> { "osobni_odber", "rozvoz" });
					shippersToLoad = ListOfActivatedShippers;
				}
				else
				{
					shippersToLoad = Balikobot.SHIPPERS_AVAILABLE;
				}

				// The API version feeds both the file path and the cache key, so V1 and V2 data
				// under the same API name are kept apart.
				bool isBbApiV2 = BBotObj is BalikobotV2;

				var BbCiselnikFile = DbObj.GetBBCiselnikFilePathComplete(TxtBbApiName.Text, isBbApiV2);
				var KlicCiselnikuProfilu = Functions.KlicCiselniku(TxtBbApiName.Text, isBbApiV2);

				Dictionary<string, object> data = null;
				using (new HourGlass())
					data = await BBotObj.GetBalbotData(shippersToLoad, true, true, BbCiselnikFile);

				if (data != null)
				{
					if (data.ContainsKey("data"))
					{
						var ciselnikData = data["data"];
						// Only a boxed true counts as success; false or a value of any other type
						// goes to the "no data" message.
						if ((ciselnikData is bool) && ((bool)ciselnikData))
						{
							// The combobox caches are emptied here so they are rebuilt from the
							// new data.
							GlobalShipperServicesForCombobox?.Clear();
							GlobalShippersForCombobox = null;
							GlobalShipperBranchesForCombobox?.Clear();
							GlobalZasilkovnaServicesForCombobox?.Clear();
							GlobalZasilkovnaBranchToService?.Clear();

							// The current zasilkovna service list is captured before
							// AllShippersData is replaced, so it can be restored if the fresh data
							// has no services.
							List<Dictionary<string, string>> StareSluzbyZasilkovny = null;
							if (BBotObj.AllShippersData != null && BBotObj.AllShippersData.ContainsKey("zasilkovna"))
								StareSluzbyZasilkovny = BBotObj.AllShippersData["zasilkovna"]?.services;

							BBotObj.AllShippersData = new Dictionary<string, Shipper>();
							GlobalExternalBalikobotData?.Remove(KlicCiselnikuProfilu);

							Dictionary<string, Shipper> cdata = null;
							string error = null;
							using (new HourGlass())
							{
								// The carrier data is taken from the file just written, not from
								// the download result, so memory holds what the file holds.
								var res = await Functions.LoadBBDataFromFile(BbCiselnikFile, TxtBbApiName.Text);
								cdata = res.data;
								error = res.error;
							}

							if (cdata != null)
							{

								bool potrebaUlozit = false;
								// Old services are put back only when zasilkovna is in the
								// activated list and its new entry has a null or empty service
								// list. potrebaUlozit then writes the patched data back to the
								// file.
								if (cdata.ContainsKey("zasilkovna") &&
									cdata["zasilkovna"] != null &&
									ListOfActivatedShippers != null &&
									ListOfActivatedShippers.Contains("zasilkovna"))
								{
									if (cdata["zasilkovna"].services == null || cdata["zasilkovna"].services.Count() == 0)
									{
										List<Dictionary<string, string>> sluzbyZasilkovny = StareSluzbyZasilkovny;
										if (sluzbyZasilkovny?.Count() > 0)
										{
											cdata["zasilkovna"].services = sluzbyZasilkovny;
											potrebaUlozit = true;
										}
									}
								}


								// BBotObj.AllShippersData and the cache entry refer to the same
								// dictionary, so a change made through one is seen through the
								// other.
								BBotObj.AllShippersData =
								GlobalExternalBalikobotData[KlicCiselnikuProfilu] =
								cdata;

								if (potrebaUlozit)
									using (new HourGlass())
										await Functions.SaveBBDataToFile(BBotObj.AllShippersData, BbCiselnikFile, TxtBbApiName.Text);

								// Forces a full blocking collection and compacts the large object
								// heap once, after the previous carrier data has been dropped.
								GC.Collect();
								GC.WaitForPendingFinalizers();
								System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
								GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true, true);

								msg = "Data dopravců byla načtena z Balíkobotu a uložena do souboru '" + BbCiselnikFile + "'";
								// The timestamp is stored in the settings and shown in the short
								// date/time ("g") format.
								SetObj.BalikobotDataDateTime = DateTime.Now;
								LblBBDataUpdateTime.Text = SetObj.BalikobotDataDateTime.ToString("g");

								ret = true;
							}
							else
							{
								errorsOrrured = true;

								msg = "Data dopravců byla stažena z Balíkobotu, ale nepodařilo se je zpětně načíst ze souboru '" +
									   BbCiselnikFile + "': " + error + Environment.NewLine +
									   "Prosím restartujte aplikaci, načtou se ze souboru při startu.";
							}
						}
						else
						{
							errorsOrrured = true;

							msg = "Žádná data dopravců z Balíkobotu se nepodařilo načíst.";
						}
					}
					else
					{
						errorsOrrured = true;

						msg = "Žádná data dopravců z Balíkobotu se nepodařilo načíst.";
					}

					// Download errors are appended to whichever message was set above, whether the
					// data flag succeeded or not. The cast expects the entry to be a List<string>.
					if (data.ContainsKey("errors"))
					{
						List<string> errors = (List<string>)data["errors"];
						if (errors.Count > 0)
						{
							errorsOrrured = true;
							msg += Environment.NewLine + "Při načítání dat dopravců z Balíkobotu se vyskytly chyby: " +
								 Environment.NewLine + String.Join(Environment.NewLine, errors);
						}
					}

				}
				else
				{
					errorsOrrured = true;

					msg = "Data dopravců z Balíkobotu nebyla načtena, nenastaly ani žádné chyby. Zkontrolujte přihlašovací údaje.";
				}
			}
			finally
			{
				if (!IsRunFromCommandLine)
				{
					waitForm?.Close();
					waitForm?.Dispose();
					await waitFormTask;
				}
				else
				{
					waitForm?.Dispose();
				}
			}

			if (errorsOrrured)
			{
				if (!IsRunFromCommandLine)
					MessageBox.Show(msg, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				if (!IsRunFromCommandLine)
					await Functions.ShowAutoCloseDialog("OK", msg, 5);
			}

			return ret;
		}


		// ==== Balíkobot ===

		public async void BtnBbSaveBBotData_Click(object sender, EventArgs e)
		{
			// Async void event handler; the bool result is ignored here.
			await BbSaveBBotDataHandler();
		}



		private void BtnBbDeleteBBotData_Click(object sender, EventArgs e)
		{
			// The default button is No, so pressing Enter does not delete anything.
			if (MessageBox.Show("Opravdu chcete smazat uložená data?", String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				GlobalShipperServicesForCombobox?.Clear();
				GlobalShippersForCombobox = null;
				GlobalShipperBranchesForCombobox?.Clear();
				GlobalZasilkovnaServicesForCombobox?.Clear();
				GlobalZasilkovnaBranchToService?.Clear();

				// The settings data and AllShippersData are set to one shared empty dictionary.
				// DateTime.MinValue is shown as the update time, and the saved file is left
				// untouched.
				SetObj.BalikobotData = BBotObj.AllShippersData = new Dictionary<string, Shipper>();
				SetObj.BalikobotDataDateTime = DateTime.MinValue;
				LblBBDataUpdateTime.Text = SetObj.BalikobotDataDateTime.ToString("g");

				MessageBox.Show("Data dopravců byla vymazána", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}


		private void BtnReadShippersServices_Click(object sender, EventArgs e)
		{
			// Runs before the grids are cleared; the rebuild below reapplies choices from
			// SetObj.DefaultServices and SetObj.DefaultMus.
			SetObj.ReadDefaultServicesFromGridView();

			GridShippersDefaultServices.DataSource = GridShippersDefaultMus.DataSource = null;
			GridShippersDefaultServices.Columns.Clear();
			GridShippersDefaultServices.Refresh();
			GridShippersDefaultMus.Columns.Clear();
			GridShippersDefaultMus.Refresh();

			// The hidden shipper_id column holds the carrier code, which is later used to look up
			// the saved defaults for each row.
			GridShippersDefaultServices.ColumnCount = 2;
			GridShippersDefaultServices.Columns[0].HeaderText = "Dopravce";
			GridShippersDefaultServices.Columns[0].Width = 140;
			GridShippersDefaultServices.Columns[0].Name = "shipper_name";
			GridShippersDefaultServices.Columns[0].ReadOnly = true;
			GridShippersDefaultServices.Columns[1].HeaderText = "Zkratka";
			GridShippersDefaultServices.Columns[1].Width = GridShippersDefaultServices.Columns[1].MinimumWidth;
			GridShippersDefaultServices.Columns[1].Name = "shipper_id";
			GridShippersDefaultServices.Columns[1].ReadOnly = true;
			GridShippersDefaultServices.Columns[1].Visible = false;


			GridShippersDefaultMus.ColumnCount = 2;
			GridShippersDefaultMus.Columns[0].HeaderText = "Paletový dopravce";
			GridShippersDefaultMus.Columns[0].Width = 150;
			GridShippersDefaultMus.Columns[0].Name = "shipper_name";
			GridShippersDefaultMus.Columns[0].ReadOnly = true;
			GridShippersDefaultMus.Columns[1].HeaderText = "Zkratka";
			GridShippersDefaultMus.Columns[1].Width = GridShippersDefaultMus.Columns[1].MinimumWidth;
			GridShippersDefaultMus.Columns[1].ReadOnly = true;
			GridShippersDefaultMus.Columns[1].Name = "shipper_id";
			GridShippersDefaultMus.Columns[1].Visible = false;

			var Services = new List<Dictionary<string, string>>();
			var Mus = new List<Dictionary<string, string>>();

			if (BBotObj.AllShippersData?.Count() > 0)
			{
				// Copying into a SortedDictionary puts rows in carrier-code order. Each grid row
				// is added together with exactly one list entry, so row idx matches list index idx
				// in the loops below.
				foreach (var pair in new SortedDictionary<string, Shipper> (BBotObj.AllShippersData))
				{
					var Shipper = pair.Value;

					if (Shipper.services != null && Shipper.services.Count > 0)
					{

						var svc = new Dictionary<string, string>();
						foreach (var pair2 in Shipper.services)
						{
							// Because && binds tighter than ||, zasilkovna keeps only services
							// that have a "branch" entry not equal to "true". Its services without
							// "branch" are dropped, while other carriers keep all their services.
							// Add throws on a duplicate id.
							if (pair.Key == "zasilkovna" && pair2.ContainsKey("branch") && pair2["branch"] != "true" || pair.Key != "zasilkovna")
								svc.Add(pair2["id"], pair2["name"]);
						}
						Services.Add(svc);
						GridShippersDefaultServices.Rows.Add(Shipper.shipper_fullname, pair.Key);
					}

					// Carriers listed in SHIPPERS_MU_WITHOUT_PALETTE get no row in the pallet
					// grid, even when they have units.
					if (Shipper.mu != null && 
						Shipper.mu.Count > 0 && 
						!Balikobot.SHIPPERS_MU_WITHOUT_PALETTE.Contains(pair.Key))
					{
						var m = new Dictionary<string, string>();
						// Only the first mu group is used: its units are copied, one list is added
						// and the loop breaks. With groups A and B, only A's units appear.
						foreach (var pair2 in Shipper.mu)
						{
							foreach (var pair3 in pair2.Value)
							{
								m.Add(pair3["code"], pair3["name"]);
							}
							Mus.Add(m);
							break;
						}
						GridShippersDefaultMus.Rows.Add(Shipper.shipper_fullname, pair.Key);
					}
				}

				var comboBoxColumn = new DataGridViewComboBoxColumn();
				comboBoxColumn.CellTemplate = new DataGridViewKeyComboBoxCell();
				comboBoxColumn.HeaderText = "Výchozí služba";
				comboBoxColumn.MaxDropDownItems = 20;
				comboBoxColumn.Name = "service_id";
				comboBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
				GridShippersDefaultServices.Columns.Add(comboBoxColumn);
				GridShippersDefaultServices.Columns["service_id"].Width = 270;


				// idx advances for every row, including rows whose list is empty, such as
				// zasilkovna when all its services are filtered out; those cells keep no items.
				int idx = 0;
				foreach (Dictionary<string, string> list in Services)
				{
					if (list != null && list.Count > 0)
					{
						DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)GridShippersDefaultServices["service_id", idx];
						cb.DataSource = null; cb.Items.Clear(); cb.Value = null;

						// The dictionary is bound through a BindingSource, so the cell shows each
						// name (Value) and stores the id (Key).
						cb.DataSource = new BindingSource(list, null);
						cb.DisplayMember = "Value";
						cb.ValueMember = "Key";

						var shipperCode = GridShippersDefaultServices["shipper_id", idx].Value.ToString();
						if ((SetObj.DefaultServices != null) && SetObj.DefaultServices.ContainsKey(shipperCode))
						{

							// A saved default is applied only if its id is still in the current
							// list; otherwise the cell stays empty.
							if (!String.IsNullOrEmpty(SetObj.DefaultServices[shipperCode]) && list.ContainsKey(SetObj.DefaultServices[shipperCode]))
								cb.Value = SetObj.DefaultServices[shipperCode];
						}
					}
					idx++;
				}




				var comboBoxColumn2 = new DataGridViewComboBoxColumn();
				comboBoxColumn2.CellTemplate = new DataGridViewKeyComboBoxCell();
				comboBoxColumn2.HeaderText = "Výchozí manip. jednotka";
				comboBoxColumn2.MaxDropDownItems = 20;
				comboBoxColumn2.Name = "mu_id";
				comboBoxColumn2.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
				GridShippersDefaultMus.Columns.Add(comboBoxColumn2);
				GridShippersDefaultMus.Columns["mu_id"].Width = 180;

				var column3 = new NumericUpDownIntColumn();
				column3.HeaderText = "Počet";
				column3.Name = "mu_cnt";
				column3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				GridShippersDefaultMus.Columns.Add(column3);
				GridShippersDefaultMus.Columns["mu_cnt"].Width = 70;

				idx = 0;
				foreach (Dictionary<string, string> list in Mus)
				{
					DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)GridShippersDefaultMus["mu_id", idx];
					cb.DataSource = null; cb.Items.Clear(); cb.Value = null;
					cb.DataSource = new BindingSource(list, null);
					cb.DisplayMember = "Value";
					cb.ValueMember = "Key";
					// The first unit is preselected and the count set to 1, and a saved default
					// for the carrier then overrides both.
					if (cb.Items?.Count > 0)
					{
						var it = (KeyValuePair<string, string>)cb.Items[0];
						cb.Value = it.Key;
					}

					var cell = (DataGridViewTextBoxCell)GridShippersDefaultMus["mu_cnt", idx];
					cell.Value = 1;

					var shipperCode = GridShippersDefaultMus["shipper_id", idx].Value.ToString();
					if ((SetObj.DefaultMus != null) && SetObj.DefaultMus.ContainsKey(shipperCode))
					{
						List<Mu> mus = SetObj.DefaultMus[shipperCode];
						if (mus?.Count > 0)
						{
							var m = mus[0];
							if (list.ContainsKey(m.MuType))
								cb.Value = m.MuType;
							// The saved count is applied even when its unit type is no longer
							// offered, in which case the first unit stays selected.
							cell.Value = m.PiecesCount;
						}
					}
					idx++;
				}
			}
			else
			{
				// Shown when no carrier data is loaded; the text points to the download button by
				// its current caption.
				MessageBox.Show("Není načtený číselník dopravců. Záložka 'Nastavení/Balíkobot' a tlačíko '" + BtnBbSaveBBotData.Text + "'.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void GridShippersDefaultMus_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// The editing control can be reused across cells, so the handler is removed first to
			// stop it from being attached twice. Removing it when it is not attached does nothing.
			e.Control.KeyPress -= new KeyPressEventHandler(muCount_KeyPress);

			if (GridShippersDefaultMus.CurrentCell.ColumnIndex == GridShippersDefaultMus.Columns["mu_cnt"].Index)
			{
				if (e.Control is TextBox tb)
				{
					tb.KeyPress += new KeyPressEventHandler(muCount_KeyPress);
				}
			}
		}

		private void muCount_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Control characters such as Backspace pass through, so typed input in the count cell
			// is limited to digits.
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void GridShippersDefaultMus_RowLeave(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void GridShippersDefaultServices_RowLeave(object sender, DataGridViewCellEventArgs e)
		{
		}

	}

}
