/*
 * A small fixed dialog with a caption, one text field, OK and Cancel buttons, and a keyboard
 * picture that toggles the device's soft input panel. The constructor fills in the caption and the
 * initial text. textBox1 is public so the entered value can be read once the dialog has closed,
 * and DialogResult tells which button closed it.
 */
using Klient.Klasy;

namespace Klient.Okna
{
    using System;
    using System.Windows.Forms;

    //*************************************************************************    
    public class InputBox : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBoxKlawiatura;
        /// <summary>
        /// It is never added to Controls; its Enabled flag alone shows or hides the system input
        /// panel.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private Button buttonAnuluj;
        private Button buttonOk;
        private Label label1;
        public TextBox textBox1;
        //*************************************************************************
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
            this.pictureBoxKlawiatura = new System.Windows.Forms.PictureBox();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // pictureBoxKlawiatura
            // 
            this.pictureBoxKlawiatura.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxKlawiatura.Image")));
            this.pictureBoxKlawiatura.Location = new System.Drawing.Point(96, 100);
            this.pictureBoxKlawiatura.Name = "pictureBoxKlawiatura";
            this.pictureBoxKlawiatura.Size = new System.Drawing.Size(48, 28);
            this.pictureBoxKlawiatura.Click += new System.EventHandler(this.pictureBoxKlawiatura_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.BackColor = System.Drawing.Color.White;
            this.buttonAnuluj.Location = new System.Drawing.Point(13, 97);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(68, 32);
            this.buttonAnuluj.TabIndex = 2;
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.White;
            this.buttonOk.Location = new System.Drawing.Point(159, 97);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(68, 32);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(212, 42);
            this.label1.Text = "label1";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(14, 58);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(212, 23);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "textBox1";
            // 
            // InputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(240, 140);
            this.ControlBox = false;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.pictureBoxKlawiatura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.Text = "Form1";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Dokumenty_Closing);
            this.ResumeLayout(false);
        }
        //*************************************************************************
        public InputBox(string label, string initialTekst)
        {
            // Set after InitializeComponent so they replace the designer placeholders "label1" and
            // "textBox1".
            this.InitializeComponent();
            Okno.StanOkna(this);
            this.label1.Text = label;
            this.textBox1.Text = initialTekst;
        }
      
        //*************************************************************************
        private void Dokumenty_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            // Turns the input panel off whenever the dialog closes, whichever button closed it;
            // any exception from the panel is ignored.
            try
            {
                this.inputPanel.Enabled = false;
            }
            catch
            {
            }
        }
        
        //**********************************************************************
        private void pictureBoxKlawiatura_Click(object sender, EventArgs e)
        {
            try { this.inputPanel.Enabled = !this.inputPanel.Enabled; }
            catch {; }
        }
        //**********************************************************************
        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that it holds the button that ended the dialog.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        //**********************************************************************
        private void buttonOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
