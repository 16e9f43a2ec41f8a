/*
 * Loads database and login settings from an InsERT GT subiekt.xml file into the static Parametry
 * fields. Odczyt probes five candidate folders built from environment variables, and the last one
 * that holds the file wins. ReadFromXml then walks the XML nodes and copies the text of matching
 * elements. Afterwards a SQL user given as name\suffix is cut to the part before the backslash.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PriraTro
{
    public class ParametrySubiekta
    {
        public void Odczyt()
        {
            string xmlHomePath = Environment.GetEnvironmentVariable("HOMEPATH") + @"\Dane aplikacji\InsERT\InsERT GT";
            string xmlAllUsersPath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Dane aplikacji\InsERT\InsERT GT";
            string xmlHomePathUserProfile = Environment.GetEnvironmentVariable("UserProfile") + @"\Dane aplikacji\InsERT\InsERT GT";
            string xmlDataPath = Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Application Data\InsERT\InsERT GT";
            string xmlExeFilePath = Environment.GetEnvironmentVariable("ProgramFiles") + @"\InsERT\InsERT GT\";
            string xmlParametry = string.Empty;

            // Each probe has its own try, so one bad path does not stop the others. Because later
            // hits overwrite earlier ones, the order sets the priority: the Application Data
            // folder under ALLUSERSPROFILE is checked last and so is preferred.
            try
            {
                if (File.Exists(xmlHomePath + @"\subiekt.xml"))
                {
                    xmlParametry = xmlHomePath + @"\subiekt.xml";
                }
            }
            catch { }

            try
            {
                if (File.Exists(xmlAllUsersPath + @"\subiekt.xml"))
                {
                    xmlParametry = xmlAllUsersPath + @"\subiekt.xml";
                }
            }
            catch { }

            try
            {
                if (File.Exists(xmlExeFilePath + @"\subiekt.xml"))
                {
                    xmlParametry = xmlExeFilePath + @"\subiekt.xml";
                }
            }
            catch
            { }
            try
            {
                if (File.Exists(xmlHomePathUserProfile + @"\subiekt.xml"))
                {
                    xmlParametry = xmlHomePathUserProfile + @"\subiekt.xml";
                }
            }
            catch
            { }
            try
            {
                if (File.Exists(xmlDataPath + @"\subiekt.xml"))
                {
                    xmlParametry = xmlDataPath + @"\subiekt.xml";
                }
            }
            catch
            { }


            // If no folder holds the file, Parametry stays unchanged and no message is shown. The
            // second check only matters if the file has vanished since the probe.
            if (xmlParametry.Equals(string.Empty)) { return; }
            if (!File.Exists(xmlParametry))
            {
                MessageBox.Show("Nie można odnaleźć pliku z parametrami:\n" + xmlParametry);
                return;
            }
            ReadFromXml(xmlParametry);
            // E.g. a SQL_User of sa\x becomes sa.
            if (Parametry.SQL_User.Split('\\').Length > 1)
                Parametry.SQL_User = (Parametry.SQL_User.Split('\\'))[0];
        }
        private static void ReadFromXml(string nazwaPliku)
        {
            using (XmlTextReader reader = new XmlTextReader(nazwaPliku))
            {
                // Null resolvers stop the readers from fetching external DTDs or entities that the
                // file refers to.
                reader.XmlResolver = null;
                using (XmlValidatingReader validatingReader = new XmlValidatingReader(reader))
                {
                    validatingReader.XmlResolver = null;

                    // ReadString returns the text content of the current element, so each match
                    // takes that element's value. sql_login overwrites SQL_User, and auth_mode
                    // turns on NT authentication only for the exact text WINDOWS.
                    while (validatingReader.Read())
                    {
                        if (validatingReader.LocalName.Equals("sql_server")) Parametry.SQL_Server = validatingReader.ReadString();
                        if (validatingReader.LocalName.Equals("database")) Parametry.SQL_Database = validatingReader.ReadString();
                        if (validatingReader.LocalName.Equals(@"sql_login encrypted=""0"">")) Parametry.SQL_User = validatingReader.ReadString();
                        if (validatingReader.LocalName.Equals(@"login encrypted=""0""")) Parametry.SQL_Password = validatingReader.ReadString();
                        if (validatingReader.LocalName.Equals("auth_mode")) Parametry.SQL_NTAuthority = validatingReader.ReadString() == "WINDOWS";
                        if (validatingReader.LocalName.Equals("sql_login")) Parametry.SQL_User = validatingReader.ReadString();
                        if (validatingReader.LocalName.Equals("login"))
                        {
                            // The login text is split on a backslash into SbUser and SbPassword.
                            // With no backslash, index [1] throws and the catch leaves SbPassword
                            // as it was, while SbUser has already been set.
                            string stringUser = validatingReader.ReadString();
                            try
                            {
                                Parametry.SbUser = stringUser.Split('\\')[0];
                                Parametry.SbPassword = stringUser.Split('\\')[1];
                            }
                            catch
                            { }

                        }
                    }
                }
            }
        }
    }
}
