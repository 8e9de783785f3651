/*
 * Small dialog that shows one hot-key value in an analog output control with a unit, a limit range
 * and localized captions. The constructor builds the designer layout, picks the unit text from the
 * mode, loads the limits and the value, and then applies the language strings. The Setting button
 * closes the dialog with OK, and edtValue is public so its value can be read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IT8912
{
    public partial class frmSetHotKey : Form
    {
        /// <summary>
        /// A null dictionary leaves the designer captions in place. A missing key throws
        /// KeyNotFoundException, which the empty catch swallows. So if only "Setting" is missing,
        /// the title has already changed but the button keeps its designer text.
        /// </summary>
        private void UpdateUILanguage(Dictionary<String, String> languageList)
        {
            try
            {
                if (languageList == null)
                {
                    return;
                }
                this.Text = languageList["HotKey"];
                this.btnSetting.Text = languageList["Setting"];
            }
            catch
            {
            }
        }

        public frmSetHotKey(Int32 iMode, double fvalue, double fMax, double fMin, Dictionary<String, String> languageList)
        {

            InitializeComponent();
           
            // Modes 0 to 6 pick the unit text: 4 and 5 reuse V and A, 6 shows none, and any other
            // mode leaves UnitsText unchanged.
            if (iMode == 0) //V
            {
                this.edtValue.UnitsText = "V";
            }
            else if (iMode == 1) //A
            {
                this.edtValue.UnitsText = "A";

            }
            else if (iMode == 2) //W
            {
                this.edtValue.UnitsText = "W";

            }
            else if (iMode == 3) //R
            {
                this.edtValue.UnitsText = "Ohm";

            }
            else if (iMode == 4) //LED V
            {
                this.edtValue.UnitsText = "V";

            }
            else if (iMode == 5) //LED A
            {
                this.edtValue.UnitsText = "A";
                

            }
            else if (iMode == 6) //Coef
            {
                this.edtValue.UnitsText = "";
                

            }
            this.edtValue.ValueMax = fMax;
            this.edtValue.ValueMin = fMin;
            this.edtValue.Value = fvalue;
            this.UpdateUILanguage(languageList);
        }
    }
}
