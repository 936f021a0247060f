namespace PeCODPro
{
    partial class multiPointCal
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(multiPointCal));
            this.chrt_1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tb_convCorr = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_convReported = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lbl_Rrange = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_PF = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.dgv_points = new System.Windows.Forms.DataGridView();
            this.dgv_eq = new System.Windows.Forms.DataGridView();
            this.rb_LS = new System.Windows.Forms.RadioButton();
            this.rb_LI = new System.Windows.Forms.RadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chrt_1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_points)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_eq)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chrt_1
            // 
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisX.Title = "COD (mg/L)";
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.Minimum = 0D;
            chartArea1.AxisY.Title = "Correlated Value";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.Name = "ChartArea1";
            this.chrt_1.ChartAreas.Add(chartArea1);
            this.chrt_1.Location = new System.Drawing.Point(12, 12);
            this.chrt_1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chrt_1.Name = "chrt_1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series1.Name = "Series1";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Name = "Series2";
            this.chrt_1.Series.Add(series1);
            this.chrt_1.Series.Add(series2);
            this.chrt_1.Size = new System.Drawing.Size(729, 407);
            this.chrt_1.TabIndex = 0;
            this.chrt_1.Text = "chart1";
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.Name = "Title1";
            title1.Text = "Multi-Point Correlation";
            this.chrt_1.Titles.Add(title1);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tb_convCorr);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.tb_convReported);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Location = new System.Drawing.Point(563, 425);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox4.Size = new System.Drawing.Size(179, 74);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Value Conversion";
            // 
            // tb_convCorr
            // 
            this.tb_convCorr.Location = new System.Drawing.Point(117, 43);
            this.tb_convCorr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_convCorr.Name = "tb_convCorr";
            this.tb_convCorr.Size = new System.Drawing.Size(55, 26);
            this.tb_convCorr.TabIndex = 6;
            this.tb_convCorr.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(92, 20);
            this.label9.TabIndex = 4;
            this.label9.Text = "Correlated:";
            // 
            // tb_convReported
            // 
            this.tb_convReported.Location = new System.Drawing.Point(117, 17);
            this.tb_convReported.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tb_convReported.Name = "tb_convReported";
            this.tb_convReported.Size = new System.Drawing.Size(55, 26);
            this.tb_convReported.TabIndex = 5;
            this.tb_convReported.Text = "100.0";
            this.tb_convReported.TextChanged += new System.EventHandler(this.tb_convReported_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(52, 20);
            this.label10.TabIndex = 0;
            this.label10.Text = "COD:";
            // 
            // lbl_Rrange
            // 
            this.lbl_Rrange.AutoSize = true;
            this.lbl_Rrange.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_Rrange.Location = new System.Drawing.Point(98, 10);
            this.lbl_Rrange.Name = "lbl_Rrange";
            this.lbl_Rrange.Size = new System.Drawing.Size(81, 20);
            this.lbl_Rrange.TabIndex = 10;
            this.lbl_Rrange.Text = "r² < 0.990";
            this.lbl_Rrange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panel1.Controls.Add(this.lbl_PF);
            this.panel1.Controls.Add(this.lbl_Rrange);
            this.panel1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Location = new System.Drawing.Point(563, 550);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(179, 34);
            this.panel1.TabIndex = 11;
            // 
            // lbl_PF
            // 
            this.lbl_PF.AutoSize = true;
            this.lbl_PF.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_PF.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_PF.Location = new System.Drawing.Point(5, 1);
            this.lbl_PF.Name = "lbl_PF";
            this.lbl_PF.Size = new System.Drawing.Size(66, 29);
            this.lbl_PF.TabIndex = 11;
            this.lbl_PF.Text = "FAIL";
            // 
            // dgv_points
            // 
            this.dgv_points.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_points.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_points.Location = new System.Drawing.Point(5, 21);
            this.dgv_points.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgv_points.Name = "dgv_points";
            this.dgv_points.RowTemplate.Height = 24;
            this.dgv_points.Size = new System.Drawing.Size(191, 170);
            this.dgv_points.TabIndex = 1;
            this.dgv_points.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dgv_points.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_points_CellEndEdit);
            this.dgv_points.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_points_CellValidating);
            this.dgv_points.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_points_CellValueChanged);
            this.dgv_points.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgv_points_KeyUp);
            // 
            // dgv_eq
            // 
            this.dgv_eq.AllowUserToAddRows = false;
            this.dgv_eq.AllowUserToDeleteRows = false;
            this.dgv_eq.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_eq.Location = new System.Drawing.Point(5, 54);
            this.dgv_eq.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgv_eq.Name = "dgv_eq";
            this.dgv_eq.ReadOnly = true;
            this.dgv_eq.RowTemplate.Height = 24;
            this.dgv_eq.Size = new System.Drawing.Size(321, 138);
            this.dgv_eq.TabIndex = 4;
            // 
            // rb_LS
            // 
            this.rb_LS.AutoSize = true;
            this.rb_LS.Checked = true;
            this.rb_LS.Location = new System.Drawing.Point(563, 505);
            this.rb_LS.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rb_LS.Name = "rb_LS";
            this.rb_LS.Size = new System.Drawing.Size(163, 24);
            this.rb_LS.TabIndex = 7;
            this.rb_LS.TabStop = true;
            this.rb_LS.Text = "Least Squares Fit";
            this.rb_LS.UseVisualStyleBackColor = true;
            this.rb_LS.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // rb_LI
            // 
            this.rb_LI.AutoSize = true;
            this.rb_LI.Location = new System.Drawing.Point(563, 524);
            this.rb_LI.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rb_LI.Name = "rb_LI";
            this.rb_LI.Size = new System.Drawing.Size(173, 24);
            this.rb_LI.TabIndex = 8;
            this.rb_LI.Text = "Linear Interpolation";
            this.rb_LI.UseVisualStyleBackColor = true;
            this.rb_LI.CheckedChanged += new System.EventHandler(this.rb_LI_CheckedChanged);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(187, 18);
            this.button2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(140, 30);
            this.button2.TabIndex = 3;
            this.button2.Text = "Clear/ Reset All";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgv_points);
            this.groupBox1.Location = new System.Drawing.Point(12, 425);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(205, 197);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.dgv_eq);
            this.groupBox2.Location = new System.Drawing.Point(224, 423);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(333, 198);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Results";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(5, 18);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(140, 30);
            this.button1.TabIndex = 2;
            this.button1.Text = "Update from Data";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(563, 590);
            this.button3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(179, 32);
            this.button3.TabIndex = 9;
            this.button3.Text = "OK";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // multiPointCal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(757, 635);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rb_LI);
            this.Controls.Add(this.rb_LS);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.chrt_1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "multiPointCal";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Multi-Point Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.VisibleChanged += new System.EventHandler(this.multiPointCal_VisibleChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.chrt_1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_points)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_eq)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataVisualization.Charting.Chart chrt_1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox tb_convCorr;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tb_convReported;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lbl_Rrange;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_PF;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridView dgv_points;
        private System.Windows.Forms.DataGridView dgv_eq;
        private System.Windows.Forms.RadioButton rb_LS;
        private System.Windows.Forms.RadioButton rb_LI;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
    }
}
