/*
 * Holds T-SQL text as public string fields and nothing else. No member here opens a connection or
 * runs a query, so whoever executes one must bind every @ parameter its text names. The product
 * searches join tw__Towar to tw_Cena and to tw_Stan rows for @magazyn, and the document queries
 * come in pairs that differ in a single filter. LIKE filters differ: some wrap the parameter in %
 * inside the SQL, while others use the parameter as the whole pattern, so what a caller passes
 * depends on the query.
 */
namespace PriraTro
{
    public class PredefinedSqlQuery
    {
        public string sql_szukaj_towar_wg_kodu = @"
                    SELECT tw__Towar.tw_Id, tw__Towar.tw_Symbol, tw__Towar.tw_Nazwa, tw__Towar.tw_Opis, tw__Towar.tw_PodstKodKresk, tw__Towar.tw_Masa, tw_KodKreskowy.kk_Kod, tw_Cena.tc_IdWaluta0,
	                    tw_Cena.tc_CenaNetto0, tw_Cena.tc_CenaBrutto0, tw_Cena.tc_CenaNetto1, tw_Cena.tc_CenaNetto2, tw_Cena.tc_CenaNetto3, tw_Cena.tc_CenaNetto4, 
	                    tw_Cena.tc_CenaNetto5, tw_Cena.tc_CenaNetto6, tw_Cena.tc_CenaNetto7, tw_Cena.tc_CenaNetto8, tw_Cena.tc_CenaNetto9, tw_Cena.tc_CenaNetto10, 
	                    tw_Cena.tc_CenaBrutto1, tw_Cena.tc_CenaBrutto2, tw_Cena.tc_CenaBrutto3, tw_Cena.tc_CenaBrutto4, tw_Cena.tc_CenaBrutto5, 
	                    tw_Cena.tc_CenaBrutto6, tw_Cena.tc_CenaBrutto7, tw_Cena.tc_CenaBrutto8, tw_Cena.tc_CenaBrutto9, tw_Cena.tc_CenaBrutto10, 
	                    tw_Stan.st_Stan,tw__Towar.tw_JednMiary as [Jm]
                    FROM tw__Towar 
	                    LEFT JOIN tw_KodKreskowy ON tw__Towar.tw_Id = tw_KodKreskowy.kk_IdTowar
	                    INNER JOIN tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar
	                    INNER JOIN tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId
                    WHERE     
	                    tw_Stan.st_MagId=@magazyn AND (tw__Towar.tw_PodstKodKresk=@kod OR tw_KodKreskowy.kk_Kod=@kod)";

        public string sql_szukaj_towar_wg_symbolu = @"SELECT     tw__Towar.tw_Id, tw__Towar.tw_Symbol, tw__Towar.tw_Nazwa, tw__Towar.tw_Opis, tw__Towar.tw_PodstKodKresk, tw__Towar.tw_Masa, tw_Cena.tc_CenaNetto0, tw_Cena.tc_IdWaluta0,
                              tw_Cena.tc_CenaBrutto0, tw_Cena.tc_CenaNetto1, tw_Cena.tc_CenaNetto2, tw_Cena.tc_CenaNetto3, tw_Cena.tc_CenaNetto4, tw_Cena.tc_CenaNetto5, 
                              tw_Cena.tc_CenaNetto6, tw_Cena.tc_CenaNetto7, tw_Cena.tc_CenaNetto8, tw_Cena.tc_CenaNetto9, tw_Cena.tc_CenaNetto10, tw_Cena.tc_CenaBrutto1, 
                              tw_Cena.tc_CenaBrutto2, tw_Cena.tc_CenaBrutto3, tw_Cena.tc_CenaBrutto4, tw_Cena.tc_CenaBrutto5, tw_Cena.tc_CenaBrutto6, 
                              tw_Cena.tc_CenaBrutto7, tw_Cena.tc_CenaBrutto8, tw_Cena.tc_CenaBrutto9, tw_Cena.tc_CenaBrutto10, tw_Stan.st_Stan,tw__Towar.tw_JednMiary as [Jm]
                    FROM tw__Towar INNER JOIN
                              tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar INNER JOIN
                              tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId
                    WHERE     (tw_Stan.st_MagId = @magazyn) AND (tw__Towar.tw_Symbol LIKE '%'+ @symbol +'%')";

