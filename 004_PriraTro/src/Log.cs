/*
 * Writes filtered log entries both to a log file and to a RichTextBox, with the newest line first.
 * Dodaj checks the per-category switches in Parametry and builds the message text through
 * Komunikat. It appends the text with a timestamp to the file, then rebuilds the box's lines with
 * the new entry on top, capped at Parametry.DisplayLogLines.
 */
using System;
using System.Windows.Forms;

namespace PriraTro
{
    public class Log
    {

        private RichTextBox _richTextBox;
        private Komunikat _komunikat = new Komunikat();

        public Log(RichTextBox richTextBox)
        {
            this._richTextBox = richTextBox;
        }

        public void Dodaj(RodzajLogu typ, string argument)
        {
            if (CzyDodacLog(typ))
            {
                string komunikat = _komunikat.Pobierz(typ, argument);
                DateTime logTime = DateTime.Now;
                // The file and the box show the same timestamp because both use logTime.
                new LogFile().Dodaj(logTime + "  " + komunikat);

                string[] linie;
                // Sizes the new line array. It grows by one until the box holds DisplayLogLines
                // lines, then stays at that size so the oldest line falls off. E.g. with a cap of
                // 100 and 100 lines shown, the 100 slots hold the new entry plus the 99 newest old
                // lines.
                if (_richTextBox.Lines.Length < Parametry.DisplayLogLines)
                {
                    linie = new string[_richTextBox.Lines.Length + 1];
                }
                else
                {
                    linie = new string[Parametry.DisplayLogLines];
                }

                WriteLog(komunikat, logTime, linie);

            }
        }

        /// <summary>
        /// Starts from true and only ever clears it, so a type is logged unless a disabled switch
        /// names it; a type not listed in any group is always logged.
        /// </summary>
        private bool CzyDodacLog(RodzajLogu typ)
        {
            bool result = true;

            if (!Parametry.LogClients)
            {
                if (typ == RodzajLogu.ClientConnected)
                    result = false;
                if (typ == RodzajLogu.ClientDisconnected)
                    result = false;
            }

            if (!Parametry.LogCommands)
            {
                if (typ == RodzajLogu.QueryRead)
                    result = false;
                if (typ == RodzajLogu.QuerySent)
                    result = false;
            }

            if (!Parametry.LogErrors)
            {
                if (typ == RodzajLogu.ErrorQueryRead)
                    result = false;
                if (typ == RodzajLogu.ErrorQuerySend)
                    result = false;
                if (typ == RodzajLogu.ErrorSQLConnect)
                    result = false;
                if (typ == RodzajLogu.ErrorQuerySend)
                    result = false;
                if (typ == RodzajLogu.ErrorStartServer)
                    result = false;
                if (typ == RodzajLogu.ErrorSubiektDokument)
                    result = false;
                if (typ == RodzajLogu.ErrorSubiektStart)
                    result = false;
            }

            if (!Parametry.LogServersStartStop)
            {
                if (typ == RodzajLogu.ServerStarted)
                    result = false;
                if (typ == RodzajLogu.ServerStopped)
                    result = false;
            }

            if (!Parametry.LogSubiektDocs)
            {
                if (typ == RodzajLogu.SubiektDokumentDone)
                {
                    result = false;
                }
            }

            if (!Parametry.LogSQLConnectDisconnect)
            {

                if (typ == RodzajLogu.SQLConnected)
                {
                    result = false;
                }
                if (typ == RodzajLogu.SQLDisconnected)
                {
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Puts the entry at index 0 and shifts the old lines down by one, stopping when the array
        /// is full. Assigning Lines replaces the box's whole text.
        /// </summary>
        private void WriteLog(string tekst, DateTime logTime, string[] linie)
        {
            linie[0] = logTime + "  " + tekst;
            for (int i = 0; i < _richTextBox.Lines.Length && i + 1 < linie.Length; i++)
            {
                linie[i + 1] = _richTextBox.Lines[i];
            }
            _richTextBox.Lines = linie;
        }
    }
}
