using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Klient.Okna
{
	public partial class NewMessageBox : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelKomunikat;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonNie;
		private System.Windows.Forms.Button buttonTak;
		private System.Windows.Forms.Button buttonOk;
		
		
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelKomunikat = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonNie = new System.Windows.Forms.Button();
			this.buttonTak = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelKomunikat
			// 
			this.labelKomunikat.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.labelKomunikat.BackColor = System.Drawing.Color.White;
			this.labelKomunikat.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.labelKomunikat.Location = new System.Drawing.Point(5, 5);
			this.labelKomunikat.Name = "labelKomunikat";
			this.labelKomunikat.Size = new System.Drawing.Size(202, 57);
			this.labelKomunikat.Text = "tresc komunikatu";
			this.labelKomunikat.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.buttonNie);
			this.panel1.Controls.Add(this.buttonTak);
			this.panel1.Controls.Add(this.labelKomunikat);
			this.panel1.Controls.Add(this.buttonOk);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(212, 112);
			// 
			// buttonNie
			// 
			this.buttonNie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNie.BackColor = System.Drawing.Color.White;
			this.buttonNie.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.buttonNie.Location = new System.Drawing.Point(110, 67);
			this.buttonNie.Name = "buttonNie";
			this.buttonNie.Size = new System.Drawing.Size(97, 40);
			this.buttonNie.TabIndex = 7;
			this.buttonNie.Text = "NIE";
			this.buttonNie.Click += new System.EventHandler(this.buttonNie_Click);
			this.buttonNie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonNie_KeyPress);
			// 
			// buttonTak
			// 
			this.buttonTak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonTak.BackColor = System.Drawing.Color.White;
			this.buttonTak.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.buttonTak.Location = new System.Drawing.Point(5, 67);
			this.buttonTak.Name = "buttonTak";
			this.buttonTak.Size = new System.Drawing.Size(97, 40);
			this.buttonTak.TabIndex = 6;
			this.buttonTak.Text = "TAK";
			this.buttonTak.Click += new System.EventHandler(this.buttonTak_Click);
			this.buttonTak.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonTak_KeyPress);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.buttonOk.BackColor = System.Drawing.Color.White;
			this.buttonOk.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.buttonOk.Location = new System.Drawing.Point(5, 67);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(202, 40);
			this.buttonOk.TabIndex = 8;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			this.buttonOk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonOk_KeyPress);
			// 
			// NewMessageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.LightGray;
			this.ClientSize = new System.Drawing.Size(218, 118);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewMessageBox";
			this.Text = "NewMessageBox";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.NewMessageBox_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
