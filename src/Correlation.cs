using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PeCODPro
{
    /// <summary>
    /// Correlation manager: lists the correlations stored in storedCorrelations.xml, adds or edits one
    /// through multiPointCal and deletes one. Every change is written back to the file.
    /// </summary>
    public partial class Correlation : Form
    {
        /// <summary>
        /// The correlation multiPointCal loads and fills; set before multiPointCal is shown.
        /// </summary>
        public static multiPoint corrToEdit;

        // samples of the current results table, set by the caller
        public List<string> sampleNames = new List<string>();
        public List<string> dateTimes = new List<string>();

        // as stored in the file; the caller gives them to the batch on screen
        public List<multiPoint> storedCorrelations = new List<multiPoint>();
        private const string corrFile = "storedCorrelations.xml";

        public Correlation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the stored correlations and lists them with the samples given by the caller.
        /// </summary>
        public void externalInitialize()
        {
            storedCorrelations = readCorrelations();
            updateCorrList();

            lb_samples.Items.Clear();
            for (int i = 0; i < sampleNames.Count; i++)
            {
                lb_samples.Items.Add(dateTimes[i] + "   " + sampleNames[i]);
            }
        }

        #region "storedCorrelations.xml"
        // same XmlSerializer use as mainWindow.SerializeObject/DeSerializeObject (instance methods there)
        private List<multiPoint> readCorrelations()
        {
            try
            {
                using (StreamReader read = new StreamReader(corrFile))
                {
                    return (List<multiPoint>)new XmlSerializer(typeof(List<multiPoint>)).Deserialize(read);
                }
            }
            catch
            {
                return new List<multiPoint>();
            }
        }

        private void saveCorrelations()
        {
            try
            {
                using (StreamWriter write = new StreamWriter(corrFile))
                {
                    new XmlSerializer(typeof(List<multiPoint>)).Serialize(write, storedCorrelations);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving correlations!" + "\n" + ex.Message, "Error");
            }
        }
        #endregion

        private void updateCorrList()
        {
            lb_correlations.Items.Clear();
            foreach (multiPoint mp in storedCorrelations)
            {
                lb_correlations.Items.Add(mp.columnName);
            }
        }

        /// <summary>
        /// Opens multiPointCal on corrToEdit, which it changes in place.
        /// </summary>
        private void editCorrelation(int num)
        {
            using (multiPointCal mpc = new multiPointCal())
            {
                mpc.CorrName = corrToEdit.columnName;
                mpc.CorrNum = num;
                mpc.ShowDialog();
            }
        }

        #region "Button/Event Handlers"
        private void btn_add_Click(object sender, EventArgs e)
        {
            string name = tb_name.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("Please enter a column name for the correlation!", "Error");
                return;
            }
            foreach (multiPoint mp in storedCorrelations)
            {
                // the name tags the results column, so it must be unique
                if (mp.columnName == name)
                {
                    MessageBox.Show("Column name already used. Please enter a unique name!", "Error");
                    return;
                }
            }

            corrToEdit = new multiPoint();
            corrToEdit.columnName = name;
            editCorrelation(storedCorrelations.Count);

            // kept only when multiPointCal produced an equation from the points
            if (corrToEdit.equationList != null && corrToEdit.equationList.Count > 0)
            {
                storedCorrelations.Add(corrToEdit);
                saveCorrelations();
                updateCorrList();
                tb_name.Clear();
            }
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            int i = lb_correlations.SelectedIndex;
            if (i < 0) { return; }

            corrToEdit = storedCorrelations[i];
            editCorrelation(i);
            saveCorrelations();
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            int i = lb_correlations.SelectedIndex;
            if (i < 0) { return; }

            if (MessageBox.Show("Delete correlation '" + storedCorrelations[i].columnName + "'?", "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                storedCorrelations.RemoveAt(i);
                saveCorrelations();
                updateCorrList();
            }
        }
        #endregion
    }
}
