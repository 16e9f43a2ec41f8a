/*
 * Turns the markers file, read in Windows code page 1250, into Marker objects in file order, which
 * is the order LabelGenerator applies them in.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ProductLabel
{
    /// <summary>
    /// Reads the markers file: one "marker=PropertyName" line each; empty lines and lines
    /// starting with # are skipped.
    /// </summary>
    public class LoadingMarkers
    {
        private readonly string _path;

        public LoadingMarkers(string path)
        {
            _path = path;
        }

        public List<Marker> Get()
        {
            List<Marker> markers = new List<Marker>();
            foreach (string line in File.ReadAllLines(_path, Encoding.GetEncoding(1250)))
            {
                // The last '=' splits the line, so a marker may itself contain '='; for example,
                // {A=B}=ProductName gives the Text {A=B}. The test separator <= 0 also drops lines
                // whose marker would be empty.
                int separator = line.LastIndexOf('=');
                if (line.Trim().Length == 0 || line.StartsWith("#") || separator <= 0)
                {
                    continue;
                }
                markers.Add(new Marker { Text = line.Substring(0, separator), PropertyName = line.Substring(separator + 1).Trim() });
            }
            return markers;
        }
    }
}
