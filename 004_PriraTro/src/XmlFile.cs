/*
 * Loads and saves DataTables as XML files, using a given file name or, when that name is empty,
 * asking the user through a Windows Forms file dialog. Neither method throws on read or write
 * failures: loading returns null and saving returns false. A cancelled dialog or an empty chosen
 * name gives the same results. Saving always writes the schema along with the data, so a file
 * saved here can be read back into a new, empty DataTable.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace PriraTro
{
    public class XmlFile
    {
        /// <summary>
        /// Metoda zwraca DataTable wczytany z pliku XML
        /// </summary>
        /// <returns></returns>
        public DataTable LoadDataTableFromXML(string nazwaPliku)
        {
            DataTable dataTableFromLoad = new DataTable();
            DataTable dataTableToReturn = new DataTable();

            //jeżeli użytkownik wskazał nazwę pliku, to próba wczutania pliku o wskazanej nazwie
            if (nazwaPliku != string.Empty)
            {
                try
                {
                    dataTableFromLoad.ReadXml(nazwaPliku);
                    return dataTableFromLoad;
                }
                catch
                {
                    return null;
                }
            }

            // ShowDialog is modal, and Windows Forms dialogs need an STA thread, so this path must
            // run on the UI thread.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Plik XML (*.xml)|*.xml|Dowolny plik (*.*)|*.*";
            // FilterIndex is one-based, so 1 preselects the *.xml filter.
            openFileDialog.FilterIndex = 1;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            dataTableToReturn = new DataTable();

            if (openFileDialog.FileName.Equals(string.Empty))
            {
                return null;
            }

            try
            {
                dataTableFromLoad.ReadXml(openFileDialog.FileName);
                dataTableToReturn = dataTableFromLoad;
            }
            catch
            {
                return null;
            }

            return dataTableToReturn;
        }

        /// <summary>
        /// Metoda zwraca wartość logiczną czy udało się zapisać danell jako plik XML
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public bool SaveDataTableAsXML(DataTable dataTable, string nazwaPliku)
        {
            //jeżeli użytkonwik wskazał nazwę pliku, to próba zapisu do wskazanego pliku
            if (nazwaPliku != string.Empty)
            {
                try
                {
                    // The given name is used as it stands, with no extension added. The dialog
                    // path instead appends .xml when the user types none.
                    dataTable.WriteXml(nazwaPliku, XmlWriteMode.WriteSchema);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Plik XML (*.xml)|*.xml|Dowolny plik (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.DefaultExt = "xml";
            saveFileDialog.AddExtension = true;

            // Cancelling the dialog returns false, the same value as a failed write, so callers
            // cannot tell the two apart.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            bool flgCzyZapisano = false;

            if (saveFileDialog.FileName.Equals(string.Empty))
            {
                return false;
            }

            try
            {
                // A write error is swallowed by the empty catch and leaves flgCzyZapisano false.
                dataTable.WriteXml(saveFileDialog.FileName, XmlWriteMode.WriteSchema);
                flgCzyZapisano = true;
            }
            catch
            {
            }

            return flgCzyZapisano;
        }
    }
}
