/*
 * Button column whose cells are cloned from a DataGridViewDisableButtonCell template.
 */
using System.Windows.Forms;

namespace IT9000
{
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            // Setting CellTemplate here makes new rows in this column get that cell type.
            this.CellTemplate = new DataGridViewDisableButtonCell();
        }
    }
}
