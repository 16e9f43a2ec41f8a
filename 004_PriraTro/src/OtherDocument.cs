/*
 * Builds or reopens a document through the Dokumenty collection and fills it from a KomunikatClass
 * message whose numbered fields mean different things for each document type. Create takes the
 * type from the data argument. FillDocument sets the header fields, then KontrahentId, OdbiorcaId
 * or MagazynOdbiorczyId and Odebral as the type requires, and SetPosition adds the lines from the
 * message table. The document field is the shared state that Save, Close, GetId, GetNumber and
 * Print work on, so Create or Load must come first.
 */
using InsERT;
using System;

namespace PriraTro
{
    class OtherDocument : IDocument
    {
        SuDokument document;
        InsERT.Subiekt _subiektInstance;

        public OtherDocument(InsERT.Subiekt subiektInstance)
        {
            _subiektInstance = subiektInstance;
        }

        /// <summary>
        /// data must be a boxed SubiektDokumentEnum; any other type makes the cast throw.
        /// </summary>
        public void Create(KomunikatClass komunikat, object data)
        {
            SubiektDokumentEnum typ_dokumentu = (SubiektDokumentEnum)data;
                FillDocument(komunikat, typ_dokumentu);
        }

        public void Save()
        {
            document.Zapisz();
        }

        public void Close()
        {
            document.Zamknij();
        }

        public int GetId()
        {
            return (int)document.Identyfikator;
        }

        public IDocument Load(int Id)
        {
            document = (SuDokument)_subiektInstance.Dokumenty.Wczytaj(Id);
            return this;
        }

        public string GetNumber()
        {
            return document.NumerPelny.ToString();
        }

        private SuDokument FillDocument(KomunikatClass komunikat, SubiektDokumentEnum typ_dokumentu)
        {
            
            document = (SuDokument)_subiektInstance.Dokumenty.Dodaj(typ_dokumentu);
            // "-1" in ValueString means no category is set; any other value must parse as int, or
            // the exception ends the call.
            if (komunikat.ValueString != "-1"){
                document.KategoriaId = int.Parse(komunikat.ValueString);
            }
            if (komunikat.Pole10 != string.Empty){
                document.Podtytul = komunikat.Pole10;
            }
            // A Pole01 that does not parse leaves MagazynNadawczyId unset, since the error is
            // caught here.
            try{
                document.MagazynNadawczyId = int.Parse(komunikat.Pole01);
            }catch (Exception exc)
            { }
            // A non-empty Pole06, assigned below, replaces the configured annotation text because
            // it is written later.
            if (Parametry.AdnotacjeAdd){
                if (Parametry.AdnotacjeTekst != string.Empty){
                    document.Uwagi = Parametry.AdnotacjeTekst;
                }
            }
            if (komunikat.Pole06 != string.Empty){
                document.Uwagi = komunikat.Pole06;
            }

            // For type -1 the message also carries the original number in Pole05 and two dates in
            // Pole07 and Pole08, which DateTime.Parse must accept under the current culture.
            if (typ_dokumentu == (SubiektDokumentEnum)(-1))   
            {
                document.NumerOryginalny = komunikat.Pole05;
                document.DataWystawienia = DateTime.Parse(komunikat.Pole07);
                document.DataOtrzymania = DateTime.Parse(komunikat.Pole08);              
            }
            // Pole02 holds a different id depending on the type: KontrahentId for these types,
            // OdbiorcaId as well for -3 and -4, and MagazynOdbiorczyId for -27; a non-number
            // throws out of Create.
            if (typ_dokumentu == (SubiektDokumentEnum)(-1) || typ_dokumentu == (SubiektDokumentEnum)(-2) || typ_dokumentu == (SubiektDokumentEnum)(-3) || typ_dokumentu == (SubiektDokumentEnum)(-4)
                  || typ_dokumentu == SubiektDokumentEnum.dokZD || typ_dokumentu == SubiektDokumentEnum.dokZK || typ_dokumentu == (SubiektDokumentEnum)(-45))
            {
                document.KontrahentId = int.Parse(komunikat.Pole02);
            }
            if (typ_dokumentu == (SubiektDokumentEnum)(-3) || typ_dokumentu == (SubiektDokumentEnum)(-4))
            {
                document.OdbiorcaId = int.Parse(komunikat.Pole02);
            }
            if (typ_dokumentu == (SubiektDokumentEnum)(-27))
            {
                document.MagazynOdbiorczyId = int.Parse(komunikat.Pole02);
            }
            // A user that cannot be loaded from Pole09 leaves Odebral unset instead of failing the
            // document.
            if (typ_dokumentu == (SubiektDokumentEnum)(-6) || typ_dokumentu == (SubiektDokumentEnum)(-1) || typ_dokumentu == (SubiektDokumentEnum)(-5) || typ_dokumentu == (SubiektDokumentEnum)(-27))
            {
                var user = LoadUser(komunikat);
                if (user != null){
                    document.Odebral = user.Imie.ToString() + " " + user.Nazwisko.ToString();
                }
            }
            SetPosition(komunikat, typ_dokumentu);

            return document;
        }

        /// <summary>
        /// Any failure, whether parsing Pole09 or loading the user, gives null.
        /// </summary>
        private Uzytkownik LoadUser(KomunikatClass komunikat)
        {
            Uzytkownik user = null;
            try
            {
                int userId = int.Parse(komunikat.Pole09);              
                user = (Uzytkownik)_subiektInstance.Uzytkownicy.Wczytaj(userId);
            }catch(Exception exc)
            {
                user = null;
            }
            return user;
        }

        /// <summary>
        /// Expects the columns symbol, measurmentUnitOnDoc, cenan, cenab, rabat (int) and ilosc
        /// (decimal). A row that throws on any of these stops the document, so it is not saved
        /// without that line.
        /// </summary>
        private void SetPosition(KomunikatClass komunikat, SubiektDokumentEnum typ_dokumentu)
        {
            foreach (System.Data.DataRow row in komunikat.Tabela.Rows)
            {
                try
                {
                    SuPozycja position = (SuPozycja)document.Pozycje.Dodaj(row["symbol"]);
                    position.Jm = row["measurmentUnitOnDoc"].ToString();

                    // Prices are written only when the message's net price differs from the one
                    // the line got on adding. Example: rabat 10 sets the 10 percent discount and
                    // both after-discount prices, while rabat 0 sets the before-discount prices
                    // instead.
                    if ((decimal)position.CenaNettoPoRabacie != (decimal)row["cenan"])
                    {
                        if ((int)row["rabat"] != 0)
                        {
                            position.RabatProcent = (int)row["rabat"];
                            position.CenaNettoPoRabacie = (decimal)row["cenan"];
                            position.CenaBruttoPoRabacie = (decimal)row["cenab"];
                        }
                        else
                        {
                            position.CenaNettoPrzedRabatem = (decimal)row["cenan"];
                            position.CenaBruttoPrzedRabatem = (decimal)row["cenab"];
                        }
                    }
                    position.IloscJm = (decimal)row["ilosc"];
                }
                catch (Exception exc)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Loads by the string id, prints with Drukuj(false), then closes the document again.
        /// </summary>
        public void Print(string Id)
        {
            Load(Id);
            document.Drukuj(false);
            Close();
        }

        private void Load(string Id)
        {
            document = (SuDokument)_subiektInstance.Dokumenty.Wczytaj(Id);
        }
    }
}
