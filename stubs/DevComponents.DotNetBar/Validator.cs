// Stand-in for the commercial DotNetBar WinForms control suite, written from the program's uses:
// the regular-expression validator component (its settings are kept only).
using System;
using System.ComponentModel;

namespace DevComponents.DotNetBar.Validator
{
    public class RegularExpressionValidator : Component
    {
        public string ErrorMessage { get; set; }
        public eHighlightColor HighlightColor { get; set; }
        public string ValidationExpression { get; set; }
    }
}
