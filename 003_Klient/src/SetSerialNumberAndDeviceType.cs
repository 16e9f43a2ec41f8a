/*
 * Detects the handheld terminal's serial number and maker type by trying vendor libraries one
 * after another, and stores the results only in the static Program.SerialNumber and
 * Program.TypTerminala. Constructing the class runs the whole detection at once. A probe runs only
 * while no earlier one has set a type. Each probe swallows its exceptions, so a missing or
 * incompatible vendor library passes control to the next candidate. The operating-system name
 * picks one of two probe chains, and an empty serial at the end leaves the type as Nieznany.
 */
using System;

namespace Klient
{
    public class SetSerialNumberAndDeviceType
    {
        public SetSerialNumberAndDeviceType()
        {
            Do();
        }

        private void Do()
        {
            // The Cipherlab CE probe runs only when no serial is known yet. A hit sets the type to
            // Cipherlab, so the later probes skip, because they test for Nieznany first.
            if (Program.SerialNumber == string.Empty)
            {
                Klient.Urzadzenia.CipherlabWCEDevice _cipherlabWCEDevice = new Klient.Urzadzenia.CipherlabWCEDevice();
                string sn = _cipherlabWCEDevice.GetSerialNumber();
                if (sn != string.Empty)
                {
                    Program.SerialNumber = sn;
                    Program.TypTerminala = TypTerminala.Cipherlab;
                }
                else
                {
                    Program.SerialNumber = string.Empty;
                    Program.TypTerminala = TypTerminala.Nieznany;
                }
            }

            // After ToUpper the two tests are exclusive, so exactly one chain runs; for example
            // "PocketPC" and "POCKETPC" both select the PocketPC chain.
            if (Program.OperatingSystem.ToUpper() != "POCKETPC")
                SetForOtherThanPocketPcOS();

            if (Program.OperatingSystem.ToUpper() == "POCKETPC")
                SetForPocketPcOS();

            // Final guard: without a serial the type is forced to Nieznany, whatever a probe set.
            if (Program.SerialNumber == string.Empty)
                Program.TypTerminala = TypTerminala.Nieznany;
        }

        private void SetForOtherThanPocketPcOS()
        {
            // Order of this chain is Datalogic, Honeywell, Motorola (Symbol), then the generic
            // adapter marked Noname; the first non-empty serial fixes the type.
            if (Program.TypTerminala == TypTerminala.Nieznany)
            {
                try
                {
                    datalogic.device.Device datalogicDevice = new datalogic.device.Device();
                    // The library writes the serial straight into Program.SerialNumber through the
                    // out parameter.
                    datalogicDevice.GetSerialNumber(out Program.SerialNumber);
                    if (Program.SerialNumber != string.Empty)
                    {
                        Program.TypTerminala = TypTerminala.Datalogic;
                    }
                }
                catch { }
            }

            if (Program.TypTerminala == TypTerminala.Nieznany)
            {
                try
                {
                    Program.SerialNumber = Honeywell.PDTDevice.UtilMethods.GetSerialNumber();

                }
                catch { }
                if (Program.SerialNumber != string.Empty)
                {
                    Program.TypTerminala = TypTerminala.Honeywell;
                }
            }

            if (Program.TypTerminala == TypTerminala.Nieznany)
            {
                try
                {
                    Symbol.ResourceCoordination.TerminalInfo ti = new Symbol.ResourceCoordination.TerminalInfo();
                    // A null ESN leaves Program.SerialNumber as it was, so the emptiness test
                    // below judges the earlier value.
                    if (ti.ESN != null)
                    {
                        Program.SerialNumber = ti.ESN;
                    }
                    if (Program.SerialNumber != string.Empty)
                    {
                        Program.TypTerminala = TypTerminala.Motorola;
                    }
                }
                catch { }
            }

            if (Program.TypTerminala == TypTerminala.Nieznany)
            {
                try
                {
                    Program.SerialNumber = new Klient.Urzadzenia.Adapters().GetSerialNumberAdapter();
                }
                catch { }

                if (Program.SerialNumber != string.Empty)
                {
                    Program.TypTerminala = TypTerminala.Noname;
                }
            }
        }

