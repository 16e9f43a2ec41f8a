namespace Klient.Okna
{
    partial class InputComboBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputComboBox));
            this.pictureBoxKlawiatura = new System.Windows.Forms.PictureBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.label = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // pictureBoxKlawiatura
            // 
            this.pictureBoxKlawiatura.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxKlawiatura.Image")));
            this.pictureBoxKlawiatura.Location = new System.Drawing.Point(97, 271);
            this.pictureBoxKlawiatura.Name = "pictureBoxKlawiatura";
            this.pictureBoxKlawiatura.Size = new System.Drawing.Size(48, 28);
            this.pictureBoxKlawiatura.Click += new System.EventHandler(this.pictureBoxKlawiatura_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.BackColor = System.Drawing.Color.White;
            this.buttonAnuluj.Location = new System.Drawing.Point(14, 268);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(68, 32);
            this.buttonAnuluj.TabIndex = 2;
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.White;
            this.buttonOk.Location = new System.Drawing.Point(160, 268);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(68, 32);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(14, 10);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(212, 42);
            this.label.Text = "label1";
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.comboBox.Location = new System.Drawing.Point(16, 70);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(209, 24);
            this.comboBox.TabIndex = 4;
            // 
            // InputComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.label);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.pictureBoxKlawiatura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputComboBox";
            this.Text = "Form1";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Dokumenty_Closing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBoxKlawiatura;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Button buttonAnuluj;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label label;
        public System.Windows.Forms.ComboBox comboBox;
    }
}
