using System.IO;
using System.Text;

namespace ProductLabel
{
    /// <summary>
    /// Reads a label template, the printer's command text with markers in it. A missing file
    /// throws, and the printer reports it as its error.
    /// </summary>
    public class LoadingTemplate
    {
        private readonly string _path;

        public LoadingTemplate(string path)
        {
            _path = path;
        }

        public string Get()
        {
            return File.ReadAllText(_path, Encoding.GetEncoding(1250));
        }
    }
}
