/*
 * Keeps one process-wide list of ConnectedCollector objects behind a lazily created single
 * instance, so every caller that goes through GetInstance adds to, removes from and searches the
 * same list.
 */
using System.Collections.Generic;

namespace PriraTro.BusinessClasses
{
    public class ConnectedCollectors
    {
        private static ConnectedCollectors connectedCollectorsInstance = null;
        private List<ConnectedCollector> _connectedCollectors;

        private ConnectedCollectors()
        {
            _connectedCollectors = new List<ConnectedCollector>();
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards; the
        /// private constructor leaves no other way to get one.
        /// </summary>
        public static ConnectedCollectors GetInstance()
        {
            if (connectedCollectorsInstance == null)
            {
                connectedCollectorsInstance = new ConnectedCollectors();       
            }
            return connectedCollectorsInstance;
        }

        public void Add(ConnectedCollector connectedCollector)
        {
            _connectedCollectors.Add(connectedCollector);
        }

        public void Remove(ConnectedCollector connectedCollector)
        {
            _connectedCollectors.Remove(connectedCollector);
        }

        /// <summary>
        /// Returns the internal list itself, so changes a caller makes to it show up here too.
        /// </summary>
        public List<ConnectedCollector> GetAll()
        {
            return _connectedCollectors;
        }

        /// <summary>
        /// Linear search comparing Id with string equality; returns the first match, or null when
        /// none matches.
        /// </summary>
        public ConnectedCollector GetById(string Id)
        {
            ConnectedCollector connectedCollector = null;
            foreach (ConnectedCollector collector in _connectedCollectors)
            {
                if (collector.Id == Id)
                {
                    connectedCollector = collector;
                    break;
                }
            }
            return connectedCollector;
        }
    }
}
