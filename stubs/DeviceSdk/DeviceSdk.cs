// Stand-ins for the handheld terminals' SDKs (Symbol/Motorola, Datalogic, Honeywell, HandHeldProducts,
// HSM, Cipherlab). The devices are not on this machine: every call that would talk to the hardware
// fails as it does on a terminal of another make, so the collector runs as a terminal of unknown type
// and barcodes are typed in by hand. Only the members the collector program names are here.
using System;

namespace DeviceSdk
{
    internal static class NoDevice
    {
        public static Exception Error(string sdk)
        {
            return new NotSupportedException(sdk + ": no such device on this machine.");
        }
    }
}

namespace Symbol
{
    public enum Results { SUCCESS = 0, FAILURE = 1 }
}

namespace Symbol.ResourceCoordination
{
    public class TerminalInfo
    {
        public TerminalInfo() { throw DeviceSdk.NoDevice.Error("Symbol"); }
        public string ESN { get { return null; } }
    }
}

namespace Symbol.Barcode
{
    public enum ReaderDataTypes { Text = 0 }
    public enum ReaderDataLengths { MaximumLabel = 7905 }

    public class ReaderData : IDisposable
    {
        public ReaderData(ReaderDataTypes type, ReaderDataLengths length) { }
        /// <summary>
        /// Result is always FAILURE and Text always empty here, whereas the Symbol SDK's ReaderData
        /// reports the outcome and text of the read it was given.
        /// </summary>
        public Symbol.Results Result { get { return Symbol.Results.FAILURE; } }
        public string Text { get { return string.Empty; } }
        public object Type { get { return string.Empty; } }
        public bool IsPending { get { return false; } }
        public void Dispose() { }
    }

    public class Reader : IDisposable
    {
        public Reader() { throw DeviceSdk.NoDevice.Error("Symbol"); }
        public ReaderActions Actions { get { return null; } }
        public ReaderParameters Parameters { get { return null; } }
        /// <summary>
        /// Handlers added to ReadNotify are discarded, so it never fires; in the Symbol SDK it
        /// fires when a pending read completes.
        /// </summary>
        public event EventHandler ReadNotify { add { } remove { } }
        public ReaderData GetNextReaderData() { return null; }
        public void Dispose() { }
    }

    public class ReaderActions
    {
        public void Enable() { }
        public void Disable() { }
        public void Flush() { }
        public void Read(ReaderData data) { }
    }

    public class ReaderParameters { public Feedback Feedback { get { return null; } } }
    public class Feedback { public FeedbackSuccess Success { get { return null; } } }
    public class FeedbackSuccess { public int BeepTime { get; set; } }
}

namespace datalogic.datacapture
{
    public class ScannerEngine : IDisposable
    {
        public void Dispose() { }
        public delegate void LaserEventHandler(ScannerEngine sender);
        public string BarcodeDataAsText { get { return string.Empty; } }
        public string BarcodeTypeAsText { get { return string.Empty; } }
    }

    public class Laser : IDisposable
    {
        public Laser() { throw DeviceSdk.NoDevice.Error("Datalogic"); }
        public bool ScannerEnabled { get; set; }
        public int ScanTimeout { get; set; }
        public ScannerEngine DLScanner { get { return null; } }
        /// <summary>
        /// GoodReadEvent discards its handlers and never fires, unlike the Datalogic SDK, which
        /// raises it on each good scan.
        /// </summary>
        public event ScannerEngine.LaserEventHandler GoodReadEvent { add { } remove { } }
        public void Dispose() { }
    }
}

namespace datalogic.device
{
    public class Device
    {
        public Device() { throw DeviceSdk.NoDevice.Error("Datalogic"); }
        public bool GetSerialNumber(out string serialNumber) { serialNumber = string.Empty; return false; }
    }

    public class Battery
    {
        public Battery() { throw DeviceSdk.NoDevice.Error("Datalogic"); }
        public bool GetBatteryLevel(ref int level, ref bool valid) { return false; }
    }
}

namespace datalogic.pdc
{
    public class DLScannerSetup
    {
        public DLScannerSetup() { throw DeviceSdk.NoDevice.Error("Datalogic"); }
        public void setParameter(int parameter, int value) { }
        public void save() { }
    }
}

namespace Datalogic.API
{
    public static class Device
    {
        public static string GetSerialNumber() { throw DeviceSdk.NoDevice.Error("Datalogic"); }
        public static bool WiFiGetSignalQuality(out uint quality) { throw DeviceSdk.NoDevice.Error("Datalogic"); }
    }
}

namespace Honeywell.PDTDevice
{
    public static class UtilMethods
    {
        public static string GetSerialNumber() { throw DeviceSdk.NoDevice.Error("Honeywell"); }
    }
}

