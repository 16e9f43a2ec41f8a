/*
 * Keeps the application settings as public static fields with defaults and stores them in a
 * per-user text file of Name=Value lines. SaveParameters writes one line per public field found by
 * reflection, encrypting the two password fields first. LoadParameters reads the file back,
 * matches each line to a field by the text before the first equals sign, converts the value by
 * field type and then decrypts both passwords. The passwords thus hold plain text in memory and
 * Base64 cipher text in the file, and both directions need the same Program.ProductName as the
 * key.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace PriraTro
{
    /// <summary>
    /// Every field is public and static, so a new one is saved automatically; it loads back only if
    /// its type is bool, int, ulong, string or decimal, and other types are skipped on load.
    /// </summary>
    public static class Parametry
    {
        //------------------------------------------------------------
        //--------------KONFIGURACJA BAZY SQL-------------------------
        //------------------------------------------------------------
        public static string SQL_Server = "";
        public static string SQL_User = "";
        public static string SQL_Password = "";
        public static bool SQL_NTAuthority = true;
        public static string SQL_Database = "";
        public static int SQL_Port = 1433;

        //------------------------------------------------------------
        //--------------KONFIGURACJA LOGOWANIA PROGRAMU---------------
        //------------------------------------------------------------
        public static string SbUser = "Szef";
        public static string SbUser2 = "Nazwisko";
        public static string SbPassword = "";
        public static bool SbSilentMode = true;


        //------------------------------------------------------------
        //--------------KONFIGURACJA SERWERA PROGRAMU-----------------
        //------------------------------------------------------------

        public static string ServerIP = Dns.GetHostAddresses(Dns.GetHostName())[0].ToString();
        /// <summary>
        /// ServerIP above takes the first address Dns reports for the local host name when the
        /// class initialises; a ServerIP line in the settings file overrides it.
        /// </summary>
        public static int ServerPort = 8080;
        public static int ServerTimeout = 5;

        //------------------------------------------------------------
        //--------------USTAWIENIA AUTOMATYCZNE-----------------------
        //------------------------------------------------------------
        public static bool PingUse = false;
        public static int PingTimeout = 3; //in seconds
        public static int PingInterval = 10; //in seconds
        public static int PingRetry = 5; //in times
        public static bool InactivityCheck = false;
        public static int InactivityInterval = 10;//in minutes
        public static bool DowolnyAdapter = false;
        public static bool StartupWithOS = false;
        //------------------------------------------------------------
        //--------------OGOLNE USTAWIENIA-----------------------------
        //------------------------------------------------------------
        public static bool LogCommands = false;
        public static bool LogClients = true;
        public static bool LogServersStartStop = true;
        public static bool LogErrors = true;
        public static bool LogSubiektDocs = true;
        public static bool LogSQLConnectDisconnect = true;
        public static int LogMaxSizeKb = 4096; //4M

        public static int DisplayLogLines = 100;
        public static bool StartServer = false;
        public static bool StartSQl = false;
        public static bool StartSubiekt = false;
        public static string LicenseCode = "";
        public static bool AdnotacjeAdd = true;
        public static string AdnotacjeTekst = "kolektor";
        public static string BannedIP="";

        public static bool UseDefaultIdentificationDataToRunSubiektInstance = true;

        public static void SaveParameters()
        {
            //sciezka pliku konfiguracyjnego
            string plikKonfiguracyjny = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)+"\\config.txt";

            // The file used is the parent folder of Application.UserAppDataPath plus the assembly
            // name and .cfg, so for an assembly named PriraTro it ends in \PriraTro.cfg.
            plikKonfiguracyjny = System.IO.Directory.GetParent(Application.UserAppDataPath) + @"\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";
            string plikAlternatywny = plikKonfiguracyjny.Replace("file:\\", "");

            // When that file does not exist yet, the variant with any file: prefix removed is
            // used, and the StreamWriter creates it.
            if (!System.IO.File.Exists(plikKonfiguracyjny))
            {
                plikKonfiguracyjny = plikAlternatywny;
            }
            
            // The false argument replaces the previous contents instead of appending to them.
            System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(plikKonfiguracyjny, false);
            // odczyt zmiennych static klasy parametry
            FieldInfo[] fieldInfo = typeof(Parametry).GetFields();
            for (int i = 0; i < fieldInfo.Length; i++)
            {
                // A field whose value is null throws on ToString; the empty catch leaves its line
                // out, so that field keeps its default on the next load.
                try
                {
                    FieldInfo wlasciwosc = fieldInfo[i];

                    //shold save encrypted
                    if (wlasciwosc.Name == "SQL_Password")
                    {
                        // GetValue ignores its argument for a static field, so passing the
                        // FieldInfo itself works; the password text is encrypted with
                        // Program.ProductName as the key string.
                        streamWriter.WriteLine(wlasciwosc.Name + "=" + Encrypt(wlasciwosc.GetValue(wlasciwosc).ToString(), Program.ProductName));
                    }
                    else if (wlasciwosc.Name == "SbPassword")
                    {

                        streamWriter.WriteLine(wlasciwosc.Name + "=" + Encrypt(wlasciwosc.GetValue(wlasciwosc).ToString(), Program.ProductName));
                    }
                    else
                    {
                        // Booleans are written as True or False, which bool.Parse reads back
                        // regardless of case; decimals are written and parsed with the current
                        // culture, so they round-trip only under the same culture.
                        streamWriter.WriteLine(wlasciwosc.Name + "=" + wlasciwosc.GetValue(wlasciwosc).ToString());
                    }
                }
                catch { }
            }
            streamWriter.Close();
        }


        /// <summary>
        /// Returns false when no file is found or when no line matches a field. Otherwise the
        /// result follows the last matching line: false when its conversion threw, true in every
        /// other case.
        /// </summary>
        public static bool LoadParameters()
        {
            //sciezka pliku konfiguracyjnego
            string plikKonfiguracyjny = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)+"\\config.txt";
            plikKonfiguracyjny = System.IO.Directory.GetParent(Application.UserAppDataPath) + @"\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";
            string plikAlternatywny = plikKonfiguracyjny.Replace("file:\\", "");

            if (!System.IO.File.Exists(plikKonfiguracyjny))
            {
                plikKonfiguracyjny = plikAlternatywny;
            }
            bool ok = false;
            if (!System.IO.File.Exists(plikKonfiguracyjny))
            {
                return false;
            }
            System.IO.StreamReader streamReader;
            streamReader = new System.IO.StreamReader(plikKonfiguracyjny);
            //sprawdz czy mozliwa
            if (streamReader == null) return ok;
            //przeczytanie parametrow
            string tresc = string.Empty;
            // Each line is compared with every field name; a line without an equals sign yields an
            // empty name and matches nothing.
            while ((tresc = streamReader.ReadLine()) != null)
            {
                // odczyt zmiennych static klasy parametry
                FieldInfo[] fieldInfo = typeof(Parametry).GetFields();
                for (int i = 0; i < fieldInfo.Length; i++)
                {
                    FieldInfo wlasciwosc = fieldInfo[i];
                    if (wlasciwosc.Name != ParseText2(tresc,"=",0)) continue;
                    // The value is everything after the first equals sign, so Base64 padding
                    // survives: SbPassword=xY1+ab== gives the name SbPassword and the value
                    // xY1+ab==.
                    string wartosc = ParseText2(tresc,"=",1);
                    ok = true;
                    try
                    {
                        // Field types are told apart by their CLR type name, compared with
                        // TypeCode names such as Boolean or Int32; a value that fails to parse
                        // throws into the catch, so the field keeps its previous value.
                        if (wlasciwosc.FieldType.Name == TypeCode.Boolean.ToString()) { wlasciwosc.SetValue(wlasciwosc, bool.Parse(wartosc)); continue; }
                        if (wlasciwosc.FieldType.Name == TypeCode.Int32.ToString()) { wlasciwosc.SetValue(wlasciwosc, int.Parse(wartosc)); continue; }
                        if (wlasciwosc.FieldType.Name == TypeCode.UInt64.ToString()) { wlasciwosc.SetValue(wlasciwosc, UInt64.Parse(wartosc)); continue; }
                        if (wlasciwosc.FieldType.Name == TypeCode.String.ToString()) { wlasciwosc.SetValue(wlasciwosc, wartosc); continue; }
                        if (wlasciwosc.FieldType.Name == TypeCode.Decimal.ToString()) { wlasciwosc.SetValue(wlasciwosc, decimal.Parse(wartosc)); continue; }
                        ok = true;
                    }
                    catch { ok = false; }
                }
            }
            //zamykanie pliku
            streamReader.Close();
            // Decryption runs after the whole file is read, so the order of lines does not matter;
            // a value Decrypt cannot process is replaced by its Wrong Input. text.
            SbPassword = Decrypt(SbPassword,Program.ProductName);
            SQL_Password = Decrypt(SQL_Password,Program.ProductName);
            return ok;
        }

        /// <summary>
        /// Splits a line at the first occurrence of separator: field 0 is the text before it and
        /// field 1 the text after. Any other field number, or a line without the separator, gives
        /// an empty string. The split skips exactly one character after the match, which suits the
        /// one-character separator its callers pass, so PingUse=true gives PingUse and true.
        /// </summary>
        private static string ParseText2(string tresc, string separator, int nrPola)
        {
            int pozycja = tresc.IndexOf(separator, 0);
            if (pozycja == -1)
            {
                return string.Empty;
            }
            string wynik = string.Empty;
            if (nrPola == 0)
            {
                wynik = tresc.Substring(0, pozycja);
            }
            if (nrPola == 1)
            {
                wynik = tresc.Substring(pozycja + 1, tresc.Length - pozycja - 1);
            }
            return wynik;
        }
	
        /// <summary>
        /// Szyfrowanie string z wykorzystaniem 3DES-a
        /// </summary>
        public static string Encrypt(string strToEncrypt, string strKey)
        {
            // Pusta wartość
            if (strToEncrypt.Equals(string.Empty))
                return string.Empty;

            // An empty input returns at once, and null input throws, since that check sits before
            // the try. Inside the try, any failure returns Wrong Input. plus the exception message
            // instead of throwing, and SaveParameters then stores that text.
            try
            {
                TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();

                // Klucz szyfrujący
                string key = strKey;

                // Szyfrujemy klucz
                byte[] byteHash;
                // The key string's ASCII bytes are hashed with MD5 into 16 bytes, which TripleDES
                // accepts as a two-part key; the same string always gives the same key, which is
                // what lets Decrypt reverse the result.
                byteHash = hashMD5.ComputeHash(Encoding.ASCII.GetBytes(key));

                // Czyścimy zmienne
                hashMD5 = null;

                // Przygotowujemy tablicę wejściową
                DES.Key = byteHash;
                // In ECB mode no IV is used, so the key alone is enough to decrypt.
                DES.Mode = System.Security.Cryptography.CipherMode.ECB;

                byte[] Buffer = Encoding.UTF8.GetBytes(strToEncrypt);
                // The UTF-8 bytes are padded to whole 8-byte blocks and then Base64-encoded, so a
                // 5-character ASCII password becomes 8 cipher bytes and a 12-character string
                // ending in =.
                return Convert.ToBase64String(DES.CreateEncryptor().TransformFinalBlock(Buffer, 0, Buffer.Length));

            }
            catch (Exception ex)
            {
                // Zwracamy informację o błędzie
                return "Wrong Input. " + ex.Message;
            }
        }

        /// <summary>
        /// Deszyfrowanie string z wykorzystaniem 3DES-a
        /// </summary>
        public static string Decrypt(string strEncrypted, string strKey)
        {
            // Pusta wartość
            if (strEncrypted.Equals(string.Empty))
                return string.Empty;

            // Errors inside the try, such as text that is not valid Base64, return Wrong Input.
            // plus the exception message instead of throwing; null input throws before the try.
            try
            {
                // Dostawca usługi kryptograficznej
                TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();

                // Dostawca usługi kryptograficznej
                MD5CryptoServiceProvider hashMD5 = new MD5CryptoServiceProvider();

                // Klucz szyfrujący
                string key = strKey;

                // Szyfrujemy klucz
                byte[] byteHash;
                // Derives the key exactly as Encrypt does, so only text encrypted under the same
                // key string decrypts.
                byteHash = hashMD5.ComputeHash(Encoding.ASCII.GetBytes(key));

                // Czyścimy zmienne
                hashMD5 = null;

                // Przygotowujemy tablicę wejściową
                DES.Key = byteHash;
                DES.Mode = System.Security.Cryptography.CipherMode.ECB;

                // Konwertujemy do postaci tablicy znaków
                byte[] Buffer = Convert.FromBase64String(strEncrypted);

                string strDecrypted = Encoding.UTF8.GetString(DES.CreateDecryptor().TransformFinalBlock(Buffer, 0, Buffer.Length), 0, DES.CreateDecryptor().TransformFinalBlock(Buffer, 0, Buffer.Length).Length);

                // Czyścimy zmienne
                DES = null;

                // Zwracamy wynik
                return strDecrypted;
            }
            catch (Exception ex)
            {
                // Zwracamy informację o błędzie
                return "Wrong Input. " + ex.Message;
            }
        }
    }
}
