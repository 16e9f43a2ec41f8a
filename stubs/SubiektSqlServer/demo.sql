-- Demo Subiekt GT database for the SQL Server stand-in: the tables and views the server program's
-- statements touch, with a few rows each. Types are written as in T-SQL; the stand-in gives money
-- columns REAL affinity.
CREATE TABLE fn_listextendedproperty (name nvarchar(128), value nvarchar(128));
INSERT INTO fn_listextendedproperty VALUES ('inspdm', 'true');

CREATE TABLE sl_Magazyn (mag_Id int PRIMARY KEY, mag_Symbol nvarchar(3), mag_Nazwa nvarchar(50));
INSERT INTO sl_Magazyn VALUES (1, 'MAG', 'Magazyn główny');
INSERT INTO sl_Magazyn VALUES (2, 'SKL', 'Sklep');

CREATE TABLE sl_GrupaTw (grt_Id int PRIMARY KEY, grt_Nazwa nvarchar(50));
INSERT INTO sl_GrupaTw VALUES (1, 'Podstawowa');
INSERT INTO sl_GrupaTw VALUES (2, 'Napoje');
INSERT INTO sl_GrupaTw VALUES (3, 'Chemia');

CREATE TABLE sl_StawkaVAT (vat_Id int PRIMARY KEY, vat_Nazwa nvarchar(20), vat_Stawka decimal(5,2), vat_CzyWidoczna bit, vat_Pozycja int);
INSERT INTO sl_StawkaVAT VALUES (100, '23%', 23, 1, 1);
INSERT INTO sl_StawkaVAT VALUES (101, '8%', 8, 1, 2);
INSERT INTO sl_StawkaVAT VALUES (102, '5%', 5, 1, 3);
INSERT INTO sl_StawkaVAT VALUES (103, 'zw', 0, 0, 4);

CREATE TABLE sl_Kategoria (kat_Id int PRIMARY KEY, kat_Nazwa nvarchar(50));
INSERT INTO sl_Kategoria VALUES (1, 'Sprzedaż detaliczna');
INSERT INTO sl_Kategoria VALUES (2, 'Sprzedaż hurtowa');
INSERT INTO sl_Kategoria VALUES (3, 'Zakup towarów');

CREATE TABLE tw_PoziomCen (pc_Id int PRIMARY KEY, pc_Nazwa nvarchar(50));
INSERT INTO tw_PoziomCen VALUES (1, 'Detaliczna');
INSERT INTO tw_PoziomCen VALUES (2, 'Hurtowa');
INSERT INTO tw_PoziomCen VALUES (3, 'Specjalna');
CREATE VIEW vwPoziomyCen AS SELECT pc_Id AS IDENT, pc_Nazwa AS NAZWA FROM tw_PoziomCen;

CREATE TABLE dok_Parametr (dkp_Typ int, dkp_Podtyp int, dkp_CenyPoziom int);
INSERT INTO dok_Parametr VALUES (1, 0, 0);
INSERT INTO dok_Parametr VALUES (2, 0, 1);
INSERT INTO dok_Parametr VALUES (9, 0, 0);
INSERT INTO dok_Parametr VALUES (10, 0, 0);
INSERT INTO dok_Parametr VALUES (11, 0, 2);
INSERT INTO dok_Parametr VALUES (12, 0, 0);
INSERT INTO dok_Parametr VALUES (13, 0, 0);
INSERT INTO dok_Parametr VALUES (15, 0, 0);
INSERT INTO dok_Parametr VALUES (16, 0, 1);
INSERT INTO dok_Parametr VALUES (21, 0, 1);
INSERT INTO dok_Parametr VALUES (52, 0, 0);

CREATE TABLE pd_Uzytkownik (uz_Id int PRIMARY KEY, uz_Imie nvarchar(30), uz_Nazwisko nvarchar(50), uz_IdMagazynu int, uz_Haslo nvarchar(50));
INSERT INTO pd_Uzytkownik VALUES (1, 'Szef', 'Nazwisko', 0, '');
INSERT INTO pd_Uzytkownik VALUES (2, 'Jan', 'Kowalski', 1, 'jan');
INSERT INTO pd_Uzytkownik VALUES (3, 'Anna', 'Nowak', 2, 'anna');

