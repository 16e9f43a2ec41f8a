/*
 * Returns the Subiekt object for a connected collector. It looks the collector up by id in the
 * ConnectedCollectors singleton, takes its identification data and asks
 * RunningSubiektGtBasedOnIdentificationData for the instance that matches it.
 */
using InsERT;
using PriraTro.Identification;

namespace PriraTro.BusinessClasses
{
   public class SubiektInstanceAssignedToCollector
    {
        public InsERT.Subiekt Get(string collectorId)
        {
            ConnectedCollectors connectedCollectors = ConnectedCollectors.GetInstance();
            ConnectedCollector connectedCollector = connectedCollectors.GetById(collectorId);
            SubiektIdentificationData subiektIdentificationData = connectedCollector.IdentificationData;
            
            var RunningSubiektGt = new RunningSubiektGtBasedOnIdentificationData();
            InsERT.Subiekt sfera = RunningSubiektGt.GetInstance(subiektIdentificationData);

            return sfera;
        }
    }
}
