/*
 * Runs one update lookup and shows its outcome in a small dialog. The constructor subscribes to
 * the checker's completion event, and Load starts the lookup. The completion handler passes the
 * result string to the UI thread with BeginInvoke, where showResult turns it into status text and
 * a change list. FormClosed removes the subscription, so a checker that outlives the form no
 * longer calls into it.
 */
using System;
using System.Windows.Forms;

namespace PeCODPro
{
    /// <summary>
    /// Help > Check for updates: runs an UpdateChecker and shows what it finds.
    /// </summary>
    public partial class UpdateForm : Form
    {
        private UpdateChecker checker;

        /// <param name="checker"> the checker to run; null = use a new one </param>
        public UpdateForm(UpdateChecker checker)
        {
            InitializeComponent();

            // A checker passed in by the caller may outlive this form, which is why the handler
            // added here is removed again in UpdateForm_FormClosed.
            this.checker = checker ?? new UpdateChecker();
            this.checker.VersionLookupDone += checker_VersionLookupDone;
        }

        private void UpdateForm_Load(object sender, EventArgs e)
        {
            lbl_status.Text = "Checking for updates...";
            checker.getVersionHTML();
        }

        // raised on a thread-pool thread
        private void checker_VersionLookupDone(object sender, UpdateChecker.VersionEventArgs args)
        {
            // BeginInvoke queues showResult on the UI thread and returns at once, so the worker
            // thread never touches the controls and never waits for the UI.
            this.BeginInvoke(new Action(() => { showResult(args.VersionEventArgsString); }));
        }

        private void showResult(string result)
        {
            // Read once, before the branches; the "noUpdate" branch allows it to be null.
            UpdateChecker.UpdateVersion newest = checker.newestItem;

            if (result == "starting")
            {
                lbl_status.Text = "Checking for updates...";
            }
            else if (result == "yesUpdate")
            {
                lbl_status.Text = "A new version is available: " + string.Join(".", newest.Version) + " (" + newest.Date + ")";
                // Turns bare "\n" breaks into Environment.NewLine so the multiline TextBox shows
                // one change per line.
                tb_changes.Text = newest.ChangeList.Replace("\n", Environment.NewLine);
            }
            else if (result == "noUpdate")
            {
                lbl_status.Text = "PeCODPro is up to date.";
                if (newest != null)
                {
                    tb_changes.Text = "Newest version: " + string.Join(".", newest.Version) + " (" + newest.Date + ")" + Environment.NewLine + newest.ChangeList.Replace("\n", Environment.NewLine);
                }
            }
            else if (result.StartsWith("error:"))
            {
                lbl_status.Text = "Could not check for updates.";
                // Shows only the text after the prefix: "error:timeout" shows "timeout". A result
                // matching no branch leaves the form as it was.
                tb_changes.Text = result.Substring("error:".Length);
            }
        }

        private void UpdateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // a late answer must not reach a closed form
            checker.VersionLookupDone -= checker_VersionLookupDone;
        }
    }
}
