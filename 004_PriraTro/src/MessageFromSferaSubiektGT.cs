/*
 * Turns an exception message into user-facing text, adding a description from the SubiektGT error
 * list when the message carries an HRESULT code. Get first checks for a hex code prefix.
 * GetErrorFromSferaGT then finds an English or Polish HRESULT marker and cuts out the code after
 * it. TryGetErrorFromErrorList looks that code up by the Numer column of SferaListaBledow. Any
 * failure falls back to the original message.
 */
using System;
using System.Linq;

namespace PriraTro
{
    public class MessageFromSferaSubiektGT
    {
        private string[] searchedPhrase = new string[] { "Exception from HRESULT: ", "Wyjątek od HRESULT: " };
        /// <summary>
        /// Ten characters fit a code such as 0x80004005: the 0x prefix plus eight hex digits.
        /// </summary>
        private int errorCodeLength = 10;

        public string Get(string message)
        {
            string resultMessageString = message;
            
            try
            {
                if (CheckIfMessageContainsErrorCode(message) == true)
                {
                    string fromErrorListMsg = GetErrorFromSferaGT(message);
                    // Empty means no marker was found or the code is not in the list.
                    if (fromErrorListMsg == string.Empty)
                    {
                        resultMessageString = "Nieokreślony błąd w czasie uruchomienia SFERY GT\n" + message;
                    }
                    else
                    {
                        resultMessageString = "Błąd w wykonaniu funkcji SferaGT\n" + message + "\n" + fromErrorListMsg;
                    }
                }
                else
                {
                    resultMessageString = message;
                }
            }
            catch
            {
                resultMessageString = message;
            }
            return resultMessageString;
        }

        private bool CheckIfMessageContainsErrorCode(string message)
        {
            // A rough prefilter: a message matching it but lacking a known marker still gets the
            // generic SferaGT heading.
            return message.Contains("0x8") || message.Contains("0x0");
        }

        private string GetErrorFromSferaGT(string message)
        {
            string result = string.Empty;
            foreach (string searched in searchedPhrase)
            {
                if (message.Contains(searched))
                {
                    int indexof = message.IndexOf(searched);
                    // Substring throws when fewer than ten characters follow the marker, and the
                    // catch in Get then returns the message unchanged.
                    string errorCode = message.Substring(indexof + searched.Length, errorCodeLength);
                    result = TryGetErrorFromErrorList(errorCode);
                    if (result != string.Empty)
                    {
                        // Stops at the first phrase that yields a description; if it yields none,
                        // the next phrase is tried.
                        break;
                    }
                }
            }
            return result;
        }

        private string TryGetErrorFromErrorList(string errorCode)
        {
            string result = string.Empty;
            try
            {
                // Single quotes are doubled because DataTable.Select parses a filter expression in
                // which string literals are quoted.
                System.Data.DataRow[] errorArr = SubiektGT.GetInstance.SferaListaBledow.Select("Numer='" + errorCode.Replace("'", "''") + "'", "");
                if (errorArr.Length > 0)
                {
                    // Only the first matching row's Opis is used.
                    result = errorArr[0]["Opis"].ToString();
                }
            }
            catch
            {
                result = string.Empty;
            }

            return result;
        }
    }
}
