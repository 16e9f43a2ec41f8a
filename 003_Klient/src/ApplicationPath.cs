namespace Klient
{
    using System;
    using System.IO;
    using System.Reflection;

    //**********************************************************************                                
    public class ApplicationPath
    {
        public string Get()
        {
            // CodeBase is a file URI, so the directory still carries a prefix that each branch
            // strips.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);

            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // On Windows CE the first character of the directory is dropped.
                path = path.Substring(1, path.Length - 1);
            }
            else
            {
                // Elsewhere GetDirectoryName leaves "file:\" in front of the path, e.g.
                // "file:\C:\app" -> "C:\app", or "file:" on Mono ("file:/app" -> "/app").
                path = path.Replace(@"file:\", "").Replace("file:", "");
            }

            return path;
        }
    }
}
