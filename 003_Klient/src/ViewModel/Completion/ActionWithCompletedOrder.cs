/*
 * Sends one completion request to the server and records the outcome. After a successful
 * connection check it sends the given Komunikat and reads the reply. It exposes the reply's
 * message text and whether its code marked an error.
 */
using Klient.Klasy;

namespace Klient.ViewModel.Completion
{
    class ActionWithCompletedOrder
    {
        #region Properties
        public bool IsError { get; private set; }
        public string Message { get; private set; }
        #endregion

        #region Constructor
        public ActionWithCompletedOrder()
        {
            IsError = false;
            Message = string.Empty;
        }
        #endregion

        #region Public method
        public void Execute(Komunikat communique)
        {
            // When the server check fails, nothing is sent and the action is an error.
            if (new CheckConnectionWithServer().Do())
            {
                ServerConnection.GetInstance().Send(communique);

                Komunikat replayCommunique = ServerConnection.GetInstance().ReadDataKomunikat();
                string returnCode = replayCommunique.Pole01;
                string returnMessage = replayCommunique.Pole02;

                // Only the exact code "Błąd" sets IsError; the message is copied for any code.
                // IsError is never reset, so a reused instance keeps an earlier error.
                if (returnCode == "Błąd")
                {
                    IsError = true;
                }

                this.Message = returnMessage;
            }
            else
            {
                IsError = true;
                Message = "Nie można połączyć się z serwerem";
            }
        }

        #endregion
    }
}
