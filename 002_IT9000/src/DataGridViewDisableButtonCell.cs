/*
 * Button cell for DataGridView that can be greyed out. Enabled only changes how Paint draws the
 * cell, and Clone carries it across so copies made from a template cell keep it. A disabled cell
 * paints its background and border itself, then draws a disabled push button with grey text inside
 * the border.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace IT9000
{
    /// <summary>
    /// Button cell that can be disabled: a disabled cell paints a grey, inactive button.
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        private bool enabledValue = true;

        public bool Enabled
        {
            get { return enabledValue; }
            set { enabledValue = value; }
        }

        /// <summary>
        /// The grid creates cells by cloning a template; base.Clone copies only the base cell's
        /// properties, so without this line a cloned cell would come back enabled.
        /// </summary>
        public override object Clone()
        {
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = this.Enabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (enabledValue)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // 背景与边框
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                    graphics.FillRectangle(cellBackground, cellBounds);
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            // 灰色的按钮与文字
            Rectangle buttonArea = cellBounds;
            // BorderWidths puts the left, top, right and bottom widths in X, Y, Width and Height.
            // With a cell at (0,0) sized 100x22 and widths 0, 0, 1, 1, the button area becomes
            // (0,0) sized 99x21.
            Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
            buttonArea.X += buttonAdjustment.X;
            buttonArea.Y += buttonAdjustment.Y;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;
            ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);
            if (this.FormattedValue is string)
                TextRenderer.DrawText(graphics, (string)this.FormattedValue, this.DataGridView.Font, buttonArea, SystemColors.GrayText);
        }
    }
}