CREATE TABLE tw__Towar (tw_Id int PRIMARY KEY, tw_Symbol nvarchar(20), tw_Nazwa nvarchar(50), tw_Opis nvarchar(255),
    tw_PodstKodKresk nvarchar(20), tw_Masa decimal(10,3), tw_JednMiary nvarchar(10), tw_IdVatSp int, tw_IdGrupa int,
    tw_PKWiU nvarchar(20), tw_Zablokowany bit);
INSERT INTO tw__Towar VALUES (1, 'WODA-05', 'Woda mineralna 0,5 l', 'Niegazowana', '5900000000012', 0.5, 'szt.', 100, 2, '', 0);
INSERT INTO tw__Towar VALUES (2, 'SOK-1L', 'Sok jabłkowy 1 l', '', '5900000000029', 1.05, 'szt.', 101, 2, '', 0);
INSERT INTO tw__Towar VALUES (3, 'MYDLO-300', 'Mydło w płynie 300 ml', '', '5900000000043', 0.3, 'szt.', 100, 3, '', 0);
INSERT INTO tw__Towar VALUES (4, 'KAWA-250', 'Kawa mielona 250 g', 'Arabica', '5900000000050', 0.25, 'opak.', 101, 1, '', 0);
INSERT INTO tw__Towar VALUES (5, 'CUKIER-1KG', 'Cukier biały 1 kg', '', '5900000000067', 1, 'kg', 102, 1, '', 0);
INSERT INTO tw__Towar VALUES (6, 'WYCOFANY', 'Towar wycofany', '', '5900000000074', 0, 'szt.', 100, 1, '', 1);
INSERT INTO tw__Towar VALUES (7, 'HERBATA-20', 'Herbata ekspresowa 20 szt.', '', '5900000000081', 0.04, 'opak.', 102, 1, '', 0);
INSERT INTO tw__Towar VALUES (8, 'MAKARON-500', 'Makaron świderki 500 g', '', '5900000000098', 0.5, 'opak.', 102, 1, '', 0);

CREATE TABLE tw_KodKreskowy (kk_Id int PRIMARY KEY, kk_IdTowar int, kk_Kod nvarchar(20));
INSERT INTO tw_KodKreskowy VALUES (1, 2, '2000000000015');
INSERT INTO tw_KodKreskowy VALUES (2, 2, '2000000000022');
INSERT INTO tw_KodKreskowy VALUES (3, 4, '2000000000039');

CREATE TABLE tw_JednMiary (jm_IdTowar int, jm_IdJednMiary nvarchar(10), jm_Przelicznik decimal(10,4));
INSERT INTO tw_JednMiary VALUES (1, 'zgrz.', 12);
INSERT INTO tw_JednMiary VALUES (4, 'karton', 20);

CREATE TABLE tw_Cena (tc_IdTowar int PRIMARY KEY, tc_IdWaluta0 nvarchar(3),
    tc_CenaNetto0 money, tc_CenaNetto1 money, tc_CenaNetto2 money, tc_CenaNetto3 money, tc_CenaNetto4 money, tc_CenaNetto5 money,
    tc_CenaNetto6 money, tc_CenaNetto7 money, tc_CenaNetto8 money, tc_CenaNetto9 money, tc_CenaNetto10 money,
    tc_CenaBrutto0 money, tc_CenaBrutto1 money, tc_CenaBrutto2 money, tc_CenaBrutto3 money, tc_CenaBrutto4 money, tc_CenaBrutto5 money,
    tc_CenaBrutto6 money, tc_CenaBrutto7 money, tc_CenaBrutto8 money, tc_CenaBrutto9 money, tc_CenaBrutto10 money);
