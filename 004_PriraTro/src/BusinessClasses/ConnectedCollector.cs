/*
 * Record of one connected collector: its id, device properties and identification data.
 */
using PriraTro.Identification;

namespace PriraTro.BusinessClasses
{
    public class ConnectedCollector
    {
        public string Id { get; set; }
        public DeviceProperties DeviceProperties { get; set; }
        public SubiektIdentificationData IdentificationData { get; set; }
    }
}
