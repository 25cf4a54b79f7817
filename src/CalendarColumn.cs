/*
 * Shows dates in a grid column and edits them with a date picker. CalendarColumn uses CalendarCell
 * as its template cell. The cell stores a DateTime and shows it as a short date. When editing
 * starts, the grid creates a CalendarEditingControl, and the cell loads its value into it. Each
 * change in the picker marks the current cell dirty, so the grid reads the new value back through
 * EditingControlFormattedValue.
 */
using System;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Sloupec gridu s datem. Buňka je textová (ContentData a AdrUnit ji čtou jako DataGridViewTextBoxCell),
    /// hodnota je DateTime a při editaci se zobrazí DateTimePicker.
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn() : base(new CalendarCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // A null template is passed on to the base. Any other template must be of a type
                // that a CalendarCell can be assigned to.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(CalendarCell)))
                {
                    throw new InvalidCastException("Šablona buňky musí být CalendarCell.");
                }
                base.CellTemplate = value;
            }
        }
    }

    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell() : base()
        {
            // "d" is the culture's short date pattern, the same form that
            // EditingControlFormattedValue produces.
            this.Style.Format = "d";
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            if (DataGridView.EditingControl is CalendarEditingControl ctl)
            {
                // DateTimePicker rejects values outside MinDate..MaxDate. Such values, and values
                // that are not dates (empty or DBNull), open the picker on the current date
                // instead.
                if (this.Value is DateTime d && d >= ctl.MinDate && d <= ctl.MaxDate)
                    ctl.Value = d;
                else
                    ctl.Value = DateTime.Now;
            }
        }
    }

    class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool valueChanged = false;

        public CalendarEditingControl()
        {
            this.Format = DateTimePickerFormat.Short;
        }

        public object EditingControlFormattedValue
        {
            get { return this.Value.ToShortDateString(); }
            // Text that does not parse as a date leaves the picker's value unchanged.
            set
            {
                if (value is string s && DateTime.TryParse(s, out DateTime d))
                    this.Value = d;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // The picker keeps the arrow, Home/End and paging keys for moving between date parts.
            // For any other key, it takes the key only when the grid does not.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Marking the cell dirty makes the grid treat the edit as a change to commit. Without
            // it, a date picked and then left could be lost.
            valueChanged = true;
            this.EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