        public string sql_szukaj_towar_wg_Id = @"SELECT     tw__Towar.tw_Id, tw__Towar.tw_Symbol, tw__Towar.tw_Nazwa, tw__Towar.tw_Opis, tw__Towar.tw_PodstKodKresk, tw__Towar.tw_Masa, tw_Cena.tc_CenaNetto0, tw_Cena.tc_IdWaluta0,
                                          tw_Cena.tc_CenaBrutto0, tw_Cena.tc_CenaNetto1, tw_Cena.tc_CenaNetto2, tw_Cena.tc_CenaNetto3, tw_Cena.tc_CenaNetto4, tw_Cena.tc_CenaNetto5, 
                                          tw_Cena.tc_CenaNetto6, tw_Cena.tc_CenaNetto7, tw_Cena.tc_CenaNetto8, tw_Cena.tc_CenaNetto9, tw_Cena.tc_CenaNetto10, tw_Cena.tc_CenaBrutto1, 
                                          tw_Cena.tc_CenaBrutto2, tw_Cena.tc_CenaBrutto3, tw_Cena.tc_CenaBrutto4, tw_Cena.tc_CenaBrutto5, tw_Cena.tc_CenaBrutto6, 
                                          tw_Cena.tc_CenaBrutto7, tw_Cena.tc_CenaBrutto8, tw_Cena.tc_CenaBrutto9, tw_Cena.tc_CenaBrutto10, tw_Stan.st_Stan,tw__Towar.tw_JednMiary as [Jm]
                    FROM tw__Towar INNER JOIN
                                          tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar INNER JOIN
                                          tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId
                    WHERE     (tw_Stan.st_MagId = @magazyn) AND (tw__Towar.tw_Id = @Id)";

        public string sql_szukaj_towar_wg_nazwy = @"SELECT     tw__Towar.tw_Id, tw__Towar.tw_Symbol, tw__Towar.tw_Nazwa, tw__Towar.tw_Opis, tw__Towar.tw_PodstKodKresk, tw__Towar.tw_Masa,tw_Cena.tc_CenaNetto0, tw_Cena.tc_IdWaluta0,
                                          tw_Cena.tc_CenaBrutto0, tw_Cena.tc_CenaNetto1, tw_Cena.tc_CenaNetto2, tw_Cena.tc_CenaNetto3, tw_Cena.tc_CenaNetto4, tw_Cena.tc_CenaNetto5, 
                                          tw_Cena.tc_CenaNetto6, tw_Cena.tc_CenaNetto7, tw_Cena.tc_CenaNetto8, tw_Cena.tc_CenaNetto9, tw_Cena.tc_CenaNetto10, tw_Cena.tc_CenaBrutto1, 
                                          tw_Cena.tc_CenaBrutto2, tw_Cena.tc_CenaBrutto3, tw_Cena.tc_CenaBrutto4, tw_Cena.tc_CenaBrutto5, tw_Cena.tc_CenaBrutto6, 
                                          tw_Cena.tc_CenaBrutto7, tw_Cena.tc_CenaBrutto8, tw_Cena.tc_CenaBrutto9, tw_Cena.tc_CenaBrutto10, tw_Stan.st_Stan,tw__Towar.tw_JednMiary as [Jm]
                    FROM tw__Towar INNER JOIN
                                          tw_Cena ON tw__Towar.tw_Id = tw_Cena.tc_IdTowar INNER JOIN
                                          tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId
                    WHERE     (tw_Stan.st_MagId = @magazyn) AND (tw__Towar.tw_Nazwa LIKE '%'+ @nazwa +'%')";

        public string sql_szukaj_towar_wg_nazwy_lista2 = "SELECT  tw_Id, tw_Symbol, tw_Nazwa, tw_Opis, tw_Masa, tw_PodstKodKresk,tw_JednMiary FROM tw__Towar WHERE (tw_Nazwa LIKE @nazwa) AND tw_Zablokowany=0";
        public string sql_szukaj_towar_wg_nazwy_lista3 = "SELECT  tw_Id, tw_Symbol, tw_Nazwa, tw_Opis, tw_Masa, tw_PodstKodKresk,tw_JednMiary FROM tw__Towar WHERE (tw_Symbol LIKE @symbol)";

        public string sql_listakontrahentow_wg_nazwa = "SELECT kh_Id,kh_Symbol,adr_Nazwa,adr_NazwaPelna,adr_Kod,adr_Miejscowosc,adr_Adres,adr_NIP FROM vwKlienci WHERE (adr_Nazwa LIKE @nazwa OR kh_Symbol like @nazwa) AND kh_Zablokowany=0 AND kh_Rodzaj !=3";

