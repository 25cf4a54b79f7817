using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Buňka s výběrem ze seznamu nebo z dvojic klíč–název (ValueMember "Key", DisplayMember "Value"). Drží klíč, ukazuje
    /// název a otevře se na své hodnotě i pod Mono, jehož DataGridViewComboBoxCell by z výběru uložila
    /// zobrazený název, klíč ukázala jako text a v otevřené buňce vybrala první položku (Windows ne).
    /// </summary>
    public class DataGridViewKeyComboBoxCell : DataGridViewComboBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox Nabidka = (ComboBox)DataGridView.EditingControl;
            Nabidka.SelectedIndex = Nabidka.FindStringExact(initialFormattedValue as string);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            KeyValuePair<string, string> Polozka = Items.OfType<KeyValuePair<string, string>>().FirstOrDefault(X => X.Value == formattedValue as string);
            return Polozka.Key ?? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            KeyValuePair<string, string> Polozka = Items.OfType<KeyValuePair<string, string>>().FirstOrDefault(X => X.Key == value as string);
            return Polozka.Value ?? base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }
}
