/*
 * Sends a label-printer font file to the printer. Install reads the file from the configured fonts
 * catalog as code page 1250 text and converts it to bytes. It then gets a transmitter from a
 * Transmission factory built on fresh TransmissionParameters and sends the bytes. Any exception on
 * that path is caught and recorded in IsError and Error rather than thrown. Nothing in the class
 * clears them, so once set they stay set for later calls on the same instance.
 */
using System;
using System.Text;
using Transmission;
using Klient.Common;

namespace Klient.Printer
{
    class PrinterFontsInstaller
    {
        private bool _isError;
        private string _error;

        public bool IsError
        {
            get { return _isError; }
            private set { _isError = value; }
        }

        public String Error
        {
            get { return _error; }
            private set { _error = value; }
        }

        public void Install(string fontFileName)
        {
            try
            {
                string data = LoadAndGetFont(fontFileName);
                byte[] bytes = ConvertDataFormat(data);

                ITransmitter transmitter = GetTransmitter();
                transmitter.Send(bytes);
            }
            catch (Exception ex)
            {
                ErrorOccured(ex.Message);
            }
        }

        private void ErrorOccured(String error)
        {
            // Error keeps only the latest message; an earlier one is overwritten.
            _isError = true;
            _error = error;
        }

        private string LoadAndGetFont(string fontFileName)
        {
            FullPath fullPath = new FullPath();
            string path = fullPath.Get(Parametry.LabelPrinterFontsCatalog, fontFileName);

            LoadingFile loadingFile = new LoadingFile(path, Encoding.GetEncoding(1250));
            string dataAsString = loadingFile.Load();

            return dataAsString;
        }

        private byte[] ConvertDataFormat(string dataAsString)
        {
            StringToByteArray stringToByteArray = new StringToByteArray();

            return stringToByteArray.Convert(dataAsString);
        }

        private ITransmitter GetTransmitter()
        {
            // A new factory and a new transmitter are built on every Install call.
            var transmissionParameters = new TransmissionParameters();
            var factory = new Transmission.Transmission(transmissionParameters);

            var transmitter = factory.GetTransmitter();

            return transmitter;
        }
    }
}
