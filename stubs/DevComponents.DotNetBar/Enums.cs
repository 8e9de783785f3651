// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the enumerations, with the members the program names.
using System;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor
    {
        Flat, BlackAndWhite, Blue, BlueWithBackground, DarkBlue, Magenta, MagentaWithBackground,
        Orange, OrangeWithBackground, Pink, Yellow
    }

    /// <summary>
    /// Like the other enums here, this declares only the members the program names; the library's
    /// eDotNetBarStyle has many more styles.
    /// </summary>
    public enum eDotNetBarStyle { StyleManagerControlled, Office2007, Metro }

    public enum eCornerType { Square }

    public enum eButtonStyle { ImageAndText }

    public enum eButtonImageListSelection { Medium }

    public enum eColorSchemePart
    {
        MenuBorder, ItemText, BarBackground, PanelBackground, ItemPressedBackground, ItemPressedBackground2
    }

    public enum eBorderType { None, SingleLine }

    [Flags]
    public enum eBorderSide { Left = 1, Right = 2, Bottom = 8 }

    public enum eStyle { Windows7Blue }

    public enum eTabStripStyle { SimulatedTheme }

    public enum eTabStripAlignment { Top }

    public enum eTabLayoutType { FixedWithNavigationBox }

    public enum eSplitterStyle { Office2007 }
}

namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor { Red }
}
