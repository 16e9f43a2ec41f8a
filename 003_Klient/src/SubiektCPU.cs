/*
 * Builds the Komunikat request messages that the client exchanges with the server side; nothing
 * here sends them. Each method returns a new Komunikat for a table type with a command. Most also
 * mark it as a question and state whether a reply is required. Arguments travel as text in the
 * numbered Pole fields or in ValueString, ValueInt and ValueBool. The receiving side must
 * therefore read each command's values from the same slots.
 */
using System;
using Klient.Klasy;

namespace Klient
{
    public class SubiektCPU
    {
        Komunikat _komunikat;

        public SubiektCPU()
        {
            this._komunikat = new Komunikat(TypTabeli.Pusta);
        }

        public Komunikat ZapytanieDodajNowyTowar(Towar towar, int id_grupy, int id_stawka_vat)
        {
            // Product fields go in order: barcode in Pole01, symbol in Pole02, name in Pole03, net
            // and gross price in Pole04 and Pole05, group id in Pole06, VAT rate id in Pole07 and
            // PKWiU in Pole08. Prices are converted with parameterless ToString, so their text
            // follows that type's default formatting.
            return new Komunikat(TypTabeli.Towar)
            {
                KomunikatKomenda = KomendaKomunikatu.DodanieNowegoTowaru,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK,
                ValueString = string.Empty,
                Pole01 = towar.Barcode,
                Pole02 = towar.Symbol,
                Pole03 = towar.Nazwa,
                Pole04 = towar.CenaNetto.ToString(),
                Pole05 = towar.CenaBrutto.ToString(),
                Pole06 = id_grupy.ToString(),
                Pole07 = id_stawka_vat.ToString(),
                Pole08 = towar.PKWiU
            };
        }

        public Komunikat ZapytanieTowarBarcode(string barcode, int MagazynId, int CenaId, int IdKontrahent)
        {
            // The barcode is the search key in ValueString; the warehouse, price and contractor
            // ids follow as text in Pole01 to Pole03.
            return new Komunikat(TypTabeli.Towar)
            {
                KomunikatKomenda = KomendaKomunikatu.TowarInfo_wgBarcode,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK,
                ValueString = barcode,
                Pole01 = MagazynId.ToString(),
                Pole02 = CenaId.ToString(),
                Pole03 = IdKontrahent.ToString()
            };
        }

        public Komunikat ZapytanieTowarSymbol(string symbol, int MagazynId, int CenaId, int IdKontrahent)
        {
            // Same layout as the barcode lookup, with the symbol as the search key.
            return new Komunikat(TypTabeli.Towar)
            {
                KomunikatKomenda = KomendaKomunikatu.TowarInfo_wgSymbol,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK,
                ValueString = symbol,
                Pole01 = MagazynId.ToString(),
                Pole02 = CenaId.ToString(),
                Pole03 = IdKontrahent.ToString()
            };
        }

        public Komunikat ProductByNameQuery(string name, int MagazynId, int CenaId, int IdKontrahent)
        {
            // Same layout as the barcode and symbol lookups, with the name in ValueString.
            return new Komunikat(TypTabeli.Towar)
            {
                KomunikatKomenda = KomendaKomunikatu.ProductByName,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK,
                ValueString = name,
                Pole01 = MagazynId.ToString(),
                Pole02 = CenaId.ToString(),
                Pole03 = IdKontrahent.ToString()
            };
        }

        public Komunikat SzukanieTowar(string czesc_nazwy, bool poleSymbol)
        {
           Komunikat komunikat = new Komunikat(TypTabeli.Towar);
            // poleSymbol picks the command: true searches by symbol, false uses the by-name
            // product info command. The text goes in ValueString and no Pole field is set.
            if (poleSymbol)
            {
                komunikat.KomunikatKomenda = KomendaKomunikatu.SzukajTowarWgSymbol;
            }
            else
            {
                komunikat.KomunikatKomenda = KomendaKomunikatu.TowarInfo_wgNazwa;
            }
            komunikat.KomunikatTyp = TypKomunikatu.question;
            komunikat.KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK;
            komunikat.ValueString = czesc_nazwy;

            return komunikat;
        }

        public Komunikat ZapytanieListaMagazynow()
        {
            // The warehouse list needs no parameters and is marked as not requiring a reply.
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.ListaMagazynow,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.NIE
            };
        }

