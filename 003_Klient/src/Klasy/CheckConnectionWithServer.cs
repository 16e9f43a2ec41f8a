/*
 * Makes sure the client is connected to the server before work continues, and reacts to connection
 * messages while it tries. The constructor registers the instance as an observer of the
 * ServerConnection singleton. Do checks the connection; if it is down, Do connects automatically,
 * or shows the Connect window when Parametry.AutoConnect is off. It then rechecks and unregisters,
 * so Update only shows message boxes for events raised between construction and the end of Do.
 */
using Klient.Klasy.Interfaces;
using System.Net.Sockets;
using Klient.Klasy;
using System.Windows.Forms;

namespace Klient.Klasy
{
    public class CheckConnectionWithServer : IWatchingObject
    {
        public CheckConnectionWithServer()
        {
            ServerConnection.GetInstance().AddObserver(this);
        }

        public bool Do()
        {
            bool clientConnectedToServer = false;

            if (!CheckIfClientIsConnectedToServer())
            {
                if (Parametry.AutoConnect)
                    ConnectToServer();
                else
                    AskIfShouldConnectToServer();

                // Rechecked after the attempt, so the returned value reflects whatever the
                // automatic connect or the dialog achieved.
                clientConnectedToServer = CheckIfClientIsConnectedToServer();
            }
            else
            {
                clientConnectedToServer = true;
            }

            ServerConnection.GetInstance().DeleteObserver(this);
            return clientConnectedToServer;
        }

        private bool CheckIfClientIsConnectedToServer()
        {
            return ServerConnection.GetInstance().IsConnected();
        }

        private void AskIfShouldConnectToServer()
        {
            using (Klient.Okna.Connect con = new Klient.Okna.Connect())
            {
                con.ShowDialog();
            }
        }

        private void ConnectToServer()
        {
            ServerConnection.GetInstance().ConnectToServer();
        }

        /// <summary>
        /// Only three messages produce a box; all others are ignored.
        /// </summary>
        public void Update(Message message, object data)
        {
            switch (message)
            {
                case Message.ErrorOccuredWhileConnectingToServer:
                    MessageBox.Show("Nie można połączyć się z serwerem");
                    break;
                case Message.IdentificationSuccessfull:
                    MessageBox.Show("Identyfikacja użytkownika przebiegła pomyślnie");
                    break;
                case Message.IdentificationError:
                    MessageBox.Show("Błąd identyfikacji użytkownika", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    break;
                default:
                    break;
            }
        }
    }
}
