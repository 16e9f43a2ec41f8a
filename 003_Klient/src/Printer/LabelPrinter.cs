/*
 * Turns label data into printer bytes and sends them. A template file and a marker list, both
 * located through Parametry settings, are merged with the data by LabelGenerator. The resulting
 * text is converted to bytes, and a transmitter built from TransmissionParameters sends them. Any
 * exception along the way is caught and recorded in IsError and Error instead of propagating to
 * the caller.
 */
using Klient.Common;
using ProductLabel;
using System;
using System.Collections.Generic;
using Transmission;

namespace Klient.Printer
{
    class LabelPrinter
    {
        /// <summary>
        /// Set by a failed Print and never reset in this class, so a later successful Print still
        /// leaves it true.
        /// </summary>
        public bool IsError { get; private set; }
        public string Error { get; private set; }

        public void Print(ILabelData labelData)
        {
            try
            {
                byte[] label = PrepareLabel(labelData);
                ITransmitter transmitter = GetTransmitter();
                transmitter.Send(label);
            }
            catch (Exception ex)
            {
                ErrorOccured(ex.Message);
            }
        }

        private void ErrorOccured(string error)
        {
            IsError = true;
            Error = error;
        }

        private byte[] PrepareLabel(ILabelData labelData)
        {
            string templateFilePath = GetTemplateFilePath();
            string template = new LoadingTemplate(templateFilePath).Get();
            string markersFilePath = GetMarkersFilePath();
            List<Marker> markersCollection = new LoadingMarkers(markersFilePath).Get();
            // GetLabel rewrites template in place through ref, and the filled text is what gets
            // converted below.
            new LabelGenerator(markersCollection).GetLabel(labelData, ref template);
            byte[] label = new StringToByteArray().Convert(template);
            return label;
        }

        private string GetTemplateFilePath()
        {
            string templatesCatalogName = Parametry.LabelPrinterTemplatesCatalog;
            string templateName = Parametry.LabelPrinterTemplate;
            return new FullPath().Get(templatesCatalogName, templateName);
        }

        private string GetMarkersFilePath()
        {
            string markersFileName = Parametry.LabelPrinterMarkersFile;
            return new FullPath().Get(markersFileName);
        }

        private ITransmitter GetTransmitter()
        {
            var transmissionParameters = new TransmissionParameters();
            ITransmitter transmitter = new Transmission.Transmission(transmissionParameters).GetTransmitter();
            return transmitter;
        }
    }
}
