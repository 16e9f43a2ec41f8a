/*
 * Registers a newly connected collector in the shared registry from
 * ConnectedCollectors.GetInstance(), doing all the work in the constructor. It first sets the
 * device's IP address through SetIPforConnectedCollector. It then wraps the id, device properties
 * and identification data in a ConnectedCollector, removes an earlier entry with the same IP
 * address and adds the new one.
 */
using System.Collections.Generic;
using PriraTro.BusinessClasses;
using PriraTro.Identification;

namespace PriraTro
{
    public class HandleNewConnectedCollector
    {
        public HandleNewConnectedCollector(SubiektIdentificationData identificationData,
            DeviceProperties deviceProperties,
            string collectorId)
        {
            // The IP must be set before the duplicate check, which compares IpAddress values; the
            // ref argument lets the call replace the deviceProperties reference used from here on.
            new SetIPforConnectedCollector().Do(collectorId, ref deviceProperties);
            var collector = CreateNewCollectorInstance(identificationData, deviceProperties, collectorId);
            CheckIfExistsDeviceWithTheSameIPandDeleteIfYes(collector);
            AddNewCollectorInstanceToList(collector);
        }

        /// <summary>
        /// Only the first entry with a matching IP is removed, because the loop stops there.
        /// </summary>
        private void CheckIfExistsDeviceWithTheSameIPandDeleteIfYes(ConnectedCollector newConnectedCollector)
        {
            var collectors = ConnectedCollectors.GetInstance().GetAll();
            foreach (var collector in collectors)
            {
                if (newConnectedCollector.DeviceProperties.IpAddress == collector.DeviceProperties.IpAddress)
                {
                    ConnectedCollectors.GetInstance().Remove(collector);
                    break;
                }
            }
        }

        private ConnectedCollector CreateNewCollectorInstance(SubiektIdentificationData identificationData,
            DeviceProperties deviceProperties, string collectorId)
        {
            return new ConnectedCollector {Id = collectorId,DeviceProperties = deviceProperties,IdentificationData = identificationData};
        }

        private void AddNewCollectorInstanceToList(ConnectedCollector connectedCollector)
        {
            ConnectedCollectors.GetInstance().Add(connectedCollector);
        }
    }
}
