/*
 * Creates a text shortcut file for a target path, but writes nothing when a file already exists at
 * the shortcut path. The constructor does all the work, and any failure while writing is
 * swallowed, so no exception reaches the caller.
 */
using System;
using System.IO;

namespace Klient
{
	public class CreateLink
	{
		private string _destination;
		private string _shortCut;
		private string _parameters;

        public CreateLink(string destination, string shortCut, string parameters)
		{
			_destination = destination;
			_shortCut = shortCut;
            _parameters = parameters;
			Do();
		}

		private bool Do()
		{
			if (File.Exists(_shortCut))
				return true;

			try
			{
				bool spaced = false;

				_destination = _destination.Trim();

				if (_destination.IndexOf(' ') > -1)
					spaced = true;

				string path = _destination;

				// Example: destination C:\a b.exe (10 chars) with parameters -x gives 10 + 2 + 1 =
				// 13, so the file holds 13#"C:\a b.exe" -x.
				int length = _destination.Length + (_parameters != null ? _parameters.Length : 0) + 1;

				if (spaced)
					path = '\"' + path + '\"';

				if (_parameters != null && _parameters.Length > 0)
					path = path + ' ' + _parameters;

				using (FileStream fileStream =
					new FileStream(_shortCut, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					using (StreamWriter writer = new StreamWriter(fileStream))
					{
						writer.Write(length.ToString() + '#' + path);
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
	}

}