        /// <summary>
        /// Looks up one document by dok_Id and joins its dok_OdbiorcaId to vwKlienci. Being an
        /// INNER JOIN, a document whose dok_OdbiorcaId has no vwKlienci row returns no rows at all.
        /// </summary>
        public string sql_kontrahent_z_dokumentu_wg_id = @"SELECT     dok__Dokument.dok_NrPelny, vwKlienci.kh_Symbol, vwKlienci.adr_Nazwa, vwKlienci.adr_NazwaPelna, vwKlienci.adr_NIP, vwKlienci.adr_Miejscowosc, vwKlienci.adr_Kod, vwKlienci.adr_Adres,vwKlienci.kh_Id FROM  dok__Dokument INNER JOIN vwKlienci ON dok__Dokument.dok_OdbiorcaId = vwKlienci.kh_Id WHERE (dok__Dokument.dok_Id = @dok_id)";

        /// <summary>
        /// The [id] and [Nazwa] aliases match those of the next query, so both result sets expose
        /// the same column names.
        /// </summary>
        public string sql_listamagazynow = "Select mag_Id as [id],mag_Nazwa as [Nazwa] FROM sl_Magazyn";
        public string sql_lista_gruptowarowych = "SELECT grt_Id AS [id], grt_Nazwa AS [Nazwa] FROM sl_GrupaTw";
        /// <summary>
        /// Reads dkp_CenyPoziom as [IdCeny] for a fixed list of dkp_Typ values, only where
        /// dkp_Podtyp = 0. Its list holds every type named in the two dok_NrPelny search queries
        /// below, plus four more.
        /// </summary>
        public string sql_lista_domyslne_poziomy_dla_dokumentow = "SELECT dkp_Typ as [TypDokumentu],dkp_CenyPoziom as [IdCeny] FROM dok_Parametr WHERE dkp_Typ IN (11,2,21,16,10,1,15,52,9,12,13) AND dkp_Podtyp=0";
        /// <summary>
        /// Only rows with vat_CzyWidoczna = 1 are returned, ordered by vat_Pozycja rather than by
        /// rate or name.
        /// </summary>
        public string sql_lista_stawek_vat = "SELECT vat_Id,vat_Nazwa,vat_Stawka FROM sl_StawkaVAT WHERE vat_CzyWidoczna=1 ORDER BY vat_Pozycja";

        public string sql_dok_kompletacja = @"SELECT     dok__Dokument.dok_Id, dok__Dokument.dok_NrPelny,vwZestDef_Kontrahenci.adr_NazwaPelna,dok__Dokument.dok_Typ , dok__Dokument.dok_DataWyst,  vwZestDef_Kontrahenci.adr_Miejscowosc
                FROM dok__Dokument LEFT JOIN vwZestDef_Kontrahenci ON dok__Dokument.dok_PlatnikId = vwZestDef_Kontrahenci.kh_Id 
                WHERE   (dok__Dokument.dok_Typ = @typ_dokumentu) AND (dok__Dokument.dok_MagId = @mag_id) AND (dok__Dokument.dok_DataWyst BETWEEN @data_od AND @data_do) ORDER BY dok__Dokument.dok_DataWyst DESC";

        /// <summary>
        /// Adds dok_Status &lt;&gt; 8 to the previous query. A NULL dok_Status makes that test
        /// unknown in SQL, so documents with no status are dropped as well.
        /// </summary>
        public string sql_dok_kompletacja_tylko_niezrealizowane = @"SELECT     dok__Dokument.dok_Id, dok__Dokument.dok_NrPelny,vwZestDef_Kontrahenci.adr_NazwaPelna,dok__Dokument.dok_Typ , dok__Dokument.dok_DataWyst,  vwZestDef_Kontrahenci.adr_Miejscowosc
                FROM dok__Dokument LEFT JOIN vwZestDef_Kontrahenci ON dok__Dokument.dok_PlatnikId = vwZestDef_Kontrahenci.kh_Id 
                WHERE   (dok__Dokument.dok_Typ = @typ_dokumentu) AND (dok__Dokument.dok_MagId = @mag_id) AND (dok__Dokument.dok_DataWyst BETWEEN @data_od AND @data_do) AND (dok__Dokument.dok_Status<>8) ORDER BY dok__Dokument.dok_DataWyst DESC";