INSERT INTO tw_Cena VALUES (1, 'PLN', 0.80, 1.50, 1.20, 1.10, 0, 0, 0, 0, 0, 0, 0, 0.98, 1.85, 1.48, 1.35, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO tw_Cena VALUES (2, 'PLN', 2.40, 4.20, 3.50, 3.20, 0, 0, 0, 0, 0, 0, 0, 2.59, 4.54, 3.78, 3.46, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO tw_Cena VALUES (3, 'PLN', 4.00, 7.50, 6.30, 6.00, 0, 0, 0, 0, 0, 0, 0, 4.92, 9.23, 7.75, 7.38, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO tw_Cena VALUES (4, 'PLN', 9.00, 15.90, 13.50, 12.00, 0, 0, 0, 0, 0, 0, 0, 9.72, 17.17, 14.58, 12.96, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO tw_Cena VALUES (5, 'PLN', 2.80, 4.50, 3.90, 3.60, 0, 0, 0, 0, 0, 0, 0, 2.94, 4.73, 4.10, 3.78, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO tw_Cena VALUES (6, 'PLN', 1.00, 2.00, 2.00, 2.00, 0, 0, 0, 0, 0, 0, 0, 1.23, 2.46, 2.46, 2.46, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO tw_Cena VALUES (7, 'PLN', 3.00, 5.20, 4.60, 4.40, 0, 0, 0, 0, 0, 0, 0, 3.15, 5.46, 4.83, 4.62, 0, 0, 0, 0, 0, 0, 0);
INSERT INTO tw_Cena VALUES (8, 'PLN', 2.10, 3.90, 3.30, 3.10, 0, 0, 0, 0, 0, 0, 0, 2.21, 4.10, 3.47, 3.26, 0, 0, 0, 0, 0, 0, 0);

CREATE TABLE tw_Stan (st_TowId int, st_MagId int, st_Stan money);
INSERT INTO tw_Stan VALUES (1, 1, 120);
INSERT INTO tw_Stan VALUES (1, 2, 24);
INSERT INTO tw_Stan VALUES (2, 1, 60);
INSERT INTO tw_Stan VALUES (2, 2, 12);
INSERT INTO tw_Stan VALUES (3, 1, 35);
INSERT INTO tw_Stan VALUES (3, 2, 0);
INSERT INTO tw_Stan VALUES (4, 1, 18.5);
INSERT INTO tw_Stan VALUES (4, 2, 6);
INSERT INTO tw_Stan VALUES (5, 1, 250);
INSERT INTO tw_Stan VALUES (5, 2, 40);
INSERT INTO tw_Stan VALUES (6, 1, 0);
INSERT INTO tw_Stan VALUES (6, 2, 0);
INSERT INTO tw_Stan VALUES (7, 1, 44);
INSERT INTO tw_Stan VALUES (7, 2, 10);
INSERT INTO tw_Stan VALUES (8, 1, 80);
INSERT INTO tw_Stan VALUES (8, 2, 15);

-- Prices of the procedures spSub_CenyPoziom_N (the negative price levels), per product and,
-- for the contractor's levels 11, 13 and 15, per contractor.
CREATE TABLE spSub_CenyPoziom (poziom int, tw_Id int, kh_Id int, cena money);
INSERT INTO spSub_CenyPoziom VALUES (1, 1, NULL, 0.78);
INSERT INTO spSub_CenyPoziom VALUES (1, 2, NULL, 2.35);
INSERT INTO spSub_CenyPoziom VALUES (1, 4, NULL, 8.90);
INSERT INTO spSub_CenyPoziom VALUES (10, 1, NULL, 1.45);
INSERT INTO spSub_CenyPoziom VALUES (10, 4, NULL, 15.50);
INSERT INTO spSub_CenyPoziom VALUES (11, 4, 1, 14.90);
INSERT INTO spSub_CenyPoziom VALUES (12, 4, NULL, 9.00);
INSERT INTO spSub_CenyPoziom VALUES (14, 4, NULL, 13.90);

CREATE TABLE kh__Kontrahent (kh_Id int PRIMARY KEY, kh_Symbol nvarchar(20), kh_Rodzaj int, kh_Zablokowany bit);
INSERT INTO kh__Kontrahent VALUES (1, 'HURT-POL', 0, 0);
INSERT INTO kh__Kontrahent VALUES (2, 'SKLEP-ABC', 0, 0);
INSERT INTO kh__Kontrahent VALUES (3, 'DOSTAWCA', 1, 0);
INSERT INTO kh__Kontrahent VALUES (4, 'ZABLOKOWANY', 0, 1);

CREATE TABLE adr__Ewid (adr_IdObiektu int, adr_Nazwa nvarchar(50), adr_NazwaPelna nvarchar(255), adr_NIP nvarchar(20),
    adr_Kod nvarchar(8), adr_Miejscowosc nvarchar(40), adr_Adres nvarchar(60));
INSERT INTO adr__Ewid VALUES (1, 'Hurt-Pol', 'Hurt-Pol Sp. z o.o.', '5260000001', '00-001', 'Warszawa', 'ul. Prosta 1');
INSERT INTO adr__Ewid VALUES (2, 'Sklep ABC', 'Sklep ABC Anna Kowalska', '6760000002', '30-002', 'Kraków', 'ul. Długa 2');
INSERT INTO adr__Ewid VALUES (3, 'Dostawca', 'Dostawca S.A.', '7770000003', '60-003', 'Poznań', 'ul. Krótka 3');
INSERT INTO adr__Ewid VALUES (4, 'Zablokowany', 'Zablokowany Sp. j.', '8880000004', '80-004', 'Gdańsk', 'ul. Boczna 4');

CREATE VIEW vwKlienci AS SELECT kh_Id, kh_Symbol, kh_Rodzaj, kh_Zablokowany, adr_Nazwa, adr_NazwaPelna, adr_NIP, adr_Kod,
    adr_Miejscowosc, adr_Adres FROM kh__Kontrahent INNER JOIN adr__Ewid ON adr_IdObiektu = kh_Id;
CREATE VIEW vwZestDef_Kontrahenci AS SELECT kh_Id, kh_Symbol, adr_Nazwa, adr_NazwaPelna, adr_Miejscowosc
    FROM kh__Kontrahent INNER JOIN adr__Ewid ON adr_IdObiektu = kh_Id;

CREATE TABLE dok__Dokument (dok_Id int PRIMARY KEY, dok_Typ int, dok_Podtyp int, dok_NrPelny nvarchar(30), dok_NrPelnyOryg nvarchar(30),
    dok_MagId int, dok_MagDocelowyId int, dok_DataWyst datetime, dok_DataOtrzym datetime, dok_Status int, dok_PlatnikId int,
    dok_OdbiorcaId int, dok_KatId int, dok_Podtytul nvarchar(50), dok_Uwagi nvarchar(500), dok_Odebral nvarchar(50),
    dok_DoDokNrPelny nvarchar(30), dok_DoDokId int);
INSERT INTO dok__Dokument VALUES (1, 16, 0, 'ZK 1/2026', '', 1, NULL, datetime('now', 'localtime', 'start of day', '+8 hours'), NULL, 6, 1, 1, NULL, '', '', '', NULL, NULL);
INSERT INTO dok__Dokument VALUES (2, 16, 0, 'ZK 2/2026', '', 1, NULL, datetime('now', 'localtime', 'start of day', '+9 hours'), NULL, 6, 2, 2, NULL, '', '', '', NULL, NULL);
INSERT INTO dok__Dokument VALUES (3, 15, 0, 'ZD 1/2026', '', 1, NULL, datetime('now', 'localtime', 'start of day', '+10 hours'), NULL, 6, 3, 3, NULL, '', '', '', NULL, NULL);
INSERT INTO dok__Dokument VALUES (4, 16, 0, 'ZK 3/2026', '', 1, NULL, datetime('now', 'localtime', 'start of day', '-3 days'), NULL, 8, 1, 1, NULL, '', '', '', NULL, NULL);

CREATE TABLE dok_Pozycja (ob_Id int PRIMARY KEY, ob_DokHanId int, ob_DokMagId int, ob_TowId int, ob_Ilosc money, ob_IloscMag money,
    ob_DokHanLp int, ob_DokMagLp int, ob_Jm nvarchar(10), ob_CenaNetto money, ob_CenaBrutto money, ob_Rabat int, ob_NumerSeryjny nvarchar(40));
INSERT INTO dok_Pozycja VALUES (1, 1, 1, 1, 10, 10, 1, 1, 'szt.', 1.50, 1.85, 0, NULL);
INSERT INTO dok_Pozycja VALUES (2, 1, 1, 2, 6, 6, 2, 2, 'szt.', 4.20, 4.54, 0, NULL);
INSERT INTO dok_Pozycja VALUES (3, 1, 1, 4, 2, 2, 3, 3, 'opak.', 15.90, 17.17, 0, NULL);
INSERT INTO dok_Pozycja VALUES (4, 2, 2, 3, 5, 5, 1, 1, 'szt.', 7.50, 9.23, 0, NULL);
INSERT INTO dok_Pozycja VALUES (5, 2, 2, 5, 8, 8, 2, 2, 'kg', 4.50, 4.73, 0, NULL);
INSERT INTO dok_Pozycja VALUES (6, 3, 3, 4, 20, 20, 1, 1, 'opak.', 9.00, 9.72, 0, NULL);
INSERT INTO dok_Pozycja VALUES (7, 3, 3, 5, 50, 50, 2, 2, 'kg', 2.80, 2.94, 0, NULL);
INSERT INTO dok_Pozycja VALUES (8, 4, 4, 1, 3, 3, 1, 1, 'szt.', 1.50, 1.85, 0, NULL);
