/*
 * Answers client commands by reading data from SQL Server and packing each result into a
 * KomunikatClass message that carries a Komenda, an answer type, a reply flag and a DataTable. The
 * class's only state is SqlConnection, taken once at construction, and every public method runs
 * its queries over that one connection. Each method either calls a repository from
 * PriraTro.Database.Repositories or runs a PredefinedSqlQuery text, copies the rows into named
 * columns and returns the message. Most methods expect the connection to be open already, because
 * FillDataTableSQL is the only place that opens it. TowarPobierz chains several queries on the
 * same connection to build one product row with price, VAT and stock.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using PriraTro.Database;
using PriraTro.Database.Repositories;


namespace PriraTro
{
    /// <summary>Składnia do komunikacji z bazą</summary>
    public class SubiektCPU
    {
        /// <summary>
        /// The connection shared by every query in this class; it is reassigned only by
        /// SetSqlConnection.
        /// </summary>
        public SqlConnection SqlConnection;

        /// <summary>Konstruktor</summary>
        public SubiektCPU()
        {
            // Taking the connection here means callers can run any query method right after
            // construction, provided the connection is open.
            SetSqlConnection();
        }

        public void SetSqlConnection()
        {
            // The connection is not created here; it is read from SqlConnecter.Instancja, so
            // calling this again picks up whatever connection that object currently holds.
            SqlConnection = SqlConnecter.Instancja.SqlConnection;
        }
        /// <summary>Wypełnia data table</summary>
        private DataTable FillDataTableSQL(SqlCommand sqlCommand)
        {
            // The table's columns come from the query's result set and not from any RodzajTabeli
            // layout.
            DataTable tabela = new DataTable();
            // Any exception while opening or filling is swallowed, so a failed query gives back an
            // empty table, or the rows filled so far, instead of throwing.
            try
            {
                // Only a Closed connection is opened; other states are left as they are.
                if (SqlConnection.State == ConnectionState.Closed)
                {
                    SqlConnection.Open();
                }
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCommand);
                // Invariant culture keeps string comparisons and formatting in the table the same
                // on every machine.
                tabela.Locale = CultureInfo.InvariantCulture;
                sqlAdapter.Fill(tabela);
            }
            catch
            {
            }
            return tabela;
        }

        /// <summary>
        /// Names the table Komunikat and stores the header and the fields as extended properties;
        /// for pola {"a", "b"} the keys are Pole01 = "a" and Pole02 = "b".
        /// </summary>
        private void GenerujKomunikat(ref DataTable dataTable, RodzajKomunikatu rodzajKomunikatu, Komenda komenda, Odpowiedz wymagaOdpowiedzi, string[] pola)
        {
            dataTable.TableName = "Komunikat";
            // Clearing first matters because the property collection throws on a duplicate key, so
            // a second call on the same table would fail without it.
            dataTable.ExtendedProperties.Clear();
            dataTable.ExtendedProperties.Add("KomunikatTyp", rodzajKomunikatu);
            dataTable.ExtendedProperties.Add("KomunikatKomenda", komenda);
            dataTable.ExtendedProperties.Add("KomunikatWymagaOdpowiedzi", wymagaOdpowiedzi);
            int i = 0;
            int j = 1;
            foreach (string s in pola)
            {
                // The "00" format pads to two digits, so field 1 becomes Pole01 and field 12
                // becomes Pole12; i and j move together, so j is always i + 1.
                dataTable.ExtendedProperties.Add("Pole" + j.ToString("00"), pola[i]);
                i++;
                j++;
            }
        }

        /// <summary>
        /// Returns the same Id/Nazwa layout as ListaMagazynowPobierz, but the rows are only the
        /// warehouses the repository links to the given first name and surname.
        /// </summary>
        public KomunikatClass GetMagazinesAssignedToUser(string userName, string userSurname)
        {
            var repository = new MagazinesAssignedToUser();
            var userMagazines = repository.Get(SqlConnection, userName, userSurname);
            
            // The message shape is built before the loop, so an empty result still returns a table
            // with both columns and no rows.
            var thisKomunikat = InitResponseForListOfMagazinesQuery();
            
            foreach (var magazin in userMagazines)
            {   
                DataRow row = thisKomunikat.Tabela.NewRow();
                row["Id"] = magazin.Id;
                row["Nazwa"] = magazin.Name;
    
                thisKomunikat.Tabela.Rows.Add(row);
            }
            return thisKomunikat;
        }
        
        private KomunikatClass InitResponseForListOfMagazinesQuery()
        {
            // Builds an empty ListaMagazynow answer that needs no reply; rows are added by the
            // caller.
            var komunikat = new KomunikatClass(RodzajTabeli.Pusta)
            {
                KomunikatKomenda = Komenda.ListaMagazynow,
                KomunikatTyp = RodzajKomunikatu.answer,
                KomunikatWymagaOdpowiedzi = Odpowiedz.NIE
            };
            komunikat.Tabela.Columns.Add("Id", typeof(int));
            komunikat.Tabela.Columns.Add("Nazwa", typeof(string));
            return komunikat;
        }
        
        /// <summary>
        /// Only KomunikatKomenda is set here; the answer type and reply flag keep whatever defaults
        /// KomunikatClass gives them.
        /// </summary>
        public KomunikatClass GetDocumentsCategories()
        {
            var repository = new DocumentCategoryRepository(SqlConnection);
            var categories = repository.GetAll();
            
            var categoryRepo = new KomunikatClass(RodzajTabeli.Pusta);
            categoryRepo.KomunikatKomenda = Komenda.GetDocumentsCategories;
            categoryRepo.Tabela.Columns.Add("Id", typeof(int));
            categoryRepo.Tabela.Columns.Add("Nazwa", typeof(string));

            foreach (var category in categories)
            {
                DataRow row = categoryRepo.Tabela.NewRow();
                
                row["Id"] = category.Id;
                row["Nazwa"] = category.Name;
                
                categoryRepo.Tabela.Rows.Add(row);
            }

            return categoryRepo;
        }
        
        
        /// <summary>
        /// Copies each user's Id, Name and Surname into a row; as with the categories, only the
        /// command is set on the message.
        /// </summary>
        public KomunikatClass GetUsers()
        {
            var repository = new UserRepository(SqlConnection);
            var categories = repository.GetAll();
            
            var usersRepo = new KomunikatClass(RodzajTabeli.Pusta);
            usersRepo.KomunikatKomenda = Komenda.GetUsers;
            usersRepo.Tabela.Columns.Add("Id", typeof(int));
            usersRepo.Tabela.Columns.Add("Name", typeof(string));
            usersRepo.Tabela.Columns.Add("Surname", typeof(string));

            foreach (var category in categories)
            {
                DataRow row = usersRepo.Tabela.NewRow();
                
                row["Id"] = category.Id;
                row["Name"] = category.Name;
                row["Surname"] = category.Surname;
                
                usersRepo.Tabela.Rows.Add(row);
            }

            return usersRepo;
        }

        /// <summary>
        /// Lists all warehouses from the predefined query; the connection has to be open already,
        /// because ExecuteReader throws on a closed one.
        /// </summary>
        public KomunikatClass ListaMagazynowPobierz()
        {
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Pusta);
            komunikat.KomunikatKomenda = Komenda.ListaMagazynow;
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.Tabela.Columns.Add("Id", typeof(int));
            komunikat.Tabela.Columns.Add("Nazwa", typeof(string));
            // Each "FROM " in the query text gets the database name and .dbo. in front of the
            // table name, so "FROM sl_Magazyn" with database X becomes "FROM X.dbo.sl_Magazyn";
            // Replace is case-sensitive, so a lowercase "from " is not changed.
            SqlCommand sqlCommand = new SqlCommand(new PredefinedSqlQuery().sql_listamagazynow.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo."), SqlConnection);
            // The using block disposes the command; the reader is closed explicitly below.
            using (sqlCommand)
            {
                SqlDataReader sqlReader;
                sqlReader = sqlCommand.ExecuteReader();
                while (sqlReader.Read())
                {
                    DataRow row = komunikat.Tabela.NewRow();
                    // A NULL or non-int Id throws InvalidCastException, which goes back to the
                    // caller.
                    row["Id"] = (int)sqlReader["Id"];
                    row["Nazwa"] = sqlReader["Nazwa"].ToString();
                    komunikat.Tabela.Rows.Add(row);
                }
                sqlReader.Close();
            }
            return komunikat;
        }

        /// <summary>
        /// Same pattern as the warehouse list, applied to the product groups query.
        /// </summary>
        public KomunikatClass ListaGrupTowarowychPobierz()
        {
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Pusta);
            komunikat.KomunikatKomenda = Komenda.ListaGrupTowarowych;
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.Tabela.Columns.Add("Id", typeof(int));
            komunikat.Tabela.Columns.Add("Nazwa", typeof(string));
            SqlCommand sqlCommand = new SqlCommand(new PredefinedSqlQuery().sql_lista_gruptowarowych.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo."), SqlConnection);
            using (sqlCommand)
            {
                SqlDataReader sqlReader;
                sqlReader = sqlCommand.ExecuteReader();
                while (sqlReader.Read())
                {
                    DataRow row = komunikat.Tabela.NewRow();
                    row["Id"] = (int)sqlReader["Id"];
                    row["Nazwa"] = sqlReader["Nazwa"].ToString();
                    komunikat.Tabela.Rows.Add(row);
                }
                sqlReader.Close();
            }
            return komunikat;
        }

        /// <summary>
        /// Lists the VAT rates, adding a decimal Stawka column to the usual Id and Nazwa.
        /// </summary>
        public KomunikatClass ListaStawekVatPobierz()
        {
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Pusta);
            komunikat.KomunikatKomenda = Komenda.ListaStawekVat;
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.Tabela.Columns.Add("Id", typeof(int));
            komunikat.Tabela.Columns.Add("Nazwa", typeof(string));
            komunikat.Tabela.Columns.Add("Stawka", typeof(decimal));
            SqlCommand sqlCommand = new SqlCommand(new PredefinedSqlQuery().sql_lista_stawek_vat.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo."), SqlConnection);
            using (sqlCommand)
            {
                SqlDataReader sqlReader;
                sqlReader = sqlCommand.ExecuteReader();
                while (sqlReader.Read())
                {
                    DataRow row = komunikat.Tabela.NewRow();
                    // The query returns vat_-prefixed columns, which are mapped here to the
                    // message's plain column names.
                    row["Id"] = (int)sqlReader["vat_Id"];
                    row["Nazwa"] = sqlReader["vat_Nazwa"].ToString();
                    row["Stawka"] = (decimal)sqlReader["vat_Stawka"];
                    komunikat.Tabela.Rows.Add(row);
                }
                sqlReader.Close();
            }
            return komunikat;
        }

        /// <summary>
        /// Price levels come from PriceLevelRepository; the column is named IdCeny, unlike the
        /// other lists, which use Id.
        /// </summary>
        public KomunikatClass ListaWszystkichMozliwychCenPobierz()
        {
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Pusta);
            komunikat.KomunikatKomenda = Komenda.ListaWszystkichMozliwychCen;
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.Tabela.Columns.Add("IdCeny", typeof(int));
            komunikat.Tabela.Columns.Add("Nazwa", typeof(string));
            var priceLevelRepository = new PriceLevelRepository(SqlConnection);
            var priceLevels = priceLevelRepository.GetAll();
            
            foreach (var priceLevel in priceLevels)
            {
                DataRow row = komunikat.Tabela.NewRow();
                row["IdCeny"] = priceLevel.Id;
                row["Nazwa"] = priceLevel.Name;
                komunikat.Tabela.Rows.Add(row);
            }
            return komunikat;
        }

        /// <summary>
        /// Pairs each document type with its default price level.
        /// </summary>
        public KomunikatClass ListaDomyslnychPoziomowCenDlaDokumentow()
        {
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Pusta);
            komunikat.KomunikatKomenda = Komenda.ListaDomyslnychPoziomowCenDlaDokumentow;
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.Tabela.Columns.Add("TypDokumentu", typeof(int));
            // IdCeny is declared as a string column, so the int read below is stored as text, for
            // example 3 becomes "3".
            komunikat.Tabela.Columns.Add("IdCeny", typeof(string));
            SqlCommand sqlCommand = new SqlCommand(new PredefinedSqlQuery().sql_lista_domyslne_poziomy_dla_dokumentow.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo."), SqlConnection);
            using (sqlCommand)
            {
                SqlDataReader sqlReader;
                sqlReader = sqlCommand.ExecuteReader();
                while (sqlReader.Read())
                {
                    DataRow row = komunikat.Tabela.NewRow();
                    row["TypDokumentu"] = (int)sqlReader["TypDokumentu"];
                    row["IdCeny"] = (int)sqlReader["IdCeny"];
                    komunikat.Tabela.Rows.Add(row);
                }
                sqlReader.Close();
            }
            return komunikat;
        }

        /// <summary>
        /// Searches contractors by name and returns symbol, name, full name, tax number and address
        /// columns.
        /// </summary>
        public KomunikatClass ListaKontrahentowWgNazwy(string tekst)
        {
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Pusta);
            komunikat.KomunikatKomenda = Komenda.ListaKontrahentow_wgNazwy;
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.Tabela.Columns.Add("Id", typeof(int));
            komunikat.Tabela.Columns.Add("Symbol", typeof(string));
            komunikat.Tabela.Columns.Add("Nazwa", typeof(string));
            komunikat.Tabela.Columns.Add("Nip", typeof(string));
            komunikat.Tabela.Columns.Add("NazwaPelna", typeof(string));
            komunikat.Tabela.Columns.Add("Kod", typeof(string));
            komunikat.Tabela.Columns.Add("Miejscowosc", typeof(string));
            komunikat.Tabela.Columns.Add("Adres", typeof(string));
            SqlCommand sqlCommand = new SqlCommand(new PredefinedSqlQuery().sql_listakontrahentow_wg_nazwa.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo."), SqlConnection);
            using (sqlCommand)
            {
                // The text is wrapped in percent signs, so "abc" becomes "%abc%" and an empty
                // string becomes "%%".
                sqlCommand.Parameters.AddWithValue("@nazwa", "%" + tekst + "%");
                SqlDataReader sqlReader;
                sqlReader = sqlCommand.ExecuteReader();
                while (sqlReader.Read())
                {
                    DataRow row = komunikat.Tabela.NewRow();
                    // The reader's kh_ and adr_ columns are copied into the message's own column
                    // names; ToString turns a NULL into an empty string.
                    row["Id"] = (int)sqlReader["kh_Id"];
                    row["Nazwa"] = sqlReader["adr_Nazwa"].ToString();
                    row["NazwaPelna"] = sqlReader["adr_NazwaPelna"].ToString();
                    row["Nip"] = sqlReader["adr_NIP"].ToString();
                    row["Symbol"] = sqlReader["kh_Symbol"].ToString();
                    row["Kod"] = sqlReader["adr_Kod"].ToString();
                    row["Miejscowosc"] = sqlReader["adr_Miejscowosc"].ToString();
                    row["Adres"] = sqlReader["adr_Adres"].ToString();
                    komunikat.Tabela.Rows.Add(row);
                }
                sqlReader.Close();
            }
            return komunikat;
        }

        /// <summary>
        /// Finds a single product by barcode, symbol, name or id and always returns a table with
        /// exactly one row; if nothing is found, that row holds the values of a new Towar.
        /// </summary>
        public KomunikatClass TowarPobierz(string szukane, SzukaniaWg szukaj_gdzie, int magazyn, int rodzaj_ceny, int IdKontrahenta)
        {
            Towar towar = new Towar();
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Towar);
            komunikat.ValueString = szukane;
            SqlCommand sqlCommand = new SqlCommand("", SqlConnection);
            // Set only when the warehouse was chosen here, which later switches the stock figure
            // to a total over all warehouses.
            bool czy_stan_z_sli = false;
            // -100 means no warehouse was given: the first mag_Id the server returns is used for
            // the product query. If that lookup fails, magazyn stays -100 and the flag stays
            // false.
            if (magazyn == -100)
            {
                try
                {
                    sqlCommand.CommandText = "Select TOP (1) mag_Id FROM sl_Magazyn";
                    sqlCommand.CommandText = sqlCommand.CommandText.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo.");
                    magazyn = (int)sqlCommand.ExecuteScalar();
                    czy_stan_z_sli = true;

                }
                catch
                {

                }
            }
            // Each branch sets the query and its parameters and the message header; if
            // szukaj_gdzie matches none of them, CommandText stays empty and ExecuteReader throws.
            if (szukaj_gdzie == SzukaniaWg.Barcode)
            {
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_szukaj_towar_wg_kodu;
                sqlCommand.Parameters.AddWithValue("@magazyn", magazyn);
                sqlCommand.Parameters.AddWithValue("@kod", szukane);
                komunikat.KomunikatTyp = RodzajKomunikatu.answer;
                komunikat.KomunikatKomenda = Komenda.TowarInfo_wgBarcode;
                komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            }

            if (szukaj_gdzie == SzukaniaWg.Symbol)
            {
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_szukaj_towar_wg_symbolu;
                sqlCommand.Parameters.AddWithValue("@magazyn", magazyn);
                sqlCommand.Parameters.AddWithValue("@symbol", szukane);
                komunikat.KomunikatTyp = RodzajKomunikatu.answer;
                komunikat.KomunikatKomenda = Komenda.TowarInfo_wgSymbol;
                komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;

            }

            if (szukaj_gdzie == SzukaniaWg.Nazwa)
            {
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_szukaj_towar_wg_nazwy;
                sqlCommand.Parameters.AddWithValue("@magazyn", magazyn);
                sqlCommand.Parameters.AddWithValue("@nazwa", szukane);
                komunikat.KomunikatTyp = RodzajKomunikatu.answer;
                komunikat.KomunikatKomenda = Komenda.ProductByName;
                komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.TAK;
            }
            // A non-numeric id makes int.Parse throw FormatException here, outside any try block.
            if (szukaj_gdzie == SzukaniaWg.Id)
            {
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_szukaj_towar_wg_Id;
                sqlCommand.Parameters.AddWithValue("@magazyn", magazyn);
                sqlCommand.Parameters.AddWithValue("@Id", int.Parse(szukane));
                komunikat.KomunikatTyp = RodzajKomunikatu.answer;
                komunikat.KomunikatKomenda = Komenda.TowarInfo_wgSymbol;
                komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.TAK;
            }

            // Only the first row is used, even if the query matches several products.
            SqlDataReader sqlReader = sqlCommand.ExecuteReader();
            if (sqlReader.Read())                   // Znaleziono jeden towar
            {
                try
                {
                    towar.Nazwa = sqlReader["tw_Nazwa"].ToString();
                    towar.KodKreskowy = sqlReader["tw_PodstKodKresk"].ToString();
                    towar.Symbol = sqlReader["tw_Symbol"].ToString();
                    // A product with no stock record for this warehouse gets 0 instead of a cast
                    // error.
                    towar.StanMag = sqlReader["st_Stan"] is DBNull ? 0 : (decimal)sqlReader["st_Stan"];
                    towar.Currency = sqlReader["tc_IdWaluta0"].ToString();
                    // tw_Masa is turned into a string and parsed back in the current culture; a
                    // NULL gives an empty string, and the weight then keeps its previous value.
                    string temp = sqlReader["tw_Masa"].ToString();
                    if (!string.IsNullOrEmpty(temp))
                    {
                        towar.Weight = decimal.Parse(temp);
                    }
                    if (szukaj_gdzie == SzukaniaWg.Barcode)
                    {
                        towar.KodKreskowyDodatkowy = sqlReader["kk_Kod"].ToString();
                    }
                    towar.Opis = sqlReader["tw_Opis"].ToString();
                    towar.Id = (int)sqlReader["tw_Id"];
                    towar.Jm = sqlReader["Jm"].ToString();
                    // 0 to 9 read a stored price level straight from the row, for example 3 reads
                    // tc_CenaNetto3 and tc_CenaBrutto3. Negative values ask a stored procedure
                    // instead.
                    if (rodzaj_ceny >= 0 && rodzaj_ceny <= 9)
                    {
                        towar.CenaNetto = (decimal)sqlReader["tc_CenaNetto" + rodzaj_ceny.ToString()];
                        towar.CenaBrutto = (decimal)sqlReader["tc_CenaBrutto" + rodzaj_ceny.ToString()];
                        // The reader is closed here, and before the procedure call below, because
                        // one connection cannot run another command while a reader is still open
                        // on it.
                        sqlReader.Close();
                    }
                    else
                    {
                        // Each value from -1 to -15 picks the matching spSub_CenyPoziom procedure;
                        // any other value leaves CommandText empty, ExecuteScalar throws, and the
                        // catch below skips the rest of this block.
                        sqlReader.Close();
                        SqlCommand cmdTowarCena = new SqlCommand("", SqlConnection);
                        if (rodzaj_ceny == -1) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_1 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -2) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_2 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -3) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_3 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -4) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_4 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -5) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_5 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -6) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_6 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -7) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_7 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -8) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_8 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -9) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_9 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -10) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_10 @tw_id,@p2 output;select @p2";
                        // Levels -11, -13 and -15 also take a contractor; with no contractor
                        // (IdKontrahenta of 0 or less), a literal NULL is passed in its place.
                        if (rodzaj_ceny == -11)
                        {
                            if (IdKontrahenta > 0)
                                cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_11 @tw_id,@kh_id,@p2 output;select @p2";
                            else
                                cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_11 @tw_id,NULL,@p2 output;select @p2";
                        }
                        if (rodzaj_ceny == -12) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_12 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -13)
                        {
                            if (IdKontrahenta > 0)
                                cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_13 @tw_id,@kh_id,@p2 output;select @p2";
                            else
                                cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_13 @tw_id,NULL,@p2 output;select @p2";
                        }
                        if (rodzaj_ceny == -14) cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_14 @tw_id,@p2 output;select @p2";
                        if (rodzaj_ceny == -15)
                        {
                            if (IdKontrahenta > 0)
                                cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_15 @tw_id,@kh_id,@p2 output;select @p2";
                            else
                                cmdTowarCena.CommandText = "declare @p2 money;set @p2=NULL;exec spSub_CenyPoziom_15 @tw_id,NULL,@p2 output;select @p2";
                        }
                        // @kh_id is added every time, even when the command text does not use it.
                        cmdTowarCena.Parameters.AddWithValue("@tw_id", towar.Id);
                        cmdTowarCena.Parameters.AddWithValue("@kh_id", IdKontrahenta);
                        // Only the net price comes from the procedure. The gross price is worked
                        // out from it after the VAT rate is read. A product with no price at this
                        // level gets NULL, shown as 0.
                        object cenaNetto = cmdTowarCena.ExecuteScalar();
                        towar.CenaNetto = cenaNetto is DBNull ? 0 : (decimal)cenaNetto;
                        cmdTowarCena.Dispose();
                    }
                    // A product counts as found only when its symbol is not empty; this flag gates
                    // the VAT and stock queries below.
                    if (towar.Symbol != string.Empty)
                    {
                        towar.CzyJestWBazie = true;
                    }
                    else
                    {
                        towar.CzyJestWBazie = false;
                    }
                }
                catch
                {

                }
            }
            // The reader may still be open if an exception came before either Close call, so it is
            // closed here before the next command uses the connection.
            if (sqlReader != null)
            {
                if (!sqlReader.IsClosed)
                {
                    sqlReader.Close();
                }
            }
            // Found products get their VAT rate through the product's tw_IdVatSp link.
            if (towar.CzyJestWBazie)
            {
                SqlCommand cmdStawkaVat = new SqlCommand("", SqlConnection);
                cmdStawkaVat.CommandText = "SELECT  sl_StawkaVAT.vat_Stawka, tw__Towar.tw_Symbol FROM sl_StawkaVAT INNER JOIN tw__Towar ON sl_StawkaVAT.vat_Id = tw__Towar.tw_IdVatSp WHERE tw__Towar.tw_Id=@id";
                cmdStawkaVat.Parameters.AddWithValue("@id", towar.Id);
                decimal vat = 0;
                try
                {
                    // A product with no matching rate makes ExecuteScalar return null, and the
                    // cast throws; the catch leaves vat at 0.
                    vat = (decimal)cmdStawkaVat.ExecuteScalar();
                }
                catch
                {

                }
                towar.StawkaVAT = vat;
                cmdStawkaVat.Dispose();

                // Gross is recomputed for level 0 and for every procedure level; for levels 1 to 9
                // the gross read from the row is kept.
                if (rodzaj_ceny <= 0)
                {
                    // For net 100 and VAT 23 this gives 100 × 123 / 100 = 123.00; for net 10.55
                    // and VAT 8 it gives 11.394, rounded to 11.39. decimal.Round rounds halves to
                    // even, so 0.125 becomes 0.12.
                    towar.CenaBrutto = (towar.CenaNetto * (100 + vat)) / 100;
                    towar.CenaBrutto = decimal.Round(towar.CenaBrutto, 2);
                }
            }
            // When the warehouse was picked automatically, the stock from the first query is
            // replaced by the sum over every warehouse.
            if (czy_stan_z_sli && towar.CzyJestWBazie)
            {
                try
                {
                    sqlCommand.Parameters.Clear();
                    sqlCommand.CommandText = "SELECT SUM(st_Stan) FROM tw_Stan WHERE st_TowId=@id";
                    sqlCommand.Parameters.AddWithValue("@id", towar.Id);
                    // With no stock rows, SUM returns NULL and the cast throws; the catch then
                    // keeps the stock value from the first query.
                    towar.StanMag = (decimal)sqlCommand.ExecuteScalar();
                }
                catch
                {

                }
            }
            sqlCommand.Dispose();
            
            // The row is added whether or not a product was found; the columns come from the
            // RodzajTabeli.Towar layout, and Waluta is filled only here, not in the list search.
            DataRow Row = komunikat.Tabela.NewRow();
            Row["Id"] = towar.Id;
            Row["Symbol"] = towar.Symbol;
            Row["Nazwa"] = towar.Nazwa;
            Row["Opis"] = towar.Opis;
            Row["KodKreskowy"] = towar.KodKreskowy;
            Row["KodDodatkowy"] = towar.KodKreskowyDodatkowy;
            Row["CenaBrutto"] = towar.CenaBrutto;
            Row["CenaNetto"] = towar.CenaNetto;
            Row["StanMagazynu"] = towar.StanMag;
            Row["Jm"] = towar.Jm;
            Row["Vat"] = towar.StawkaVAT;
            Row["Waga"] = towar.Weight;
            Row["Waluta"] = towar.Currency;
            komunikat.Tabela.Rows.Add(Row);
            
            return komunikat;
        }
        
        /// <summary>
        /// Lists every unit of measure with its factor to the basic unit; Id is a string column,
        /// not an int.
        /// </summary>
        public KomunikatClass GetMeasurmentsUnits()
        {
            var repo = new MeasurmentUnitRepository(SqlConnection);
            var allItems = repo.GetAll();
            
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Pusta);
            komunikat.KomunikatKomenda = Komenda.GetMeasurmentsUnits;

            komunikat.Tabela.Columns.Add("Id", typeof(string));
            komunikat.Tabela.Columns.Add("ConverterValue", typeof(decimal));

            foreach (var item in allItems)
            {
                DataRow row = komunikat.Tabela.NewRow();
                row["Id"] = item.Id;
                row["ConverterValue"] = item.ConverterToBasicUnitValue;
                komunikat.Tabela.Rows.Add(row);
            }

            return komunikat;
        }
        
        /// <summary>
        /// Same layout as GetMeasurmentsUnits, but only the units the repository returns for one
        /// product.
        /// </summary>
        public KomunikatClass GetMeasurmentsUnitsForProduct(int productId)
        {
            var repo = new MeasurmentUnitRepository(SqlConnection);
            var allItems = repo.GetAllForProduct(productId);
            
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Pusta);
            komunikat.KomunikatKomenda = Komenda.GetMeasurmentsUnitsForProduct;

            komunikat.Tabela.Columns.Add("Id", typeof(string));
            komunikat.Tabela.Columns.Add("ConverterValue", typeof(decimal));

            foreach (var item in allItems)
            {
                DataRow row = komunikat.Tabela.NewRow();
                row["Id"] = item.Id;
                row["ConverterValue"] = item.ConverterToBasicUnitValue;
                komunikat.Tabela.Rows.Add(row);
            }

            return komunikat;
        }

        /// <summary>
        /// Returns many products for a partial name or symbol, with prices, VAT and stock all set
        /// to 0, so callers wanting prices must call TowarPobierz for each row.
        /// </summary>
        public KomunikatClass TowarListaWyszukiwaniaPobierz(string szukane, SzukaniaWg szukaj_gdzie)
        {
            // One Towar object is reused for each row, so each row resets the weight before
            // tw_Masa is read.
            Towar towar = new Towar();
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Towar);
            komunikat.ValueString = szukane;
            SqlCommand sqlCommand = new SqlCommand("", SqlConnection);

            if (szukaj_gdzie == SzukaniaWg.Nazwa)
            {
                string sql = new PredefinedSqlQuery().sql_szukaj_towar_wg_nazwy_lista2.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo.");
                sqlCommand.CommandText = sql;
                // As in the contractor search, "abc" becomes "%abc%".
                sqlCommand.Parameters.AddWithValue("@nazwa", "%" + szukane + "%");
                komunikat.KomunikatTyp = RodzajKomunikatu.answer;
                komunikat.KomunikatKomenda = Komenda.TowarInfo_wgNazwa;
                komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            }

            if (szukaj_gdzie == SzukaniaWg.Symbol)
            {
                // The symbol query text is used as written, with no database name added in front
                // of its table names.
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_szukaj_towar_wg_nazwy_lista3;
                sqlCommand.Parameters.AddWithValue("@symbol", "%" + szukane + "%");
                komunikat.KomunikatTyp = RodzajKomunikatu.answer;
                komunikat.KomunikatKomenda = Komenda.SzukajTowarWgSymbol;
                komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;

            }
            // Any szukaj_gdzie other than Nazwa or Symbol leaves CommandText empty, and
            // ExecuteReader throws.
            SqlDataReader sqlReader = sqlCommand.ExecuteReader();
            while (sqlReader.Read())
            {
                // A row that fails to convert is skipped silently, and the loop goes on to the
                // next one.
                try
                {
                    towar.Nazwa = sqlReader["tw_Nazwa"].ToString();
                    towar.KodKreskowy = sqlReader["tw_PodstKodKresk"].ToString();
                    towar.Symbol = sqlReader["tw_Symbol"].ToString();
                    towar.StanMag = 0;
                    towar.Opis = sqlReader["tw_Opis"].ToString();
                    towar.Id = (int)sqlReader["tw_Id"];
                    towar.Jm = sqlReader["tw_JednMiary"].ToString();
                    // The list gives placeholder values for price, VAT and stock; CzyJestWBazie is
                    // true because each row comes from the product table.
                    towar.CenaNetto = towar.CenaBrutto = 0;
                    towar.StawkaVAT = 0;
                    towar.CzyJestWBazie = true;
                    towar.Weight = 0;
                    string temp = sqlReader["tw_Masa"].ToString();
                    if (!string.IsNullOrEmpty(temp))
                    {
                        towar.Weight = decimal.Parse(temp);
                    }
                    DataRow Row = komunikat.Tabela.NewRow();
                    Row["Id"] = towar.Id;
                    Row["Symbol"] = towar.Symbol;
                    Row["Nazwa"] = towar.Nazwa;
                    Row["Opis"] = towar.Opis;
                    Row["KodKreskowy"] = towar.KodKreskowy;
                    Row["KodDodatkowy"] = towar.KodKreskowyDodatkowy;
                    Row["CenaBrutto"] = towar.CenaBrutto;
                    Row["CenaNetto"] = towar.CenaNetto;
                    Row["StanMagazynu"] = towar.StanMag;
                    Row["Jm"] = towar.Jm;
                    Row["Vat"] = towar.StawkaVAT;
                    Row["Waga"] = towar.Weight;
                    komunikat.Tabela.Rows.Add(Row);
                }
                catch
                {

                }
            }
            sqlReader.Close();
            sqlCommand.Dispose();
            return komunikat;
        }

        /// <summary>
        /// Zwraca dokumenty magazynowe z danego dnia
        /// </summary>
        public KomunikatClass DokumentPobierzListe(int magazyn, DateTime data, int typ_dokumentu, bool tylko_niezrealizowane)
        {
            // Lists the documents of one warehouse and one document type for a single calendar
            // day; the query text picks whether only unfinished documents are included.
            SqlCommand sqlCommand = new SqlCommand("", SqlConnection);
            // The time of day is dropped, so for any time on day D, data_od is D at 00:00.
            DateTime data_od = new DateTime(data.Year, data.Month, data.Day);
            // data_do is D at 23:59, one minute before midnight.
            DateTime data_do = data_od.AddDays(1).AddMinutes(-1);
            if (tylko_niezrealizowane)
            {
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_dok_kompletacja_tylko_niezrealizowane.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo.");
            }
            else
            {
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_dok_kompletacja.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo.");
            }
            sqlCommand.Parameters.AddWithValue("@data_od", data_od);
            sqlCommand.Parameters.AddWithValue("@data_do", data_do);
            sqlCommand.Parameters.AddWithValue("@mag_id", magazyn);
            sqlCommand.Parameters.AddWithValue("@typ_dokumentu", typ_dokumentu);
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Dokument);
            // The table and its columns come straight from the query via FillDataTableSQL, which
            // also opens the connection if needed and returns an empty table on failure.
            komunikat.Tabela = FillDataTableSQL(sqlCommand);
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatKomenda = Komenda.ListaDokumentow;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.ValueString = string.Empty;
            return komunikat;
        }

        /// <summary>
        /// Zwraca dokumentów magazynowy z danego zakresu dat, jeżeli poda jakąś wartość jako szukane to wyszuka w nazwie dokumentu
        /// </summary>
        public KomunikatClass DokumentPobierzListe(int magazyn, string szukane, int zakres_dat, bool tylko_niezrealizowane)
        {
            // Lists documents in a preset date range whose name matches the search text;
            // zakres_dat picks the range.
            SqlCommand sqlCommand = new SqlCommand("", SqlConnection);
            // The default, used for 0 or any unknown value, runs from today at 00:00 to tomorrow
            // at 00:00.
            DateTime data_od = DateTime.Today;
            DateTime data_do = data_od.AddDays(1);
            // 1 means yesterday: from yesterday at 00:00 to today at 00:00.
            if (zakres_dat == 1)
            {
                data_od = data_od.AddDays(-1);
                data_do = DateTime.Today;
            }
            // 2 and 3 move only the start back 7 or 30 days, so the range still ends tomorrow at
            // 00:00.
            if (zakres_dat == 2) data_od = data_od.AddDays(-7);
            if (zakres_dat == 3) data_od = data_od.AddDays(-30);
            if (zakres_dat == 4)
            {
                data_od = new DateTime(DateTime.Now.Year, 1, 1);
            }
            if (zakres_dat == 5)
            {
                // 5 starts from a fixed early date parsed from a string, which in practice means
                // all documents.
                data_od = DateTime.Parse("1980-01-01");
            }
            if (tylko_niezrealizowane)
            {
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_dok_kompletacja_nazwa_zawiera_tylko_niezrealizowane.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo.");
            }
            else
            {
                sqlCommand.CommandText = new PredefinedSqlQuery().sql_dok_kompletacja_nazwa_zawiera.Replace("FROM ", "FROM " + Parametry.SQL_Database + ".dbo.");
            }
            sqlCommand.Parameters.AddWithValue("@data_od", data_od);
            sqlCommand.Parameters.AddWithValue("@data_do", data_do);
            sqlCommand.Parameters.AddWithValue("@mag_id", magazyn);
            // The text is wrapped in percent signs, so an empty search becomes "%%".
            sqlCommand.Parameters.AddWithValue("@szukane", "%" + szukane + "%");
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.Dokument);
            // Unlike the one-day overload, ValueString echoes the search text back to the client.
            komunikat.Tabela = FillDataTableSQL(sqlCommand);
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatKomenda = Komenda.ListaDokumentow;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.ValueString = szukane;
            return komunikat;
        }

        /// <summary>
        /// Zwraca zawartość dokumentu magazynowego
        /// </summary>
        public KomunikatClass DokumentKompletacjaPobierz(int id_dok, bool dok_mag, int magazinId)
        {
            // Positions are loaded by the repository for the given document and warehouse; dok_mag
            // is not used for the query and is only echoed back in ValueBool.
            var positions = new PositionRepository(SqlConnection).GetForDocument(id_dok, magazinId);
            
            // The DokumentKompletacja layout must already have the columns filled below; a missing
            // column makes the DataRow indexer throw.
            KomunikatClass komunikat = new KomunikatClass(RodzajTabeli.DokumentKompletacja);
            
            foreach (var position in positions)
            {
                DataRow row = komunikat.Tabela.NewRow();
                
                row["Id"] = position.Id;
                row["Ilosc"] = position.Quantity;
                row["Stan"] = position.Product.State;
                row["TowarSymbol"] = position.Product.Symbol;
                row["TowarNazwa"] = position.Product.Name;
                row["KodKreskowy"] = position.Product.Barcode;
                row["extraBarcodes"] = position.Product.extraBarcodes;
                row["NumberOnDocument"] = position.NumberOnDocument;
                
                komunikat.Tabela.Rows.Add(row);
                // AcceptChanges marks each row as Unchanged, so the table reports no pending
                // changes.
                komunikat.Tabela.AcceptChanges();
            }
            
            komunikat.KomunikatTyp = RodzajKomunikatu.answer;
            komunikat.KomunikatKomenda = Komenda.DokumentKompletacjaPozycje;
            komunikat.KomunikatWymagaOdpowiedzi = Odpowiedz.NIE;
            komunikat.ValueBool = dok_mag;
            // The document id is sent back so the client can match this answer to its request.
            komunikat.ValueInt = id_dok;//document id
            
            
            // The document's contractor goes into fields Pole01 to Pole08, with kh_Id last as
            // text; if the document has no contractor, these fields keep their defaults.
            SqlCommand sqlCommand = new SqlCommand(new PredefinedSqlQuery().sql_kontrahent_z_dokumentu_wg_id, SqlConnection);
            sqlCommand.Parameters.AddWithValue("@dok_id", id_dok);
            SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            if (sqlDataReader.Read())
            {
                komunikat.Pole01 = sqlDataReader["kh_Symbol"].ToString();
                komunikat.Pole02 = sqlDataReader["adr_Nazwa"].ToString();
                komunikat.Pole03 = sqlDataReader["adr_NazwaPelna"].ToString();
                komunikat.Pole04 = sqlDataReader["adr_NIP"].ToString();
                komunikat.Pole05 = sqlDataReader["adr_Miejscowosc"].ToString();
                komunikat.Pole06 = sqlDataReader["adr_Kod"].ToString();
                komunikat.Pole07 = sqlDataReader["adr_Adres"].ToString();
                komunikat.Pole08 = sqlDataReader["kh_Id"].ToString();
            }
            sqlDataReader.Close();
            sqlCommand.Dispose();
            return komunikat;
        }
        
        private SqlCommand GetSqlCommandForCompletionDocuments(string query, int documentId, int magazinId)
        {
            var sqlCommand = new SqlCommand(query, SqlConnection);
            sqlCommand.Parameters.AddWithValue("@documentId", documentId);

            if (magazinId != 0)
            {
                sqlCommand.Parameters.AddWithValue("@magazinId", magazinId);
            }

            return sqlCommand;
        }
    }
}