        public string sql_dok_kompletacja_nazwa_zawiera_tylko_niezrealizowane = @"SELECT     dok__Dokument.dok_Id, dok__Dokument.dok_NrPelny, vwZestDef_Kontrahenci.adr_NazwaPelna,dok__Dokument.dok_Typ , dok__Dokument.dok_DataWyst, vwZestDef_Kontrahenci.adr_Miejscowosc
                FROM dok__Dokument LEFT JOIN vwZestDef_Kontrahenci ON dok__Dokument.dok_PlatnikId = vwZestDef_Kontrahenci.kh_Id 
                WHERE   (dok__Dokument.dok_NrPelny LIKE @szukane) AND (dok__Dokument.dok_MagId = @mag_id) AND (dok__Dokument.dok_DataWyst BETWEEN @data_od AND @data_do) AND (dok__Dokument.dok_Typ IN (2,11,21,16,10,1,15)) AND (dok__Dokument.dok_Status<>8) ORDER BY dok__Dokument.dok_DataWyst DESC";

        /// <summary>
        /// Same as the previous query without the dok_Status filter, so documents of every status
        /// are listed.
        /// </summary>
        public string sql_dok_kompletacja_nazwa_zawiera = @"SELECT     dok__Dokument.dok_Id, dok__Dokument.dok_NrPelny, vwZestDef_Kontrahenci.adr_NazwaPelna,dok__Dokument.dok_Typ , dok__Dokument.dok_DataWyst, vwZestDef_Kontrahenci.adr_Miejscowosc
                FROM dok__Dokument LEFT JOIN vwZestDef_Kontrahenci ON dok__Dokument.dok_PlatnikId = vwZestDef_Kontrahenci.kh_Id 
                WHERE   (dok__Dokument.dok_NrPelny LIKE @szukane) AND (dok__Dokument.dok_MagId = @mag_id) AND (dok__Dokument.dok_DataWyst BETWEEN @data_od AND @data_do) AND (dok__Dokument.dok_Typ IN (2,11,21,16,10,1,15)) ORDER BY dok__Dokument.dok_DataWyst DESC";

        /// <summary>
        /// Returns the lines of one document by ob_DokMagId. ISNULL turns a missing ob_NumerSeryjny
        /// into an empty string, so that column always holds a string. The INNER JOIN leaves out
        /// any line whose ob_TowId has no tw__Towar row.
        /// </summary>
        public string sql_kompletacja_dok_mag = @"SELECT     dok_Pozycja.ob_DokMagLp, dok_Pozycja.ob_Ilosc,ob_IloscMag, dok_Pozycja.ob_CenaNetto, dok_Pozycja.ob_CenaBrutto, tw__Towar.tw_Symbol, 
                      tw__Towar.tw_Nazwa, tw__Towar.tw_PodstKodKresk, dok_Pozycja.ob_Id, dok_Pozycja.ob_CenaMag, dok_Pozycja.ob_WartMag, 
                      dok_Pozycja.ob_WartNetto, dok_Pozycja.ob_WartVat, dok_Pozycja.ob_WartBrutto, dok_Pozycja.ob_VatId, dok_Pozycja.ob_VatProc, 
                      dok_Pozycja.ob_MagId, isnull(dok_Pozycja.ob_NumerSeryjny,'') as [ob_NumerSeryjny]
                FROM dok_Pozycja INNER JOIN
                                      tw__Towar ON dok_Pozycja.ob_TowId = tw__Towar.tw_Id
                WHERE     (dok_Pozycja.ob_DokMagId = @dok_id)";

        /// <summary>
        /// Column for column the same as the query above except the first column, ob_DokHanLp
        /// instead of ob_DokMagLp, and the filter on ob_DokHanId. Code reading either result by
        /// position can therefore share one mapping.
        /// </summary>
        public string sql_kompletacja_dok_han = @"SELECT     dok_Pozycja.ob_DokHanLp, dok_Pozycja.ob_Ilosc,ob_IloscMag, dok_Pozycja.ob_CenaNetto, dok_Pozycja.ob_CenaBrutto, tw__Towar.tw_Symbol, 
                      tw__Towar.tw_Nazwa, tw__Towar.tw_PodstKodKresk, dok_Pozycja.ob_Id, dok_Pozycja.ob_CenaMag, dok_Pozycja.ob_WartMag, 
                      dok_Pozycja.ob_WartNetto, dok_Pozycja.ob_WartVat, dok_Pozycja.ob_WartBrutto, dok_Pozycja.ob_VatId, dok_Pozycja.ob_VatProc, 
                      dok_Pozycja.ob_MagId, isnull(dok_Pozycja.ob_NumerSeryjny,'') as [ob_NumerSeryjny]
                FROM dok_Pozycja INNER JOIN
                                      tw__Towar ON dok_Pozycja.ob_TowId = tw__Towar.tw_Id
                WHERE     (dok_Pozycja.ob_DokHanId = @dok_id)";
    }
}
