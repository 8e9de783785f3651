// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the form base, the splitter, the style manager and its Metro colour parameters.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A plain Form.</summary>
    public class Office2007Form : Form
    {
    }

    /// <summary>A Splitter; its colour and scheme settings are kept only.</summary>
    public class ExpandableSplitter : Splitter
    {
        /// <summary>
        /// These colours, scheme parts and Style are only stored, and the control draws as a plain
        /// Splitter, whereas DotNetBar's ExpandableSplitter paints its grip and expand button with
        /// them.
        /// </summary>
        public Color BackColor2 { get; set; }
        public Color ExpandFillColor { get; set; }
        public Color ExpandLineColor { get; set; }
        public Color GripDarkColor { get; set; }
        public Color GripLightColor { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public Color HotExpandFillColor { get; set; }
        public Color HotExpandLineColor { get; set; }
        public Color HotGripDarkColor { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
        public eSplitterStyle Style { get; set; }
    }

    /// <summary>The application style; kept only.</summary>
    public class StyleManager : Component
    {
        public StyleManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// Setting ManagerStyle or MetroColorParameters restyles nothing here; in DotNetBar the
        /// style manager applies them to the controls of the application.
        /// </summary>
        public eStyle ManagerStyle { get; set; }
        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        private readonly Color canvasColor;
        private readonly Color baseColor;

        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            this.canvasColor = canvasColor;
            this.baseColor = baseColor;
        }

        public Color CanvasColor
        {
            get { return canvasColor; }
        }

        public Color BaseColor
        {
            get { return baseColor; }
        }
    }
}
