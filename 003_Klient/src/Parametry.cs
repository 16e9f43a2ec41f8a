/*
 * Saves and restores every public static field of Parametry through reflection, so a field added
 * to the class is written and read with no other change. SaveParameters rewrites the file with one
 * Name=value line per field. LoadParameters sets each field named in the file and leaves the
 * defaults for the rest. Crypt sits between both methods and the file for the names in
 * EncryptedFields. Values are written with Convert.ToString and read back with Convert.ChangeType
 * or Enum.Parse, and numbers use the current culture on both sides, so they round-trip only while
 * that culture stays the same.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Klient.Okna;

namespace Klient
{
    /// <summary>
    /// The collector's settings: every public static field, kept as Name=value lines in Klient.cfg
    /// beside the program, with the passwords 3DES-encrypted (as the server keeps its own).
    /// </summary>
    public static class Parametry
    {
        //--------------POŁĄCZENIE Z SERWEREM-------------------------
        public static string Serwer = "";
        public static int Port = 8080;
        public static bool AutoConnect = false;

        //--------------SUBIEKT GT------------------------------------
        public static string SubiektDatabase = "";
        public static string SubiektSqlServer = "";
        public static string SubiektSqlUserName = "";
        public static string SubiektSqlUserPassword = "";
        public static bool SubiektDatabaseIntegratedSecurity = false;
        public static string SubiektUserName = "";
        public static string SubiektUserSurname = "";
        public static string SubiektUserPassword = "";
        public static string UnlockCode = "";

        //--------------DOKUMENTY-------------------------------------
        public static string DocumentsTypes = new Klasy.InitDocumentsTypes().Get();
        public static int DomyslnyDokument = 11;
        public static int DomyslnyMagazyn = 1;
        public static bool PrintingDocumentPossibilityAfterRealization = true;
        public static int DisplayingProductsSettings = 1;
        public static int AccuracyDisplayingOnDocumentsQuantityOfProduct = 2;
        public static bool AllowNoweTowary = true;
        public static bool AllowPositionsWithZeroQuantity = false;
        public static bool NieZezwalajPonadStan = false;
        public static bool DefaultAddingOnDocumentQuantityOfExistingProducts = true;
        public static decimal AutoIlosc = 0;
        public static int SearchingProductMethod = 0;
        public static int UsingProductUnitMethod = 0;
        public static string DefinedMeasurmentUnit = "";
        public static int MinimumSizeSearchedItemOfContractor = 3;
        public static int MinimumSizeSearchedItemOfProduct = 3;
        public static PoleType Pole01Type = PoleType.Brak;
        public static PoleType Pole02Type = PoleType.Brak;
        public static string ListadoCombo = "";
        public static int DocumentSubtitleDefaultText = 0;
        public static string DocumentSubtitleConstantText = "";

        //--------------SPRAWDZARKA CEN, SKANOWANIE, WYGLĄD-----------
        public static int PriceCheckerPriceLevelId = 1;
        public static bool SprawdzarkaDM = false;
        public static int PanelShowTime = 1000;
        public static bool PlayScanSound = true;
        public static bool CzySkanerObslugiwanyZewnetrznymProgramem = false;
        public static bool ShowBatteryLevel = true;
        public static bool ShowWlanSignal = true;

        //--------------KOMPLETACJA-----------------------------------
        public static int CompletionPositionsQuantityOnPage = 5;
        public static int CompletionAutomaticDefaultQuantity = 0;
        public static int AccuracyDisplayingOnCompletationQuantityOfProduct = 2;
        public static int KompletacjaDisplayColumn = 1;
        public static bool ConfirmCompletedPositionWithAutomaticQuantity = false;
        public static bool KompletacjaCzyInfoOSkompletowaniuPozycjiWgProcent = false;
        public static bool KompletacjaCzyKodKreskowyPoBlednymOdczycie = true;
        public static bool KompletacjaCzyDodacIloscDoSkompletowania = true;
        public static bool CompletionMagazinStateInfoShouldBeDisplayed = true;
        public static bool CreateDifferentialDocumentAfterRealisation = false;

        //--------------DRUKARKA ETYKIET------------------------------
        public static string LabelPrinterAddress = "";
        public static int LabelPrinterPort = 9100;
        public static string LabelPrinterTemplatesCatalog = "Templates";
        public static string LabelPrinterTemplate = "etykieta.txt";
        public static string LabelPrinterMarkersFile = "znaczniki.txt";
        public static string LabelPrinterFontsCatalog = "Fonts";

        /// <summary>
        /// Names of the fields that Crypt encrypts on save and decrypts on load; the match is by
        /// exact, case-sensitive name.
        /// </summary>
        private static readonly string[] EncryptedFields = { "SubiektSqlUserPassword", "SubiektUserPassword" };

        /// <summary>The settings file beside the program.</summary>
        public static string FileName
        {
            // Built from the ApplicationPath folder, a backslash, and the executing assembly's
            // name plus .cfg, so a renamed assembly reads and writes a different file.
            get { return new ApplicationPath().Get() + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg"; }
        }

        public static void SaveParameters()
        {
            // False means overwrite, so the file is rebuilt from scratch and lines for names no
            // longer in the class are dropped.
            using (StreamWriter writer = new StreamWriter(FileName, false))
            {
                // Properties such as FileName and the private EncryptedFields are not returned, so
                // only the public settings fields are written.
                foreach (FieldInfo field in typeof(Parametry).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // Booleans come out as True or False and enums as their member names, which
                    // the ChangeType and Enum.Parse branches of LoadParameters accept back.
                    string value = Convert.ToString(field.GetValue(null));
                    if (Array.IndexOf(EncryptedFields, field.Name) >= 0)
                    {
                        value = Crypt(value, true);
                    }
                    writer.WriteLine(field.Name + "=" + value);
                }
            }
        }

        /// <summary>
        /// False when there is no settings file or no line in it names a field; a value that does
        /// not parse keeps the field's default.
        /// </summary>
        public static bool LoadParameters()
        {
            if (!File.Exists(FileName))
            {
                return false;
            }
            bool ok = false;
            foreach (string line in File.ReadAllLines(FileName))
            {
                int separator = line.IndexOf('=');
                // The name is the text before the first '=' and the value is everything after it,
                // so the Base64 padding '=' at the end of an encrypted password stays in the
                // value. Lines with no '=' or with an unknown name are skipped.
                FieldInfo field = separator < 0 ? null : typeof(Parametry).GetField(line.Substring(0, separator), BindingFlags.Public | BindingFlags.Static);
                // Read-only fields are passed over rather than set.
                if (field == null || field.IsInitOnly)
                {
                    continue;
                }
                string value = line.Substring(separator + 1);
                try
                {
                    if (Array.IndexOf(EncryptedFields, field.Name) >= 0)
                    {
                        value = Crypt(value, false);
                    }
                    // For example, Port=8080 becomes the int 8080 and Pole01Type=Tekst becomes
                    // PoleType.Tekst. A failed decrypt or parse throws into the empty catch, so
                    // that field keeps its current value and the loop goes on.
                    field.SetValue(null, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType, System.Globalization.CultureInfo.CurrentCulture));
                    // ok turns true at the first field that is set, so a single good line is
                    // enough for a true result.
                    ok = true;
                }
                catch (Exception)
                {
                }
            }
            return ok;
        }

        /// <summary>3DES (ECB) with the MD5 of the program's name as the key; Base64 outside.</summary>
        private static string Crypt(string text, bool encrypt)
        {
            // Empty text is returned as it is in both directions, so an unset password stays empty
            // in the file rather than becoming Base64 text.
            if (text == string.Empty)
            {
                return text;
            }
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            // The key is the 16-byte MD5 hash of the assembly name, which TripleDES takes as a
            // two-part key. The same name must be in use when loading, or decryption throws and
            // the password keeps its current value.
            des.Key = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().GetName().Name));
            // ECB uses no IV, so nothing but the ciphertext has to be stored in the file.
            des.Mode = CipherMode.ECB;
            if (encrypt)
            {
                // UTF-8 keeps Polish letters in passwords intact through the round trip.
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
            }
            byte[] cipher = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
        }
    }
}
