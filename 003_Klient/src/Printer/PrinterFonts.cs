/*
 * Lists the file names, without their directory, of each file in the label-printer fonts folder
 * whose path FullPath resolves from the configured setting; any exception while listing gives an
 * empty list instead.
 */
using System.Collections.Generic;
using System.IO;

using Klient.Common;

namespace Klient.Printer
{
    //wyszukiwanie czcionek dołączonych w folderze
    internal class PrinterFonts
    {
        public IEnumerable<string> Get()
        {
            string fullPath = new FullPath().Get( Parametry.LabelPrinterFontsCatalog );
            string[] fonts;
            try
            {
                fonts = Directory.GetFiles( fullPath );
            }
            catch
            {
                fonts = new string[ 0 ];
            }

            List<string> fontNames = new List<string>();
            foreach ( string fontPath in fonts )
            {
                // Only the name and extension are kept; the directory part is stripped.
                string fontName = Path.GetFileName( fontPath );
                fontNames.Add( fontName );
            }
            return fontNames;
        }
    }
}
