// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the numeric DataGridView columns (text-box columns that keep their range and format, whose
// cells parse typed text as a double or an int and show values in the column's DisplayFormat).
using System;
using System.ComponentModel;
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
            CellTemplate = new DataGridViewDoubleInputCell();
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
            CellTemplate = new DataGridViewIntegerInputCell();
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

    /// <summary>
    /// Parses the typed text as a double whatever value the cell held before (Mono would parse it
    /// to the type of that value); empty text stays empty for the grid's own validation.
    /// </summary>
    public class DataGridViewDoubleInputCell : DataGridViewTextBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            string sText = formattedValue as string;
            if (string.IsNullOrEmpty(sText)) return sText;
            return Convert.ToDouble(sText, cellStyle.FormatProvider);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            DataGridViewDoubleInputColumn column = OwningColumn as DataGridViewDoubleInputColumn;
            if (column != null && !string.IsNullOrEmpty(column.DisplayFormat) && value is IFormattable)
                return Convert.ToDouble(value).ToString(column.DisplayFormat, cellStyle.FormatProvider);
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }

    /// <summary>Parses the typed text as an int whatever value the cell held before.</summary>
    public class DataGridViewIntegerInputCell : DataGridViewTextBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            string sText = formattedValue as string;
            if (string.IsNullOrEmpty(sText)) return sText;
            return Convert.ToInt32(sText, cellStyle.FormatProvider);
        }
    }
}
