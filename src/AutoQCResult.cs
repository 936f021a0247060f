/*
 * Shows an Auto-QC outcome: the constructor colors the banner green or dark red by the pass flag,
 * then lists each message in the given order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// Result of an Auto-QC regime: overall pass/fail and the messages collected for each step.
    /// </summary>
    public partial class AutoQCResult : Form
    {
        public AutoQCResult(List<string> messages, bool passed)
        {
            // Must run first, because it creates panel1, lbl_result and lb_messages, which are
            // used below.
            InitializeComponent();

            if (passed)
            {
                panel1.BackColor = Color.MediumSeaGreen;
                lbl_result.Text = "Auto-QC regime PASSED";
            }
            else
            {
                panel1.BackColor = Color.DarkRed;
                lbl_result.Text = "Auto-QC regime FAILED";
            }

            // A null list leaves the box empty.
            if (messages != null)
            {
                foreach (string m in messages)
                {
                    lb_messages.Items.Add(m);
                }
            }
        }
    }
}
