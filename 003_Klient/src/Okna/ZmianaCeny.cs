/*
 * Lets the user type a new net or gross price for the given Towar, previews both values as they
 * are typed, and writes them back on save. The caller must assign Towar before the form is shown.
 * Load fills in the current prices and clears the input. After that, every edit or radio switch
 * recomputes the preview labels through PoliczCene. The netto radio button decides whether the
 * typed value is net or gross, and the other value is derived from StawkaVAT as a percentage.
 * Zapisz parses, validates, rounds and stores both prices, then closes with OK, while Anuluj
 * closes with Cancel and leaves Towar unchanged.
 */
using System;
using System.Windows.Forms;
using Klient.Klasy;

namespace Klient.Okna
{
    public partial class ZmianaCeny : System.Windows.Forms.Form
    {
        /// <summary>
        /// Item being edited. ZmianaCeny_Load dereferences it, so leaving it null makes loading
        /// throw.
        /// </summary>
        public Towar Towar;
        public ZmianaCeny()
        {
            InitializeComponent();
            Okno.StanOkna(this);
            new Resize().Form(this);
        }

        #region Eventy

        /// <summary>
        /// The input is cleared just before PoliczCene runs, so parsing fails there and both
        /// preview labels start blank.
        /// </summary>
        private void ZmianaCeny_Load(object sender, EventArgs e)
        {
            pictureBoxKlawiatura.Image = Properties.Resources.klawiatura_white;
            label2.Text = Towar.Symbol + "\n" + Towar.Nazwa;
            labelCenaNetto.Text = Towar.CenaNetto.ToString("#0.00");
            labelCenaBrutto.Text = Towar.CenaBrutto.ToString("#0.00");
            textBoxNowaCena.Text = string.Empty;
            PoliczCene();
            Kursor.Ukryj();
        }

        /// <summary>
        /// Turns the soft keyboard off on close. Any error from the input panel is swallowed so it
        /// does not stop the close.
        /// </summary>
        private void ZmianaCeny_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                inputPanel.Enabled = false;
            } catch {}
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonZapisz_Click(object sender, EventArgs e)
        {
            decimal cenaNetto = 0; decimal cenaBrutto = 0;

            // With netto checked, the typed value is net and gross is derived: for 10.00 at
            // StawkaVAT 23, gross = 10.00 * 123 / 100 = 12.30.
            if (radioButtonRodzajCeny.Checked == true)
            {
                try
                {
                    // Empty or invalid text shows a message and keeps the form open.
                    cenaNetto = decimal.Parse(textBoxNowaCena.Text);
                    // decimal.Parse follows the current culture's number format, so the accepted
                    // decimal separator depends on device settings.
                    cenaBrutto = (decimal.Parse(textBoxNowaCena.Text)*(100 + Towar.StawkaVAT))/100;
                }
                catch
                {
                    MessageBox.Show("Nieprawidłwa cen towaru");
                    return;
                }
            }
            else
            {
                try
                {
                    cenaBrutto = decimal.Parse(textBoxNowaCena.Text);
                    // Gross was typed, so net is derived backwards: 12.30 / 123 * 100 = 10.00.
                    cenaNetto = ((decimal.Parse(textBoxNowaCena.Text) / (100 + Towar.StawkaVAT)) * 100);
                }
                catch
                {
                    MessageBox.Show("Nieprawidłwa cen towaru");
                    return;
                }
            }

            try
            {
                // Negative prices take the same message path as parse errors, while zero is
                // accepted.
                if (cenaNetto < 0 || cenaBrutto < 0)
                    throw new Exception();
            }
            catch
            {
                MessageBox.Show("Nieprawidłwa cen towaru");
                return;
            }

            // Math.Round on decimal uses banker's rounding, so 12.345 becomes 12.34 and 12.355
            // becomes 12.36.
            cenaNetto = Math.Round(cenaNetto, 2);
            cenaBrutto = Math.Round(cenaBrutto, 2);
            Towar.CenaNetto  = cenaNetto;
            Towar.CenaBrutto = cenaBrutto;
            // Set only here, so a rejected price does not close the form as saved.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Tapping the keyboard icon toggles the soft input panel, and failures are ignored.
        /// </summary>
        private void pictureBoxKlawiatura_Click(object sender, EventArgs e)
        {
            try
            {
                inputPanel.Enabled = !inputPanel.Enabled;
            } 
            catch { }
        }
        #endregion
        private void textBoxNowaCena_TextChanged(object sender, EventArgs e)
        {
            // An emptied box clears the preview directly instead of going through a failing parse.
            if (textBoxNowaCena.Text == string.Empty)
            {
                labelNowaCenaNetto.Text = string.Empty;
                labelNowaCenaBrutto.Text = string.Empty;
                return;
            }

            PoliczCene(radioButtonRodzajCeny.Checked);
        }

        /// <summary>
        /// Gives the same preview as the parameterless overload, but the caller says whether the
        /// text is net. Any parse failure blanks both labels.
        /// </summary>
        private void PoliczCene(bool czyOdNetto)
        {
            if (czyOdNetto == true)
            {
                try
                {
                    labelNowaCenaNetto.Text = decimal.Parse(textBoxNowaCena.Text).ToString("#0.00");
                    labelNowaCenaBrutto.Text = ((decimal.Parse(textBoxNowaCena.Text) * (100 + Towar.StawkaVAT)) / 100).ToString("#0.00");
                }
                catch
                {
                    labelNowaCenaBrutto.Text = string.Empty;
                    labelNowaCenaNetto.Text = string.Empty;
                }
            }
            else
            {
                try
                {
                    labelNowaCenaBrutto.Text = decimal.Parse(textBoxNowaCena.Text).ToString("#0.00");
                    labelNowaCenaNetto.Text = ((decimal.Parse(textBoxNowaCena.Text) / (100 + Towar.StawkaVAT)) * 100).ToString("#0.00");
                }
                catch
                {
                    labelNowaCenaNetto.Text = string.Empty;
                    labelNowaCenaBrutto.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Reads the mode from the netto radio button itself, which suits callers that have no mode
        /// to pass, such as Load and the radio handler.
        /// </summary>
        private void PoliczCene()
        {
            if (radioButtonRodzajCeny.Checked == true)
            {
                try
                {
                    labelNowaCenaNetto.Text = decimal.Parse(textBoxNowaCena.Text).ToString("#0.00");
                    labelNowaCenaBrutto.Text = ((decimal.Parse(textBoxNowaCena.Text)*(100 + Towar.StawkaVAT))/100).ToString("#0.00");
                }
                catch 
                {
                    labelNowaCenaBrutto.Text = string.Empty;
                    labelNowaCenaNetto.Text = string.Empty;
                }
            }
            else
            {
                try
                {
                    labelNowaCenaBrutto.Text = decimal.Parse(textBoxNowaCena.Text).ToString("#0.00");
                    labelNowaCenaNetto.Text = ((decimal.Parse(textBoxNowaCena.Text)/(100 + Towar.StawkaVAT))*100).ToString("#0.00");
                }
                catch 
                {
                    labelNowaCenaNetto.Text = string.Empty;
                    labelNowaCenaBrutto.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Both radio buttons use this handler. It ignores the sender and reads only the netto
        /// button's state.
        /// </summary>
        private void radioButtonRodzajCeny_CheckedChanged(object sender, EventArgs e)
        {
            PoliczCene();
        }

    }
}
