/*
 * Looks up a collector by id in the shared ConnectedCollectors singleton and removes it from that
 * list; an unknown id changes nothing.
 */
using System.Collections.Generic;

namespace PriraTro.BusinessClasses
{
    public class RemoveDisconnectedCollectorFromList
    {
        public void Do(string collectorId) 
        {
            ConnectedCollector connectedCollector=ConnectedCollectors.GetInstance().GetById(collectorId);
            if (connectedCollector != null) 
            {
                ConnectedCollectors.GetInstance().Remove(connectedCollector);
            }
        }
    }
}
