/*
 * Holds the input controls for one parcel: declared price, weight, dimensions and volume, handling
 * units, the contents text, a customs-item grid, and carrier-specific dangerous-goods and battery
 * sections. The controls are public fields, so the hosting form fills and reads them directly, and
 * this class adds only small event handlers. Volume is computed on demand from the three
 * dimensions. Customs rows are moved between parcels by the owning OptionsDialog. New ADR grid
 * rows are pre-filled from earlier rows. Several sections start hidden or disabled, and nothing in
 * this class shows or enables them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalneZo;
using ClosedXML;

namespace TalneZo
{
   public class OptionsDialogMultiTab : UserControl
   {
      private IContainer components;

      public NumericUpDown TxtOptionsLenghtMulti;

      private Label label14;

      public NumericUpDown TxtOptionsHeightMulti;

      private Label label13;

      public NumericUpDown TxtOptionsWidthMulti;

      private Label label12;

      public NumericUpDown TxtOptionsPriceMulti;

      private Label label4;

      public NumericUpDown TxtOptionsWeightMulti;

      private Label label2;

      public NumericUpDown TxtOptionsVolumeMulti;

      private Label label3;

      private Label label70;

      public DataGridView GrdOptionsContent;

      public Button BtnOptionsContentPrev;

      public Button BtnOptionsContentNext;

      public TextBox TxtOptionsContentMulti;

      private Label label31;

      public Button BtnOptionsComputeVolume;

      public NumericUpDown TxtOptionsMultiMULoadingLengthPallets;

      private Label label72;

      public NumericUpDown TxtOptionsMultiMUCount;

      private Label label45;

      private Label label23;

      public ComboBox CmbOptionsMultiMUType;

      public ComboBox CmbOptionsMultiMUSubType;

      public NumericUpDown TxtOptionsMultiMUSubCount;

      public Label LblOptionsMultiMUSubType;

      public Label LblOptionsMultiMUSubCount;

      public GroupBox GrpOptionsMultiMU;

      public DataGridView OptionsMultiADRGrid;

      /// <summary>
      /// The FedEx and TNT ADR groups share the same location and size and both start hidden, so
      /// they overlap if both are made visible.
      /// </summary>
      public GroupBox GrpOptionsMultiFedexAdr;

      public GroupBox GrpOptionsMultiTntAdr;

      public Label LblOptionsMultiTntAdrUnCode;

      public TextBox TxtOptionsMultiTntAdrUnCode;

      public Label LblOptionsMultiTntAdrPackageGroup;

      public ComboBox CmbOptionsMultiTntAdrPackageGroup;

      public CheckBox ChkOptionsMultiTntAdrHazardous;

      public CheckBox ChkOptionsMultiTntAdrLimitedQuantity;

      public CheckBox ChkOptionsMultiTntAdrBatteries;

      public Label LblOptionsMultiTntAdrNapoveda;

      private ToolTip toolTip1;

      public GroupBox GrpOptionsMultiFedexBaterie;

      public CheckBox ChkOptionsMultiFedexBaterie;

      public ComboBox CmbOptionsMultiFedexBateriePacking;

      public ComboBox CmbOptionsMultiFedexBaterieRegulatory;

      public ComboBox CmbOptionsMultiFedexBaterieMaterial;

      public CheckBox ChkOptionsMultiFedexAdrHazardous;

      public CheckBox ChkOptionsMultiFedexAdrBattery;

      public CheckBox ChkOptionsMultiFedexAdrLimitedQuantity;

      public CheckBox ChkOptionsMultiFedexAdrReportableQuantities;

      public CheckBox ChkOptionsMultiFedexAdrOther;

      public CheckBox ChkOptionsMultiFedexAdrSmallQuantity;

      public CheckBox ChkOptionsMultiFedexAdrCargoAircraft;

      public ComboBox CmbOptionsMultiFedexAdrRegulation;

      public Label LblOptionsMultiFedexAdrRegulation;

      public ComboBox CmbOptionsMultiFedexAdrAccessibility;

      public Label LblOptionsMultiFedexAdrAccessibility;

      public GroupBox GrpOptionsMultiADR;

      private Label LblOptionsFedexBateriePacking;

      private Label LblOptionsFedexBaterieRegulatory;

      private Label LblOptionsFedexBaterieMaterial;

      public OptionsDialogMultiTab()
      {
         this.InitializeComponent();
         // Has to run after InitializeComponent, because the grids it adjusts exist only once the
         // controls are created.
         Vzhled.UpravVsechnyMrizky(this);
      }

      private void ChkOptionsMultiFedexBaterie_CheckedChanged(object sender, EventArgs e)
      {
         // Runs on every toggle, both on and off, and passes the whole battery group rather than
         // the checkbox.
         FedexBaterie.Zpristupni(this.GrpOptionsMultiFedexBaterie);
      }

      private void BtnOptionsComputeVolume_Click(object sender, EventArgs e)
      {
         // The arguments go to ComputeVolume in the order length, height, width.
         decimal num = OptionsDialog.ComputeVolume(this.TxtOptionsLenghtMulti.Value, this.TxtOptionsHeightMulti.Value, this.TxtOptionsWidthMulti.Value);
         // A result of zero or less leaves the current volume untouched, so a value typed by hand
         // is kept.
         if (num > 0m)
         {
            this.TxtOptionsVolumeMulti.Value = num;
         }
      }

      /// <summary>
      /// Passes the content grid and -1 to the owning dialog. If the panel is not hosted in an
      /// OptionsDialog, the null-conditional call makes the click do nothing.
      /// </summary>
      private void BtnOptionsContentPrev_Click(object sender, EventArgs e)
      {
         (base.FindForm() as OptionsDialog)?.PresunPolozkyCelnichDat(this.GrdOptionsContent, -1);
      }

      /// <summary>
      /// Works like the previous-parcel handler, but passes +1.
      /// </summary>
      private void BtnOptionsContentNext_Click(object sender, EventArgs e)
      {
         (base.FindForm() as OptionsDialog)?.PresunPolozkyCelnichDat(this.GrdOptionsContent, 1);
      }

      private void OptionsMultiADRGrid_UserAddedRow(object sender, DataGridViewRowEventArgs e)
      {
         // Fires only for rows the user adds through the grid's new-row line. The index passed is
         // that of the row just added.
         AdrUnit.FillNewRowWithPreviousRowValues((DataGridView)sender, e.Row.Index);
      }

      protected override void Dispose(bool disposing)
      {
         // The container released here owns toolTip1, so it is freed only on managed disposal.
         if (disposing && this.components != null)
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// The content grid and both move buttons start disabled, and the buttons are also hidden.
      /// The ADR grid and both carrier ADR groups start hidden. Only the two move buttons, the
      /// volume button, the battery checkbox and the ADR grid's UserAddedRow get handlers here.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
         this.TxtOptionsLenghtMulti = new System.Windows.Forms.NumericUpDown();
         this.label14 = new System.Windows.Forms.Label();
         this.TxtOptionsHeightMulti = new System.Windows.Forms.NumericUpDown();
         this.label13 = new System.Windows.Forms.Label();
         this.TxtOptionsWidthMulti = new System.Windows.Forms.NumericUpDown();
         this.label12 = new System.Windows.Forms.Label();
         this.TxtOptionsPriceMulti = new System.Windows.Forms.NumericUpDown();
         this.label4 = new System.Windows.Forms.Label();
         this.TxtOptionsWeightMulti = new System.Windows.Forms.NumericUpDown();
         this.label2 = new System.Windows.Forms.Label();
         this.TxtOptionsVolumeMulti = new System.Windows.Forms.NumericUpDown();
         this.label3 = new System.Windows.Forms.Label();
         this.label70 = new System.Windows.Forms.Label();
         this.GrdOptionsContent = new System.Windows.Forms.DataGridView();
         this.BtnOptionsContentPrev = new System.Windows.Forms.Button();
         this.BtnOptionsContentNext = new System.Windows.Forms.Button();
         this.TxtOptionsContentMulti = new System.Windows.Forms.TextBox();
         this.label31 = new System.Windows.Forms.Label();
         this.BtnOptionsComputeVolume = new System.Windows.Forms.Button();
         this.GrpOptionsMultiMU = new System.Windows.Forms.GroupBox();
         this.TxtOptionsMultiMULoadingLengthPallets = new System.Windows.Forms.NumericUpDown();
         this.label72 = new System.Windows.Forms.Label();
         this.TxtOptionsMultiMUCount = new System.Windows.Forms.NumericUpDown();
         this.label45 = new System.Windows.Forms.Label();
         this.label23 = new System.Windows.Forms.Label();
         this.CmbOptionsMultiMUType = new System.Windows.Forms.ComboBox();
         this.LblOptionsMultiMUSubType = new System.Windows.Forms.Label();
         this.CmbOptionsMultiMUSubType = new System.Windows.Forms.ComboBox();
         this.LblOptionsMultiMUSubCount = new System.Windows.Forms.Label();
         this.TxtOptionsMultiMUSubCount = new System.Windows.Forms.NumericUpDown();
         this.GrpOptionsMultiADR = new System.Windows.Forms.GroupBox();
         this.OptionsMultiADRGrid = new System.Windows.Forms.DataGridView();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.ChkOptionsMultiFedexBaterie = new System.Windows.Forms.CheckBox();
         this.CmbOptionsMultiFedexBateriePacking = new System.Windows.Forms.ComboBox();
         this.CmbOptionsMultiFedexBaterieRegulatory = new System.Windows.Forms.ComboBox();
         this.CmbOptionsMultiFedexBaterieMaterial = new System.Windows.Forms.ComboBox();
         this.GrpOptionsMultiFedexAdr = new System.Windows.Forms.GroupBox();
         this.ChkOptionsMultiFedexAdrHazardous = new System.Windows.Forms.CheckBox();
         this.ChkOptionsMultiFedexAdrBattery = new System.Windows.Forms.CheckBox();
         this.ChkOptionsMultiFedexAdrLimitedQuantity = new System.Windows.Forms.CheckBox();
         this.ChkOptionsMultiFedexAdrReportableQuantities = new System.Windows.Forms.CheckBox();
         this.ChkOptionsMultiFedexAdrOther = new System.Windows.Forms.CheckBox();
         this.ChkOptionsMultiFedexAdrSmallQuantity = new System.Windows.Forms.CheckBox();
         this.ChkOptionsMultiFedexAdrCargoAircraft = new System.Windows.Forms.CheckBox();
         this.LblOptionsMultiFedexAdrRegulation = new System.Windows.Forms.Label();
         this.CmbOptionsMultiFedexAdrRegulation = new System.Windows.Forms.ComboBox();
         this.LblOptionsMultiFedexAdrAccessibility = new System.Windows.Forms.Label();
         this.CmbOptionsMultiFedexAdrAccessibility = new System.Windows.Forms.ComboBox();
         this.GrpOptionsMultiTntAdr = new System.Windows.Forms.GroupBox();
         this.LblOptionsMultiTntAdrUnCode = new System.Windows.Forms.Label();
         this.TxtOptionsMultiTntAdrUnCode = new System.Windows.Forms.TextBox();
         this.LblOptionsMultiTntAdrPackageGroup = new System.Windows.Forms.Label();
         this.CmbOptionsMultiTntAdrPackageGroup = new System.Windows.Forms.ComboBox();
         this.ChkOptionsMultiTntAdrHazardous = new System.Windows.Forms.CheckBox();
         this.ChkOptionsMultiTntAdrLimitedQuantity = new System.Windows.Forms.CheckBox();
         this.ChkOptionsMultiTntAdrBatteries = new System.Windows.Forms.CheckBox();
         this.LblOptionsMultiTntAdrNapoveda = new System.Windows.Forms.Label();
         this.GrpOptionsMultiFedexBaterie = new System.Windows.Forms.GroupBox();
         this.LblOptionsFedexBateriePacking = new System.Windows.Forms.Label();
         this.LblOptionsFedexBaterieRegulatory = new System.Windows.Forms.Label();
         this.LblOptionsFedexBaterieMaterial = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsLenghtMulti).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsHeightMulti).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsWidthMulti).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsPriceMulti).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsWeightMulti).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsVolumeMulti).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.GrdOptionsContent).BeginInit();
         this.GrpOptionsMultiMU.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsMultiMULoadingLengthPallets).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsMultiMUCount).BeginInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsMultiMUSubCount).BeginInit();
         this.GrpOptionsMultiADR.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)this.OptionsMultiADRGrid).BeginInit();
         this.GrpOptionsMultiFedexAdr.SuspendLayout();
         this.GrpOptionsMultiTntAdr.SuspendLayout();
         this.GrpOptionsMultiFedexBaterie.SuspendLayout();
         this.SuspendLayout();
         this.TxtOptionsLenghtMulti.DecimalPlaces = 1;
         this.TxtOptionsLenghtMulti.Location = new System.Drawing.Point(240, 10);
         this.TxtOptionsLenghtMulti.Maximum = new decimal(new int[]
         {
            100000,
            0,
            0,
            0
         });
         this.TxtOptionsLenghtMulti.Name = "TxtOptionsLenghtMulti";
         this.TxtOptionsLenghtMulti.Size = new System.Drawing.Size(65, 20);
         this.TxtOptionsLenghtMulti.TabIndex = 53;
         this.TxtOptionsLenghtMulti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.label14.AutoSize = true;
         this.label14.Location = new System.Drawing.Point(173, 14);
         this.label14.Name = "label14";
         this.label14.Size = new System.Drawing.Size(64, 13);
         this.label14.TabIndex = 58;
         this.label14.Text = "Délka v cm:";
         this.TxtOptionsHeightMulti.DecimalPlaces = 1;
         this.TxtOptionsHeightMulti.Location = new System.Drawing.Point(388, 12);
         this.TxtOptionsHeightMulti.Maximum = new decimal(new int[]
         {
            100000,
            0,
            0,
            0
         });
         this.TxtOptionsHeightMulti.Name = "TxtOptionsHeightMulti";
         this.TxtOptionsHeightMulti.Size = new System.Drawing.Size(65, 20);
         this.TxtOptionsHeightMulti.TabIndex = 52;
         this.TxtOptionsHeightMulti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.label13.AutoSize = true;
         this.label13.Location = new System.Drawing.Point(321, 15);
         this.label13.Name = "label13";
         this.label13.Size = new System.Drawing.Size(65, 13);
         this.label13.TabIndex = 57;
         this.label13.Text = "Výška v cm:";
         this.TxtOptionsWidthMulti.DecimalPlaces = 1;
         this.TxtOptionsWidthMulti.Location = new System.Drawing.Point(239, 41);
         this.TxtOptionsWidthMulti.Maximum = new decimal(new int[]
         {
            100000,
            0,
            0,
            0
         });
         this.TxtOptionsWidthMulti.Name = "TxtOptionsWidthMulti";
         this.TxtOptionsWidthMulti.Size = new System.Drawing.Size(65, 20);
         this.TxtOptionsWidthMulti.TabIndex = 51;
         this.TxtOptionsWidthMulti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.label12.AutoSize = true;
         this.label12.Location = new System.Drawing.Point(172, 44);
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size(63, 13);
         this.label12.TabIndex = 56;
         this.label12.Text = "Šířka v cm:";
         this.TxtOptionsPriceMulti.DecimalPlaces = 2;
         this.TxtOptionsPriceMulti.Increment = new decimal(new int[]
         {
            1,
            0,
            0,
            131072
         });
         this.TxtOptionsPriceMulti.Location = new System.Drawing.Point(73, 11);
         this.TxtOptionsPriceMulti.Maximum = new decimal(new int[]
         {
            10000000,
            0,
            0,
            0
         });
         this.TxtOptionsPriceMulti.Name = "TxtOptionsPriceMulti";
         this.TxtOptionsPriceMulti.Size = new System.Drawing.Size(89, 20);
         this.TxtOptionsPriceMulti.TabIndex = 48;
         this.TxtOptionsPriceMulti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(3, 13);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(69, 13);
         this.label4.TabIndex = 54;
         this.label4.Text = "Udaná cena:";
         this.TxtOptionsWeightMulti.DecimalPlaces = 3;
         this.TxtOptionsWeightMulti.Increment = new decimal(new int[]
         {
            1,
            0,
            0,
            131072
         });
         this.TxtOptionsWeightMulti.Location = new System.Drawing.Point(73, 43);
         this.TxtOptionsWeightMulti.Maximum = new decimal(new int[]
         {
            100000,
            0,
            0,
            0
         });
         this.TxtOptionsWeightMulti.Name = "TxtOptionsWeightMulti";
         this.TxtOptionsWeightMulti.Size = new System.Drawing.Size(89, 20);
         this.TxtOptionsWeightMulti.TabIndex = 59;
         this.TxtOptionsWeightMulti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(3, 45);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(59, 13);
         this.label2.TabIndex = 60;
         this.label2.Text = "Váha v kg:";
         this.TxtOptionsVolumeMulti.DecimalPlaces = 3;
         this.TxtOptionsVolumeMulti.Increment = new decimal(new int[]
         {
            1,
            0,
            0,
            131072
         });
         this.TxtOptionsVolumeMulti.Location = new System.Drawing.Point(387, 42);
         this.TxtOptionsVolumeMulti.Maximum = new decimal(new int[]
         {
            100000,
            0,
            0,
            0
         });
         this.TxtOptionsVolumeMulti.Name = "TxtOptionsVolumeMulti";
         this.TxtOptionsVolumeMulti.Size = new System.Drawing.Size(65, 20);
         this.TxtOptionsVolumeMulti.TabIndex = 63;
         this.TxtOptionsVolumeMulti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(318, 45);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(66, 13);
         this.label3.TabIndex = 64;
         this.label3.Text = "Objem v m3:";
         this.label70.AutoSize = true;
         this.label70.Location = new System.Drawing.Point(1, 195);
         this.label70.Name = "label70";
         this.label70.Size = new System.Drawing.Size(147, 13);
         this.label70.TabIndex = 78;
         this.label70.Text = "Popis zásilky pro celní řízení:";
         this.GrdOptionsContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
         dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
         dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
         dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
         dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.GrdOptionsContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
         this.GrdOptionsContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.GrdOptionsContent.Enabled = false;
         this.GrdOptionsContent.Location = new System.Drawing.Point(3, 211);
         this.GrdOptionsContent.MultiSelect = false;
         this.GrdOptionsContent.Name = "GrdOptionsContent";
         this.GrdOptionsContent.RowHeadersWidth = 20;
         this.GrdOptionsContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.GrdOptionsContent.Size = new System.Drawing.Size(919, 137);
         this.GrdOptionsContent.TabIndex = 77;
         this.BtnOptionsContentPrev.Enabled = false;
         this.BtnOptionsContentPrev.Location = new System.Drawing.Point(170, 189);
         this.BtnOptionsContentPrev.Name = "BtnOptionsContentPrev";
         this.BtnOptionsContentPrev.Size = new System.Drawing.Size(150, 20);
         this.BtnOptionsContentPrev.TabIndex = 200;
         this.BtnOptionsContentPrev.Text = "<< Do předchozího balíku";
         this.toolTip1.SetToolTip(this.BtnOptionsContentPrev, "Přesune vybranou položku celních dat do předchozího balíku.");
         this.BtnOptionsContentPrev.UseVisualStyleBackColor = true;
         this.BtnOptionsContentPrev.Visible = false;
         this.BtnOptionsContentPrev.Click += new System.EventHandler(this.BtnOptionsContentPrev_Click);
         this.BtnOptionsContentNext.Enabled = false;
         this.BtnOptionsContentNext.Location = new System.Drawing.Point(326, 189);
         this.BtnOptionsContentNext.Name = "BtnOptionsContentNext";
         this.BtnOptionsContentNext.Size = new System.Drawing.Size(130, 20);
         this.BtnOptionsContentNext.TabIndex = 201;
         this.BtnOptionsContentNext.Text = "Do dalšího balíku >>";
         this.toolTip1.SetToolTip(this.BtnOptionsContentNext, "Přesune vybranou položku celních dat do dalšího balíku.");
         this.BtnOptionsContentNext.UseVisualStyleBackColor = true;
         this.BtnOptionsContentNext.Visible = false;
         this.BtnOptionsContentNext.Click += new System.EventHandler(this.BtnOptionsContentNext_Click);
         this.TxtOptionsContentMulti.Location = new System.Drawing.Point(115, 162);
         this.TxtOptionsContentMulti.MaxLength = 500;
         this.TxtOptionsContentMulti.Name = "TxtOptionsContentMulti";
         this.TxtOptionsContentMulti.Size = new System.Drawing.Size(801, 20);
         this.TxtOptionsContentMulti.TabIndex = 80;
         this.label31.AutoSize = true;
         this.label31.Location = new System.Drawing.Point(1, 165);
         this.label31.Name = "label31";
         this.label31.Size = new System.Drawing.Size(108, 13);
         this.label31.TabIndex = 79;
         this.label31.Text = "Popis obsahu zásilky:";
         this.BtnOptionsComputeVolume.Location = new System.Drawing.Point(457, 40);
         this.BtnOptionsComputeVolume.Name = "BtnOptionsComputeVolume";
         this.BtnOptionsComputeVolume.Size = new System.Drawing.Size(37, 23);
         this.BtnOptionsComputeVolume.TabIndex = 91;
         this.BtnOptionsComputeVolume.Text = "<---";
         this.BtnOptionsComputeVolume.UseVisualStyleBackColor = true;
         this.BtnOptionsComputeVolume.Click += new System.EventHandler(this.BtnOptionsComputeVolume_Click);
         this.GrpOptionsMultiMU.Controls.Add(this.TxtOptionsMultiMULoadingLengthPallets);
         this.GrpOptionsMultiMU.Controls.Add(this.label72);
         this.GrpOptionsMultiMU.Controls.Add(this.TxtOptionsMultiMUCount);
         this.GrpOptionsMultiMU.Controls.Add(this.label45);
         this.GrpOptionsMultiMU.Controls.Add(this.label23);
         this.GrpOptionsMultiMU.Controls.Add(this.CmbOptionsMultiMUType);
         this.GrpOptionsMultiMU.Controls.Add(this.LblOptionsMultiMUSubType);
         this.GrpOptionsMultiMU.Controls.Add(this.CmbOptionsMultiMUSubType);
         this.GrpOptionsMultiMU.Controls.Add(this.LblOptionsMultiMUSubCount);
         this.GrpOptionsMultiMU.Controls.Add(this.TxtOptionsMultiMUSubCount);
         this.GrpOptionsMultiMU.Location = new System.Drawing.Point(0, 75);
         this.GrpOptionsMultiMU.Name = "GrpOptionsMultiMU";
         this.GrpOptionsMultiMU.Size = new System.Drawing.Size(494, 73);
         this.GrpOptionsMultiMU.TabIndex = 92;
         this.GrpOptionsMultiMU.TabStop = false;
         this.GrpOptionsMultiMU.Text = "Manipulační jednotky";
         this.TxtOptionsMultiMULoadingLengthPallets.DecimalPlaces = 2;
         this.TxtOptionsMultiMULoadingLengthPallets.Increment = new decimal(new int[]
         {
            1,
            0,
            0,
            131072
         });
         this.TxtOptionsMultiMULoadingLengthPallets.Location = new System.Drawing.Point(280, 49);
         this.TxtOptionsMultiMULoadingLengthPallets.Maximum = new decimal(new int[]
         {
            10000000,
            0,
            0,
            0
         });
         this.TxtOptionsMultiMULoadingLengthPallets.Name = "TxtOptionsMultiMULoadingLengthPallets";
         this.TxtOptionsMultiMULoadingLengthPallets.Size = new System.Drawing.Size(76, 20);
         this.TxtOptionsMultiMULoadingLengthPallets.TabIndex = 44;
         this.TxtOptionsMultiMULoadingLengthPallets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.label72.AutoSize = true;
         this.label72.Location = new System.Drawing.Point(185, 53);
         this.label72.Name = "label72";
         this.label72.Size = new System.Drawing.Size(89, 13);
         this.label72.TabIndex = 45;
         this.label72.Text = "Nakládací délka:";
         this.TxtOptionsMultiMUCount.Location = new System.Drawing.Point(51, 47);
         this.TxtOptionsMultiMUCount.Maximum = new decimal(new int[]
         {
            10000000,
            0,
            0,
            0
         });
         this.TxtOptionsMultiMUCount.Name = "TxtOptionsMultiMUCount";
         this.TxtOptionsMultiMUCount.Size = new System.Drawing.Size(59, 20);
         this.TxtOptionsMultiMUCount.TabIndex = 42;
         this.TxtOptionsMultiMUCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.label45.AutoSize = true;
         this.label45.Location = new System.Drawing.Point(9, 51);
         this.label45.Name = "label45";
         this.label45.Size = new System.Drawing.Size(38, 13);
         this.label45.TabIndex = 43;
         this.label45.Text = "Počet:";
         this.label23.AutoSize = true;
         this.label23.Location = new System.Drawing.Point(5, 22);
         this.label23.Name = "label23";
         this.label23.Size = new System.Drawing.Size(71, 13);
         this.label23.TabIndex = 41;
         this.label23.Text = "Typ jednotky:";
         this.CmbOptionsMultiMUType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CmbOptionsMultiMUType.DropDownWidth = 300;
         this.CmbOptionsMultiMUType.FormattingEnabled = true;
         this.CmbOptionsMultiMUType.Location = new System.Drawing.Point(77, 18);
         this.CmbOptionsMultiMUType.MaxDropDownItems = 30;
         this.CmbOptionsMultiMUType.Name = "CmbOptionsMultiMUType";
         this.CmbOptionsMultiMUType.Size = new System.Drawing.Size(281, 21);
         this.CmbOptionsMultiMUType.TabIndex = 40;
         this.LblOptionsMultiMUSubType.AutoSize = true;
         this.LblOptionsMultiMUSubType.Location = new System.Drawing.Point(366, 22);
         this.LblOptionsMultiMUSubType.Name = "LblOptionsMultiMUSubType";
         this.LblOptionsMultiMUSubType.Size = new System.Drawing.Size(56, 13);
         this.LblOptionsMultiMUSubType.TabIndex = 95;
         this.LblOptionsMultiMUSubType.Text = "Na paletě:";
         this.CmbOptionsMultiMUSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CmbOptionsMultiMUSubType.DropDownWidth = 300;
         this.CmbOptionsMultiMUSubType.FormattingEnabled = true;
         this.CmbOptionsMultiMUSubType.Location = new System.Drawing.Point(423, 18);
         this.CmbOptionsMultiMUSubType.MaxDropDownItems = 30;
         this.CmbOptionsMultiMUSubType.Name = "CmbOptionsMultiMUSubType";
         this.CmbOptionsMultiMUSubType.Size = new System.Drawing.Size(63, 21);
         this.CmbOptionsMultiMUSubType.TabIndex = 96;
         this.LblOptionsMultiMUSubCount.AutoSize = true;
         this.LblOptionsMultiMUSubCount.Location = new System.Drawing.Point(366, 52);
         this.LblOptionsMultiMUSubCount.Name = "LblOptionsMultiMUSubCount";
         this.LblOptionsMultiMUSubCount.Size = new System.Drawing.Size(52, 13);
         this.LblOptionsMultiMUSubCount.TabIndex = 97;
         this.LblOptionsMultiMUSubCount.Text = "Počet ks:";
         this.TxtOptionsMultiMUSubCount.Location = new System.Drawing.Point(423, 48);
         this.TxtOptionsMultiMUSubCount.Maximum = new decimal(new int[]
         {
            10000000,
            0,
            0,
            0
         });
         this.TxtOptionsMultiMUSubCount.Name = "TxtOptionsMultiMUSubCount";
         this.TxtOptionsMultiMUSubCount.Size = new System.Drawing.Size(63, 20);
         this.TxtOptionsMultiMUSubCount.TabIndex = 98;
         this.TxtOptionsMultiMUSubCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.GrpOptionsMultiADR.Controls.Add(this.OptionsMultiADRGrid);
         this.GrpOptionsMultiADR.Location = new System.Drawing.Point(514, 5);
         this.GrpOptionsMultiADR.Name = "GrpOptionsMultiADR";
         this.GrpOptionsMultiADR.Size = new System.Drawing.Size(408, 141);
         this.GrpOptionsMultiADR.TabIndex = 97;
         this.GrpOptionsMultiADR.TabStop = false;
         this.GrpOptionsMultiADR.Text = "ADR položky";
         this.GrpOptionsMultiADR.Visible = false;
         this.OptionsMultiADRGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
         dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
         dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
         dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
         dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.OptionsMultiADRGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
         this.OptionsMultiADRGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.OptionsMultiADRGrid.Location = new System.Drawing.Point(6, 19);
         this.OptionsMultiADRGrid.MultiSelect = false;
         this.OptionsMultiADRGrid.Name = "OptionsMultiADRGrid";
         this.OptionsMultiADRGrid.RowHeadersVisible = false;
         this.OptionsMultiADRGrid.RowHeadersWidth = 20;
         this.OptionsMultiADRGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.OptionsMultiADRGrid.Size = new System.Drawing.Size(396, 116);
         this.OptionsMultiADRGrid.TabIndex = 94;
         this.OptionsMultiADRGrid.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.OptionsMultiADRGrid_UserAddedRow);
         this.ChkOptionsMultiFedexBaterie.AutoSize = true;
         this.ChkOptionsMultiFedexBaterie.Location = new System.Drawing.Point(5, 32);
         this.ChkOptionsMultiFedexBaterie.Name = "ChkOptionsMultiFedexBaterie";
         this.ChkOptionsMultiFedexBaterie.Size = new System.Drawing.Size(71, 17);
         this.ChkOptionsMultiFedexBaterie.TabIndex = 0;
         this.ChkOptionsMultiFedexBaterie.Text = "Obsahuje";
         this.toolTip1.SetToolTip(this.ChkOptionsMultiFedexBaterie, "balík obsahuje baterie");
         this.ChkOptionsMultiFedexBaterie.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiFedexBaterie.CheckedChanged += new System.EventHandler(this.ChkOptionsMultiFedexBaterie_CheckedChanged);
         this.CmbOptionsMultiFedexBateriePacking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CmbOptionsMultiFedexBateriePacking.DropDownWidth = 200;
         this.CmbOptionsMultiFedexBateriePacking.Location = new System.Drawing.Point(78, 31);
         this.CmbOptionsMultiFedexBateriePacking.Name = "CmbOptionsMultiFedexBateriePacking";
         this.CmbOptionsMultiFedexBateriePacking.Size = new System.Drawing.Size(110, 21);
         this.CmbOptionsMultiFedexBateriePacking.TabIndex = 1;
         this.toolTip1.SetToolTip(this.CmbOptionsMultiFedexBateriePacking, "Balení baterie");
         this.CmbOptionsMultiFedexBaterieRegulatory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CmbOptionsMultiFedexBaterieRegulatory.Location = new System.Drawing.Point(192, 31);
         this.CmbOptionsMultiFedexBaterieRegulatory.Name = "CmbOptionsMultiFedexBaterieRegulatory";
         this.CmbOptionsMultiFedexBaterieRegulatory.Size = new System.Drawing.Size(110, 21);
         this.CmbOptionsMultiFedexBaterieRegulatory.TabIndex = 2;
         this.toolTip1.SetToolTip(this.CmbOptionsMultiFedexBaterieRegulatory, "Předpis pro přepravu baterie");
         this.CmbOptionsMultiFedexBaterieMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CmbOptionsMultiFedexBaterieMaterial.Location = new System.Drawing.Point(306, 31);
         this.CmbOptionsMultiFedexBaterieMaterial.Name = "CmbOptionsMultiFedexBaterieMaterial";
         this.CmbOptionsMultiFedexBaterieMaterial.Size = new System.Drawing.Size(110, 21);
         this.CmbOptionsMultiFedexBaterieMaterial.TabIndex = 3;
         this.toolTip1.SetToolTip(this.CmbOptionsMultiFedexBaterieMaterial, "Materiál baterie");
         this.GrpOptionsMultiTntAdr.Controls.Add(this.LblOptionsMultiTntAdrUnCode);
         this.GrpOptionsMultiTntAdr.Controls.Add(this.TxtOptionsMultiTntAdrUnCode);
         this.GrpOptionsMultiTntAdr.Controls.Add(this.LblOptionsMultiTntAdrPackageGroup);
         this.GrpOptionsMultiTntAdr.Controls.Add(this.CmbOptionsMultiTntAdrPackageGroup);
         this.GrpOptionsMultiTntAdr.Controls.Add(this.ChkOptionsMultiTntAdrHazardous);
         this.GrpOptionsMultiTntAdr.Controls.Add(this.ChkOptionsMultiTntAdrLimitedQuantity);
         this.GrpOptionsMultiTntAdr.Controls.Add(this.ChkOptionsMultiTntAdrBatteries);
         this.GrpOptionsMultiTntAdr.Controls.Add(this.LblOptionsMultiTntAdrNapoveda);
         this.GrpOptionsMultiTntAdr.Location = new System.Drawing.Point(500, 5);
         this.GrpOptionsMultiTntAdr.Name = "GrpOptionsMultiTntAdr";
         this.GrpOptionsMultiTntAdr.Size = new System.Drawing.Size(422, 97);
         this.GrpOptionsMultiTntAdr.TabIndex = 0;
         this.GrpOptionsMultiTntAdr.TabStop = false;
         this.GrpOptionsMultiTntAdr.Text = "Nebezpečné zboží (ADR)";
         this.GrpOptionsMultiTntAdr.Visible = false;
         this.LblOptionsMultiTntAdrUnCode.AutoSize = true;
         this.LblOptionsMultiTntAdrUnCode.Location = new System.Drawing.Point(8, 19);
         this.LblOptionsMultiTntAdrUnCode.Name = "LblOptionsMultiTntAdrUnCode";
         this.LblOptionsMultiTntAdrUnCode.Size = new System.Drawing.Size(51, 13);
         this.LblOptionsMultiTntAdrUnCode.TabIndex = 0;
         this.LblOptionsMultiTntAdrUnCode.Text = "UN číslo:";
         this.TxtOptionsMultiTntAdrUnCode.Location = new System.Drawing.Point(62, 16);
         this.TxtOptionsMultiTntAdrUnCode.MaxLength = 4;
         this.TxtOptionsMultiTntAdrUnCode.Name = "TxtOptionsMultiTntAdrUnCode";
         this.TxtOptionsMultiTntAdrUnCode.Size = new System.Drawing.Size(50, 20);
         this.TxtOptionsMultiTntAdrUnCode.TabIndex = 0;
         this.toolTip1.SetToolTip(this.TxtOptionsMultiTntAdrUnCode, "UN číslo nebezpečné látky, max. 4 číslice (např. 3480). TNT nemá číselník ADR jednotek, číslo se zadává ručně.");
         this.LblOptionsMultiTntAdrPackageGroup.AutoSize = true;
         this.LblOptionsMultiTntAdrPackageGroup.Location = new System.Drawing.Point(132, 19);
         this.LblOptionsMultiTntAdrPackageGroup.Name = "LblOptionsMultiTntAdrPackageGroup";
         this.LblOptionsMultiTntAdrPackageGroup.Size = new System.Drawing.Size(89, 13);
         this.LblOptionsMultiTntAdrPackageGroup.TabIndex = 0;
         this.LblOptionsMultiTntAdrPackageGroup.Text = "Obalová skupina:";
         this.CmbOptionsMultiTntAdrPackageGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CmbOptionsMultiTntAdrPackageGroup.FormattingEnabled = true;
         this.CmbOptionsMultiTntAdrPackageGroup.Location = new System.Drawing.Point(225, 16);
         this.CmbOptionsMultiTntAdrPackageGroup.Name = "CmbOptionsMultiTntAdrPackageGroup";
         this.CmbOptionsMultiTntAdrPackageGroup.Size = new System.Drawing.Size(60, 21);
         this.CmbOptionsMultiTntAdrPackageGroup.TabIndex = 0;
         this.ChkOptionsMultiTntAdrHazardous.AutoSize = true;
         this.ChkOptionsMultiTntAdrHazardous.Location = new System.Drawing.Point(8, 43);
         this.ChkOptionsMultiTntAdrHazardous.Name = "ChkOptionsMultiTntAdrHazardous";
         this.ChkOptionsMultiTntAdrHazardous.Size = new System.Drawing.Size(118, 17);
         this.ChkOptionsMultiTntAdrHazardous.TabIndex = 0;
         this.ChkOptionsMultiTntAdrHazardous.Text = "Nebezpečný obsah";
         this.ChkOptionsMultiTntAdrHazardous.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiTntAdrLimitedQuantity.AutoSize = true;
         this.ChkOptionsMultiTntAdrLimitedQuantity.Location = new System.Drawing.Point(132, 43);
         this.ChkOptionsMultiTntAdrLimitedQuantity.Name = "ChkOptionsMultiTntAdrLimitedQuantity";
         this.ChkOptionsMultiTntAdrLimitedQuantity.Size = new System.Drawing.Size(117, 17);
         this.ChkOptionsMultiTntAdrLimitedQuantity.TabIndex = 0;
         this.ChkOptionsMultiTntAdrLimitedQuantity.Text = "Omezené množství";
         this.ChkOptionsMultiTntAdrLimitedQuantity.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiTntAdrBatteries.AutoSize = true;
         this.ChkOptionsMultiTntAdrBatteries.Location = new System.Drawing.Point(262, 43);
         this.ChkOptionsMultiTntAdrBatteries.Name = "ChkOptionsMultiTntAdrBatteries";
         this.ChkOptionsMultiTntAdrBatteries.Size = new System.Drawing.Size(99, 17);
         this.ChkOptionsMultiTntAdrBatteries.TabIndex = 0;
         this.ChkOptionsMultiTntAdrBatteries.Text = "Lithiové baterie";
         this.ChkOptionsMultiTntAdrBatteries.UseVisualStyleBackColor = true;
         this.LblOptionsMultiTntAdrNapoveda.AutoSize = true;
         this.LblOptionsMultiTntAdrNapoveda.ForeColor = System.Drawing.SystemColors.GrayText;
         this.LblOptionsMultiTntAdrNapoveda.Location = new System.Drawing.Point(8, 67);
         this.LblOptionsMultiTntAdrNapoveda.Name = "LblOptionsMultiTntAdrNapoveda";
         this.LblOptionsMultiTntAdrNapoveda.Size = new System.Drawing.Size(330, 13);
         this.LblOptionsMultiTntAdrNapoveda.TabIndex = 0;
         this.LblOptionsMultiTntAdrNapoveda.Text = "UN číslo i obalová skupina jsou u TNT povinné.";
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.ChkOptionsMultiFedexAdrHazardous);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.ChkOptionsMultiFedexAdrBattery);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.ChkOptionsMultiFedexAdrLimitedQuantity);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.ChkOptionsMultiFedexAdrReportableQuantities);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.ChkOptionsMultiFedexAdrOther);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.ChkOptionsMultiFedexAdrSmallQuantity);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.ChkOptionsMultiFedexAdrCargoAircraft);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.LblOptionsMultiFedexAdrRegulation);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.CmbOptionsMultiFedexAdrRegulation);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.LblOptionsMultiFedexAdrAccessibility);
         this.GrpOptionsMultiFedexAdr.Controls.Add(this.CmbOptionsMultiFedexAdrAccessibility);
         this.GrpOptionsMultiFedexAdr.Location = new System.Drawing.Point(500, 5);
         this.GrpOptionsMultiFedexAdr.Name = "GrpOptionsMultiFedexAdr";
         this.GrpOptionsMultiFedexAdr.Size = new System.Drawing.Size(422, 97);
         this.GrpOptionsMultiFedexAdr.TabIndex = 0;
         this.GrpOptionsMultiFedexAdr.TabStop = false;
         this.GrpOptionsMultiFedexAdr.Text = "Nebezpečné zboží (ADR)";
         this.GrpOptionsMultiFedexAdr.Visible = false;
         this.ChkOptionsMultiFedexAdrHazardous.AutoSize = true;
         this.ChkOptionsMultiFedexAdrHazardous.Location = new System.Drawing.Point(8, 46);
         this.ChkOptionsMultiFedexAdrHazardous.Name = "ChkOptionsMultiFedexAdrHazardous";
         this.ChkOptionsMultiFedexAdrHazardous.Size = new System.Drawing.Size(118, 17);
         this.ChkOptionsMultiFedexAdrHazardous.TabIndex = 0;
         this.ChkOptionsMultiFedexAdrHazardous.Text = "Nebezpečný obsah";
         this.ChkOptionsMultiFedexAdrHazardous.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiFedexAdrBattery.AutoSize = true;
         this.ChkOptionsMultiFedexAdrBattery.Location = new System.Drawing.Point(129, 46);
         this.ChkOptionsMultiFedexAdrBattery.Name = "ChkOptionsMultiFedexAdrBattery";
         this.ChkOptionsMultiFedexAdrBattery.Size = new System.Drawing.Size(59, 17);
         this.ChkOptionsMultiFedexAdrBattery.TabIndex = 0;
         this.ChkOptionsMultiFedexAdrBattery.Text = "Baterie";
         this.ChkOptionsMultiFedexAdrBattery.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiFedexAdrLimitedQuantity.AutoSize = true;
         this.ChkOptionsMultiFedexAdrLimitedQuantity.Location = new System.Drawing.Point(200, 46);
         this.ChkOptionsMultiFedexAdrLimitedQuantity.Name = "ChkOptionsMultiFedexAdrLimitedQuantity";
         this.ChkOptionsMultiFedexAdrLimitedQuantity.Size = new System.Drawing.Size(117, 17);
         this.ChkOptionsMultiFedexAdrLimitedQuantity.TabIndex = 0;
         this.ChkOptionsMultiFedexAdrLimitedQuantity.Text = "Omezené množství";
         this.ChkOptionsMultiFedexAdrLimitedQuantity.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiFedexAdrReportableQuantities.AutoSize = true;
         this.ChkOptionsMultiFedexAdrReportableQuantities.Location = new System.Drawing.Point(8, 70);
         this.ChkOptionsMultiFedexAdrReportableQuantities.Name = "ChkOptionsMultiFedexAdrReportableQuantities";
         this.ChkOptionsMultiFedexAdrReportableQuantities.Size = new System.Drawing.Size(129, 17);
         this.ChkOptionsMultiFedexAdrReportableQuantities.TabIndex = 0;
         this.ChkOptionsMultiFedexAdrReportableQuantities.Text = "Ohlašované množství";
         this.ChkOptionsMultiFedexAdrReportableQuantities.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiFedexAdrOther.AutoSize = true;
         this.ChkOptionsMultiFedexAdrOther.Location = new System.Drawing.Point(152, 70);
         this.ChkOptionsMultiFedexAdrOther.Name = "ChkOptionsMultiFedexAdrOther";
         this.ChkOptionsMultiFedexAdrOther.Size = new System.Drawing.Size(101, 17);
         this.ChkOptionsMultiFedexAdrOther.TabIndex = 0;
         this.ChkOptionsMultiFedexAdrOther.Text = "Jiné regulované";
         this.ChkOptionsMultiFedexAdrOther.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiFedexAdrSmallQuantity.AutoSize = true;
         this.ChkOptionsMultiFedexAdrSmallQuantity.Location = new System.Drawing.Point(323, 46);
         this.ChkOptionsMultiFedexAdrSmallQuantity.Name = "ChkOptionsMultiFedexAdrSmallQuantity";
         this.ChkOptionsMultiFedexAdrSmallQuantity.Size = new System.Drawing.Size(95, 17);
         this.ChkOptionsMultiFedexAdrSmallQuantity.TabIndex = 0;
         this.ChkOptionsMultiFedexAdrSmallQuantity.Text = "Malé množství";
         this.ChkOptionsMultiFedexAdrSmallQuantity.UseVisualStyleBackColor = true;
         this.ChkOptionsMultiFedexAdrCargoAircraft.AutoSize = true;
         this.ChkOptionsMultiFedexAdrCargoAircraft.Location = new System.Drawing.Point(263, 68);
         this.ChkOptionsMultiFedexAdrCargoAircraft.Name = "ChkOptionsMultiFedexAdrCargoAircraft";
         this.ChkOptionsMultiFedexAdrCargoAircraft.Size = new System.Drawing.Size(122, 17);
         this.ChkOptionsMultiFedexAdrCargoAircraft.TabIndex = 0;
         this.ChkOptionsMultiFedexAdrCargoAircraft.Text = "Jen nákladní letadlo";
         this.ChkOptionsMultiFedexAdrCargoAircraft.UseVisualStyleBackColor = true;
         this.LblOptionsMultiFedexAdrRegulation.AutoSize = true;
         this.LblOptionsMultiFedexAdrRegulation.Location = new System.Drawing.Point(8, 19);
         this.LblOptionsMultiFedexAdrRegulation.Name = "LblOptionsMultiFedexAdrRegulation";
         this.LblOptionsMultiFedexAdrRegulation.Size = new System.Drawing.Size(46, 13);
         this.LblOptionsMultiFedexAdrRegulation.TabIndex = 0;
         this.LblOptionsMultiFedexAdrRegulation.Text = "Předpis:";
         this.CmbOptionsMultiFedexAdrRegulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CmbOptionsMultiFedexAdrRegulation.DropDownWidth = 260;
         this.CmbOptionsMultiFedexAdrRegulation.FormattingEnabled = true;
         this.CmbOptionsMultiFedexAdrRegulation.Location = new System.Drawing.Point(57, 16);
         this.CmbOptionsMultiFedexAdrRegulation.Name = "CmbOptionsMultiFedexAdrRegulation";
         this.CmbOptionsMultiFedexAdrRegulation.Size = new System.Drawing.Size(173, 21);
         this.CmbOptionsMultiFedexAdrRegulation.TabIndex = 0;
         this.LblOptionsMultiFedexAdrAccessibility.AutoSize = true;
         this.LblOptionsMultiFedexAdrAccessibility.Location = new System.Drawing.Point(236, 19);
         this.LblOptionsMultiFedexAdrAccessibility.Name = "LblOptionsMultiFedexAdrAccessibility";
         this.LblOptionsMultiFedexAdrAccessibility.Size = new System.Drawing.Size(65, 13);
         this.LblOptionsMultiFedexAdrAccessibility.TabIndex = 0;
         this.LblOptionsMultiFedexAdrAccessibility.Text = "Přístupnost:";
         this.CmbOptionsMultiFedexAdrAccessibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.CmbOptionsMultiFedexAdrAccessibility.DropDownWidth = 260;
         this.CmbOptionsMultiFedexAdrAccessibility.FormattingEnabled = true;
         this.CmbOptionsMultiFedexAdrAccessibility.Location = new System.Drawing.Point(304, 16);
         this.CmbOptionsMultiFedexAdrAccessibility.Name = "CmbOptionsMultiFedexAdrAccessibility";
         this.CmbOptionsMultiFedexAdrAccessibility.Size = new System.Drawing.Size(112, 21);
         this.CmbOptionsMultiFedexAdrAccessibility.TabIndex = 0;
         this.GrpOptionsMultiFedexBaterie.Controls.Add(this.LblOptionsFedexBaterieMaterial);
         this.GrpOptionsMultiFedexBaterie.Controls.Add(this.LblOptionsFedexBaterieRegulatory);
         this.GrpOptionsMultiFedexBaterie.Controls.Add(this.LblOptionsFedexBateriePacking);
         this.GrpOptionsMultiFedexBaterie.Controls.Add(this.ChkOptionsMultiFedexBaterie);
         this.GrpOptionsMultiFedexBaterie.Controls.Add(this.CmbOptionsMultiFedexBateriePacking);
         this.GrpOptionsMultiFedexBaterie.Controls.Add(this.CmbOptionsMultiFedexBaterieRegulatory);
         this.GrpOptionsMultiFedexBaterie.Controls.Add(this.CmbOptionsMultiFedexBaterieMaterial);
         this.GrpOptionsMultiFedexBaterie.Location = new System.Drawing.Point(500, 104);
         this.GrpOptionsMultiFedexBaterie.Name = "GrpOptionsMultiFedexBaterie";
         this.GrpOptionsMultiFedexBaterie.Size = new System.Drawing.Size(422, 56);
         this.GrpOptionsMultiFedexBaterie.TabIndex = 60;
         this.GrpOptionsMultiFedexBaterie.TabStop = false;
         this.GrpOptionsMultiFedexBaterie.Text = "Baterie v balíku";
         this.LblOptionsFedexBateriePacking.AutoSize = true;
         this.LblOptionsFedexBateriePacking.Location = new System.Drawing.Point(81, 15);
         this.LblOptionsFedexBateriePacking.Name = "LblOptionsFedexBateriePacking";
         this.LblOptionsFedexBateriePacking.Size = new System.Drawing.Size(41, 13);
         this.LblOptionsFedexBateriePacking.TabIndex = 4;
         this.LblOptionsFedexBateriePacking.Text = "Balení:";
         this.LblOptionsFedexBaterieRegulatory.AutoSize = true;
         this.LblOptionsFedexBaterieRegulatory.Location = new System.Drawing.Point(195, 16);
         this.LblOptionsFedexBaterieRegulatory.Name = "LblOptionsFedexBaterieRegulatory";
         this.LblOptionsFedexBaterieRegulatory.Size = new System.Drawing.Size(46, 13);
         this.LblOptionsFedexBaterieRegulatory.TabIndex = 5;
         this.LblOptionsFedexBaterieRegulatory.Text = "Předpis:";
         this.LblOptionsFedexBaterieMaterial.AutoSize = true;
         this.LblOptionsFedexBaterieMaterial.Location = new System.Drawing.Point(309, 15);
         this.LblOptionsFedexBaterieMaterial.Name = "LblOptionsFedexBaterieMaterial";
         this.LblOptionsFedexBaterieMaterial.Size = new System.Drawing.Size(47, 13);
         this.LblOptionsFedexBaterieMaterial.TabIndex = 6;
         this.LblOptionsFedexBaterieMaterial.Text = "Materiál:";
         base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
         base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         base.Controls.Add(this.GrpOptionsMultiFedexAdr);
         base.Controls.Add(this.GrpOptionsMultiTntAdr);
         base.Controls.Add(this.GrpOptionsMultiFedexBaterie);
         base.Controls.Add(this.GrpOptionsMultiADR);
         base.Controls.Add(this.GrpOptionsMultiMU);
         base.Controls.Add(this.TxtOptionsVolumeMulti);
         base.Controls.Add(this.BtnOptionsComputeVolume);
         base.Controls.Add(this.label12);
         base.Controls.Add(this.TxtOptionsContentMulti);
         base.Controls.Add(this.TxtOptionsWidthMulti);
         base.Controls.Add(this.label31);
         base.Controls.Add(this.label13);
         base.Controls.Add(this.label70);
         base.Controls.Add(this.TxtOptionsHeightMulti);
         base.Controls.Add(this.GrdOptionsContent);
         base.Controls.Add(this.BtnOptionsContentPrev);
         base.Controls.Add(this.BtnOptionsContentNext);
         base.Controls.Add(this.label14);
         base.Controls.Add(this.TxtOptionsLenghtMulti);
         base.Controls.Add(this.label3);
         base.Controls.Add(this.TxtOptionsWeightMulti);
         base.Controls.Add(this.TxtOptionsPriceMulti);
         base.Controls.Add(this.label2);
         base.Controls.Add(this.label4);
         base.Name = "OptionsDialogMultiTab";
         base.Size = new System.Drawing.Size(928, 350);
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsLenghtMulti).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsHeightMulti).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsWidthMulti).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsPriceMulti).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsWeightMulti).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsVolumeMulti).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.GrdOptionsContent).EndInit();
         this.GrpOptionsMultiMU.ResumeLayout(false);
         this.GrpOptionsMultiMU.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsMultiMULoadingLengthPallets).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsMultiMUCount).EndInit();
         ((System.ComponentModel.ISupportInitialize)this.TxtOptionsMultiMUSubCount).EndInit();
         this.GrpOptionsMultiADR.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)this.OptionsMultiADRGrid).EndInit();
         this.GrpOptionsMultiFedexAdr.ResumeLayout(false);
         this.GrpOptionsMultiFedexAdr.PerformLayout();
         this.GrpOptionsMultiTntAdr.ResumeLayout(false);
         this.GrpOptionsMultiTntAdr.PerformLayout();
         this.GrpOptionsMultiFedexBaterie.ResumeLayout(false);
         this.GrpOptionsMultiFedexBaterie.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
