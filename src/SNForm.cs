using System;
using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// Asks for the detector serial number MT-#L#-####. PeCOD.serialNumberSetter reads the seven
    /// combo boxes after OK.
    /// </summary>
    public partial class SNForm : Form
    {
        public SNForm()
        {
            InitializeComponent();

            string[] digits = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
            // the second character is the letter A to L that serialNumberConvert decodes
            string[] letters = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L" };

            foreach (ComboBox cb in allBoxes())
            {
                cb.Items.AddRange(cb == cb_SN2 ? letters : digits);
                cb.SelectedIndexChanged += new EventHandler(cb_SN_SelectedIndexChanged);
            }
        }

        private ComboBox[] allBoxes()
        {
            return new ComboBox[] { cb_SN1, cb_SN2, cb_SN3, cb_SN4, cb_SN5, cb_SN6, cb_SN7 };
        }

        // OK is only available once every character is chosen
        private void cb_SN_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool allChosen = true;
            foreach (ComboBox cb in allBoxes())
            {
                if (cb.SelectedIndex < 0) { allChosen = false; }
            }
            btn_OK.Enabled = allChosen;
        }
    }
}
