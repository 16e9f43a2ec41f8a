/*
 * Offers two ways to change the product held by the view model. The price button opens ZmianaCeny
 * on that product and stores its Towar back on OK. The discount button asks for a percentage and
 * scales both prices itself. Either successful path sets DialogResult to OK, which closes this
 * modal form, and GetViewModel then yields the same view model with the updated product.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy;
using Klient.ViewModel;

namespace Klient.Okna
{
    /// <summary>
    /// Lets the user change the product's price either directly or by a percentage discount.
    /// </summary>
    public class SelectMethodOfChangingPrice : Form
    {
        private readonly SelectMethodOfChangingPriceViewModel _viewModel;

        public SelectMethodOfChangingPrice(SelectMethodOfChangingPriceViewModel viewModel)
        {
            _viewModel = viewModel;
            Text = "Zmiana ceny";
            ClientSize = new Size(240, 150);
            Okno.StanOkna(this);

            Button buttonCena = new Button { Text = "Zmień cenę", Bounds = new Rectangle(20, 15, 200, 30) };
            buttonCena.Click += buttonCena_Click;
            Button buttonRabat = new Button { Text = "Udziel rabatu [%]", Bounds = new Rectangle(20, 55, 200, 30) };
            buttonRabat.Click += buttonRabat_Click;
            // DialogResult Cancel on this button, together with CancelButton below, closes the
            // form with Cancel from a click or Escape and leaves the product untouched.
            Button buttonAnuluj = new Button { Text = "Anuluj", Bounds = new Rectangle(20, 95, 200, 30), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { buttonCena, buttonRabat, buttonAnuluj });
            CancelButton = buttonAnuluj;
        }

        public SelectMethodOfChangingPriceViewModel GetViewModel()
        {
            return _viewModel;
        }

        private void buttonCena_Click(object sender, EventArgs e)
        {
            using (ZmianaCeny zmianaCeny = new ZmianaCeny())
            {
                zmianaCeny.Towar = _viewModel.GetProduct();
                if (zmianaCeny.ShowDialog() == DialogResult.OK)
                {
                    _viewModel.SetProduct(zmianaCeny.Towar);
                    // Only an OK from ZmianaCeny ends this form; cancelling that dialog leaves
                    // this form open for another choice.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void buttonRabat_Click(object sender, EventArgs e)
        {
            using (InputBox inputBox = new InputBox("Rabat [%]:", "0"))
            {
                int rabat;
                // Short-circuiting means the parse runs only after OK. Text that is not a whole
                // number, or that lies outside 1..99, is ignored and the form stays open.
                if (inputBox.ShowDialog() == DialogResult.OK && int.TryParse(inputBox.textBox1.Text, out rabat) && rabat > 0 && rabat < 100)
                {
                    Towar product = _viewModel.GetProduct();
                    product.Rabat = rabat;
                    // Each price is scaled from its own old value and rounded to two places. For
                    // example, 19.99 with a 15% discount gives 19.99 * 85 / 100 = 16.9915, stored
                    // as 16.99.
                    product.CenaNetto = Math.Round(product.CenaNetto * (100 - rabat) / 100, 2);
                    product.CenaBrutto = Math.Round(product.CenaBrutto * (100 - rabat) / 100, 2);
                    _viewModel.SetProduct(product);
                    DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
