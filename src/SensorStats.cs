/*
 * A Windows Forms dialog for editing a working copy of the sensor list held in
 * mainWindow.loadedSensorData. The constructor copies each entry and the current sensor into
 * tempSensorData, field by field. Adding, deleting, clearing and loading from CSV change only that
 * copy. OK writes the copy back and closes, while Cancel just closes. After each list change,
 * refreshDGV rebuilds the grid and combo box from the copy, and updateCurrentSensor copies the
 * matching entry into currentSensor and rewrites the labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace PeCODPro
{
	/// <summary>
	/// Class to facilitate manipulation of sensor data.
	/// </summary>
	public class SensorStats : Form
	{
		private IContainer components;
		private DataGridView dgv_sensorList;
		private Button btn_addNew;
		private Button button2;
		private ComboBox cb_sensorList;
		private Label lbl_currentSensor;
		private Label label2;
		private BindingSource bindingSource1;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Button button3;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn Column3;
		private DataGridViewTextBoxColumn Column2;
		private DataGridViewTextBoxColumn Column4;
		private Label lbl_currentNumbers;
		private Label lbl_currentDate;
		private Button button4;
		private Button button6;
		private Button button5;
		private Label label5;
		private NumericUpDown nud_newSerial;
		private GroupBox groupBox3;
		private SaveFileDialog sfd_sensor;
		private GroupBox groupBox4;
		private Button button7;
		private Button button1;
		private OpenFileDialog ofd_sensor;
		private Button btn_saveAndExit;
		private Button btn_closeAndCancel;

		/// <summary>
		/// Working copy of the sensor data; only btn_saveAndExit_Click pushes it back to
		/// mainWindow.loadedSensorData, so closing any other way discards every edit.
		/// </summary>
		private SensorDataList tempSensorData = new SensorDataList();

		public SensorStats()
		{
			InitializeComponent();

			// A new list of new SensorData objects, so adding, removing or editing entries here
			// leaves the main window's list untouched.
			tempSensorData.sensorList = new List<SensorData>();

			foreach (SensorData s in mainWindow.loadedSensorData.sensorList)
			{
				tempSensorData.sensorList.Add(new SensorData() { analysisNum = s.analysisNum, calNum = s.calNum, serialNum = s.serialNum, startDate = s.startDate });
			}

			// currentSensor is a separate object because updateCurrentSensor writes into its
			// fields; sharing it would change the main window's current sensor before OK.
			tempSensorData.currentSensor = new SensorData() { analysisNum = mainWindow.loadedSensorData.currentSensor.analysisNum, calNum = mainWindow.loadedSensorData.currentSensor.calNum, serialNum = mainWindow.loadedSensorData.currentSensor.serialNum, startDate = mainWindow.loadedSensorData.currentSensor.startDate };
			
			refreshDGV();
			updateCurrentSensor(tempSensorData.currentSensor.serialNum.ToString());

		}

		private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}
		private void dataGridView1_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
		{
		}
		private void btn_addNew_Click(object sender, EventArgs e)
		{
			bool exists = false;
			foreach (SensorData li in tempSensorData.sensorList)
			{
				// serialNum is compared with the decimal Value; nud_newSerial allows whole numbers
				// from 0 to 99999, so this is an exact match.
				if (li.serialNum == nud_newSerial.Value) 
				{
					exists = true;
}
}

if (exists)
	{
				MessageBox.Show("Sensor #: " + Convert.ToString(nud_newSerial.Value, CultureInfo.InvariantCulture) + " already exists!\nPlease check the sensor number.", "Error");
return;
}

				// startDate is year-month-day without zero padding, so month 3 and day 7 end in
				// "-3-7"; updateCurrentSensor splits on '-' and parses this form back.
				tempSensorData.sensorList.Add(new SensorData()
				{
					serialNum = Convert.ToInt32(nud_newSerial.Value, CultureInfo.InvariantCulture),
					analysisNum = 0,
					calNum = 0,
					startDate = DateTime.Now.Year.ToString(CultureInfo.InvariantCulture) + "-" + DateTime.Now.Month.ToString(CultureInfo.InvariantCulture) + "-" + DateTime.Now.Day.ToString(CultureInfo.InvariantCulture)
				});
				refreshDGV();
				// The new entry becomes current through its serial text, which matches the plain
				// digits Convert.ToString gives for li.serialNum.
				updateCurrentSensor(Convert.ToString(nud_newSerial.Value, CultureInfo.InvariantCulture));

		}

		/// <summary>
		/// "none" resets currentSensor to serial -1 with zero counts and an empty date. Any other
		/// string is matched against each entry's serial text, and the first match is copied in. If
		/// nothing matches, currentSensor and the labels stay as they were.
		/// </summary>
		private void updateCurrentSensor(string number)
		{
			try
			{
				if (number == "none")
				{
					tempSensorData.currentSensor.serialNum = -1;
					tempSensorData.currentSensor.analysisNum = 0;
					tempSensorData.currentSensor.calNum = 0;
					tempSensorData.currentSensor.startDate = "";
					lbl_currentSensor.Text = @"Current Sensor: NONE";
					lbl_currentNumbers.Text = @"Analyses: | Calibrations: ";
					lbl_currentDate.Text = @"Start Date: (N/A) days ago)";
				}
				else 
				{
					DateTime dt = DateTime.Now;
					foreach (SensorData li in tempSensorData.sensorList)
					{
						if (Convert.ToString(li.serialNum) == number)
						{
							tempSensorData.currentSensor.serialNum = li.serialNum;
							tempSensorData.currentSensor.analysisNum = li.analysisNum;
							tempSensorData.currentSensor.calNum = li.calNum;
							tempSensorData.currentSensor.startDate = li.startDate;
							// The fields are already copied at this point, so if parsing fails
							// below, currentSensor is updated but the labels are not.
							string[] split = li.startDate.Split('-');
							// startDate needs at least three '-'-separated integers that form a
							// valid date; otherwise Convert or the DateTime constructor throws,
							// and the catch reports it.
							DateTime dtStart = new DateTime(Convert.ToInt32(split[0], CultureInfo.InvariantCulture), Convert.ToInt32(split[1], CultureInfo.InvariantCulture), Convert.ToInt32(split[2], CultureInfo.InvariantCulture));
							lbl_currentSensor.Text = @"Current Sensor: " + li.serialNum.ToString();
							lbl_currentNumbers.Text = @"Analyses: " + li.analysisNum.ToString() + @" | Calibrations: " + li.calNum.ToString();
							// TotalDays is fractional because dt includes the time of day;
							// Convert.ToInt16 rounds to nearest, so 2.6 days shows as 3. More than
							// 32767 days throws OverflowException, which the catch below handles.
							lbl_currentDate.Text = @"Start Date: " + li.startDate + @" (" + Convert.ToInt16((dt - dtStart).TotalDays, CultureInfo.InvariantCulture).ToString() + @" days ago)";
							break;
						}
					}
				}
			}
			catch (Exception)
			{

				MessageBox.Show(@"Error updating current sensor.", "Error");
			}
		}

		private void refreshDGV()
		{
			// Both controls are refilled in list order, so grid row i and combo item i describe
			// the same entry.
			dgv_sensorList.Rows.Clear();
			cb_sensorList.Items.Clear();
			if (tempSensorData.sensorList.Count >= 1)
			{
				foreach (SensorData li in tempSensorData.sensorList)
				{
					dgv_sensorList.Rows.Add(li.serialNum.ToString(CultureInfo.InvariantCulture), li.analysisNum.ToString(CultureInfo.InvariantCulture), li.calNum.ToString(CultureInfo.InvariantCulture), li.startDate.ToString(CultureInfo.InvariantCulture));
					cb_sensorList.Items.Add(Convert.ToString(li.serialNum));
				}
			}
			// On an empty list, setting index 0 throws; swallowing it leaves the combo with no
			// selection. Selecting here does not make that entry current.
			try
			{
				cb_sensorList.SelectedIndex = 0;
			}
			catch
			{
				// ignored
			}
		}
		private void button2_Click(object sender, EventArgs e)
		{
			if (cb_sensorList.SelectedItem != null)
			{
				updateCurrentSensor(cb_sensorList.SelectedItem.ToString());
				}
			else 
			{
				MessageBox.Show(@"No sensor selected!", "Error");
}
}

private void button4_Click(object sender, EventArgs e)
		{
			bool deleted = false;
			bool currentWasDeleted = false;
			if (cb_sensorList.SelectedItem != null)
			{
				// The loop runs backwards so RemoveAt(i) shifts only entries already visited.
				// Every entry with the selected serial is removed, including duplicates.
				for (int i = tempSensorData.sensorList.Count() - 1; i >= 0; i--)
				{
					if (cb_sensorList.SelectedItem.ToString() == tempSensorData.sensorList[i].serialNum.ToString())
					{
						// If the removed serial is the current one, the current sensor is reset to
						// "none" (serial -1) after the refresh.
						if (cb_sensorList.SelectedItem.ToString() == tempSensorData.currentSensor.serialNum.ToString())
						{
							currentWasDeleted = true;
						}
						tempSensorData.sensorList.RemoveAt(i);
						deleted = true;
					}
				}
				if (deleted)
				{
					refreshDGV();
					if (currentWasDeleted == true)
					{
						updateCurrentSensor("none");
						MessageBox.Show("Current sensor deleted!\nPlease make an existing sensor current, or add a new sensor before operating PeCOD.", "Curret Sensor Deleted");
	}
				}
				}
			else 
			{
				MessageBox.Show(@"No sensor selected!", "Error");
}
}

private void button6_Click(object sender, EventArgs e)
		{
			try
			{
				// The CSV is built from the grid, not the list. The header row, "Sensor
				// Serial,Analyses,Calibrations,Start Date,", ends with a comma, like every data
				// row. The loaders skip a row by its first field, "Sensor Serial".
				string csvText = "";

				foreach (DataGridViewColumn c in dgv_sensorList.Columns) 
				{
					csvText += c.HeaderText + ",";
				}

				csvText = csvText + "\r\n";

				foreach (DataGridViewRow row in dgv_sensorList.Rows)
				{
					foreach (DataGridViewCell cell in row.Cells)
					{
						if (cell.Value != null) // I had to add this to prevent GUI crashes when saving empty rows.
						{
							// Trailing commas are trimmed and inner ones become ';', so each value
							// stays one field. Null cells are skipped entirely, which shifts later
							// fields left.
							csvText += cell.Value.ToString().TrimEnd(',').Replace(",", ";") + ",";
						}
					}
					csvText = csvText + "\r\n";

				}

				if (sfd_sensor.ShowDialog() == DialogResult.OK && sfd_sensor.FileName.Length > 0)
				{
					File.WriteAllText(sfd_sensor.FileName, csvText);
				}
			}
			catch
			{
				MessageBox.Show(@"Error Formatting CSV");
			}
		}

		private void button5_Click(object sender, EventArgs e)
		{
			try
			{
				dgv_sensorList.SelectAll();
				// GetClipboardContent copies only selected cells, which is why SelectAll comes
				// first; true keeps the data on the clipboard after the application exits.
				Clipboard.SetDataObject(dgv_sensorList.GetClipboardContent(), true);
			}
			catch
			{
				//Ignore
			}
		}
		private void button3_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Warning, this will delete existing sensor data.\nThis operation is irreversible.\n\nPress Yes to delete all sensor data.\nPress No to cancel.", @"Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Only the working copy is emptied; the main window's list changes only on OK.
				tempSensorData.sensorList.Clear();
				refreshDGV();
				updateCurrentSensor("none");
				refreshDGV();
			}
		}
		// Overwrite File
		private void button1_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Warning, this will delete existing sensor data.\nThis operation is irreversible.\n\nPress Yes to delete all sensor data.\nPress No to cancel.", @"Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				try
				{
					if (ofd_sensor.ShowDialog() == DialogResult.OK && ofd_sensor.FileName.Length > 0)
					{
						// Splitting on '\n' leaves '\r' at the end of each CRLF row. The exported
						// trailing comma puts that '\r' in split[4], so split[3] stays a clean
						// date. Rows without a comma, such as blank lines, are skipped.
						string[] rows = File.ReadAllText(ofd_sensor.FileName).Split('\n');
						// The list is cleared before parsing. A bad row throws out of the loop,
						// leaving the rows read so far and skipping refreshDGV. This path does no
						// duplicate check and does not change currentSensor.
						tempSensorData.sensorList.Clear();
						foreach (var row in rows)
						{
							if (row.Contains(",")) 
							{
								var split = row.Split(',');
								if (split[0] != "Sensor Serial")
								{
									tempSensorData.sensorList.Add(new SensorData()
									{
										serialNum = Convert.ToInt32(split[0], CultureInfo.InvariantCulture),
										analysisNum = Convert.ToInt32(split[1], CultureInfo.InvariantCulture),
										calNum = Convert.ToInt32(split[2], CultureInfo.InvariantCulture),
										startDate = split[3]
									});
								}
							}
							
						}
						refreshDGV();
	}
}
catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
}
}

private void button7_Click(object sender, EventArgs e) // Append File
		{
			try
			{
				if (ofd_sensor.ShowDialog() == DialogResult.OK && ofd_sensor.FileName.Length > 0)
				{
					string[] rows = File.ReadAllText(ofd_sensor.FileName).Split('\n');
					foreach (var row in rows)
					{
						if (row.Contains(",")) 
						{
							var split = row.Split(',');
							if (split[0] != "Sensor Serial")
							{
								bool exists = false;
								foreach (var item in tempSensorData.sensorList)
								{
									// Each serial is checked against the whole list, including
									// rows already appended from this file, so only the first
									// occurrence of a serial is kept.
									if (item.serialNum == Convert.ToInt32(split[0], CultureInfo.InvariantCulture)) 
									{
										exists = true;
									}
								}
								if (!exists)
								{
									tempSensorData.sensorList.Add(new SensorData()
									{
										serialNum = Convert.ToInt32(split[0], CultureInfo.InvariantCulture),
										analysisNum = Convert.ToInt32(split[1], CultureInfo.InvariantCulture),
										calNum = Convert.ToInt32(split[2], CultureInfo.InvariantCulture),
										startDate = split[3]
									});
								}
							}
						}
						
					}
					refreshDGV();
}
}
catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
}

private void btn_saveAndExit_Click(object sender, EventArgs e)
		{
			// The main list is emptied and refilled with new objects, so the two copies stay
			// independent after the form closes.
			mainWindow.loadedSensorData.sensorList.Clear();
			foreach (SensorData li in tempSensorData.sensorList)
			{
				mainWindow.loadedSensorData.sensorList.Add(new SensorData(){
					analysisNum = li.analysisNum,
					calNum = li.calNum,
					serialNum = li.serialNum,
					startDate = li.startDate
				});

			}
			// The current sensor is written back even in the "none" state, with serial -1.
			mainWindow.loadedSensorData.currentSensor = new SensorData() { analysisNum = tempSensorData.currentSensor.analysisNum, calNum = tempSensorData.currentSensor.calNum, serialNum = tempSensorData.currentSensor.serialNum, startDate = tempSensorData.currentSensor.startDate };
			Close();
		}

		private void btn_closeAndCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid is read-only and does not allow user-added rows, so its rows come only from
		/// refreshDGV. The column order (serial, analyses, calibrations, start date) matches both
		/// the Rows.Add arguments and the field order the CSV loaders read.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SensorStats));
			dgv_sensorList = new DataGridView();
			Column1 = new DataGridViewTextBoxColumn();
			Column3 = new DataGridViewTextBoxColumn();
			Column2 = new DataGridViewTextBoxColumn();
			Column4 = new DataGridViewTextBoxColumn();
			btn_addNew = new Button();
			button2 = new Button();
			cb_sensorList = new ComboBox();
			lbl_currentSensor = new Label();
			label2 = new Label();
			bindingSource1 = new BindingSource(components);
			groupBox1 = new GroupBox();
			button6 = new Button();
			button5 = new Button();
			groupBox2 = new GroupBox();
			lbl_currentNumbers = new Label();
			lbl_currentDate = new Label();
			button3 = new Button();
			button4 = new Button();
			label5 = new Label();
			nud_newSerial = new NumericUpDown();
			groupBox3 = new GroupBox();
			sfd_sensor = new SaveFileDialog();
			groupBox4 = new GroupBox();
			button7 = new Button();
			button1 = new Button();
			ofd_sensor = new OpenFileDialog();
			btn_saveAndExit = new Button();
			btn_closeAndCancel = new Button();
			((ISupportInitialize)dgv_sensorList).BeginInit();
			((ISupportInitialize)bindingSource1).BeginInit();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			((ISupportInitialize)nud_newSerial).BeginInit();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			SuspendLayout();
			// 
			// dgv_sensorList
			// 
			dgv_sensorList.AllowUserToAddRows = false;
			dgv_sensorList.AllowUserToDeleteRows = false;
			dgv_sensorList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgv_sensorList.Columns.AddRange(new DataGridViewColumn[] { Column1, Column3, Column2, Column4 });
			dgv_sensorList.Location = new Point(7, 22);
			dgv_sensorList.Margin = new Padding(4);
			dgv_sensorList.Name = "dgv_sensorList";
			dgv_sensorList.ReadOnly = true;
			dgv_sensorList.Size = new Size(707, 142);
			dgv_sensorList.TabIndex = 0;
			dgv_sensorList.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick_1);
			// 
			// Column1
			// 
			Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			Column1.HeaderText = "Sensor Serial";
			Column1.Name = "Column1";
			Column1.ReadOnly = true;
			Column1.Width = 139;
			// 
			// Column3
			// 
			Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			Column3.HeaderText = "Analyses";
			Column3.Name = "Column3";
			Column3.ReadOnly = true;
			Column3.Width = 106;
			// 
			// Column2
			// 
			Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			Column2.HeaderText = "Calibrations";
			Column2.Name = "Column2";
			Column2.ReadOnly = true;
			Column2.Width = 127;
			// 
			// Column4
			// 
			Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			Column4.HeaderText = "Start Date";
			Column4.Name = "Column4";
			Column4.ReadOnly = true;
			// 
			// btn_addNew
			// 
			btn_addNew.Location = new Point(397, 19);
			btn_addNew.Margin = new Padding(4);
			btn_addNew.Name = "btn_addNew";
			btn_addNew.Size = new Size(317, 28);
			btn_addNew.TabIndex = 1;
			btn_addNew.Text = "Add and Make Current";
			btn_addNew.UseVisualStyleBackColor = true;
			btn_addNew.Click += new EventHandler(btn_addNew_Click);
			// 
			// button2
			// 
			button2.Location = new Point(163, 95);
			button2.Margin = new Padding(4);
			button2.Name = "button2";
			button2.Size = new Size(136, 28);
			button2.TabIndex = 2;
			button2.Text = "Make Current";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new EventHandler(button2_Click);
			// 
			// cb_sensorList
			// 
			cb_sensorList.DropDownStyle = ComboBoxStyle.DropDownList;
			cb_sensorList.FormattingEnabled = true;
			cb_sensorList.Location = new Point(32, 95);
			cb_sensorList.Margin = new Padding(4);
			cb_sensorList.Name = "cb_sensorList";
			cb_sensorList.Size = new Size(123, 28);
			cb_sensorList.TabIndex = 3;
			// 
			// lbl_currentSensor
			// 
			lbl_currentSensor.AutoSize = true;
			lbl_currentSensor.Location = new Point(7, 24);
			lbl_currentSensor.Margin = new Padding(4, 0, 4, 0);
			lbl_currentSensor.Name = "lbl_currentSensor";
			lbl_currentSensor.Size = new Size(181, 20);
			lbl_currentSensor.TabIndex = 0;
			lbl_currentSensor.Text = "Current Sensor: NONE";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(4, 74);
			label2.Margin = new Padding(4, 0, 4, 0);
			label2.Name = "label2";
			label2.Size = new Size(127, 20);
			label2.TabIndex = 1;
			label2.Text = "Saved Sensors:";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(button6);
			groupBox1.Controls.Add(button5);
			groupBox1.Controls.Add(dgv_sensorList);
			groupBox1.Location = new Point(12, 207);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(724, 205);
			groupBox1.TabIndex = 4;
			groupBox1.TabStop = false;
			groupBox1.Text = "Sensor Data";
			// 
			// button6
			// 
			button6.Location = new Point(497, 172);
			button6.Margin = new Padding(4);
			button6.Name = "button6";
			button6.Size = new Size(217, 27);
			button6.TabIndex = 4;
			button6.Text = "Save Table As CSV...";
			button6.UseVisualStyleBackColor = true;
			button6.Click += new EventHandler(button6_Click);
			// 
			// button5
			// 
			button5.Location = new Point(272, 172);
			button5.Margin = new Padding(4);
			button5.Name = "button5";
			button5.Size = new Size(217, 27);
			button5.TabIndex = 3;
			button5.Text = "Copy Table to Clipboard";
			button5.UseVisualStyleBackColor = true;
			button5.Click += new EventHandler(button5_Click);
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(lbl_currentNumbers);
			groupBox2.Controls.Add(lbl_currentDate);
			groupBox2.Controls.Add(button3);
			groupBox2.Controls.Add(button4);
			groupBox2.Controls.Add(lbl_currentSensor);
			groupBox2.Controls.Add(label2);
			groupBox2.Controls.Add(button2);
			groupBox2.Controls.Add(cb_sensorList);
			groupBox2.Location = new Point(12, 12);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(724, 130);
			groupBox2.TabIndex = 5;
			groupBox2.TabStop = false;
			groupBox2.Text = "Sensor Selection";
			// 
			// lbl_currentNumbers
			// 
			lbl_currentNumbers.AutoSize = true;
			lbl_currentNumbers.Location = new Point(38, 44);
			lbl_currentNumbers.Margin = new Padding(4, 0, 4, 0);
			lbl_currentNumbers.Name = "lbl_currentNumbers";
			lbl_currentNumbers.Size = new Size(195, 20);
			lbl_currentNumbers.TabIndex = 6;
			lbl_currentNumbers.Text = "Analyses: | Calibrations: ";
			// 
			// lbl_currentDate
			// 
			lbl_currentDate.AutoSize = true;
			lbl_currentDate.Location = new Point(350, 44);
			lbl_currentDate.Margin = new Padding(4, 0, 4, 0);
			lbl_currentDate.Name = "lbl_currentDate";
			lbl_currentDate.Size = new Size(208, 20);
			lbl_currentDate.TabIndex = 5;
			lbl_currentDate.Text = "Start Date: (N/A days ago)";
			// 
			// button3
			// 
			button3.Location = new Point(397, 95);
			button3.Margin = new Padding(4);
			button3.Name = "button3";
			button3.Size = new Size(317, 28);
			button3.TabIndex = 2;
			button3.Text = "Clear All Historical Sensor Data";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new EventHandler(button3_Click);
			// 
			// button4
			// 
			button4.Location = new Point(307, 95);
			button4.Margin = new Padding(4);
			button4.Name = "button4";
			button4.Size = new Size(82, 28);
			button4.TabIndex = 4;
			button4.Text = "Delete";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new EventHandler(button4_Click);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new Point(6, 21);
			label5.Name = "label5";
			label5.Size = new Size(167, 20);
			label5.TabIndex = 7;
			label5.Text = "New Sensor Serial #:";
			// 
			// nud_newSerial
			// 
			nud_newSerial.Location = new Point(179, 19);
			nud_newSerial.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
			nud_newSerial.Name = "nud_newSerial";
			nud_newSerial.Size = new Size(210, 26);
			nud_newSerial.TabIndex = 8;
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(nud_newSerial);
			groupBox3.Controls.Add(label5);
			groupBox3.Controls.Add(btn_addNew);
			groupBox3.Location = new Point(12, 148);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new Size(724, 53);
			groupBox3.TabIndex = 6;
			groupBox3.TabStop = false;
			groupBox3.Text = "Add New Sensor";
			// 
			// sfd_sensor
			// 
			sfd_sensor.DefaultExt = "csv";
			sfd_sensor.Filter = "CSV Files|*.csv|All files|*.*";
			sfd_sensor.Title = "Save Data CSV File As...";
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(button7);
			groupBox4.Controls.Add(button1);
			groupBox4.Location = new Point(12, 418);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new Size(463, 61);
			groupBox4.TabIndex = 7;
			groupBox4.TabStop = false;
			groupBox4.Text = "Load Sensor Data From File";
			// 
			// button7
			// 
			button7.Location = new Point(232, 19);
			button7.Margin = new Padding(4);
			button7.Name = "button7";
			button7.Size = new Size(217, 30);
			button7.TabIndex = 2;
			button7.Text = "Load and Append";
			button7.UseVisualStyleBackColor = true;
			button7.Click += new EventHandler(button7_Click);
			// 
			// button1
			// 
			button1.Location = new Point(7, 19);
			button1.Margin = new Padding(4);
			button1.Name = "button1";
			button1.Size = new Size(217, 30);
			button1.TabIndex = 1;
			button1.Text = "Load and Overwrite";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new EventHandler(button1_Click);
			// 
			// ofd_sensor
			// 
			ofd_sensor.DefaultExt = "csv";
			ofd_sensor.Filter = "CSV Files|*.csv|All files|*.*";
			ofd_sensor.Title = "Load Sensor Data...";
			// 
			// btn_saveAndExit
			// 
			btn_saveAndExit.Location = new Point(528, 437);
			btn_saveAndExit.Margin = new Padding(4);
			btn_saveAndExit.Name = "btn_saveAndExit";
			btn_saveAndExit.Size = new Size(100, 30);
			btn_saveAndExit.TabIndex = 8;
			btn_saveAndExit.Text = "OK";
			btn_saveAndExit.UseVisualStyleBackColor = true;
			btn_saveAndExit.Click += new EventHandler(btn_saveAndExit_Click);
			// 
			// btn_closeAndCancel
			// 
			btn_closeAndCancel.Location = new Point(636, 437);
			btn_closeAndCancel.Margin = new Padding(4);
			btn_closeAndCancel.Name = "btn_closeAndCancel";
			btn_closeAndCancel.Size = new Size(100, 30);
			btn_closeAndCancel.TabIndex = 9;
			btn_closeAndCancel.Text = "Cancel";
			btn_closeAndCancel.UseVisualStyleBackColor = true;
			btn_closeAndCancel.Click += new EventHandler(btn_closeAndCancel_Click);
			// 
			// SensorStats
			// 
			AutoScaleDimensions = new SizeF(9F, 20F);
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(748, 485);
			Controls.Add(btn_closeAndCancel);
			Controls.Add(btn_saveAndExit);
			Controls.Add(groupBox4);
			Controls.Add(groupBox3);
			Controls.Add(groupBox2);
			Controls.Add(groupBox1);
			Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Icon = (Icon)resources.GetObject("$this.Icon");
			Margin = new Padding(4);
			MaximumSize = new Size(766, 525);
			MinimumSize = new Size(766, 525);
			Name = "SensorStats";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Manage Sensors";
			((ISupportInitialize)dgv_sensorList).EndInit();
			((ISupportInitialize)bindingSource1).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((ISupportInitialize)nud_newSerial).EndInit();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox4.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
