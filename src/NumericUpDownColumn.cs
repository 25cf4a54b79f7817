using System;
using System.Windows.Forms;

namespace TalneZo
{
    /// <summary>
    /// Číselné sloupce gridů (váhy, počty, ceny). Buňky jsou textové (ContentData a AdrUnit je čtou
    /// jako DataGridViewTextBoxCell a hodnotu parsují z textu), grid jen hlídá typ hodnoty.
    /// </summary>
    public class NumericUpDownFloatColumn : DataGridViewColumn
    {
        public NumericUpDownFloatColumn() : base(new NumericUpDownFloatCell())
        {
        }
    }

    public class NumericUpDownFloatCell : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(float); }
        }
    }

    public class NumericUpDownIntColumn : DataGridViewColumn
    {
        public NumericUpDownIntColumn() : base(new NumericUpDownIntCell())
        {
        }
    }

    public class NumericUpDownIntCell : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(int); }
        }
    }
}