        private void SetForPocketPcOS()
        {
            // PocketPC chain order is Motorola (Symbol), Honeywell 60S, Honeywell WEH, Cipherlab
            // SysInfo, Unitech, then Datalogic. After the Motorola step, the Honeywell, Cipherlab
            // and Unitech steps are gated on an empty serial rather than on the type.
            if (Program.TypTerminala == TypTerminala.Nieznany)
            {
                try
                {
                    Symbol.ResourceCoordination.TerminalInfo ti = new Symbol.ResourceCoordination.TerminalInfo();
                    if (ti.ESN != null)
                    {
                        Program.SerialNumber = ti.ESN;
                    }
                    if (Program.SerialNumber != string.Empty)
                    {
                        Program.TypTerminala = TypTerminala.Motorola;
                    }
                }
                catch { }
            }

            if (Program.TypTerminala == TypTerminala.Nieznany)
            {
                try
                {
                    // The HSM library is read only when the model number is 60S in any letter
                    // case; other models fall through to the WEH probe.
                    if (HSM.Embedded.Utility.UtilMethods.GetModelNumber().ToUpper() == "60S")
                    {
                        Program.SerialNumber = HSM.Embedded.Utility.UtilMethods.GetSerialNumber();
                        if (Program.SerialNumber != string.Empty)
                        {
                            Program.TypTerminala = TypTerminala.Honeywell60S;
                        }
                    }
                }
                catch { }

                if (Program.SerialNumber == string.Empty)
                {
                    try
                    {
                        Program.SerialNumber = HandHeldProducts.Embedded.Utility.UtilMethods.GetSerialNumber();
                        if (Program.SerialNumber != string.Empty)
                        {
                            Program.TypTerminala = TypTerminala.HoneywellWEH;
                        }
                    }
                    catch { }
                }

                if (Program.SerialNumber == string.Empty)
                {
                    try
                    {
                        Cipherlab.SystemAPI.Member.SysInfo memberInfo = new Cipherlab.SystemAPI.Member.SysInfo();
                        Cipherlab.SystemAPI.Member.GetSysInfo(ref memberInfo);
                        Program.SerialNumber = memberInfo.SerialNum;
                    }
                    catch { }

                    if (Program.SerialNumber != string.Empty)
                    {
                        Program.TypTerminala = TypTerminala.Cipherlab;
                    }
                }

                if (Program.SerialNumber == string.Empty)
                {
                    Program.SerialNumber = new UnitechDeviceIDWinMobile().GetSerialNumber();
                    if (Program.SerialNumber != string.Empty)
                    {
                        Program.TypTerminala = TypTerminala.WinMobile;
                    }

                    // A serial of 00000000 resets the type to Nieznany but keeps the value, so the
                    // Datalogic probe below runs and overwrites it.
                    if (Program.SerialNumber == "00000000")
                    {
                        Program.TypTerminala = TypTerminala.Nieznany;
                    }
                }

                if (Program.TypTerminala == TypTerminala.Nieznany)
                {
                    try
                    {
                        Program.SerialNumber = Datalogic.API.Device.GetSerialNumber();
                    }
                    catch { }

                    if (Program.SerialNumber != string.Empty)
                    {
                        Program.TypTerminala = TypTerminala.Datalogic;
                    }
                }
            }

            // Last resort, outside the Nieznany block: an empty serial gets a second Unitech read
            // without any change to the type, and Do then forces Nieznany if the serial is still
            // empty.
            if (Program.SerialNumber == string.Empty)
            {
                Program.SerialNumber = new UnitechDeviceIDWinMobile().GetSerialNumber();
            }
        }
    }
}
