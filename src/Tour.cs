/*
 * Shows a fixed sequence of titled text pages in a dialog, one at a time. The page index is the
 * only state: the constructor and both click handlers set it and then call showPage, which
 * refreshes the three labels and enables or disables Back and Next so the index stays within the
 * table's rows.
 */
using System;
using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// A short guided tour of the main window's tabs, one page per tab.
    /// </summary>
    public partial class Tour : Form
    {
        // title, text
        private string[,] pages = new string[,]
        {
            { "Welcome",
              "This tour walks through the tabs of the main window.\n\n" +
              "Connect to the PeCOD first: choose its serial port in the connection box and press Connect. " +
              "The front panel mirrors the analyser display and its keys work remotely." },
            { "AQC",
              "Runs an Auto-QC regime (Daily, New Sensor or QC Check), now or at a set date and time.\n\n" +
              "Enter a Calibration ID, the number of primes for ports A and B, and press Start. The regime calibrates, " +
              "reads back the calibrant and checks each result against the passing criteria; a result window shows " +
              "every step and whether the regime passed. The calibration can be saved to a .cal file automatically." },
            { "QC Report",
              "Shows the calibrations held in memory.\n\n" +
              "Pick a calibration to see its calibration and QC-check rows. Calibrations can be saved to and loaded " +
              "from .cal files, exported, and written as an HTML report." },
            { "Samples",
              "Runs samples in a batch.\n\n" +
              "Create a new batch (ID, operator, notes), then run each sample with its ID, replicates and dilution " +
              "factor. The batch remembers the calibration it uses and can be saved to a .batch file." },
            { "Reports",
              "Shows the results of a batch.\n\n" +
              "Pick a batch to see every sample's COD, replicate average and difference, with the calibrations it " +
              "used. Results can be exported or written as an HTML report." },
            { "Live Plot",
              "Draws the current measurement as it runs.\n\n" +
              "The chart shows the whole curve and a rolling noise window, with the stage, port, time, Iterm and LED. " +
              "The curve can be saved to a CSV file." },
            { "Settings",
              "Reads the analyser's parameters.\n\n" +
              "Get the parameters to see the reagent range, precision mode, analyser date and all parameters with " +
              "their descriptions. The analyser clock can be set to the PC time and the parameters saved to a file." },
            { "Logs",
              "Fetches the analyser's logs.\n\n" +
              "Choose Primary, Secondary, Calibration or Event logs and refresh to read them from the analyser; the " +
              "table can be exported. The status log of this program can be saved, copied or cleared." },
        };
        /// <summary>
        /// Zero-based row index into pages; every change must be followed by showPage so the labels
        /// and button states match it.
        /// </summary>
        private int page = 0;

        public Tour()
        {
            InitializeComponent();
            // Fills the labels for the first row; without this call the title, text and counter
            // stay blank until a button is pressed.
            showPage();
        }

        private void showPage()
        {
            lbl_title.Text = pages[page, 0];
            lbl_text.Text = pages[page, 1];
            // The counter is one-based: with the 8 rows here, page 0 shows "1 / 8" and page 7
            // shows "8 / 8".
            lbl_page.Text = (page + 1) + " / " + pages.GetLength(0);
            // Disabling Back at row 0 and Next at the last row keeps page in 0..rows-1, because
            // the click handlers change it without checking; with 8 rows, Next turns off at page
            // 7.
            btn_Back.Enabled = page > 0;
            btn_Next.Enabled = page < pages.GetLength(0) - 1;
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // There is no lower-bound check here; the index is kept from going below zero only
            // because Back is disabled on the first page.
            page--;
            showPage();
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            page++;
            showPage();
        }
    }
}
