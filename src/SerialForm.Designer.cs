namespace PeCODPro
{
    partial class SerialForm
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
            this.rtb_serial = new System.Windows.Forms.RichTextBox();
            this.cb_verbose = new System.Windows.Forms.CheckBox();
            this.btn_clear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rtb_serial
            // 
            this.rtb_serial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb_serial.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtb_serial.Location = new System.Drawing.Point(12, 12);
            this.rtb_serial.Name = "rtb_serial";
            this.rtb_serial.ReadOnly = true;
            this.rtb_serial.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
            this.rtb_serial.Size = new System.Drawing.Size(560, 380);
            this.rtb_serial.TabIndex = 0;
            this.rtb_serial.WordWrap = false;
            // 
            // cb_verbose
            // 
            this.cb_verbose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cb_verbose.AutoSize = true;
            this.cb_verbose.Location = new System.Drawing.Point(12, 406);
            this.cb_verbose.Name = "cb_verbose";
            this.cb_verbose.Size = new System.Drawing.Size(300, 17);
            this.cb_verbose.TabIndex = 1;
            this.cb_verbose.Text = "Verbose (log every line; applies at the next connection)";
            this.cb_verbose.UseVisualStyleBackColor = true;
            // 
            // btn_clear
            // 
            this.btn_clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_clear.Location = new System.Drawing.Point(497, 401);
            this.btn_clear.Name = "btn_clear";
            this.btn_clear.Size = new System.Drawing.Size(75, 25);
            this.btn_clear.TabIndex = 2;
            this.btn_clear.Text = "Clear";
            this.btn_clear.UseVisualStyleBackColor = true;
            this.btn_clear.Click += new System.EventHandler(this.btn_clear_Click);
            // 
            // SerialForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 436);
            this.Controls.Add(this.btn_clear);
            this.Controls.Add(this.cb_verbose);
            this.Controls.Add(this.rtb_serial);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "SerialForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Serial Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SerialForm_FormClosing);
            this.Load += new System.EventHandler(this.SerialForm_Load);
            this.VisibleChanged += new System.EventHandler(this.SerialForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.RichTextBox rtb_serial;
        public System.Windows.Forms.CheckBox cb_verbose;
        private System.Windows.Forms.Button btn_clear;
    }
}
