/*
 * Puts several vendor barcode SDKs (Datalogic Laser, Symbol Reader, Honeywell DecodeControl,
 * Honeywell DecodeAssembly and HSM DecodeAssembly) behind one class. The terminal type fixed in
 * the constructor picks the one branch each method runs. Call InitSkaner, or the constructor with
 * init set, to create and hook the SDK object; after that, each vendor's read handler strips CR
 * and LF, stores the text and code type, and raises OdczytSkanera. EnableSkaner and DisableSkaner
 * switch reading, and DisposeSkaner or Dispose release the SDK objects. Exceptions are caught and
 * their message is kept in Error instead of being thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using datalogic.datacapture;
using Honeywell.DataCollection.Decoding;
using Honeywell.DataCollection.WinCE.Decoding;
using Symbol.Barcode;
using Klient.Process;
using HandHeldProducts.Embedded.Decoding;

namespace Klient.Klasy
{
    public class Skaner : IDisposable
    {
        #region zmienne

        /// <summary>
        /// Receives the scanned text with every CR and LF removed, so "12345\r\n" arrives as
        /// "12345".
        /// </summary>
        public delegate void OdczytSkaneraEvent(string barcode);

        /// <summary>
        /// Makes Dispose(bool) run only once; later calls return at once.
        /// </summary>
        private bool _isDisposed = false;

        private Laser _datalogicDatacapture;
        private Symbol.Barcode.Reader _symbolBarcodeReader;
        /// <summary>
        /// One buffer of text type and maximum label length, reused by every Symbol read that
        /// StartSymbolReader arms.
        /// </summary>
        private ReaderData _symbolBarcodeReaderData;
        /// <summary>
        /// Kept as a single delegate instance so that the -= in StartSymbolReader and
        /// StopSymbolReader removes the same handler that += added.
        /// </summary>
        private EventHandler _systemEventHandler;
        private DecodeControl _honeywellDecodeControl;
        private DecodeAssembly _honeywellDecodeAssembly;
        private HSM.Embedded.Decoding.DecodeAssembly _hsmDecodeAssembly;

        private string _barcode = string.Empty;
        /// <summary>
        /// Set only in the constructor; every Init, Enable, Disable and Dispose branch compares
        /// against it.
        /// </summary>
        private TypTerminala _typTerminala;
        /// <summary>
        /// The Datalogic, Honeywell, WEH and 60S handlers drop reads while this is false; the
        /// Symbol path instead stops its reader.
        /// </summary>
        private bool _isEnabled = false;
        /// <summary>
        /// Message of the last caught exception; Init, Enable, Disable and both dispose paths clear
        /// it before they start.
        /// </summary>
        private string _error = string.Empty;
        /// <summary>
        /// Code type of the last read, in whatever form the active SDK reports it (enum text, code
        /// id string).
        /// </summary>
        private string _typkodu = string.Empty;

        #endregion

        #region eventy

        public event OdczytSkaneraEvent OdczytSkanera;

        #endregion
        
        #region import bibliotek

        [DllImport("coredll.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);
        
        #endregion

        #region get/set

        public TypTerminala TypTerminala
        {
            get { return _typTerminala; }
        }

        /// <summary>
        /// The setter only flips the flag and does not touch the hardware, unlike EnableSkaner and
        /// DisableSkaner.
        /// </summary>
        public bool SkanerEnabled
        {
            set { _isEnabled = value; }
            get { return _isEnabled; }
        }

        public string Error
        {
            get { return _error; }
        }

        public string TypKodu
        {
            get { return _typkodu; }
        }

        #endregion

        #region destruktor

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~Skaner()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the SDK objects only when called from Dispose(); the finalizer path only marks
        /// the object disposed. A caught exception is stored in _error, and _isDisposed is still
        /// set.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (_isDisposed)
                return;

            if (isDisposing)
            {
                _isEnabled = false;
                _error = string.Empty;

                try
                {
                    // Subscribers are dropped first, so no read that arrives during teardown
                    // reaches them.
                    OdczytSkanera = null;

                    if (_typTerminala == TypTerminala.Datalogic)
                    {
                        _datalogicDatacapture.ScannerEnabled = false;
                        _datalogicDatacapture.GoodReadEvent -= DatalogicDatacapture_GoodReadEvent;
                        _datalogicDatacapture.DLScanner.Dispose();
                        _datalogicDatacapture.Dispose();
                    }

                    if (_typTerminala == TypTerminala.Motorola)
                    {
                        // Removes the handler, flushes, disables and disposes the Symbol reader,
                        // and nulls both the reader and its data buffer.
                        StopAndDisableReader();
                        if (_symbolBarcodeReader != null)
                        {
                            _symbolBarcodeReaderData.Dispose();
                            _symbolBarcodeReader = null;
                        }
                    }

                    if (_typTerminala == TypTerminala.Honeywell)
                    {
                        _honeywellDecodeControl.AutoScan = false;
                        _honeywellDecodeControl.DecodeEvent += new DecodeBase.DecodeEventHandler(HoneywellDecodeControl_DecodeEvent);
                        _honeywellDecodeControl.Dispose();
                    }
                }
                catch (Exception error)
                {
                    _error = error.Message;
                }
            }

            _isDisposed = true;
        }

        #endregion

        #region inicjalizacja skanera

        /// <summary>
        /// When Parametry says an external program handles the scanner, the type becomes Nieznany,
        /// so no vendor branch in this class ever runs and InitSkaner only clears state and sets
        /// _isEnabled.
        /// </summary>
        public Skaner(TypTerminala typ)
        {
            if (Parametry.CzySkanerObslugiwanyZewnetrznymProgramem)
                _typTerminala = TypTerminala.Nieznany;
            else
                _typTerminala = typ;

            _barcode = string.Empty;
            _isEnabled = false;
            _error = string.Empty;
            _typkodu = string.Empty;
        }

        /// <summary>
        /// With init true the scanner is opened right away; otherwise InitSkaner must be called
        /// before reads arrive.
        /// </summary>
        public Skaner(TypTerminala typ, bool init)
            : this(typ)
        {
            if (init)
                InitSkaner();
        }

        /// <summary>
        /// Creates and connects the SDK object for the current type and hooks its read event. A
        /// handler must already be attached to OdczytSkanera, because the read handlers raise it
        /// without a null check.
        /// </summary>
        public void InitSkaner()
        {
            _barcode = string.Empty;
            _error = string.Empty;

            try
            {
                if (_typTerminala == TypTerminala.Datalogic)
                {
                    _datalogicDatacapture = new Laser();
                    _datalogicDatacapture.ScannerEnabled = true;
                    _datalogicDatacapture.ScanTimeout = 2500;
                    _datalogicDatacapture.GoodReadEvent += new datalogic.datacapture.ScannerEngine.LaserEventHandler(DatalogicDatacapture_GoodReadEvent);
                }

                if (_typTerminala == TypTerminala.Motorola)
                {
                    // Any DataWedge process is ended before the Symbol reader is opened.
                    TurnOffDefaultScannerProgramOnMotorolaDevice();

                    // InitializeSymbolReader returns false when a reader already exists or
                    // enabling fails, and then no read is armed.
                    if (_symbolBarcodeReader == null && InitializeSymbolReader())
                    {
                        StartSymbolReader();
                        _isEnabled = true;
                    }
                }

                if (_typTerminala == TypTerminala.Honeywell)
                {
                    _honeywellDecodeControl = new DecodeControl();
                    _honeywellDecodeControl.Connect();
                    _honeywellDecodeControl.AutoScan = true;
                    _honeywellDecodeControl.DecodeEvent += new DecodeBase.DecodeEventHandler(HoneywellDecodeControl_DecodeEvent);
                }

                if (_typTerminala == TypTerminala.HoneywellWEH)
                {
                    // Failures here are swallowed by the inner catch, so Error stays empty and
                    // _isEnabled still becomes true.
                    try
                    {
                        _honeywellDecodeAssembly = new DecodeAssembly();
                        _honeywellDecodeAssembly.EnableSymbology(SymbologyConfigurator.Symbologies.Code128, true);
                        _honeywellDecodeAssembly.DecodeEvent += new DecodeAssembly.DecodeEventHandler(HoneywellDecodeAssembly_DecodeEvent);
                    }
                    catch
                    {

                    }
                }

                if (_typTerminala == TypTerminala.Honeywell60S)
                {
                    try
                    {
                        _hsmDecodeAssembly = new HSM.Embedded.Decoding.DecodeAssembly();
                        _hsmDecodeAssembly.Connect();
                        _hsmDecodeAssembly.DecodeEvent += new HSM.Embedded.Decoding.DecodeAssembly.DecodeEventHandler(HsmDecodeAssembly_DecodeEvent);

                        // Sets the decoder property to 1 for each symbology listed here: two
                        // Code128 variants, Aztec, UPC-A, UPC-E0, UPC-E1, EAN-8, EAN-13, ISBN-10
                        // and ISBN-13.
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.LinearCodes.Code128, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.LinearCodes.Code128_Honeywell, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.LinearCodes.AzteCode, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.UPC_A, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.UPC_E0, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.UPC_E1, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.EAN8, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.EAN13, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.ISBN10, 1);
                        _hsmDecodeAssembly.SetDecoderProperty(HSM.Embedded.Decoding.DecodeAssembly.RetailCodes.ISBN13, 1);
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception error)
            {
                _error = error.Message;
            }

            // Set even when an exception was caught above, so a failed init leaves SkanerEnabled
            // true with the message in Error.
            _isEnabled = true;
        }

        /// <summary>
        /// A failure to find or end the process is ignored, so InitSkaner carries on.
        /// </summary>
        private void TurnOffDefaultScannerProgramOnMotorolaDevice()
        {
            try
            {
                ProcessCE.FindAndKill(@"\Windows\DataWedge.exe");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Releases the SDK objects and clears subscribers like Dispose does, but does not set
        /// _isDisposed, so Dispose can still run later.
        /// </summary>
        public void DisposeSkaner()
        {
            _isEnabled = false;
            _error = string.Empty;

            try
            {
                if (_typTerminala == TypTerminala.Datalogic)
                {
                    _datalogicDatacapture.ScannerEnabled = false;
                    _datalogicDatacapture.GoodReadEvent -= DatalogicDatacapture_GoodReadEvent;
                    _datalogicDatacapture.Dispose();
                }

                if (_typTerminala == TypTerminala.Motorola)
                {
                    if (_symbolBarcodeReader != null)
                        _symbolBarcodeReader.Dispose();
                }

                if (_typTerminala == TypTerminala.Honeywell)
                {
                    _honeywellDecodeControl.AutoScan = false;
                    _honeywellDecodeControl.DecodeEvent += new DecodeBase.DecodeEventHandler(HoneywellDecodeControl_DecodeEvent);
                    _honeywellDecodeControl.Disconnect();
                    _honeywellDecodeControl.Dispose();
                }

                if (Program.TypTerminala == TypTerminala.HoneywellWEH)
                {
                    if (_honeywellDecodeAssembly != null)
                    {
                        try
                        {
                            _honeywellDecodeAssembly.DecodeEvent -= HoneywellDecodeAssembly_DecodeEvent;
                            _honeywellDecodeAssembly.Dispose();
                        }
                        catch
                        {

                        }
                    }
                }

                if (Program.TypTerminala == TypTerminala.Honeywell60S)
                {
                    if (_hsmDecodeAssembly != null)
                    {
                        try
                        {
                            _hsmDecodeAssembly.DecodeEvent -= HsmDecodeAssembly_DecodeEvent;
                            _hsmDecodeAssembly.Dispose();
                        }
                        catch
                        {

                        }
                    }
                }

                // Cleared last, after the vendor objects are released; an exception above skips
                // this line.
                OdczytSkanera = null;
            }
            catch (Exception error)
            {
                _error = error.Message;
            }
        }

        #endregion

        #region eventy skanera

        /// <summary>
        /// Datalogic and Honeywell hardware is switched here, and a Symbol reader stopped by
        /// DisableSkaner is started again. For WEH and 60S the _isEnabled flag alone filters reads
        /// in their handlers.
        /// </summary>
        public void EnableSkaner()
        {
            _error = string.Empty;

            try
            {
                if (_typTerminala == TypTerminala.Datalogic)
                    _datalogicDatacapture.ScannerEnabled = true;

                if (_typTerminala == TypTerminala.Honeywell)
                    _honeywellDecodeControl.Enabled = true;

                // A Symbol reader stopped by DisableSkaner reads again.
                if (_typTerminala == TypTerminala.Motorola && !_isEnabled)
                    StartSymbolReader();
            }
            catch (Exception error)
            {
                _error = error.Message;
            }

            _isEnabled = true;
        }

        /// <summary>
        /// The hardware is switched off for Datalogic and Honeywell, and the Symbol reader is
        /// stopped. For the other makes, reads are blocked only by the _isEnabled check in their
        /// handlers.
        /// </summary>
        public void DisableSkaner()
        {
            _error = string.Empty;

            try
            {
                if (_typTerminala == TypTerminala.Datalogic)
                    _datalogicDatacapture.ScannerEnabled = false;

                if (_typTerminala == TypTerminala.Motorola && _symbolBarcodeReader != null)
                    StopSymbolReader();

                if (_typTerminala == TypTerminala.Honeywell)
                    _honeywellDecodeControl.Enabled = false;
            }
            catch (Exception error)
            {
                _error = error.Message;
            }

            _isEnabled = false;
        }

        #endregion

        #region DatalogicDatacapture

        /// <summary>
        /// _typkodu is cleared even when the read is then dropped because the scanner is disabled.
        /// </summary>
        private void DatalogicDatacapture_GoodReadEvent(ScannerEngine sender)
        {
            _typkodu = string.Empty;

            if (_isEnabled == false)
                return;

            _barcode = string.Empty;
            _barcode = sender.BarcodeDataAsText.Replace("\r", "").Replace("\n", "");
            _typkodu = sender.BarcodeTypeAsText;

            OdczytSkanera.Invoke(_barcode);
        }

        #endregion

        #region SymbolReader

        /// <summary>
        /// Creates the reader and its shared data buffer, then enables the reader. If enabling
        /// throws, it tears everything down, shows a message box and returns false; it also returns
        /// false at once when a reader already exists.
        /// </summary>
        private bool InitializeSymbolReader()
        {
            if (_symbolBarcodeReader != null)
                return false;

            _symbolBarcodeReader = new Symbol.Barcode.Reader();
            _symbolBarcodeReaderData = new ReaderData(ReaderDataTypes.Text, ReaderDataLengths.MaximumLabel);

            _systemEventHandler = new EventHandler(SymbolReader_ReadComplete);

            try
            {
                _symbolBarcodeReader.Actions.Enable();
            }
            catch
            {
                try
                {
                    StopAndDisableReader();
                }
                catch
                {

                }
                
                MessageBox.Show("Błąd inicjacji skanera. Zamknij okno weryfikatora i spróbuj otworzyć je ponownie");
                return false;
            }
            
            // Sets the success feedback BeepTime to 1.
            _symbolBarcodeReader.Parameters.Feedback.Success.BeepTime = 1;

            return true;
        }

        /// <summary>
        /// Stops reading first so the handler is gone before the reader is flushed, disabled and
        /// disposed. Both fields end up null, and InitializeSymbolReader needs that before it
        /// creates a new reader.
        /// </summary>
        private void StopAndDisableReader()
        {
            StopSymbolReader();

            if (_symbolBarcodeReader != null)
            {
                _symbolBarcodeReader.Actions.Flush();
                _symbolBarcodeReader.Actions.Disable();
                _symbolBarcodeReader.Dispose();
                _symbolBarcodeReader = null;
            }

            if (_symbolBarcodeReaderData != null)
            {
                _symbolBarcodeReaderData = null;
            }
        }

        /// <summary>
        /// Arms one asynchronous read into the shared buffer, and ReadNotify fires when it
        /// completes. It does nothing until InitializeSymbolReader has created both reader and
        /// buffer.
        /// </summary>
        private void StartSymbolReader()
        {
            if (_symbolBarcodeReader != null && _symbolBarcodeReaderData != null)
            {
                // Removed first, so each completed read is handled once however often reading
                // starts again.
                _symbolBarcodeReader.ReadNotify -= _systemEventHandler;
                _symbolBarcodeReader.ReadNotify += _systemEventHandler;
                _symbolBarcodeReader.Actions.Read(_symbolBarcodeReaderData);
            }
        }

        /// <summary>
        /// Unhooks the handler and flushes any pending read but keeps the reader, so
        /// StartSymbolReader can resume on the same object.
        /// </summary>
        private void StopSymbolReader()
        {
            if (_symbolBarcodeReader != null)
            {
                _symbolBarcodeReader.ReadNotify -= _systemEventHandler;
                _symbolBarcodeReader.Actions.Flush();
            }
        }

        /// <summary>
        /// Reads are handled and re-armed only when the result is SUCCESS; any other result leaves
        /// no read pending until StartSymbolReader runs again. This path does not check _isEnabled,
        /// because DisableSkaner stops the reader instead.
        /// </summary>
        private void SymbolReader_ReadComplete(object sender, EventArgs e)
        {
            ReaderData readerData = _symbolBarcodeReader.GetNextReaderData();

            if (readerData.Result == Symbol.Results.SUCCESS)
            {
                SymbolHandleData(readerData);
                StartSymbolReader();
            }
        }

        /// <summary>
        /// Same CR and LF stripping as the other vendors; the code type is the enum value's name.
        /// </summary>
        private void SymbolHandleData(ReaderData readerData)
        {
            _barcode = string.Empty;
            _barcode = readerData.Text.Replace("\r", "").Replace("\n", "");
            _typkodu = string.Empty;
            _typkodu = readerData.Type.ToString();

            OdczytSkanera.Invoke(_barcode);
        }

        /// <summary>
        /// Starts a read only when none is pending on the shared buffer, so one buffer never
        /// carries two reads at once.
        /// </summary>
        private void SymbolReaderForm_Activated(object sender, EventArgs e)
        {
            if (_symbolBarcodeReaderData.IsPending == false)
                StartSymbolReader();
        }

        /// <summary>
        /// Unhooks and flushes while the form is inactive; the Activated handler re-arms.
        /// </summary>
        private void SymbolReaderForm_Deactivate(object sender, EventArgs e)
        {
            StopSymbolReader();
        }

        #endregion

        #region HoneywellDecodeControl

        /// <summary>
        /// Takes the text from pchMessage and the code type from chCodeID.
        /// </summary>
        private void HoneywellDecodeControl_DecodeEvent(object sender, DecodeBase.DecodeEventArgs e)
        {
            if (_isEnabled == false)
                return;

            _barcode = string.Empty;
            _barcode = e.DecodeResults.pchMessage.Replace("\r", "").Replace("\n", "");
            _typkodu = string.Empty;
            _typkodu = e.DecodeResults.chCodeID;

            OdczytSkanera.Invoke(_barcode);
        }

        #endregion

        #region HoneywellWEH

        /// <summary>
        /// Only results with code Ok are considered, and of those only the ones that arrive while
        /// enabled are passed on.
        /// </summary>
        private void HoneywellDecodeAssembly_DecodeEvent(object sender, DecodeAssembly.DecodeEventArgs e)
        {
            if (e.ResultCode == DecodeAssembly.ResultCodes.Ok)
            {
                if (_isEnabled == false)
                    return;

                _barcode = string.Empty;
                _barcode = e.Message.Replace("\r", "").Replace("\n", "");
                _typkodu = string.Empty;
                _typkodu = e.CodeId;

                OdczytSkanera.Invoke(_barcode);
            }
        }

        #endregion

        #region Honeywell 60s

        /// <summary>
        /// Works like the WEH handler, but with the HSM assembly's result codes and event
        /// arguments.
        /// </summary>
        private void HsmDecodeAssembly_DecodeEvent(object sender, HSM.Embedded.Decoding.DecodeAssembly.DecodeEventArgs e)
        {
            if (e.ResultCode == HSM.Embedded.Decoding.DecodeAssembly.ResultCodes.Ok)
            {
                if (_isEnabled == false)
                    return;

                _barcode = string.Empty;
                _barcode = e.Message.Replace("\r", "").Replace("\n", "");
                _typkodu = string.Empty;
                _typkodu = e.CodeId;

                OdczytSkanera.Invoke(_barcode);
            }
        }

        #endregion
    }
}