        public Komunikat ZapytanieListaGrupTowarowych()
        {
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.ListaGrupTowarowych,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.NIE
            };
        }

        public Komunikat ZapytanieListaStawekVAT()
        {
            // Unlike the warehouse, product group and price list queries, this one is marked as
            // requiring a reply.
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.ListaStawekVat,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK
            };
        }

        public Komunikat ZapytanieDomyslneCeny()
        {
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.ListaDomyslnychPoziomowCenDlaDokumentow,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.NIE
            };
        }

        public Komunikat ZapytanieWszystkieMozliweCeny()
        {
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.ListaWszystkichMozliwychCen,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.NIE
            };
        }

        public Komunikat ZapytanieListaDokumentow(int MagazynId, DateTime Data, int ile_dni, int typ_dokumentu, Boolean tylko_niezrealizowane)
        {
            // The date goes in Pole02 as text in the "yyyy-MM-dd" pattern and the document type in
            // Pole03. The flag goes in Pole05 as Boolean.ToString text, "True" or "False".
            return new Komunikat(TypTabeli.Dokument)
            {
                KomunikatKomenda = KomendaKomunikatu.ListaDokumentow,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK,
                Pole01 = MagazynId.ToString(),
                Pole02 = Data.ToString("yyyy-MM-dd"),
                Pole03 = typ_dokumentu.ToString(),
                Pole05 = tylko_niezrealizowane.ToString(),
                ValueString = string.Empty
            };
        }

        public Komunikat ZapytanieListaDokumentow(int MagazynId, string szukane, int zakres_dat, Boolean tylko_niezrealizowane)
        {
            // This overload searches by text: ValueString carries the search string and Pole02
            // today's date. Pole03 holds a fixed "0" where the other overload sends the document
            // type, and Pole04 holds the date range.
            return new Komunikat(TypTabeli.Dokument)
            {
                KomunikatKomenda = KomendaKomunikatu.ListaDokumentow,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK,
                Pole01 = MagazynId.ToString(),
                Pole02 = DateTime.Today.ToString("yyyy-MM-dd"),
                Pole03 = "0",
                Pole04 = zakres_dat.ToString(),
                Pole05 = tylko_niezrealizowane.ToString(),
                ValueString = szukane
            };
        }

        public Komunikat ZapytanieDokumentKompletacjaPozycje(int id_dok, Boolean dok_mag, int magazinId)
        {
            // Completion positions use ValueInt for the document id, ValueBool for the dok_mag
            // flag and Pole10 for the warehouse id.
            return new Komunikat(TypTabeli.DokumentKompletacja)
            {
                KomunikatKomenda = KomendaKomunikatu.DokumentKompletacjaPozycje,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.TAK,
                ValueInt = id_dok,
                ValueBool = dok_mag,
                Pole10 = magazinId.ToString()
            };
        }

        public Komunikat ZapytanieDisconnect()
        {
            // Disconnect carries no data and asks for no reply.
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.Disconnect,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.NIE
            };
        }

        public Komunikat ZapytanieDrukujDokument(string documentId, int documentType)
        {
            // The document id travels as a string in ValueString and the document type as text in
            // Pole04; no reply is requested.
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.DrukujDokument,
                KomunikatTyp = TypKomunikatu.question,
                KomunikatWymagaOdpowiedzi = KomunikatWymagaOdpowiedzi.NIE,
                ValueString = documentId,
                Pole04 = documentType.ToString()
            };
        }

        public Komunikat GetDocumentsCategoryQuery()
        {
            // This query and the two after it set only the command, leaving the message type and
            // reply flag at whatever the Komunikat constructor assigns.
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.GetDocumentsCategories
            };
        }

        public Komunikat GetUsersQuery()
        {
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.GetUsers
            };
        }

        public Komunikat GetMeasurmentsUnitsQuery()
        { 
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.GetMeasurmentsUnits
            };
        }

        public Komunikat GetMeasurmentsUnitsForProductQuery(int productId)
        {
            // The product id goes in ValueInt; as in the queries above, only the command and this
            // value are set.
            return new Komunikat(TypTabeli.Pusta)
            {
                KomunikatKomenda = KomendaKomunikatu.GetMeasurmentsUnitsForProduct,
                ValueInt = productId
            };
        }

    }
}
