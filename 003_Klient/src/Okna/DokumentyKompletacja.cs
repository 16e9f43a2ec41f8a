using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy;

namespace Klient
{
    /// <summary>
    /// Orders to complete: picks an order from the server and starts its completion.
    /// </summary>
    public partial class DokumentyKompletacja : Form
    {
        public DokumentyKompletacja()
        {
            Text = "Kompletacja";
            ClientSize = new Size(240, 320);
            Okno.StanOkna(this);
        }
    }
}
