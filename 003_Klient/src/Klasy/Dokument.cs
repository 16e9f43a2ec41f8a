/*
 * Holds one document record from the local SQL Server Compact database, along with all the SQL
 * that reads or changes it, its positions in the pozycje table, and the messages built from it.
 * WczytajZBazy fills the fields from one dokumenty row, and Dodaj inserts a new row and then reads
 * back its id. Both set Id, which every position query, total and update filters on. Totals and
 * counts are computed properties, so each read runs a fresh query on Program.ConnectionCE.
 * Completion methods find the first document flagged kompletacja, then load, test or delete it.
 * The Komunikat builders pack the position table and header fields into outgoing messages.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Klient.BazaDanych;
using Klient.BazaDanych.Repositories;

namespace Klient.Klasy
{
    public class Dokument
    {
        private Kontrahent _kontrahent;
        private string _typ;
        private string _podtytul;
        private int _receiverId;
        private int _categoryId;
        private string _uwagi;
        private int _destinationWarehouseId;

        /// <summary>
        /// Ids that point at other records start at -1, while Id itself starts at 0. IlePozycji and
        /// IleSztukTowaruRazem skip their queries for 0, but WartoscNetto and WartoscBrutto skip
        /// theirs only for -1.
        /// </summary>
        public Dokument()
        {
            this.Kontrahent = new Kontrahent();
            this.Typ = string.Empty;
            this.Id = 0;
            this.NrDokumentu = "";
            this.Kompletacja = false;
            this.Data = DateTime.Now;
            // The issue date starts equal to the document date, so both hold the same DateTime.Now
            // moment.
            this.DataWystawcy = Data;
            this.MagazynNazwa = "";
            this.MagazynId = -1;
            this.DomyslnaCenaId = 255;
            this.DomyslnaCenaNazwa = "";
            this.TypSubiekta = 0;
            this.Uwagi = "";
            this.NrObcy = "";
            this.Podtytul = "";
            // Dodaj stores Nr in the nr column, which WyznaczNowyNumer takes the per-type maximum
            // of.
            this.Nr = 1;
            this.CategoryId = -1;
            this.ReceiverId = -1;
            this.DestinationWarehouseId = -1;
        }

        public Kontrahent Kontrahent
        {
            get { return _kontrahent; }
            set { _kontrahent = value; }
        }
        public string Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }
        public string Podtytul
        {
            get { return _podtytul; }
            set { _podtytul = value; }
        }

        public int ReceiverId
        {
            get { return _receiverId; }
            set { _receiverId = value; }
        }

        public int CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        public string Uwagi
        {
            get { return _uwagi; }
            set { _uwagi = value; }
        }

        public int DestinationWarehouseId
        {
            get { return _destinationWarehouseId; }
            set { _destinationWarehouseId = value; }
        }

        /// <summary>
        /// Net value is the sum of cenan times ilosc over this document's positions; for example,
        /// lines of 2 x 5.00 and 1 x 3.50 give 13.50. With no positions, SUM yields DBNull, the
        /// cast throws, and the swallowed exception leaves 0.
        /// </summary>
        public decimal WartoscNetto
        {            
            get
            {
                if (this.Id == -1)
                    return 0;

                decimal suma = 0;
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT SUM(cenan*ilosc) from pozycje WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE))
                {
                    cmd.Parameters.AddWithValue("@id_dokumentu", this.Id);
                    try
                    {
                        suma = (decimal)cmd.ExecuteScalar();
                    }
                    catch { }
                }
                return suma;
            }
        }

        public int Nr { get; set; }

        /// <summary>
        /// Works like WartoscNetto but over the gross price cenab, with the same 0 result when
        /// there are no positions or the query fails.
        /// </summary>
        public decimal WartoscBrutto
        {
            
            get
            {
                if (this.Id == -1)
                    return 0;

                decimal suma = 0;
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT SUM(cenab*ilosc) from pozycje WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE))
                {
                    cmd.Parameters.AddWithValue("@id_dokumentu", this.Id);
                    try
                    {
                        suma = (decimal)cmd.ExecuteScalar();
                    }
                    catch { }
                }
                return suma;
            }
        }

        /// <summary>
        /// COUNT always returns one row, so Read succeeds and the value is the number of position
        /// rows for this Id. Only a GetInt32 failure is swallowed; errors from ExecuteReader reach
        /// the caller.
        /// </summary>
        public int IlePozycji
        {

            get {
                if (this.Id == 0) return 0;

                int ile = 0;
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT COUNT (*) FROM pozycje WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE))
                {
                    cmd.Parameters.AddWithValue("@id_dokumentu", this.Id);
                    System.Data.SqlServerCe.SqlCeDataReader dr = cmd.ExecuteReader();
                    dr.Read();
                    try
                    {
                        ile = dr.GetInt32(0);
                    }
                    catch { }
                    dr.Close();
                    
                }
                return ile;
            }
        
        }

        /// <summary>
        /// Total quantity over all positions; for example, 2.5 and 4 give 6.5. An empty document
        /// makes SUM return DBNull, the cast throws, and 0 is returned.
        /// </summary>
        public decimal IleSztukTowaruRazem
        {

            get
            {
                if (this.Id == 0) return 0;
                decimal sztuk = 0;
                using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT SUM(ilosc) FROM pozycje WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE))
                {
                    cmd.Parameters.AddWithValue("@id_dokumentu", this.Id);
                    try
                    {
                        sztuk = (decimal)cmd.ExecuteScalar();
                    }
                    catch { }

                }
                return sztuk;
            }

        }




        public string NrDokumentu { get; set; }
        public bool Kompletacja { get; set; }
        public DateTime Data { get; set; }
        public DateTime DataWystawcy { get; set; }
        public int MagazynId { get; set; }

        public string MagazynNazwa { get; set; }
        public string DomyslnaCenaNazwa { get; set; }
        public int DomyslnaCenaId { get; set; }
        public int TypSubiekta { get; set; }
        /// <summary>
        /// Only WczytajZBazy and Dodaj change Id, so the instance's queries keyed on id_dokumentu
        /// refer to the row last loaded or inserted through this object.
        /// </summary>
        public int Id { get; private set; }
        public string NrObcy { get; set; }

        /// <summary>
        /// Fills this object from the dokumenty row with the given id and returns true; when no row
        /// matches, nothing changes and false is returned. Columns are read by position, so the
        /// SELECT list and the indexes below must stay in the same order. GetInt32, GetDateTime and
        /// GetBoolean throw on a NULL column, and that exception is not caught here.
        /// </summary>
        public bool WczytajZBazy(int id_dokumentu)
        {
            bool result = false;
            using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(" SELECT numer, typ, nazwa_kontrahenta, id_kontrahenta, data, kompletacja, nip_kontrahenta, adres_kontrahenta, nazwapelna_kontrahenta, miejscowosc_kontrahenta, kod_kontrahenta, magazyn_id, magazyn_nazwa, domyslna_cena_nazwa, domyslna_cena_id, typ_subiekta, numer_obcy, podtytul, uwagi, datawystawcy, odbiorcaId,kategoriaId, destinationWarehouseId " +
                " FROM dokumenty WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@id_dokumentu", id_dokumentu);
                System.Data.SqlServerCe.SqlCeDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Id is set only once a row is found, so a failed load keeps the previous Id.
                    this.Id = id_dokumentu;
                    this.NrDokumentu = dr[0].ToString();
                    this.Typ = dr[1].ToString();
                    this.Kontrahent.Nazwa = dr[2].ToString();
                    this.Kontrahent.Id = dr.GetInt32(3);
                    this.Data = dr.GetDateTime(4);
                    this.Kompletacja = dr.GetBoolean(5);
                    this.Kontrahent.Nip = dr[6].ToString();
                    this.Kontrahent.Adres = dr[7].ToString();
                    // Column 8 is assigned to Nazwa after column 2, so the full-name column is the
                    // value that remains.
                    this.Kontrahent.Nazwa = dr[8].ToString();
                    this.Kontrahent.Miejscowosc = dr[9].ToString();
                    this.Kontrahent.KodPocztowy = dr[10].ToString();
                    this.MagazynId = dr.GetInt32(11);
                    this.MagazynNazwa = dr[12].ToString();
                    this.DomyslnaCenaNazwa = dr[13].ToString();
                    this.DomyslnaCenaId = dr.GetInt32(14);
                    this.TypSubiekta = dr.GetInt32(15);
                    this.NrObcy = dr[16].ToString();
                    this.Podtytul = dr[17].ToString();
                    this.Uwagi = dr[18].ToString();
                    this.DataWystawcy = dr.GetDateTime(19);
                    this.ReceiverId = dr.GetInt32(20);
                    this.CategoryId = dr.GetInt32(21);
                    this.DestinationWarehouseId = dr.GetInt32(22);

                    result = true;
                }
                dr.Close();
                dr.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Inserts the current field values as a new dokumenty row, then finds its id_dokumentu by
        /// matching the data column against this.Data and stores it in Id. On an insert error it
        /// shows a message box and returns 0 without touching Id. If the id lookup fails, Id keeps
        /// its earlier value, which is 0 for a new object.
        /// </summary>
        public int Dodaj()
        {

            
            using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(""))
            {
                cmd.Connection = Program.ConnectionCE;
                cmd.CommandText = "INSERT dokumenty (numer,typ,data,typ_subiekta,kompletacja,id_kontrahenta,nazwa_kontrahenta,"
                    +"adres_kontrahenta,miejscowosc_kontrahenta,kod_kontrahenta,nazwapelna_kontrahenta,nip_kontrahenta,magazyn_id,magazyn_nazwa,domyslna_cena_nazwa,"
                    +"domyslna_cena_id,numer_obcy,podtytul,uwagi,datawystawcy,nr,odbiorcaId,kategoriaId,destinationWarehouseId)"
                    +" VALUES (@numer,@typ,@data,@typ_subiekta,@kompletacja,@id_kontrahenta,@nazwa_kontrahenta,"
                + "@adres_kontrahenta,@miejscowosc_kontrahenta,@kod_kontrahenta,@nazwapelna_kontrahenta,@nip_kontrahenta,@magazyn_id,@magazyn_nazwa,@domyslna_cena_nazwa,"
                + "@domyslna_cena_id,@numer_obcy,@podtytul,@uwagi,@datawystawcy,@nr,@odbiorcaId,@kategoriaId,@destinationWarehouseId)";


                cmd.Parameters.AddWithValue("@numer", this.NrDokumentu);
                cmd.Parameters.AddWithValue("@typ", this.Typ);
                cmd.Parameters.AddWithValue("@data", this.Data);
                cmd.Parameters.AddWithValue("@typ_subiekta", this.TypSubiekta);
                cmd.Parameters.AddWithValue("@kompletacja", this.Kompletacja);
                cmd.Parameters.AddWithValue("@id_kontrahenta", this.Kontrahent.Id);
                cmd.Parameters.AddWithValue("@nazwa_kontrahenta", this.Kontrahent.Nazwa);
                cmd.Parameters.AddWithValue("@adres_kontrahenta", this.Kontrahent.Adres);
                cmd.Parameters.AddWithValue("@miejscowosc_kontrahenta", this.Kontrahent.Miejscowosc);
                cmd.Parameters.AddWithValue("@kod_kontrahenta", this.Kontrahent.KodPocztowy);
                // Nazwa fills both the short and the full counterparty name columns, matching
                // WczytajZBazy, where the full-name column ends up in Nazwa.
                cmd.Parameters.AddWithValue("@nazwapelna_kontrahenta", this.Kontrahent.Nazwa);
                cmd.Parameters.AddWithValue("@nip_kontrahenta", this.Kontrahent.Nip);
                cmd.Parameters.AddWithValue("@magazyn_id", this.MagazynId);
                cmd.Parameters.AddWithValue("@magazyn_nazwa", this.MagazynNazwa);
                cmd.Parameters.AddWithValue("@domyslna_cena_nazwa", this.DomyslnaCenaNazwa);
                cmd.Parameters.AddWithValue("@domyslna_cena_id", this.DomyslnaCenaId);
                cmd.Parameters.AddWithValue("@numer_obcy", this.NrObcy);
                cmd.Parameters.AddWithValue("@podtytul", this.Podtytul);
                cmd.Parameters.AddWithValue("@uwagi", this.Uwagi);
                cmd.Parameters.AddWithValue("@datawystawcy", this.DataWystawcy);
                cmd.Parameters.AddWithValue("@nr", this.Nr);
                cmd.Parameters.AddWithValue("@odbiorcaId", this.ReceiverId);
                cmd.Parameters.AddWithValue("@kategoriaId", this.CategoryId);
                cmd.Parameters.AddWithValue("@destinationWarehouseId", this.DestinationWarehouseId);


                try
                {
                    cmd.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    string msg = string.Format("Podczas dodawania dokumentu wystąpił błąd: {0}", ex.Message);
                    MessageBox.Show(msg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return 0;
                }
            }


            using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("")) //pobieram id
            {
                cmd.Connection = Program.ConnectionCE;
                // ExecuteScalar returns id_dokumentu from the first row whose data equals
                // this.Data, so the match depends only on the timestamp.
                cmd.CommandText = "SELECT id_dokumentu FROM dokumenty WHERE data=@data";
                cmd.Parameters.AddWithValue("@data", this.Data);
                try
                {
                    Id = (int)cmd.ExecuteScalar();
                }
                catch { }
            }
            return Id;

        }

        /// <summary>
        /// Returns one more than the highest nr among documents of the same Typ; for example, a
        /// maximum of 7 gives 8. With no documents of that type, MAX gives DBNull, Convert.ToInt32
        /// throws, result stays 0, and 1 is returned. A failed query leaves wynik null, which
        /// converts to 0 and also gives 1.
        /// </summary>
        public int WyznaczNowyNumer()
        {
            object wynik = null;
            using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("SELECT max(nr) FROM dokumenty WHERE typ=@typ", Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@typ", this.Typ ?? string.Empty);
                try
                {
                    wynik = cmd.ExecuteScalar();
                }
                catch { }
            }
            int result = 0;
            try
            { result = Convert.ToInt32(wynik); }
            catch
            {}
            result++;
            return result;
        }

        /// <summary>
        /// Builds a position from the product and saves it through PositionRepository.Add. Any
        /// exception, including one raised while building the position, becomes false instead of
        /// propagating.
        /// </summary>
        public bool DodajPozycje(Towar towar, decimal ilosc, string pole01, string pole02)
        {
            bool result = false;

            try
            {
                Pozycja position = this.GetPositionFromProduct( towar, ilosc, pole01, pole02);
                PositionRepository repo = new PositionRepository();
                result = repo.Add(position);
            }
            catch
            {
                result = false;
            }

                return result;
        }

        /// <summary>
        /// Copies product fields into a new Pozycja tied to this document's Id. For a document
        /// without the completion flag, the position gets the next ordinal (3 existing lines give
        /// 4), which costs one COUNT query; completion documents use 0. The completion quantity and
        /// completion link both start at 0.
        /// </summary>
        private Pozycja GetPositionFromProduct(Towar product, decimal quantity, string pole01, string pole02)
        {
            int negative = 0;
            if (this.Kompletacja == false)
                negative = this.IlePozycji + 1;

            Pozycja position = new Pozycja
            {
                ProductId = product.Id,
                Barcode = product.Barcode,
                extraBarcodes = product.BarcodeDodatkowy,
                CenaBrutto = product.CenaBrutto,
                CenaNetto = product.CenaNetto,
                DokumentId = Id,
                Nazwa = product.Nazwa,
                Ilosc = quantity,
                IloscKompletacja = 0,
                Pole01 = pole01,
                Pole02 = pole02,
                Symbol = product.Symbol,
                NumberOnDocument = negative,
                IdPozycjiKompletacja = 0,
                Rabat = product.Rabat,
                MagazinState = (int)product.StanNaMagazynie,
                MeasurmentUnitOnDoc = product.MeasurmentUnitOnDocument

            };

            return position;
        }

        /// <summary>
        /// Writes only the notes column for this Id, storing null notes as an empty string. True
        /// means the UPDATE ran without error, even if no row had this Id, because the affected row
        /// count is not checked.
        /// </summary>
        public bool ZapiszUwagi()
        {
            bool result = false;
            using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("UPDATE dokumenty SET uwagi=@uwagi WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@uwagi", this.Uwagi ?? string.Empty);
                cmd.Parameters.AddWithValue("@id_dokumentu", this.Id);
                try
                {
                    cmd.ExecuteNonQuery();
                    result = true;
                }
                catch { }
            }
            return result;

        }

        /// <summary>
        /// Follows the same pattern as ZapiszUwagi, for the document number column.
        /// </summary>
        public bool ZapiszNrDokumentu()
        {
            bool result = false;
            using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand("UPDATE dokumenty SET numer=@numer WHERE id_dokumentu=@id_dokumentu", Program.ConnectionCE))
            {
                cmd.Parameters.AddWithValue("@numer", this.NrDokumentu ?? string.Empty);
                cmd.Parameters.AddWithValue("@id_dokumentu", this.Id);
                try
                {
                    cmd.ExecuteNonQuery();
                    result = true;
                }
                catch { }
            }
            return result;

        }

        /// <summary>
        /// Complete when the ordered total equals the picked total. With no lines, SUM gives DBNull
        /// and there is nothing left to complete.
        /// </summary>
        public bool Skompletowany()
        {
            bool skompletowany = true;

            string sql = string.Format("SELECT SUM(ilosc)-SUM(ilosckompletacja) from pozycje WHERE id_dokumentu={0}", this.Id);
            ExecuteSqlCommand command = new ExecuteSqlCommand();

            object wynik = command.ExecuteScalar(sql);
            // For example, SUM(ilosc) of 10 and SUM(ilosckompletacja) of 7 leave 3, so the
            // document is not complete; 10 and 10 leave 0 and it is.
            if (!(wynik is DBNull) && (decimal)wynik != 0) skompletowany = false;

            return skompletowany;
        }

        /// <summary>
        /// Integer percentage. Any error, including division by zero when nothing has been ordered,
        /// yields 0.
        /// </summary>
        public int ProcentSkompletowania()
        {

            // The ratio is picked quantity (ilosc) over ordered quantity (ilosckompletacja): for
            // example 10 ordered and 5 picked gives 50.
            string sql = string.Format("SELECT CONVERT(int,(SUM(ilosc)/SUM(ilosckompletacja)*100)) as [procent],id_dokumentu FROM pozycje WHERE id_dokumentu={0} GROUP BY id_dokumentu", this.Id);

            // CONVERT to int drops the fraction, so a ratio of 3 to 7 gives 42, not 43.
            ExecuteSqlCommand command = new ExecuteSqlCommand();
            int wynik = 0;

            try
            {
                wynik = (int)command.ExecuteScalar(sql);
            }
            catch { }

            return wynik;
        }

        /// <summary>
        /// Returns the two totals as whole numbers joined by " z "; for example, sums of 5 and 10
        /// give "5 z 10", and fractional quantities are cut by CONVERT(int). With no positions the
        /// grouped query returns no row, reading Rows[0] throws, and the empty string is returned.
        /// </summary>
        public string IloscSkompletowanychPozycji()
        {

            string sql = string.Format("SELECT (CONVERT(nvarchar(10), CONVERT(int, SUM(ilosc))) + ' z ' + CONVERT(nvarchar(10), CONVERT(int, SUM(ilosckompletacja)))) as [ilosc] FROM pozycje WHERE id_dokumentu={0} GROUP BY id_dokumentu", this.Id);

            ExecuteSqlCommand command = new ExecuteSqlCommand();
            string wynik = string.Empty;

            try
            {
                DataTable dt = command.ToDataTable(sql);
                wynik = dt.Rows[0][0].ToString();
            }
            catch { }

            return wynik;
        }

        /// <summary>
        /// Returns the id from the first row flagged kompletacja=1, or -1 when that value cannot be
        /// read as an int. The three methods below treat -1 as meaning that no completion document
        /// is stored locally.
        /// </summary>
        public int IdDokumentuKompletacji()
        {
            string sql = string.Format("SELECT id_dokumentu FROM dokumenty WHERE kompletacja=1");
            ExecuteSqlCommand command = new ExecuteSqlCommand();
            int wynik = -1;

            try
            {
                wynik = (int)command.ExecuteScalar(sql);
            }
            catch { }

            return wynik;
        }

        /// <summary>
        /// Loads the stored completion document into this instance if one exists; otherwise the
        /// object is left unchanged. The result of WczytajZBazy is discarded.
        /// </summary>
        public void LoadFromLocalDatabase()
        {
            int idDocument = this.IdDokumentuKompletacji();
            if (idDocument != -1)
            {
                this.WczytajZBazy(idDocument);
            }
        }

        public bool CheckIfCompletionExistInLocalDatabase()
        {
            bool result = false;
            int idCompletion = this.IdDokumentuKompletacji();

            if (idCompletion != -1)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Deletes the stored completion document through Usun.Dokument and returns that result.
        /// When none is found it returns true, since there is nothing to remove.
        /// </summary>
        public bool UsunPoprzedniaKompletacje()
        {
            bool result = false;
            int idDokumentuKompletacji = -1;

            try
            {
                idDokumentuKompletacji = this.IdDokumentuKompletacji();
            }
            catch { }
            
            if (idDokumentuKompletacji == -1) return true;

            Usun u = new Usun();
            result = u.Dokument(idDokumentuKompletacji);
            return result;            
        }

        /// <summary>
        /// Multi-line summary for display. Each value and count runs its own query.
        /// </summary>
        public string DokumentInfo()
        {
            string result = string.Empty;
            result += this.NrDokumentu + "\n\n";
            result += "Typ: " + this.Typ + "\n";
            if (Podtytul != string.Empty)
                result += "Podtytuł: " + Podtytul + "\n";
            result += "Magazyn: " + this.MagazynNazwa + "\n\n";
            result += this.Kontrahent.Nazwa + "\n\n";
            // The date is shown as yyyy-MM-dd HH:mm. The value line shows net and then gross in
            // brackets, such as "Wartość: 13.50 [16.61]", using the current culture's decimal
            // separator.
            result += "   Data: " + this.Data.ToString("yyyy-MM-dd HH:mm") + "\n";
            result += "Wartość: " + this.WartoscNetto.ToString("#0.00") + " [" + this.WartoscBrutto.ToString("#0.00") + "]\n";
            result += "Pozycje: " + this.IlePozycji.ToString();

            return result;
        }

        /// <summary>
        /// Reads every position row of this document with the listed columns into a DataTable,
        /// which the message builders below send as their table.
        /// </summary>
        public DataTable PozycjeTabela()
        {
            string sql = string.Format("SELECT id_pozycje,barcode,nazwa,symbol,cenan,cenab,ilosc,lp,ilosckompletacja,pole01,pole02,data,id_kompl,rabat,magazinState,measurmentUnitOnDoc "+
                " FROM pozycje WHERE id_dokumentu={0}", this.Id);
            ExecuteSqlCommand command = new ExecuteSqlCommand();
            DataTable dt = command.ToDataTable(sql);
            return dt;

        }

        /// <summary>
        /// Builds a question message that carries the position table and the document header in
        /// numbered fields: warehouse id, counterparty or destination warehouse, type, TypSubiekta,
        /// foreign number, notes, issue and document dates as yyyy-MM-dd, receiver id and subtitle.
        /// The local Id goes in ValueInt and the category id as text in ValueString.
        /// </summary>
        public Komunikat KomunikatZDokumentem()
        {
            Komunikat k = new Komunikat(TypTabeli.Dokument);
            // The table name set by the Komunikat constructor is saved and put back, because
            // assigning PozycjeTabela replaces the table along with its name.
            string tableName = k.Tabela.TableName;
            k.Tabela = this.PozycjeTabela();
            k.Tabela.TableName = tableName;
            k.KomunikatTyp = TypKomunikatu.question;
            k.KomunikatKomenda = KomendaKomunikatu.DokumentPozycje;
            k.KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK;
            k.Pole01 = this.MagazynId.ToString();
            k.Pole02 = this.GetPole02ValueForCommuniqueWithDocument();
            k.Pole03 = this.Typ;
            k.Pole04 = this.TypSubiekta.ToString();
            k.Pole05 = this.NrObcy;
            k.Pole06 = this.Uwagi;
            k.Pole07 = this.DataWystawcy.ToString("yyyy-MM-dd");
            k.Pole08 = this.Data.ToString("yyyy-MM-dd");
            k.Pole09 = this.ReceiverId.ToString();
            k.ValueInt = this.Id;
            k.Pole10 = this.Podtytul;
            k.ValueString = this.CategoryId.ToString();
            
            return k;

        }

        /// <summary>
        /// Pole02 normally carries the counterparty id, but when TypSubiekta is 9 it carries
        /// DestinationWarehouseId instead.
        /// </summary>
        private string GetPole02ValueForCommuniqueWithDocument()
        {
            string customerId;
            customerId = this.Kontrahent.Id.ToString();

            if (this.TypSubiekta == 9)
            {
                customerId = this.DestinationWarehouseId.ToString();
            }

            return customerId;
        }

        /// <summary>
        /// Builds the UpdateCompletedOrder request with the same position table; the document
        /// number and TypSubiekta are its only header fields.
        /// </summary>
        public Komunikat GetCommuniqueForUpdateCompletedDocument()
        {
            Komunikat k = new Komunikat(TypTabeli.Dokument);
            string tableName = k.Tabela.TableName;
            k.Tabela = this.PozycjeTabela();
            k.Tabela.TableName = tableName;
            k.KomunikatTyp = TypKomunikatu.question;
            k.KomunikatKomenda = KomendaKomunikatu.UpdateCompletedOrder;
            k.KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK;
            k.Pole01 = this.NrDokumentu;
            k.Pole02 = this.TypSubiekta.ToString();
            return k;
        }

        /// <summary>
        /// Builds the RealiseCompletedOrder request. The flag travels as the text "True" or "False"
        /// in Pole04, and the target document type and warehouse go as numbers in Pole03 and
        /// Pole05.
        /// </summary>
        public Komunikat GetCommuniqueForRealisationCompletedDocument(int targetDocumentTypeId, bool createDifferentialDocumentAfterRealisation, int targetWarhouseId)
        {
            Komunikat k = new Komunikat(TypTabeli.Dokument);
            string tableName = k.Tabela.TableName;
            k.Tabela = this.PozycjeTabela();
            k.Tabela.TableName = tableName;
            k.KomunikatTyp = TypKomunikatu.question;
            k.KomunikatKomenda = KomendaKomunikatu.RealiseCompletedOrder;
            k.KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK;
            k.Pole01 = this.NrDokumentu;
            k.Pole02 = this.TypSubiekta.ToString();
            k.Pole03 = targetDocumentTypeId.ToString();
            k.Pole04 = createDifferentialDocumentAfterRealisation.ToString();
            k.Pole05 = targetWarhouseId.ToString();
            return k;
        }

        /// <summary>
        /// Each call runs three queries, the position count and both value sums, so a label refresh
        /// costs three database round trips.
        /// </summary>
        public string InfoNaLabel()
        {
            return NrDokumentu + "   Poz:" + IlePozycji.ToString() + "  NT:" + WartoscNetto.ToString("#0.00") + "  BT:" + WartoscBrutto.ToString("#0.00");
        }

        /// <summary>
        /// A shorter label without values, which needs only the count query.
        /// </summary>
        public string InfoNaLabelInw()
        {
            return NrDokumentu + "   Poz:" + IlePozycji.ToString();
        }


    }
}
