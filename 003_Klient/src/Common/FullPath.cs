/*
 * Builds absolute paths rooted at the folder that holds the executing assembly. The path can be
 * built from one relative name, or from a folder name plus a file name.
 */
using System.IO;
using System.Reflection;

namespace Klient.Common
{
    class FullPath
    {
        public string Get(string fileOrCatalog)
        {
            string CodeBase = Assembly.GetExecutingAssembly().Location;
            // The directory part of the assembly's location is taken as the base folder.
            string CurrDirectory = Path.GetDirectoryName(CodeBase);
            // If fileOrCatalog is already rooted, Path.Combine returns it unchanged, so the
            // assembly folder is then dropped.
            string PathToFile = Path.Combine(CurrDirectory, fileOrCatalog);
            return PathToFile;
        }

        /// <summary>
        /// Example: with the assembly in \Program Files\Klient, Get("Dane", "a.sdf") gives \Program
        /// Files\Klient\Dane\a.sdf.
        /// </summary>
        public string Get(string catalog, string file)
        {
            string CodeBase = Assembly.GetExecutingAssembly().Location;
            string CurrDirectory = Path.GetDirectoryName(CodeBase);
            string PathToFile = Path.Combine(CurrDirectory, catalog);
            PathToFile = Path.Combine(PathToFile, file);

            return PathToFile;
        }
    }
}