namespace Honeywell.WinCE.Network.RF80211
{
    public static class RFServices
    {
        public static void GetRFAdapterLinkStatus(ref int ifType, ref int signalLevel, ref bool isConnected)
        {
            throw DeviceSdk.NoDevice.Error("Honeywell");
        }
    }
}

namespace Honeywell.DataCollection.Decoding
{
    public enum SymID { SYMID_EAN13, SYMID_EAN8, SYMID_CODE128, SYMID_UPCA }
    public enum SetupType { DecoderDefault }
    [Flags]
    public enum SymFlags { SYMFLAG_CHECK_TRANSMIT = 1 }

    public class SymbologyConfig : IDisposable
    {
        public SymFlags flags;
        public SymbologyConfig(SymID symbology) { throw DeviceSdk.NoDevice.Error("Honeywell"); }
        public void ReadConfig(SetupType type) { }
        public void WriteConfig() { }
        public void Dispose() { }
    }
}

namespace Honeywell.DataCollection.WinCE.Decoding
{
    using Honeywell.DataCollection.Decoding;

    public class DecodeBase
    {
        public delegate void DecodeEventHandler(object sender, DecodeEventArgs e);

        public class DecodeEventArgs : EventArgs
        {
            public DecodeResults DecodeResults { get { return null; } }
        }

        public class DecodeResults
        {
            public string pchMessage = string.Empty;
            public string chCodeID = string.Empty;
        }
    }

    public class DecodeControl : DecodeBase, IDisposable
    {
        public DecodeControl() { throw DeviceSdk.NoDevice.Error("Honeywell"); }
        public bool AutoScan { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// DecodeEvent discards its handlers and never fires, whereas the Honeywell SDK raises it
        /// for each decoded barcode.
        /// </summary>
        public event DecodeEventHandler DecodeEvent { add { } remove { } }
        public void Connect() { }
        public void Disconnect() { }
        public void EnableSymbology(SymID symbology, bool enable) { }
        public void Dispose() { }
    }
}

namespace HandHeldProducts.Embedded.Decoding
{
    public class SymbologyConfigurator
    {
        public enum Symbologies { Code128 }
    }

    public class DecodeAssembly : IDisposable
    {
        public enum ResultCodes { Ok, Error }
        public delegate void DecodeEventHandler(object sender, DecodeEventArgs e);

        public class DecodeEventArgs : EventArgs
        {
            public ResultCodes ResultCode { get { return ResultCodes.Error; } }
            public string Message { get { return string.Empty; } }
            public string CodeId { get { return string.Empty; } }
        }

        public DecodeAssembly() { throw DeviceSdk.NoDevice.Error("HandHeldProducts"); }
        public event DecodeEventHandler DecodeEvent { add { } remove { } }
        public void EnableSymbology(SymbologyConfigurator.Symbologies symbology, bool enable) { }
        public void Dispose() { }
    }
}

namespace HandHeldProducts.Embedded.Utility
{
    public static class UtilMethods
    {
        public static string GetSerialNumber() { throw DeviceSdk.NoDevice.Error("HandHeldProducts"); }
    }
}

namespace HandHeldProducts.Embedded.Wireless
{
    public class RadioServices
    {
        public RadioServices() { throw DeviceSdk.NoDevice.Error("HandHeldProducts"); }
        public void GetLinkStatus(ref int result, ref int signal, ref bool transmitting) { }
    }
}

namespace HSM.Embedded.Decoding
{
    public class DecodeAssembly : IDisposable
    {
        public enum ResultCodes { Ok, Error }
        public enum LinearCodes { Code128, Code128_Honeywell, AzteCode }
        public enum RetailCodes { UPC_A, UPC_E0, UPC_E1, EAN8, EAN13, ISBN10, ISBN13 }
        public delegate void DecodeEventHandler(object sender, DecodeEventArgs e);

        public class DecodeEventArgs : EventArgs
        {
            public ResultCodes ResultCode { get { return ResultCodes.Error; } }
            public string Message { get { return string.Empty; } }
            public string CodeId { get { return string.Empty; } }
        }

        public DecodeAssembly() { throw DeviceSdk.NoDevice.Error("HSM"); }
        public event DecodeEventHandler DecodeEvent { add { } remove { } }
        public void Connect() { }
        public void SetDecoderProperty(LinearCodes code, int value) { }
        public void SetDecoderProperty(RetailCodes code, int value) { }
        public void Dispose() { }
    }
}

namespace HSM.Embedded.Utility
{
    public static class UtilMethods
    {
        public static string GetModelNumber() { throw DeviceSdk.NoDevice.Error("HSM"); }
        public static string GetSerialNumber() { throw DeviceSdk.NoDevice.Error("HSM"); }
    }
}

namespace Cipherlab.SystemAPI
{
    public class Member
    {
        public class SysInfo
        {
            public string SerialNum = string.Empty;
        }

        public static int GetSysInfo(ref SysInfo info) { throw DeviceSdk.NoDevice.Error("Cipherlab"); }
    }
}
