/*
 * Encodes a string to bytes with Windows code page 1250 (Central European).
 */
using System;
using System.Text;

namespace Klient.Printer
{
    class StringToByteArray
    {
        public Byte[] Convert(string item)
        {
            return Encoding.GetEncoding(1250).GetBytes(item);
        }
    }
}
