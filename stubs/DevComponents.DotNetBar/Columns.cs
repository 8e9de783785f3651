// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the numeric DataGridView columns (text-box columns that keep their range and format).
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>The look of a column's editor; kept only.</summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewDoubleInputColumn : DataGridViewTextBoxColumn
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();

        public DataGridViewDoubleInputColumn()
        {
            Increment = 1;
            MaxValue = double.MaxValue;
            MinValue = double.MinValue;
        }

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public string DisplayFormat { get; set; }
        public double Increment { get; set; }
        public double MaxValue { get; set; }
        public double MinValue { get; set; }

        public override object Clone()
        {
            DataGridViewDoubleInputColumn c = (DataGridViewDoubleInputColumn)base.Clone();
            c.DisplayFormat = DisplayFormat;
            c.Increment = Increment;
            c.MaxValue = MaxValue;
            c.MinValue = MinValue;
            return c;
        }
    }

    public class DataGridViewIntegerInputColumn : DataGridViewTextBoxColumn
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();

        public DataGridViewIntegerInputColumn()
        {
            MaxValue = int.MaxValue;
            MinValue = int.MinValue;
        }

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public int MaxValue { get; set; }
        public int MinValue { get; set; }

        public override object Clone()
        {
            DataGridViewIntegerInputColumn c = (DataGridViewIntegerInputColumn)base.Clone();
            c.MaxValue = MaxValue;
            c.MinValue = MinValue;
            return c;
        }
    }
}
