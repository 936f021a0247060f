namespace PeCODPro
{
    partial class SNForm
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
            this.lbl_info = new System.Windows.Forms.Label();
            this.lbl_MT = new System.Windows.Forms.Label();
            this.lbl_dash = new System.Windows.Forms.Label();
            this.cb_SN1 = new System.Windows.Forms.ComboBox();
            this.cb_SN2 = new System.Windows.Forms.ComboBox();
            this.cb_SN3 = new System.Windows.Forms.ComboBox();
            this.cb_SN4 = new System.Windows.Forms.ComboBox();
            this.cb_SN5 = new System.Windows.Forms.ComboBox();
            this.cb_SN6 = new System.Windows.Forms.ComboBox();
            this.cb_SN7 = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_info
            // 
            this.lbl_info.AutoSize = true;
            this.lbl_info.Location = new System.Drawing.Point(12, 12);
            this.lbl_info.Name = "lbl_info";
            this.lbl_info.Size = new System.Drawing.Size(300, 13);
            this.lbl_info.TabIndex = 0;
            this.lbl_info.Text = "Enter the serial number printed on the detector:";
            // 
            // lbl_MT
            // 
            this.lbl_MT.AutoSize = true;
            this.lbl_MT.Location = new System.Drawing.Point(12, 43);
            this.lbl_MT.Name = "lbl_MT";
            this.lbl_MT.Size = new System.Drawing.Size(29, 13);
            this.lbl_MT.TabIndex = 0;
            this.lbl_MT.Text = "MT-";
            // 
            // lbl_dash
            // 
            this.lbl_dash.AutoSize = true;
            this.lbl_dash.Location = new System.Drawing.Point(187, 43);
            this.lbl_dash.Name = "lbl_dash";
            this.lbl_dash.Size = new System.Drawing.Size(10, 13);
            this.lbl_dash.TabIndex = 0;
            this.lbl_dash.Text = "-";
            // 
            // cb_SN1
            // 
            this.cb_SN1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SN1.Location = new System.Drawing.Point(50, 40);
            this.cb_SN1.Name = "cb_SN1";
            this.cb_SN1.Size = new System.Drawing.Size(40, 21);
            this.cb_SN1.TabIndex = 1;
            // 
            // cb_SN2
            // 
            this.cb_SN2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SN2.Location = new System.Drawing.Point(95, 40);
            this.cb_SN2.Name = "cb_SN2";
            this.cb_SN2.Size = new System.Drawing.Size(40, 21);
            this.cb_SN2.TabIndex = 2;
            // 
            // cb_SN3
            // 
            this.cb_SN3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SN3.Location = new System.Drawing.Point(140, 40);
            this.cb_SN3.Name = "cb_SN3";
            this.cb_SN3.Size = new System.Drawing.Size(40, 21);
            this.cb_SN3.TabIndex = 3;
            // 
            // cb_SN4
            // 
            this.cb_SN4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SN4.Location = new System.Drawing.Point(205, 40);
            this.cb_SN4.Name = "cb_SN4";
            this.cb_SN4.Size = new System.Drawing.Size(40, 21);
            this.cb_SN4.TabIndex = 4;
            // 
            // cb_SN5
            // 
            this.cb_SN5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SN5.Location = new System.Drawing.Point(250, 40);
            this.cb_SN5.Name = "cb_SN5";
            this.cb_SN5.Size = new System.Drawing.Size(40, 21);
            this.cb_SN5.TabIndex = 5;
            // 
            // cb_SN6
            // 
            this.cb_SN6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SN6.Location = new System.Drawing.Point(295, 40);
            this.cb_SN6.Name = "cb_SN6";
            this.cb_SN6.Size = new System.Drawing.Size(40, 21);
            this.cb_SN6.TabIndex = 6;
            // 
            // cb_SN7
            // 
            this.cb_SN7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SN7.Location = new System.Drawing.Point(340, 40);
            this.cb_SN7.Name = "cb_SN7";
            this.cb_SN7.Size = new System.Drawing.Size(40, 21);
            this.cb_SN7.TabIndex = 7;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(224, 80);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.TabIndex = 8;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(305, 80);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.TabIndex = 9;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // SNForm
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(392, 117);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.cb_SN1);
            this.Controls.Add(this.cb_SN2);
            this.Controls.Add(this.cb_SN3);
            this.Controls.Add(this.cb_SN4);
            this.Controls.Add(this.cb_SN5);
            this.Controls.Add(this.cb_SN6);
            this.Controls.Add(this.cb_SN7);
            this.Controls.Add(this.lbl_dash);
            this.Controls.Add(this.lbl_MT);
            this.Controls.Add(this.lbl_info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SNForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Detector Serial Number";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbl_info;
        private System.Windows.Forms.Label lbl_MT;
        private System.Windows.Forms.Label lbl_dash;
        public System.Windows.Forms.ComboBox cb_SN1;
        public System.Windows.Forms.ComboBox cb_SN2;
        public System.Windows.Forms.ComboBox cb_SN3;
        public System.Windows.Forms.ComboBox cb_SN4;
        public System.Windows.Forms.ComboBox cb_SN5;
        public System.Windows.Forms.ComboBox cb_SN6;
        public System.Windows.Forms.ComboBox cb_SN7;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
