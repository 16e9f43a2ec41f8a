using System.Windows.Forms;


namespace Klient.Klasy
{
    /// <summary>
    /// Klasa udostepniajaca funkcje do przelaczania postaci kursora.
    /// </summary>
    public static class Kursor
    {
        /// <summary>
        /// Ustawia postac kursora na oczekiwanie (zegar).
        /// </summary>
        public static void Pokaz()
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
        }

        /// <summary>
        /// Ustawia postac kursora na standardowa
        /// </summary>
        public static void Ukryj()
        {
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }
    }
}
