/*
 * Shows a dialog with a title, an editable combo box filled from a '|'-separated list, an
 * on-screen keyboard toggle and OK and Cancel buttons. The dialog result tells the caller which
 * button closed it, and the caller reads the public comboBox. On OK, typed text that is not in the
 * list is appended to Parametry.ListadoCombo and saved.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using Klient.Klasy;

namespace Klient.Okna
{
    public partial class InputComboBox : Form
    {
        private string[] dArray;
        public InputComboBox(string title, string initialTekst, string combolista)
        {
            InitializeComponent();
            Klient.Klasy.Okno.StanOkna(this);
            label.Text = title;
            
            // Split keeps empty entries, so "A||B" gives three items with an empty one in the
            // middle.
            dArray = combolista.Split('|');
            comboBox.DataSource = dArray;
            comboBox.Text = initialTekst;
        }

        /// <summary>
        /// Turns the soft keyboard off so it does not stay open after the dialog closes, ignoring
        /// any error.
        /// </summary>
        private void Dokumenty_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                inputPanel1.Enabled = false;
            }
            catch { }
        }

        private void pictureBoxKlawiatura_Click(object sender, EventArgs e)
        {
            try
            {
                inputPanel1.Enabled = !inputPanel1.Enabled;
            }
            catch { }
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();            
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
              // The comparison is exact and case-sensitive, so typing "c" when the list holds "C"
              // appends "|c". Empty text saves nothing but still returns OK.
              if (comboBox.Text != string.Empty)
              {
                  bool istnieje = false;
                  foreach (string s in dArray)
                  {
                      if (comboBox.Text == s)
                      {
                          istnieje = true;
                          break;
                      }
                  }
                  if (!istnieje)
                  {
                      Parametry.ListadoCombo += "|" + comboBox.Text;
                      Parametry.SaveParameters();
                  }
              }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }       
         

    }
}
