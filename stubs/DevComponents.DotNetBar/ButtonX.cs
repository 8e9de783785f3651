// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the push button whose colour table is kept (the program reads it back) and shown as a colour.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A button shape; kept only.</summary>
    public abstract class ShapeDescriptor
    {
    }

    public class RoundRectangleShapeDescriptor : ShapeDescriptor
    {
        public RoundRectangleShapeDescriptor()
            : this(2)
        {
        }

        public RoundRectangleShapeDescriptor(int cornerSize)
        {
            CornerSize = cornerSize;
        }

        public int CornerSize { get; set; }
    }

    /// <summary>
    /// A Button. ColorTable returns exactly the value last set and paints the button in a back
    /// colour of its own for each value; TextColor is the fore colour.
    /// </summary>
    public class ButtonX : Button
    {
        private eButtonColor colorTable;

        public ButtonX()
        {
            ColorTable = eButtonColor.Flat;
        }

        public eDotNetBarStyle Style { get; set; }
        public ShapeDescriptor Shape { get; set; }

        public eButtonColor ColorTable
        {
            get { return colorTable; }
            set
            {
                colorTable = value;
                UseVisualStyleBackColor = false;
                BackColor = BackColorOf(value);
            }
        }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        private static Color BackColorOf(eButtonColor c)
        {
            switch (c)
            {
                case eButtonColor.BlackAndWhite: return Color.FromArgb(150, 150, 150);
                case eButtonColor.Blue: return Color.FromArgb(150, 190, 240);
                case eButtonColor.BlueWithBackground: return Color.FromArgb(200, 222, 250);
                case eButtonColor.DarkBlue: return Color.FromArgb(110, 140, 200);
                case eButtonColor.Magenta: return Color.FromArgb(225, 150, 225);
                case eButtonColor.MagentaWithBackground: return Color.FromArgb(245, 200, 245);
                case eButtonColor.Orange: return Color.FromArgb(250, 180, 90);
                case eButtonColor.OrangeWithBackground: return Color.FromArgb(255, 222, 165);
                case eButtonColor.Pink: return Color.FromArgb(255, 185, 200);
                case eButtonColor.Yellow: return Color.FromArgb(255, 240, 120);
                default: return SystemColors.Control;
            }
        }
    }
}
