/*
 * Dialog that asks for an IP address in a masked box and warns while typing when the address
 * already appears in Program.TabelaBannedIP. On OK it accepts the address only if it is empty or
 * can be parsed by IPAddress.Parse, and the caller reads maskedTextBoxIp.Text after
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net;

namespace PriraTro
{
    public partial class InputBoxIP : Form
    {
        public int nr=0;
        public InputBoxIP()
        {
            InitializeComponent();
        }
       public InputBoxIP(string tytul, string tekst,string domyslnaWartosc)
        {
            InitializeComponent();
            Text = tytul;
            label1.Text = tekst;
            maskedTextBoxIp.Text=domyslnaWartosc;
        }

        private void InputBox_Load(object sender, EventArgs e)
        {
            maskedTextBoxIp.Focus();
            // Subscribing here rather than in the constructor means the default value set there
            // does not trigger the lookup.
            maskedTextBoxIp.TextChanged += new EventHandler(maskedTextBoxIp_TextChanged);
        }

        void maskedTextBoxIp_TextChanged(object sender, EventArgs e)
        {
            errorProvider2.Clear();
            if (maskedTextBoxIp.Text.Equals(String.Empty)){
                return;
            }
            // The filter compares the ip column with the text as shown, mask dots included.
            if (Program.TabelaBannedIP.Select("ip='" + maskedTextBoxIp.Text + "'", "").Length > 0)
            {
                errorProvider2.SetError(maskedTextBoxIp, "Adres IP jest już przypisany do innego urządzenia");
                return;
            }
            errorProvider2.SetError(maskedTextBoxIp,"");
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // An empty box is accepted without parsing, and the banned-address warning does not
            // block OK.
            if (maskedTextBoxIp.Text != String.Empty)
            {
                IPAddress adres;
                try
                {
                    adres = IPAddress.Parse(maskedTextBoxIp.Text.Trim());
                }
                catch
                {
                    MessageBox.Show("Niepoprawny adres IP");
                    return;
                }

            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
           Close();
        }

        private void maskedTextBoxIp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) is marked handled and treated as a click on OK.
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                buttonOk_Click(null, null);
            }
        }
    }
}
