/*
 * Reads the device platform name as text by calling SystemParametersInfoW from Coredll.dll through
 * P/Invoke, and throws when the call reports failure.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;

namespace Klient
{
    public class PlatformType
    {
        [DllImport("Coredll.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode)]
        static extern int SystemParametersInfo4Strings(uint uiAction, uint uiParam, StringBuilder pvParam,
                                                       uint fWinIni);

        public string Get()
        {
            int ret = 0;
            StringBuilder buf = new StringBuilder(50);
            // The 50-character buffer capacity is passed as its size, and a zero return raises an
            // exception.
            ret = SystemParametersInfo4Strings(0x101, (uint)buf.Capacity, buf, 0);

            if (ret == 0)
            {
                throw new Exception("Error getting platform type.");
            }

            return buf.ToString();
        }
    }



}
