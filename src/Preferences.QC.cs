/*
 * QC preferences for this form: the passing criteria for each COD range and three QC regimes. The
 * criteria live in temp_passing, one row per range index 0–5 and seven columns. The regime
 * settings live in temp_QCR, one row per regime and eighteen columns. Control change handlers copy
 * control values into these tables. updatePassingUI copies the selected criteria row back into the
 * controls and the checkbox captions. The flags changeLockPass and changeLock stop a write-back
 * while values are being loaded into controls, so the partly loaded controls cannot overwrite a
 * table row.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PeCODPro
{
    public partial class Preferences : Form
    {

        /// <summary>
        /// Reads one row of a regime table laid out the way updateQCRegime fills temp_QCR: columns
        /// 0–5 hold counts and thresholds, and columns 6–17 hold 0/1 flags. Four loops run in
        /// section order A, B, C, D. Each loop runs up to a count column and only tests flags and
        /// breaks. The method returns nothing and writes no state. selectedRegime must be a valid
        /// row and the row needs at least 18 columns, or an IndexOutOfRangeException is thrown. A
        /// count of zero or less skips that loop.
        /// </summary>
        private void operateQCRegime(int selectedRegime, int[,] regimeOptions)
        {

            for (int i = 0; i < regimeOptions[selectedRegime, 0]; i++)
            {
                // Section A acts only once i passes column 1. Example: col0 = 5 and col1 = 2 make
                // i = 3 the first index tested. If any of flags 6–9 is set, the loop breaks there.
                // Otherwise it breaks at i = 4, where col0 == i + 1, which is the last pass
                // anyway.
                if (i > regimeOptions[selectedRegime, 1])
                {

                    if (regimeOptions[selectedRegime, 6] == 1 || regimeOptions[selectedRegime, 7] == 1 || regimeOptions[selectedRegime, 8] == 1 || regimeOptions[selectedRegime, 9] == 1)
                    {
                        break;
                    }
                    else
                    {
                        if (regimeOptions[selectedRegime, 0] == i + 1)
                        {
                            break;
                        }
                    }

                }

            } // A calibrations

            // Section B runs for the column 2 count and is gated by the column 3 threshold. With
            // flag 10 or 11 set, it breaks only on its final pass (col2 == i + 1). With neither
            // set, it runs to the end.
            for (int i = 0; i < regimeOptions[selectedRegime, 2]; i++)
            {
                if (i > regimeOptions[selectedRegime, 3])
                {

                    if (regimeOptions[selectedRegime, 10] == 1 || regimeOptions[selectedRegime, 11] == 1)
                    {
                        if (regimeOptions[selectedRegime, 2] == i + 1)
                        {
                            break;
                        }
                    }

                }

            } // B check

            // Section C has no threshold. If any of flags 12–15 is set, it breaks on the very
            // first pass, i = 0. Otherwise it breaks on the last pass, when col4 == i + 1.
            for (int i = 0; i < regimeOptions[selectedRegime, 4]; i++)
            {

                if (regimeOptions[selectedRegime, 12] == 1 || regimeOptions[selectedRegime, 13] == 1 || regimeOptions[selectedRegime, 14] == 1 || regimeOptions[selectedRegime, 15] == 1)
                {
                    break;
                }
                else
                {
                    if (regimeOptions[selectedRegime, 4] == i + 1)
                    {
                        break;
                    }
                }



            } // C calibration

            // Section D runs for the column 5 count. It breaks on its final pass only when flag 16
            // or 17 is set.
            for (int i = 0; i < regimeOptions[selectedRegime, 5]; i++)
            {

                if (regimeOptions[selectedRegime, 16] == 1 || regimeOptions[selectedRegime, 17] == 1)
                {
                    if (regimeOptions[selectedRegime, 5] == i + 1)
                    {
                        break;
                    }
                }



            } // D check

        }

        /// <summary>
        /// Shows multiPointCal modally, so this handler blocks until that form closes. The using
        /// block disposes the form after ShowDialog returns.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {


            using (multiPointCal newForm = new multiPointCal())
            {
                newForm.ShowDialog();
            }

        }

        private void cb_CorrColShow_CheckedChanged(object sender, EventArgs e)
        {


        }



        private void rb_corMan_CheckedChanged(object sender, EventArgs e)
        {


        }

        private void rb_corFromPoints_CheckedChanged(object sender, EventArgs e)
        {




        }

        private void ud_m_ValueChanged(object sender, EventArgs e)
        {



        }

        private void ud_b_ValueChanged(object sender, EventArgs e)
        {


        }

        private void tb_colName_TextChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Loads the newly selected range's seven criteria into the up-downs. changeLockPass is
        /// raised first, because each Value assignment fires a ValueChanged handler and then
        /// passingValueChanged. Without the lock, the first assignment would write the other six
        /// controls' old values into the new range's row. A SelectedIndex of -1 makes the
        /// temp_passing reads throw. A stored value outside a control's Minimum–Maximum makes the
        /// NumericUpDown.Value setter throw ArgumentOutOfRangeException.
        /// </summary>
        private void cb_CODrange_SelectedIndexChanged(object sender, EventArgs e)
        {
            changeLockPass = true;
            // Puts the selected range's display text into the caption of the second tab page, so
            // at least two pages must exist.
            tabControl1.TabPages[1].Text = "QC Passing Criteria - " + cb_CODrange.GetItemText(cb_CODrange.SelectedItem);
            ud_passC.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 0]);
            ud_passCpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 1]);
            ud_passM.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 2]);
            ud_passMpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 3]);
            ud_passIterm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 4]);
            ud_passCOD.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 5]);
            ud_passCODpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 6]);

            changeLockPass = false;

            // Called once after unlocking. It writes the just-loaded values back into the same
            // row, which leaves them unchanged, and then refreshes the checkbox captions through
            // updatePassingUI.
            passingValueChanged();
        }

        private void Preferences_Shown(object sender, EventArgs e)
        {

        }

        private void Preferences_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void passingValueChanged()
        {
            int rangeIndex = cb_CODrange.SelectedIndex;

            if (rangeIndex >= 0 && rangeIndex <= 5)
            {
                if (!changeLockPass)
                {
                    temp_passing[rangeIndex, 0] = Convert.ToDouble(ud_passC.Value);
                    temp_passing[rangeIndex, 1] = Convert.ToDouble(ud_passCpm.Value);
                    temp_passing[rangeIndex, 2] = Convert.ToDouble(ud_passM.Value);
                    temp_passing[rangeIndex, 3] = Convert.ToDouble(ud_passMpm.Value);
                    temp_passing[rangeIndex, 4] = Convert.ToDouble(ud_passIterm.Value);
                    temp_passing[rangeIndex, 5] = Convert.ToDouble(ud_passCOD.Value);
                    temp_passing[rangeIndex, 6] = Convert.ToDouble(ud_passCODpm.Value);
                    // Re-reads the row just written, so any change a control made to its value
                    // (for example to its DecimalPlaces) is what the captions show. It runs under
                    // the lock, so the ValueChanged events it causes return without re-entering
                    // this method.
                    updatePassingUI();
                }
            }


        }

        /// <summary>
        /// Pushes the selected row of temp_passing into the up-downs and rewrites the captions of
        /// the criteria checkboxes in all three regime groups. Rows outside 0–5 are ignored. The
        /// captions use CultureInfo.InvariantCulture, so the separator is always a period. Example:
        /// columns 2 and 3 holding 0.9 and 1.1 give "M within range: 0.9 - 1.1" on any system
        /// locale.
        /// </summary>
        private void updatePassingUI()
        {
            int rangeIndex = cb_CODrange.SelectedIndex;

            if (rangeIndex >= 0 && rangeIndex <= 5)
            {
                // Raising the lock before setting Value keeps each control's ValueChanged from
                // calling passingValueChanged, which would call this method again.
                changeLockPass = true;
                // The index is read from the combo box again rather than from rangeIndex; both are
                // the same value at this point.
                ud_passC.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 0]);
                ud_passCpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 1]);
                ud_passM.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 2]);
                ud_passMpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 3]);
                ud_passIterm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 4]);
                ud_passCOD.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 5]);
                ud_passCODpm.Value = Convert.ToDecimal(temp_passing[cb_CODrange.SelectedIndex, 6]);
                changeLockPass = false;

                // update the criteria labels of the checkboxes
                cb_QCR_daily_A_M.Text = "M within range: " + Convert.ToString(temp_passing[rangeIndex, 2], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 3], CultureInfo.InvariantCulture);
                cb_QCR_daily_A_C.Text = "C within range: " + Convert.ToString(temp_passing[rangeIndex, 0], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 1], CultureInfo.InvariantCulture);
                cb_QCR_daily_A_I.Text = "I greater than: " + Convert.ToString(temp_passing[rangeIndex, 4], CultureInfo.InvariantCulture);
                cb_QCR_daily_B_COD.Text = "COD within range: " + Convert.ToString(temp_passing[rangeIndex, 5], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 6], CultureInfo.InvariantCulture);

                cb_QCR_daily_C_M.Text = "M within range: " + Convert.ToString(temp_passing[rangeIndex, 2], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 3], CultureInfo.InvariantCulture);
                cb_QCR_daily_C_C.Text = "C within range: " + Convert.ToString(temp_passing[rangeIndex, 0], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 1], CultureInfo.InvariantCulture);
                cb_QCR_daily_C_I.Text = "I greater than: " + Convert.ToString(temp_passing[rangeIndex, 4], CultureInfo.InvariantCulture);
                cb_QCR_daily_D_COD.Text = "COD within range: " + Convert.ToString(temp_passing[rangeIndex, 5], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 6], CultureInfo.InvariantCulture);

                // The new-sample group repeats the daily captions exactly, because all regimes
                // share the selected range's criteria.
                cb_QCR_NS_A_M.Text = "M within range: " + Convert.ToString(temp_passing[rangeIndex, 2], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 3], CultureInfo.InvariantCulture);
                cb_QCR_NS_A_C.Text = "C within range: " + Convert.ToString(temp_passing[rangeIndex, 0], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 1], CultureInfo.InvariantCulture);
                cb_QCR_NS_A_I.Text = "I greater than: " + Convert.ToString(temp_passing[rangeIndex, 4], CultureInfo.InvariantCulture);
                cb_QCR_NS_B_COD.Text = "COD within range: " + Convert.ToString(temp_passing[rangeIndex, 5], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 6], CultureInfo.InvariantCulture);

                cb_QCR_NS_C_M.Text = "M within range: " + Convert.ToString(temp_passing[rangeIndex, 2], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 3], CultureInfo.InvariantCulture);
                cb_QCR_NS_C_C.Text = "C within range: " + Convert.ToString(temp_passing[rangeIndex, 0], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 1], CultureInfo.InvariantCulture);
                cb_QCR_NS_C_I.Text = "I greater than: " + Convert.ToString(temp_passing[rangeIndex, 4], CultureInfo.InvariantCulture);
                cb_QCR_NS_D_COD.Text = "COD within range: " + Convert.ToString(temp_passing[rangeIndex, 5], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 6], CultureInfo.InvariantCulture);


                cb_QCR_QCR_A_COD.Text = "COD within range: " + Convert.ToString(temp_passing[rangeIndex, 5], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 6], CultureInfo.InvariantCulture);

                cb_QCR_QCR_B_M.Text = "M within range: " + Convert.ToString(temp_passing[rangeIndex, 2], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 3], CultureInfo.InvariantCulture);
                cb_QCR_QCR_B_C.Text = "C within range: " + Convert.ToString(temp_passing[rangeIndex, 0], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 1], CultureInfo.InvariantCulture);
                cb_QCR_QCR_B_I.Text = "I greater than: " + Convert.ToString(temp_passing[rangeIndex, 4], CultureInfo.InvariantCulture);

                cb_QCR_QCR_C_COD.Text = "COD within range: " + Convert.ToString(temp_passing[rangeIndex, 5], CultureInfo.InvariantCulture) + " - " + Convert.ToString(temp_passing[rangeIndex, 6], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Each passing-criteria up-down routes here. The lock inside passingValueChanged decides
        /// whether the change is a user edit to be stored or a programmatic load to be ignored.
        /// </summary>
        private void ud_passC_ValueChanged(object sender, EventArgs e)
        {
            passingValueChanged();
        }

        private void ud_passCpm_ValueChanged(object sender, EventArgs e)
        {
            passingValueChanged();
        }

        private void ud_passM_ValueChanged(object sender, EventArgs e)
        {
            passingValueChanged();
        }

        private void ud_passMpm_ValueChanged(object sender, EventArgs e)
        {
            passingValueChanged();
        }

        private void ud_passCOD_ValueChanged(object sender, EventArgs e)
        {
            passingValueChanged();
        }

        private void ud_passCODpm_ValueChanged(object sender, EventArgs e)
        {
            passingValueChanged();
        }

        private void updateCalranges()
        {


        }

        /// <summary>
        /// Close raises the form's closing events; nothing in temp_passing or temp_QCR is written
        /// here.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Preferences_Load(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Stores the checkbox state in temp_checkForUpdates on each toggle.
        /// </summary>
        private void cb_update_CheckedChanged(object sender, EventArgs e)
        {
            temp_checkForUpdates = cb_update.Checked;

        }

        private void groupBox26_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox29_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the whole temp_QCR table from every regime control whenever any one changes.
        /// This is skipped while changeLock is set. Rows: 0 daily, 1 new sample, 2 general QC.
        /// Columns per row: 0 is the A count, 1 the A threshold, 2 the B count, 3 the B threshold,
        /// 4 the C count, 5 the D count, 6–9 the A flags, 10–11 the B flags, 12–15 the C flags, and
        /// 16–17 the D flags. Checkbox states become 1 or 0. Convert.ToInt16 rounds a decimal to
        /// the nearest integer and throws OverflowException outside the Int16 range.
        /// </summary>
        private void updateQCRegime()
        {
            if (!changeLock)
            {
                // daily regime
                temp_QCR[0, 0] = Convert.ToInt16(ud_QCR_daily_A_calNum.Value);
                temp_QCR[0, 1] = Convert.ToInt16(ud_QCR_daily_A_calAnal.Value);
                temp_QCR[0, 2] = Convert.ToInt16(ud_QCR_daily_B_RBnum.Value);
                temp_QCR[0, 3] = Convert.ToInt16(ud_QCR_daily_B_RBanal.Value);
                temp_QCR[0, 4] = Convert.ToInt16(ud_QCR_daily_C_calNum.Value);
                temp_QCR[0, 5] = Convert.ToInt16(ud_QCR_daily_D_RBnum.Value);
                temp_QCR[0, 6] = Convert.ToInt16(cb_QCR_daily_A_err.Checked);
                temp_QCR[0, 7] = Convert.ToInt16(cb_QCR_daily_A_M.Checked);
                temp_QCR[0, 8] = Convert.ToInt16(cb_QCR_daily_A_C.Checked);
                temp_QCR[0, 9] = Convert.ToInt16(cb_QCR_daily_A_I.Checked);
                temp_QCR[0, 10] = Convert.ToInt16(cb_QCR_daily_B_err.Checked);
                temp_QCR[0, 11] = Convert.ToInt16(cb_QCR_daily_B_COD.Checked);
                temp_QCR[0, 12] = Convert.ToInt16(cb_QCR_daily_C_err.Checked);
                temp_QCR[0, 13] = Convert.ToInt16(cb_QCR_daily_C_M.Checked);
                temp_QCR[0, 14] = Convert.ToInt16(cb_QCR_daily_C_C.Checked);
                temp_QCR[0, 15] = Convert.ToInt16(cb_QCR_daily_C_I.Checked);
                temp_QCR[0, 16] = Convert.ToInt16(cb_QCR_daily_D_err.Checked);
                temp_QCR[0, 17] = Convert.ToInt16(cb_QCR_daily_D_COD.Checked);

                // New sample regime
                temp_QCR[1, 0] = Convert.ToInt16(ud_QCR_NS_A_calNum.Value);
                temp_QCR[1, 1] = Convert.ToInt16(ud_QCR_NS_A_calAnal.Value);
                temp_QCR[1, 2] = Convert.ToInt16(ud_QCR_NS_B_RBnum.Value);
                temp_QCR[1, 3] = Convert.ToInt16(ud_QCR_NS_B_RBanal.Value);
                temp_QCR[1, 4] = Convert.ToInt16(ud_QCR_NS_C_calNum.Value);
                temp_QCR[1, 5] = Convert.ToInt16(ud_QCR_NS_D_RBnum.Value);
                temp_QCR[1, 6] = Convert.ToInt16(cb_QCR_NS_A_err.Checked);
                temp_QCR[1, 7] = Convert.ToInt16(cb_QCR_NS_A_M.Checked);
                temp_QCR[1, 8] = Convert.ToInt16(cb_QCR_NS_A_C.Checked);
                temp_QCR[1, 9] = Convert.ToInt16(cb_QCR_NS_A_I.Checked);
                temp_QCR[1, 10] = Convert.ToInt16(cb_QCR_NS_B_err.Checked);
                temp_QCR[1, 11] = Convert.ToInt16(cb_QCR_NS_B_COD.Checked);
                temp_QCR[1, 12] = Convert.ToInt16(cb_QCR_NS_C_err.Checked);
                temp_QCR[1, 13] = Convert.ToInt16(cb_QCR_NS_C_M.Checked);
                temp_QCR[1, 14] = Convert.ToInt16(cb_QCR_NS_C_C.Checked);
                temp_QCR[1, 15] = Convert.ToInt16(cb_QCR_NS_C_I.Checked);
                temp_QCR[1, 16] = Convert.ToInt16(cb_QCR_NS_D_err.Checked);
                temp_QCR[1, 17] = Convert.ToInt16(cb_QCR_NS_D_COD.Checked);

                // general QC regime
                temp_QCR[2, 0] = 0; // ignored
                temp_QCR[2, 1] = 0; // ignored
                temp_QCR[2, 2] = Convert.ToInt16(ud_QCR_QCR_A_RBnum.Value);
                temp_QCR[2, 3] = Convert.ToInt16(ud_QCR_QCR_A_RBanal.Value);
                temp_QCR[2, 4] = Convert.ToInt16(ud_QCR_QCR_B_CalNum.Value);
                temp_QCR[2, 5] = Convert.ToInt16(ud_QCR_QCR_C_RBnum.Value);
                temp_QCR[2, 6] = 0; // ignored
                temp_QCR[2, 7] = 0; // ignored
                temp_QCR[2, 8] = 0; // ignored
                temp_QCR[2, 9] = 0; // ignored
                temp_QCR[2, 10] = Convert.ToInt16(cb_QCR_QCR_A_err.Checked);
                temp_QCR[2, 11] = Convert.ToInt16(cb_QCR_QCR_A_COD.Checked);
                temp_QCR[2, 12] = Convert.ToInt16(cb_QCR_QCR_B_err.Checked);
                temp_QCR[2, 13] = Convert.ToInt16(cb_QCR_QCR_B_M.Checked);
                temp_QCR[2, 14] = Convert.ToInt16(cb_QCR_QCR_B_C.Checked);
                temp_QCR[2, 15] = Convert.ToInt16(cb_QCR_QCR_B_I.Checked);
                temp_QCR[2, 16] = Convert.ToInt16(cb_QCR_QCR_C_err.Checked);
                temp_QCR[2, 17] = Convert.ToInt16(cb_QCR_QCR_C_COD.Checked);
            }
        }

        /// <summary>
        /// Every regime up-down and checkbox handler below funnels here. Because each change
        /// rewrites all three rows, the order of events does not matter.
        /// </summary>
        private void ud_QCR_daily_A_calNum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_daily_A_calAnal_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_daily_B_RBnum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_daily_B_RBanal_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_daily_C_calNum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_daily_D_RBnum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_A_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_A_M_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_A_C_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_A_I_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_B_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_B_COD_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_C_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_C_M_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_C_C_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_C_I_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_D_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_daily_D_COD_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_NS_A_calNum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_NS_A_calAnal_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_NS_B_RBnum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_NS_B_RBanal_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_NS_C_calNum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_NS_D_RBnum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_A_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_A_M_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_A_C_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_A_I_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_B_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_B_COD_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_C_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_C_M_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_C_C_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_C_I_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_D_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_NS_D_COD_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_QCR_A_RBnum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_QCR_A_RBanal_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_QCR_B_CalNum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void ud_QCR_QCR_C_RBnum_ValueChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_QCR_A_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_QCR_A_COD_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_QCR_B_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_QCR_B_M_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_QCR_B_C_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_QCR_B_I_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_QCR_C_err_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        private void cb_QCR_QCR_C_COD_CheckedChanged(object sender, EventArgs e)
        {
            updateQCRegime();
        }

        /// <summary>
        /// returnDefaults runs before updateUItoMatchQC, so the controls are refreshed after the
        /// defaults have been applied. The three reset buttons pass 0, 1 and 2 respectively.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            returnDefaults(0);
            updateUItoMatchQC();
        }

        private void button3_Click_1(object sender, EventArgs e)
        {
            returnDefaults(1);
            updateUItoMatchQC();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            returnDefaults(2);
            updateUItoMatchQC();
        }

        /// <summary>
        /// Column 4 of the selected range comes from ud_passIterm. ud_passItermPm also calls
        /// passingValueChanged, which reads only the seven controls it names.
        /// </summary>
        private void ud_passIterm_ValueChanged(object sender, EventArgs e)
        {
            passingValueChanged();
        }

        private void ud_passItermPm_ValueChanged(object sender, EventArgs e)
        {
            passingValueChanged();
        }

        private void btn_restoreApply_Click(object sender, EventArgs e)
        {

        }
    }
}
