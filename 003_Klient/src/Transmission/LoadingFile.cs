using System.IO;
using System.Text;

namespace Transmission
{
    /// <summary>Reads a whole file as text in the given encoding.</summary>
    public class LoadingFile
    {
        private readonly string _path;
        private readonly Encoding _encoding;

        public LoadingFile(string path, Encoding encoding)
        {
            _path = path;
            _encoding = encoding;
        }

        public string Load()
        {
            return File.ReadAllText(_path, _encoding);
        }
    }
}
