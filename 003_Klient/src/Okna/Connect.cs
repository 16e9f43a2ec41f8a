/*
 * A small dialog shown when there is no server connection; it names the server and port from
 * Parametry. Połącz connects through the shared ServerConnection while the busy cursor is shown,
 * then closes the dialog with OK. Anuluj and Escape close it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy;

namespace Klient.Okna
{
    /// <summary>
    /// Asks whether to connect to the server and connects when the user says yes.
    /// </summary>
    public class Connect : Form
    {
        public Connect()
        {
            Text = "Połączenie";
            ClientSize = new Size(240, 140);
            Okno.StanOkna(this);

            Label label = new Label();
            label.Text = "Brak połączenia z serwerem " + Parametry.Serwer + ":" + Parametry.Port + ".\nCzy połączyć?";
            label.Bounds = new Rectangle(8, 10, 224, 60);
            Button buttonTak = new Button();
            buttonTak.Text = "Połącz";
            buttonTak.Bounds = new Rectangle(20, 85, 90, 30);
            buttonTak.Click += buttonTak_Click;
            Button buttonNie = new Button();
            buttonNie.Text = "Anuluj";
            buttonNie.Bounds = new Rectangle(130, 85, 90, 30);
            buttonNie.DialogResult = DialogResult.Cancel;
            Controls.Add(label);
            Controls.Add(buttonTak);
            Controls.Add(buttonNie);
            // Enter triggers Połącz and Escape triggers Anuluj.
            AcceptButton = buttonTak;
            CancelButton = buttonNie;
        }

        private void buttonTak_Click(object sender, EventArgs e)
        {
            Kursor.Pokaz();
            ServerConnection.GetInstance().ConnectToServer();
            Kursor.Ukryj();
            // OK is returned after ConnectToServer returns, whatever the connection's state. If
            // ConnectToServer throws, the cursor is not hidden and no result is set.
            DialogResult = DialogResult.OK;
        }
    }
}
