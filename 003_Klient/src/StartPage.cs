/*
 * Builds a borderless 240x320 splash at the top-left corner of the screen with a fixed title and a
 * status label. As an IWatchingObject it takes startup notices through Update, turns three known
 * messages into status text, and repaints at once.
 */
using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy.Interfaces;
using Message = Klient.Klasy.Message;

namespace Klient
{
    /// <summary>
    /// Splash window shown while the program starts. No message loop runs yet, so it shows itself
    /// and repaints on every notice.
    /// </summary>
    public class StartPage : Form, IWatchingObject
    {
        private readonly Label _labelStatus = new Label();

        public StartPage()
        {
            Text = "Klient";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            ClientSize = new Size(240, 320);
            BackColor = Color.White;

            Label labelTitle = new Label();
            labelTitle.Text = "Uruchamianie programu...";
            labelTitle.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            labelTitle.Bounds = new Rectangle(0, 110, 240, 30);
            _labelStatus.TextAlign = ContentAlignment.MiddleCenter;
            _labelStatus.Bounds = new Rectangle(0, 150, 240, 60);
            Controls.Add(labelTitle);
            Controls.Add(_labelStatus);

            // Refresh paints synchronously, so the splash is drawn before the constructor returns.
            Show();
            Refresh();
        }

        public void Update(Message message, object objectData)
        {
            switch (message)
            {
                case Message.SettingParameters:
                    _labelStatus.Text = "Wczytywanie ustawień";
                    break;
                case Message.TryingConnectToLocalDatabase:
                    _labelStatus.Text = "Łączenie z lokalną bazą danych";
                    break;
                case Message.ErrorOccuredWhileTryingConnectToLocalDatabase:
                    // objectData is appended as text after the message; a null value adds nothing.
                    _labelStatus.Text = "Błąd połączenia z lokalną bazą danych: " + objectData;
                    break;
            }
            Refresh();
        }
    }
}
