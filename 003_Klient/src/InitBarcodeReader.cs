/*
 * Configures the device's barcode scanner for the terminal type set in Program.TypTerminala. On
 * Datalogic terminals it switches two scanner options off and saves them. On the three Honeywell
 * variants it first ends the ScanWedge process. It then enables EAN-13, EAN-8, Code 128 and UPC-A
 * on the decoder and sets the check-transmit flag for each of these four. Every vendor call sits
 * in its own try block whose errors are ignored, so a failing step does not stop the later ones.
 */
namespace Klient
{
    using Honeywell.DataCollection.WinCE.Decoding;
    using Honeywell.DataCollection.Decoding;
    using Klient.Process;

    class InitBarcodeReader
    {
        //parameter constant definitions
        public const int SCAN_PARAM_BEEPER_DURATION = 0X04000002;
        /// <summary>
        /// Parameter ids passed to the Datalogic setParameter call. Only keyboard emulation and
        /// scan-always-enabled are used below.
        /// </summary>
        public const int SCAN_PARAM_BEEPER_FREQUENCY = 0X04000003;
        public const int SCAN_PARAM_KEYBOARD_EMULATION = 0X04000007;
        public const int SCAN_PARAM_SCAN_ALWAYS_ENABLED = 0X04000009;
        public const int SCAN_PARAM_BEEPER_TYPE = 0X0400000A;
        public const int SCAN_PARAM_GOOD_READ_SOUND_FILE = 0X04000100;

        //common parameter value definitions
        public const int SCAN_PARAM_DISABLE = 0;
        /// <summary>
        /// Values that setParameter takes to switch a parameter off or on.
        /// </summary>
        public const int SCAN_PARAM_ENABLE = 1;

        private void Do()
        {

            // Datalogic branch: keyboard emulation and always-enabled scanning are both set to
            // disabled. The save call then stores them, and any exception from the vendor library
            // is discarded.
            if (Program.TypTerminala == TypTerminala.Datalogic)
            {



                try
                {
                    datalogic.pdc.DLScannerSetup cfg = new datalogic.pdc.DLScannerSetup();
                    cfg.setParameter(SCAN_PARAM_KEYBOARD_EMULATION, SCAN_PARAM_DISABLE);
                    cfg.setParameter(SCAN_PARAM_SCAN_ALWAYS_ENABLED, SCAN_PARAM_DISABLE);
                    cfg.save();


                }
                catch
                {




                }
            }

            // All three Honeywell terminal types share one setup path.
            if (Program.TypTerminala == TypTerminala.Honeywell || Program.TypTerminala == TypTerminala.HoneywellWEH  || Program.TypTerminala == TypTerminala.Honeywell60S)
            {

                try
                {

                    // ScanWedge is ended before the decoder is created; any exception from the
                    // kill attempt is ignored.
                    ProcessCE.FindAndKill(@"\Program Files\Power Tools\ScanWedge.exe");

                }
                catch
                {
                }

                Honeywell.DataCollection.WinCE.Decoding.DecodeControl decoder = new Honeywell.DataCollection.WinCE.Decoding.DecodeControl();

                try
                {

                    // All four symbologies are enabled in one try block, so an exception on one
                    // skips the ones after it.
                    decoder.EnableSymbology(SymID.SYMID_EAN13, true);
                    decoder.EnableSymbology(SymID.SYMID_EAN8, true);
                    decoder.EnableSymbology(SymID.SYMID_CODE128, true);
                    decoder.EnableSymbology(SymID.SYMID_UPCA, true);
                }
                catch
                {

                }

                // Each of the four blocks uses the same pattern: start from the decoder defaults
                // for one symbology, OR in SYMFLAG_CHECK_TRANSMIT, write the result back, then
                // dispose. Separate blocks keep a failure on one symbology from skipping the
                // others.
                Honeywell.DataCollection.Decoding.SymbologyConfig EAN13 = new Honeywell.DataCollection.Decoding.SymbologyConfig(SymID.SYMID_EAN13);
                try
                {
                    EAN13.ReadConfig(SetupType.DecoderDefault);
                    EAN13.flags |= SymFlags.SYMFLAG_CHECK_TRANSMIT;
                    EAN13.WriteConfig();
                    EAN13.Dispose();
                }
                catch
                {
                }

                Honeywell.DataCollection.Decoding.SymbologyConfig Code128 = new Honeywell.DataCollection.Decoding.SymbologyConfig(SymID.SYMID_CODE128);
                try
                {
                    Code128.ReadConfig(SetupType.DecoderDefault);
                    Code128.flags |= SymFlags.SYMFLAG_CHECK_TRANSMIT;
                    Code128.WriteConfig();
                    Code128.Dispose();
                }
                catch
                {
                }


                Honeywell.DataCollection.Decoding.SymbologyConfig UPCA = new Honeywell.DataCollection.Decoding.SymbologyConfig(SymID.SYMID_UPCA);
                try
                {
                    UPCA.ReadConfig(SetupType.DecoderDefault);
                    UPCA.flags |= SymFlags.SYMFLAG_CHECK_TRANSMIT;
                    UPCA.WriteConfig();
                    UPCA.Dispose();
                }
                catch
                {
                }



                Honeywell.DataCollection.Decoding.SymbologyConfig EAN8 = new Honeywell.DataCollection.Decoding.SymbologyConfig(SymID.SYMID_EAN8);
                try
                {
                    EAN8.ReadConfig(SetupType.DecoderDefault);
                    EAN8.flags |= SymFlags.SYMFLAG_CHECK_TRANSMIT;
                    EAN8.WriteConfig();
                    EAN8.Dispose();
                }
                catch
                {
                }
            }

        }
    }
}
