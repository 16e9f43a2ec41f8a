/*
 * Creates the local SQL Server Compact database file on first start and builds its three tables in
 * it. The constructor copies the shared connection and builds the file path from Program fields,
 * so Program.ApplicationPath and Program.ConnectionCE must both be set before a Database is
 * constructed; InitDatabase sets the connection just before it does so. Create does nothing when
 * the file already exists, so any file found there is treated as ready, whatever tables it holds.
 */
namespace Klient.BazaDanych
{
    using Klient.Klasy;

    //**********************************************************************                                
    public class Database
    {
        /// <summary>
        /// Copied from Program.ConnectionCE at construction, so a later replacement of that field
        /// is not seen by this instance.
        /// </summary>
        private System.Data.SqlServerCe.SqlCeConnection _sqlConnection;
        private string _fileName;

        //*************************************************************************
        public Database()
        {
            this._sqlConnection = Program.ConnectionCE;
            this._fileName = Program.ApplicationPath + "\\mgtol.sdf";
        }
        //*************************************************************************
        public bool Create()
        {
            bool result = true;

            // When the file exists, result stays true and no tables are checked.
            if (System.IO.File.Exists(this._fileName) == false)
            {
                try
                {
                    System.Data.SqlServerCe.SqlCeEngine engine = new System.Data.SqlServerCe.SqlCeEngine(this._sqlConnection.ConnectionString);
                    engine.CreateDatabase();

                    // Opened before the three create statements and closed after them, so the
                    // connection is left closed on both the success path and the failure path.
                    this._sqlConnection.Open();

                    new ExecuteSqlCommand().ExecuteNonQuery(TOWARY);
                    new ExecuteSqlCommand().ExecuteNonQuery(DOKUMENTY);
                    new ExecuteSqlCommand().ExecuteNonQuery(POZYCJE);

                    this._sqlConnection.Close();
                }
                catch (System.Exception ex)
                {
                    _sqlConnection.Close();
                    System.Windows.Forms.MessageBox.Show("Nie powiodło się utworzenie pliku bazy danych.\n" + ex.Message, "Błąd",
 System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    // A half-built file would make the next start skip creation, so it is deleted;
                    // a failing delete is ignored and false is still returned.
                    try
                    {
                        System.IO.File.Delete(_fileName);
                    }
                    catch
                    {                        
                    }
                    result = false;
                }
            }
            return result;
        }

        public static string DOKUMENTY = "create table dokumenty (id_dokumentu int IDENTITY(1,1), numer nvarchar (30) not null, typ nvarchar (3), data datetime, typ_subiekta int,kompletacja bit,id_kontrahenta int,nazwa_kontrahenta nvarchar (255),adres_kontrahenta nvarchar (50),miejscowosc_kontrahenta nvarchar (50),kod_kontrahenta nvarchar (20),nazwapelna_kontrahenta nvarchar (100),nip_kontrahenta nvarchar (20),magazyn_id int,magazyn_nazwa nvarchar (40),destinationWarehouseId int,domyslna_cena_nazwa nvarchar (50),domyslna_cena_id int,numer_obcy nvarchar (50), podtytul nvarchar(40),odbiorcaId int,kategoriaId int,uwagi nvarchar(500),datawystawcy datetime,nr int)";

        /// <summary>
        /// Barcode is the primary key, so two goods with the same barcode cannot both be stored.
        /// </summary>
        public static string TOWARY = "create table towary (id_towar bigint IDENTITY(1,1),barcode nvarchar (30) not null, nazwa nvarchar (60), stan money, cenan money, cenab money, symbol nvarchar (30),opis nvarchar (30),nowy bit,constraint PK__towary primary key(barcode))";
        private static string POZYCJE = "create table pozycje (id_pozycje int IDENTITY(1,1), id_dokumentu int, barcode nvarchar (30), productId int,nazwa nvarchar (60), cenan money, cenab money, ilosc money, lp int,ilosckompletacja money,pole01 nvarchar(30),pole02 nvarchar(30),symbol nvarchar (30),data datetime, id_kompl int,magazinState int,measurmentUnitOnDoc nvarchar (30), rabat int)";
    }
}
