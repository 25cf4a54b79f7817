/*
 * Builds a table of created shipping labels for a chosen date range, counted per user and per
 * carrier. The period buttons only set the two date pickers. Nothing is counted until the show
 * button runs: it reads four kinds of records from Program.frm1, groups them by user and carrier
 * code, fills in zeros for every carrier that has services, rebuilds the grid columns, and then
 * writes one row per user plus a bold all-users row. Cells are found by rebuilding column names as
 * prefix plus key, so the column builder and the show handler must name columns the same way.
 * Program.frm1 supplies the profile, expedition settings and carrier data, and this form only
 * reads them.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace TalneZo
{
    public class Dashboard : Form
    {
        #region Constants and variables

        /// <summary>
        /// Every grid column name is this prefix plus "user", "total", "total_items" or a carrier
        /// code, and all cell lookups rebuild the name the same way.
        /// </summary>
        private const string DASHBOARD_COLUMN_NAME_PREFIX = "dashboard_";
        /// <summary>
        /// Row key that collects records whose UserCreated is null or empty, so they are counted
        /// together in one row.
        /// </summary>
        private const string EMPTY_USER = "Nespecifikováno";

        #endregion

        #region       FORM

        /// <summary>
        /// InitializeComponent runs first so the controls exist before the form is passed to
        /// Vzhled.UpravVsechnyMrizky.
        /// </summary>
        public Dashboard()
        {
            InitializeComponent();
            Vzhled.UpravVsechnyMrizky(this);
        }
        /// <summary>
        /// Escape closes the form, and returning true marks the key as handled so base processing
        /// does not see it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Checking both pickers makes both bounds apply; otherwise an unchecked picker would leave
        /// that bound open in the show handler.
        /// </summary>
        private void BtnDashboardToday_Click(object sender, EventArgs e)
        {
            TxtDashboardDateFrom.Checked = TxtDashboardDateTo.Checked = true;
            TxtDashboardDateFrom.Value = TxtDashboardDateTo.Value = DateTime.Now;            
        }
        private void Dashboard_Load(object sender, EventArgs e)
        {
            // Opens with today's date in both pickers, but the grid stays empty until the show
            // button is pressed.
            BtnDashboardToday_Click(sender, e);
        }

        #endregion


        #region      //// DASHBOARD

        /// <summary>
        /// Vymaže obsah DataGridView Dashboard dashboardu
        /// </summary>
        private void ClearShippersDashboard()
        {
            // Clearing the data source and then the columns also drops all rows, so each show
            // starts from an empty grid.
            DashboardGridShippers.DataSource = null;
            DashboardGridShippers.Columns.Clear();
            DashboardGridShippers.Refresh();
            DashboardGridShippers.ClearSelection();
        }

        /// <summary>
        /// Rebuilds the columns in a fixed order: user label, label total, checked-item total, then
        /// one column per carrier code sorted by code.
        /// </summary>
        private void CreateShippersDashboardGridColumns(List<string> ListOfColumns)
        {
            // Clears first so that columns from an earlier run cannot remain beside the new ones.
            ClearShippersDashboard();

            var dashboardColumn = new DataGridViewTextBoxColumn();
            dashboardColumn.HeaderText = ("Dopravce " + Environment.NewLine + "  / Uživatel");
            dashboardColumn.Width = 90;
            dashboardColumn.Name = DASHBOARD_COLUMN_NAME_PREFIX + "user";
            dashboardColumn.ReadOnly = true;            
            DashboardGridShippers.Columns.Add(dashboardColumn);

            var dashboardTotalColumn = new DataGridViewTextBoxColumn();
            dashboardTotalColumn.HeaderText = "Celkem";
            dashboardTotalColumn.ToolTipText = "Součet vyexpedovaných zásilek pro všechny dopravce";
            dashboardTotalColumn.Width = 80;
            dashboardTotalColumn.Name = DASHBOARD_COLUMN_NAME_PREFIX + "total";
            dashboardTotalColumn.ReadOnly = true;
            dashboardTotalColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            DashboardGridShippers.Columns.Add(dashboardTotalColumn);

            var dashboardTotalColumn2 = new DataGridViewTextBoxColumn();
            dashboardTotalColumn2.HeaderText = "Celkem položek";
            dashboardTotalColumn2.ToolTipText = "Součet vyexpedovaných položek pro všechny dopravce, pokud používáte položkovou kontrolu obsahu zásilky";
            dashboardTotalColumn2.Width = 80;
            dashboardTotalColumn2.Name = DASHBOARD_COLUMN_NAME_PREFIX + "total_items";
            dashboardTotalColumn2.ReadOnly = true;
            dashboardTotalColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            DashboardGridShippers.Columns.Add(dashboardTotalColumn2);

            if(ListOfColumns != null && ListOfColumns.Count() > 0)
            {
                // OrderBy makes a new list, so only the column order changes and the caller's list
                // keeps its order.
                ListOfColumns = ListOfColumns.OrderBy(q => q).ToList();

                foreach (string s in ListOfColumns)
                {
                    var dashboardShipperColumn = new DataGridViewTextBoxColumn();
                    dashboardShipperColumn.HeaderText = s;
                    dashboardShipperColumn.Width = 90;
                    // The name stays code-based even when the header below shows a display name,
                    // because cell lookups go by code.
                    dashboardShipperColumn.Name = DASHBOARD_COLUMN_NAME_PREFIX + s;
                    dashboardShipperColumn.ReadOnly = true;
                    dashboardShipperColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                    // Codes with no entry in SHIPPERS_AVAILABLE_NAMES keep the raw code as their
                    // header.
                    if (Balikobot.SHIPPERS_AVAILABLE_NAMES.ContainsKey(s))
                    {
                        dashboardShipperColumn.HeaderText = Balikobot.SHIPPERS_AVAILABLE_NAMES[s];
                    }

                    DashboardGridShippers.Columns.Add(dashboardShipperColumn);
                }
            }
        }


        /// <summary>
        /// Gathers the records, builds per-user carrier counts in a dictionary, zero-fills them,
        /// then writes the grid. Any exception in these steps is shown in a message box instead of
        /// propagating.
        /// </summary>
        private void BtnDashboardShow_Click(object sender, EventArgs e)
        {
            ClearShippersDashboard();
            try
            {
                using (new HourGlass())
                {
                    List<Record> ListOfPackages = new List<Record>();

                    // An unchecked "from" picker falls back to this early start, so the range has
                    // no lower limit in practice.
                    DateTime dateFrom = new DateTime(2000, 1, 1);
                    // An unchecked "to" picker falls back to a value near DateTime.MaxValue, so
                    // the range is open at the top.
                    DateTime dateTo = DateTime.MaxValue.AddDays(-10);

                    if (TxtDashboardDateFrom.Checked)
                    {
                        dateFrom = TxtDashboardDateFrom.Value;
                    }
                    if (TxtDashboardDateTo.Checked)
                    {
                        dateTo = TxtDashboardDateTo.Value;
                    }

                    // The same range and selected profile are queried once for each of the four
                    // record kinds, and the results are joined into one list. SelectedItem may be
                    // null, and then null is passed as the profile.
                    ListOfPackages = ListOfPackages
                        ?.Concat(Program.frm1.DbObj.ReadCreatedRecordsByDates(dateFrom, dateTo, Program.frm1.CmbProfiles.SelectedItem?.ToString(), Db.DbType.Orders))
                        .ToList();

                    ListOfPackages = ListOfPackages
                        ?.Concat(Program.frm1.DbObj.ReadCreatedRecordsByDates(dateFrom, dateTo, Program.frm1.CmbProfiles.SelectedItem?.ToString(), Db.DbType.Invoices))
                        .ToList();

                    ListOfPackages = ListOfPackages
                        ?.Concat(Program.frm1.DbObj.ReadCreatedRecordsByDates(dateFrom, dateTo, Program.frm1.CmbProfiles.SelectedItem?.ToString(), Db.DbType.Vydejky))
                        .ToList();

                    ListOfPackages = ListOfPackages
                        ?.Concat(Program.frm1.DbObj.ReadCreatedRecordsByDates(dateFrom, dateTo, Program.frm1.CmbProfiles.SelectedItem?.ToString(), Db.DbType.Individual))
                        .ToList();

                    if (ListOfPackages?.Count() > 0)
                    {
                        var cellStyle = new DataGridViewCellStyle();
                        cellStyle.Font = new Font(DashboardGridShippers.Font, FontStyle.Bold);

                        Dictionary<string, Dictionary<string, int>> rows = new Dictionary<string, Dictionary<string, int>>();
                        // Distinct keeps null and empty as separate values; both go to the
                        // EMPTY_USER branch, which computes the same result each time.
                        List<string> ListOfUsers = ListOfPackages.Select(s => s.UserCreated).Distinct()?.ToList();

                        if(ListOfUsers != null && ListOfUsers.Count() > 0)
                        {
                            foreach (string User in ListOfUsers)
                            {
                                if (!string.IsNullOrEmpty(User))
                                {
                                    // Each user gets an empty dictionary first, so a user whose
                                    // records all lack a carrier code still gets a row.
                                    rows[User] = new Dictionary<string, int>();
                                    // Groups this user's records by carrier code. Count is the
                                    // number of records and CountPackages sums ListOfPackages.
                                    // Example: two records for one carrier with 3 and 1 parcels
                                    // give Count 2 and CountPackages 4.
                                    var list = ListOfPackages
                                        .Where(x => x != null && !string.IsNullOrEmpty(x.ShipperCode) && !string.IsNullOrEmpty(x.UserCreated) && x.UserCreated.Equals(User) && ListOfPackages != null)
                                        .GroupBy(x => x.ShipperCode)
                                        .Select(g => new
                                        {
                                            ShipperCode = g.Key,
                                            Count = g.Select(l => l.ShipperCode).Count(),
                                            CountPackages = g.Sum(l => l.ListOfPackages.Count())
                                        }).ToList();

                                    if(list != null && list.Count() > 0)
                                    {
                                        if (ChkDashboardVicekusoveZasilky.Checked)
                                        {
                                            // With the per-parcel option checked, the 2-record
                                            // example above shows 4; unchecked, it shows 2.
                                            rows[User] = list.ToDictionary(x => x.ShipperCode, x => x.CountPackages);  // v případě vícekusových zásilek počítáme podle počtu balíků
                                        }
                                        else
                                        {
                                            rows[User] = list.ToDictionary(x => x.ShipperCode, x => x.Count);
                                        }
                                    }
                                }
                                else
                                {
                                    rows[EMPTY_USER] = new Dictionary<string, int>();
                                    // Same grouping as above, but only for records with no
                                    // creating user.
                                    var list = ListOfPackages
                                        .Where(x => x != null && !string.IsNullOrEmpty(x.ShipperCode) && string.IsNullOrEmpty(x.UserCreated) && ListOfPackages != null)
                                        .GroupBy(x => x.ShipperCode)
                                        .Select(g => new
                                        {
                                            ShipperCode = g.Key,
                                            Count = g.Select(l => l.ShipperCode).Count(),
                                            CountPackages = g.Sum(l => l.ListOfPackages.Count())
                                        }).ToList();

                                    if (list != null && list.Count() > 0)
                                    {
                                        if (ChkDashboardVicekusoveZasilky.Checked)
                                        {
                                            rows[EMPTY_USER] = list.ToDictionary(x => x.ShipperCode, x => x.CountPackages);  // v případě vícekusových zásilek počítáme podle počtu balíků
                                        }
                                        else
                                        {
                                            rows[EMPTY_USER] = list.ToDictionary(x => x.ShipperCode, x => x.Count);
                                        }
                                    }
                                }
                            }

                            List<string> Shippers = new List<string>();
                            Dictionary<string, int> Footer = new Dictionary<string, int>();

                            // Only carriers with at least one service get a column, footer entry
                            // and zero-fill. Counts for other carrier codes stay in the row
                            // dictionaries but are never shown or totalled.
                            foreach (KeyValuePair<string, Shipper> Shipper in Program.frm1.BBotObj.AllShippersData)
                            {
                                if (Shipper.Value.services?.Count() > 0)
                                {
                                    Shippers.Add(Shipper.Key);
                                }
                            }


                            // Fills in 0 for every listed carrier a user did not use, so each cell
                            // shows a number, and adds each user's value to that carrier's footer
                            // total.
                            foreach (KeyValuePair<string, Dictionary<string, int>> UserRow in rows)
                            {
                                foreach (var Shipper in Shippers)
                                {
                                    int item = 0;
                                    if (UserRow.Value?.Count() > 0 && UserRow.Value.ContainsKey(Shipper))
                                    {
                                        item = UserRow.Value[Shipper];
                                    }
                                    else
                                    {
                                        UserRow.Value[Shipper] = item = 0;
                                    }

                                    if (Footer.ContainsKey(Shipper))
                                    {
                                        Footer[Shipper] += item;
                                    }
                                    else
                                    {
                                        Footer[Shipper] = item;
                                    }
                                }
                            }

                            // Columns are built only now, after the carrier list is known; this
                            // clears the grid again, which is empty at this point anyway.
                            CreateShippersDashboardGridColumns(Shippers);

                            int allTotal = 0;
                            float allTotalItems = 0;

                            foreach (KeyValuePair<string, Dictionary<string, int>> UserRow in rows)
                            {                                
                                // Adding a row with a single value fills only the first column,
                                // the user label; the other cells are set by name below.
                                var rowIndex = DashboardGridShippers.Rows.Add(UserRow.Key);
                                int uTotal = 0;
                                float uTotalItems = 0;

                                foreach (KeyValuePair<string, int> kvpUserRowItem in UserRow.Value)
                                {
                                    // Skips carrier codes with no column, so the user total counts
                                    // only the carriers shown.
                                    if (DashboardGridShippers.Columns.Contains(DASHBOARD_COLUMN_NAME_PREFIX + kvpUserRowItem.Key))
                                    {
                                        ((DataGridViewTextBoxCell)DashboardGridShippers[DASHBOARD_COLUMN_NAME_PREFIX + kvpUserRowItem.Key, rowIndex]).Value = kvpUserRowItem.Value;
                                        uTotal += kvpUserRowItem.Value;
                                    }
                                }
                                var dataGridViewUserRow = (DataGridViewTextBoxCell)DashboardGridShippers[DASHBOARD_COLUMN_NAME_PREFIX + "total", rowIndex];
                                dataGridViewUserRow.Value = uTotal;
                                dataGridViewUserRow.Style = cellStyle;
                                // allTotal is the sum of the user totals, so the footer total
                                // matches the sum of the total column.
                                allTotal += uTotal;


                                // add checked items count (if using expedition control)
                                //--------------------------------------------------------

                                List<Record> ListOfPackageItems = null;

                                // Picks this row's records that have checked items, using the same
                                // null-or-empty rule as the counting step for the EMPTY_USER row.
                                if (UserRow.Key == EMPTY_USER)
                                {
                                    ListOfPackageItems = ListOfPackages
                                        .Where(x => x != null && string.IsNullOrEmpty(x.UserCreated) && (x.ListOfCheckedItems?.Count() > 0))
                                        .ToList();
                                }
                                else
                                {
                                    ListOfPackageItems = ListOfPackages
                                        .Where(x => x != null && !string.IsNullOrEmpty(x.UserCreated) && x.UserCreated.Equals(UserRow.Key) && (x.ListOfCheckedItems?.Count() > 0))
                                        .ToList();
                                }
                                if (ListOfPackageItems?.Count() > 0)
                                {
                                    foreach (var package in ListOfPackageItems)
                                    {
                                        // Works on a copy of the list, so removing items below
                                        // does not change the record's own ListOfCheckedItems.
                                        List<RecordItem> ListOfCheckedItems = new List<RecordItem>(package.ListOfCheckedItems);
                                        
                                        // When expedition control is on in the main form, items
                                        // that match any entry of the no-control list are left out
                                        // of the item total. Whether a match is by substring
                                        // depends on the main form's substring checkbox.
                                        if (Program.frm1.ChkUseExpedition.Checked)
                                        {
                                            // remove not checked items
                                            if (Program.frm1.LstExpeditionItemsWithoutCOntrol.Items?.Count > 0)
                                            {
                                                List<string> uncheckedItems = Program.frm1.LstExpeditionItemsWithoutCOntrol.Items?.Cast<string>()?.ToList();  // not check items substring
                                                foreach (string notcheck in uncheckedItems)
                                                {
                                                    // Matches are searched in the record's original list
                                                    // but removed from the copy, so each entry's matches
                                                    // are found independently of earlier removals.
                                                    List<RecordItem> itemsToRemove = package?.FindItemNotToCheck(notcheck, package.ListOfCheckedItems, Program.frm1.ChkExpeditionNekontrolovanePolozkySubstringy.Checked);

                                                    if (itemsToRemove?.Count() > 0)
                                                    {
                                                        foreach (var removeitem in itemsToRemove)
                                                        {
                                                            if(removeitem != null)
                                                            {
                                                                ListOfCheckedItems?.Remove(removeitem);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (ListOfCheckedItems?.Count() > 0)
                                        {
                                            // Adds up the Checked value of each remaining item, so
                                            // the total counts checked quantities rather than the
                                            // number of lines.
                                            uTotalItems += ListOfCheckedItems.Select(x => x.Checked).Sum();
                                        }
                                    }
                                }

                                var dataGridViewUserRowTotalItems = (DataGridViewTextBoxCell)DashboardGridShippers[DASHBOARD_COLUMN_NAME_PREFIX + "total_items", rowIndex];
                                dataGridViewUserRowTotalItems.Value = uTotalItems;
                                dataGridViewUserRowTotalItems.Style = cellStyle;
                                allTotalItems += uTotalItems;
                            }

                            // The footer row carries the Footer dictionary, which has one entry
                            // per listed carrier and always has a column, plus the two grand
                            // totals, all in bold.
                            var rowIndexFooter = DashboardGridShippers.Rows.Add("Všichni uživatelé");
                            ((DataGridViewTextBoxCell)DashboardGridShippers[DASHBOARD_COLUMN_NAME_PREFIX + "user", rowIndexFooter]).Style = cellStyle;
                            foreach (KeyValuePair<string, int> kvp in Footer)
                            {
                                var fr = (DataGridViewTextBoxCell)DashboardGridShippers[DASHBOARD_COLUMN_NAME_PREFIX + kvp.Key, rowIndexFooter];
                                fr.Value = kvp.Value;
                                fr.Style = cellStyle;
                            }
                            var footerTotal = (DataGridViewTextBoxCell)DashboardGridShippers[DASHBOARD_COLUMN_NAME_PREFIX + "total", rowIndexFooter];
                            footerTotal.Value = allTotal;
                            footerTotal.Style = cellStyle;

                            var footerTotalItems = (DataGridViewTextBoxCell)DashboardGridShippers[DASHBOARD_COLUMN_NAME_PREFIX + "total_items", rowIndexFooter];
                            footerTotalItems.Value = allTotalItems;
                            footerTotalItems.Style = cellStyle;
                        }
                    }
                    else
                    {
                        // Shown when none of the four queries returned a record; the period text
                        // is built from the current picker values.
                        MessageBox.Show("V období " + TxtDashboardDateFrom.Value.ToShortDateString() + " - " + TxtDashboardDateTo.Value.ToShortDateString() + " nebyla vytvořena žádná zásilka.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nepodařilo se vytvořit přehled. Chyba: " + ex.Message + "; " + ex.ToString(), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Sets both bounds to the same day, one day before now.
        /// </summary>
        private void BtnDashboardYesterday_Click(object sender, EventArgs e)
        {
            TxtDashboardDateFrom.Checked = TxtDashboardDateTo.Checked = true;
            TxtDashboardDateFrom.Value = TxtDashboardDateTo.Value = DateTime.Now.AddDays(-1);
        }

        private void BtnDashboardThisWeek_Click(object sender, EventArgs e)
        {
            TxtDashboardDateFrom.Checked = TxtDashboardDateTo.Checked = true;

            // Maps DayOfWeek so that Monday is 0 and Sunday is 6. Example: Wednesday (3) gives
            // (3+6)%7 = 2, so "from" is two days back on Monday and "to" is the Sunday six days
            // later.
            int WeekDayStart = ((int)DateTime.Now.DayOfWeek + 6) % 7; //(0= "Sunday", 1="Monday", 2="Tuesday", ....)
            TxtDashboardDateFrom.Value = DateTime.Now.AddDays(-WeekDayStart);
            TxtDashboardDateTo.Value = TxtDashboardDateFrom.Value.AddDays(6);
        }
        private void BtnDashboardLastWeek_Click(object sender, EventArgs e)
        {
            // Same Monday-based offset. Example: on a Wednesday the offset is 2, so "from" is now
            // minus 9 days (last Monday) and "to" is now minus 3 days (last Sunday).
            int DaysFromMonday = ((int)DateTime.Now.DayOfWeek + 6) % 7;
            TxtDashboardDateFrom.Value = DateTime.Now.AddDays(-DaysFromMonday - 7);
            TxtDashboardDateTo.Value = DateTime.Now.AddDays(-DaysFromMonday - 1);
        }

        private void BtnDashboardLastMonth_Click(object sender, EventArgs e)
        {
            DateTime Today = DateTime.Today;
            // Example: any day in March gives March 1 here, then the range runs from February 1 to
            // the day before March 1, the last day of February, whatever its length.
            var StartOfThisMonth = new DateTime(Today.Year, Today.Month, 1);
            TxtDashboardDateFrom.Value = StartOfThisMonth.AddMonths(-1);
            TxtDashboardDateTo.Value = StartOfThisMonth.AddDays(-1);
        }
        private void BtnDashboardThisMonth_Click(object sender, EventArgs e)
        {
            DateTime Today = DateTime.Today;
            // Example: any day in March gives a range from March 1 to April 1 minus one day, which
            // is March 31.
            TxtDashboardDateFrom.Value = new DateTime(Today.Year, Today.Month, 1);
            TxtDashboardDateTo.Value = TxtDashboardDateFrom.Value.AddMonths(1).AddDays(-1);
        }
        #endregion

        //=====================================================================

        #region     /// WINDOWS FORM DESIGNER

        private IContainer components;
        private GroupBox groupBox1;
        public DateTimePicker TxtDashboardDateTo;
        private Label label56;
        public DateTimePicker TxtDashboardDateFrom;
        private Label label59;
        private Button BtnDashboardShow;
        private Button BtnDashboardLastWeek;
        private Button BtnDashboardThisWeek;
        private Button BtnDashboardYesterday;
        private Button BtnDashboardToday;
        private Button BtnDashboardLastMonth;
        private Button BtnDashboardThisMonth;
        public DataGridView DashboardGridShippers;
        private Label label1;
        /// <summary>
        /// Chooses between counting parcels and counting records per carrier; InitializeComponent
        /// starts it checked.
        /// </summary>
        private CheckBox ChkDashboardVicekusoveZasilky;
        private ToolTip toolTip1;
        private GroupBox groupBox2;

        /// <summary>
        /// components owns the tooltip, so disposing it here releases that along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Both date pickers show a checkbox, and an unchecked box is read as an open bound. The
        /// grid allows no user-added rows or direct edits, so its rows only ever come from the show
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dashboard));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BtnDashboardLastMonth = new System.Windows.Forms.Button();
            this.BtnDashboardThisMonth = new System.Windows.Forms.Button();
            this.BtnDashboardLastWeek = new System.Windows.Forms.Button();
            this.BtnDashboardThisWeek = new System.Windows.Forms.Button();
            this.BtnDashboardYesterday = new System.Windows.Forms.Button();
            this.BtnDashboardToday = new System.Windows.Forms.Button();
            this.TxtDashboardDateTo = new System.Windows.Forms.DateTimePicker();
            this.label56 = new System.Windows.Forms.Label();
            this.TxtDashboardDateFrom = new System.Windows.Forms.DateTimePicker();
            this.label59 = new System.Windows.Forms.Label();
            this.BtnDashboardShow = new System.Windows.Forms.Button();
            this.DashboardGridShippers = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkDashboardVicekusoveZasilky = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DashboardGridShippers)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.BtnDashboardLastMonth);
            this.groupBox1.Controls.Add(this.BtnDashboardThisMonth);
            this.groupBox1.Controls.Add(this.BtnDashboardLastWeek);
            this.groupBox1.Controls.Add(this.BtnDashboardThisWeek);
            this.groupBox1.Controls.Add(this.BtnDashboardYesterday);
            this.groupBox1.Controls.Add(this.BtnDashboardToday);
            this.groupBox1.Controls.Add(this.TxtDashboardDateTo);
            this.groupBox1.Controls.Add(this.label56);
            this.groupBox1.Controls.Add(this.TxtDashboardDateFrom);
            this.groupBox1.Controls.Add(this.label59);
            this.groupBox1.Location = new System.Drawing.Point(7, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(885, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Období";
            // 
            // BtnDashboardLastMonth
            // 
            this.BtnDashboardLastMonth.Location = new System.Drawing.Point(793, 11);
            this.BtnDashboardLastMonth.Name = "BtnDashboardLastMonth";
            this.BtnDashboardLastMonth.Size = new System.Drawing.Size(83, 23);
            this.BtnDashboardLastMonth.TabIndex = 67;
            this.BtnDashboardLastMonth.Text = "Minulý měsíc";
            this.BtnDashboardLastMonth.UseVisualStyleBackColor = true;
            this.BtnDashboardLastMonth.Click += new System.EventHandler(this.BtnDashboardLastMonth_Click);
            // 
            // BtnDashboardThisMonth
            // 
            this.BtnDashboardThisMonth.Location = new System.Drawing.Point(708, 11);
            this.BtnDashboardThisMonth.Name = "BtnDashboardThisMonth";
            this.BtnDashboardThisMonth.Size = new System.Drawing.Size(76, 23);
            this.BtnDashboardThisMonth.TabIndex = 66;
            this.BtnDashboardThisMonth.Text = "Tento měsíc";
            this.BtnDashboardThisMonth.UseVisualStyleBackColor = true;
            this.BtnDashboardThisMonth.Click += new System.EventHandler(this.BtnDashboardThisMonth_Click);
            // 
            // BtnDashboardLastWeek
            // 
            this.BtnDashboardLastWeek.Location = new System.Drawing.Point(622, 11);
            this.BtnDashboardLastWeek.Name = "BtnDashboardLastWeek";
            this.BtnDashboardLastWeek.Size = new System.Drawing.Size(76, 23);
            this.BtnDashboardLastWeek.TabIndex = 65;
            this.BtnDashboardLastWeek.Text = "Minulý týden";
            this.BtnDashboardLastWeek.UseVisualStyleBackColor = true;
            this.BtnDashboardLastWeek.Click += new System.EventHandler(this.BtnDashboardLastWeek_Click);
            // 
            // BtnDashboardThisWeek
            // 
            this.BtnDashboardThisWeek.Location = new System.Drawing.Point(537, 11);
            this.BtnDashboardThisWeek.Name = "BtnDashboardThisWeek";
            this.BtnDashboardThisWeek.Size = new System.Drawing.Size(76, 23);
            this.BtnDashboardThisWeek.TabIndex = 64;
            this.BtnDashboardThisWeek.Text = "Tento týden";
            this.BtnDashboardThisWeek.UseVisualStyleBackColor = true;
            this.BtnDashboardThisWeek.Click += new System.EventHandler(this.BtnDashboardThisWeek_Click);
            // 
            // BtnDashboardYesterday
            // 
            this.BtnDashboardYesterday.Location = new System.Drawing.Point(465, 11);
            this.BtnDashboardYesterday.Name = "BtnDashboardYesterday";
            this.BtnDashboardYesterday.Size = new System.Drawing.Size(64, 23);
            this.BtnDashboardYesterday.TabIndex = 63;
            this.BtnDashboardYesterday.Text = "Včera";
            this.BtnDashboardYesterday.UseVisualStyleBackColor = true;
            this.BtnDashboardYesterday.Click += new System.EventHandler(this.BtnDashboardYesterday_Click);
            // 
            // BtnDashboardToday
            // 
            this.BtnDashboardToday.Location = new System.Drawing.Point(394, 11);
            this.BtnDashboardToday.Name = "BtnDashboardToday";
            this.BtnDashboardToday.Size = new System.Drawing.Size(64, 23);
            this.BtnDashboardToday.TabIndex = 62;
            this.BtnDashboardToday.Text = "Dnes";
            this.BtnDashboardToday.UseVisualStyleBackColor = true;
            this.BtnDashboardToday.Click += new System.EventHandler(this.BtnDashboardToday_Click);
            // 
            // TxtDashboardDateTo
            // 
            this.TxtDashboardDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.TxtDashboardDateTo.Location = new System.Drawing.Point(266, 12);
            this.TxtDashboardDateTo.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.TxtDashboardDateTo.Name = "TxtDashboardDateTo";
            this.TxtDashboardDateTo.ShowCheckBox = true;
            this.TxtDashboardDateTo.Size = new System.Drawing.Size(120, 20);
            this.TxtDashboardDateTo.TabIndex = 58;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(241, 16);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(22, 13);
            this.label56.TabIndex = 59;
            this.label56.Text = "do:\r\n";
            // 
            // TxtDashboardDateFrom
            // 
            this.TxtDashboardDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.TxtDashboardDateFrom.Location = new System.Drawing.Point(115, 12);
            this.TxtDashboardDateFrom.MinDate = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.TxtDashboardDateFrom.Name = "TxtDashboardDateFrom";
            this.TxtDashboardDateFrom.ShowCheckBox = true;
            this.TxtDashboardDateFrom.Size = new System.Drawing.Size(120, 20);
            this.TxtDashboardDateFrom.TabIndex = 56;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(6, 16);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(109, 13);
            this.label59.TabIndex = 57;
            this.label59.Text = "Zásilky vytvořené od:\r\n";
            // 
            // BtnDashboardShow
            // 
            this.BtnDashboardShow.Location = new System.Drawing.Point(6, 159);
            this.BtnDashboardShow.Name = "BtnDashboardShow";
            this.BtnDashboardShow.Size = new System.Drawing.Size(212, 23);
            this.BtnDashboardShow.TabIndex = 61;
            this.BtnDashboardShow.Text = "Ukaž přehled za zvolené období";
            this.BtnDashboardShow.UseVisualStyleBackColor = true;
            this.BtnDashboardShow.Click += new System.EventHandler(this.BtnDashboardShow_Click);
            // 
            // DashboardGridShippers
            // 
            this.DashboardGridShippers.AllowUserToAddRows = false;
            this.DashboardGridShippers.AllowUserToDeleteRows = false;
            this.DashboardGridShippers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DashboardGridShippers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DashboardGridShippers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DashboardGridShippers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DashboardGridShippers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.DashboardGridShippers.Location = new System.Drawing.Point(7, 187);
            this.DashboardGridShippers.MultiSelect = false;
            this.DashboardGridShippers.Name = "DashboardGridShippers";
            this.DashboardGridShippers.RowHeadersVisible = false;
            this.DashboardGridShippers.RowHeadersWidth = 10;
            this.DashboardGridShippers.RowTemplate.Height = 23;
            this.DashboardGridShippers.Size = new System.Drawing.Size(885, 331);
            this.DashboardGridShippers.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(10, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(882, 39);
            this.label1.TabIndex = 62;
            this.label1.Text = "Přehled obsahuje součty vytvořených zásilek (štítků) za zvolené období podle dopr" +
    "avců a podle uživatelů. Přehled je souhrnný za všechny agendy (faktury, objednáv" +
    "ky, výdejky atd.).";
            // 
            // ChkDashboardVicekusoveZasilky
            // 
            this.ChkDashboardVicekusoveZasilky.AutoSize = true;
            this.ChkDashboardVicekusoveZasilky.Checked = true;
            this.ChkDashboardVicekusoveZasilky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkDashboardVicekusoveZasilky.Location = new System.Drawing.Point(9, 19);
            this.ChkDashboardVicekusoveZasilky.Name = "ChkDashboardVicekusoveZasilky";
            this.ChkDashboardVicekusoveZasilky.Size = new System.Drawing.Size(317, 17);
            this.ChkDashboardVicekusoveZasilky.TabIndex = 63;
            this.ChkDashboardVicekusoveZasilky.Text = "Vícekusové zásilky započítat podle skutečného počtu balíků";
            this.toolTip1.SetToolTip(this.ChkDashboardVicekusoveZasilky, resources.GetString("ChkDashboardVicekusoveZasilky.ToolTip"));
            this.ChkDashboardVicekusoveZasilky.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 7000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 20;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ChkDashboardVicekusoveZasilky);
            this.groupBox2.Location = new System.Drawing.Point(7, 105);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(885, 45);
            this.groupBox2.TabIndex = 64;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Další parametry";
            // 
            // Dashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 531);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BtnDashboardShow);
            this.Controls.Add(this.DashboardGridShippers);
            this.Controls.Add(this.groupBox1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(920, 570);
            this.Name = "Dashboard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dashboard";
            this.Load += new System.EventHandler(this.Dashboard_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DashboardGridShippers)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
