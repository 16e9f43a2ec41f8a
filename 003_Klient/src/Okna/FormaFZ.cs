/*
 * Asks for a supplier's invoice number and issue date in a small modal dialog. The caller reads
 * Result and DataWystawieniaFaktury after ShowDialog. Both keep their defaults, an empty number
 * and today, unless OK is pressed. OK trims the number, drops the time from the date and closes
 * with OK, and an empty number is accepted as it is.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Klient.Klasy;

namespace Klient.Okna
{
    /// <summary>
    /// For a purchase invoice (FZ): the supplier's invoice number and its issue date.
    /// </summary>
    public class FormaFZ : Form
    {
        private readonly TextBox _textBoxNumer = new TextBox();
        private readonly DateTimePicker _dateTimePicker = new DateTimePicker();

        /// <summary>
        /// Stays empty until OK is pressed.
        /// </summary>
        public string Result { get; private set; }
        public DateTime DataWystawieniaFaktury { get; private set; }

        public FormaFZ()
        {
            Text = "Faktura zakupu";
            ClientSize = new Size(240, 180);
            Okno.StanOkna(this);
            Result = string.Empty;
            DataWystawieniaFaktury = DateTime.Today;

            Controls.Add(new Label { Text = "Numer faktury dostawcy:", Bounds = new Rectangle(8, 8, 224, 18) });
            _textBoxNumer.Bounds = new Rectangle(8, 28, 224, 22);
            Controls.Add(new Label { Text = "Data wystawienia:", Bounds = new Rectangle(8, 58, 224, 18) });
            _dateTimePicker.Bounds = new Rectangle(8, 78, 224, 22);
            _dateTimePicker.Format = DateTimePickerFormat.Short;
            Button buttonOk = new Button { Text = "OK", Bounds = new Rectangle(20, 120, 90, 30) };
            buttonOk.Click += buttonOk_Click;
            Button buttonAnuluj = new Button { Text = "Anuluj", Bounds = new Rectangle(130, 120, 90, 30), DialogResult = DialogResult.Cancel };
            Controls.Add(_textBoxNumer);
            Controls.Add(_dateTimePicker);
            Controls.Add(buttonOk);
            Controls.Add(buttonAnuluj);
            // Enter triggers buttonOk_Click, just as a click does.
            AcceptButton = buttonOk;
            CancelButton = buttonAnuluj;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Result = _textBoxNumer.Text.Trim();
            // .Date drops the time of day, so only the calendar date is returned.
            DataWystawieniaFaktury = _dateTimePicker.Value.Date;
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
