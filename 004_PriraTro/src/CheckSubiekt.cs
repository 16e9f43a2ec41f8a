/*
 * Tells whether this machine runs at least one process named subiekt, returning true for one match
 * or more and false otherwise.
 */
using System;
using System.Diagnostics;

namespace PriraTro
{
    public class CheckSubiekt
    {
        public Boolean CzyUruchomiony()
        {
            bool retval = false;
            Process[] wss;            

            wss = Process.GetProcessesByName("subiekt");
            if (wss.Length > 0)
            {
                retval = true;  
            }
            return retval;
        }
    }
}
