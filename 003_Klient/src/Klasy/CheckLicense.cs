/*
 * Constructing an instance immediately sets Program.IsDemo from Program.SerialNumber and
 * Parametry.UnlockCode.
 */
using Microsoft.WindowsCE.Forms;

namespace Klient.Klasy
{
    public class CheckLicense
    {
        public CheckLicense()
        {
            Do();
        }

        private void Do()
        {
            Program.IsDemo = new License().IsDemo(Program.SerialNumber, Parametry.UnlockCode);
        }
    }
}
