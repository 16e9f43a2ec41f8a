/*
 * Holds a single shared registry of HandleClient objects, reached through GetInstance, that other
 * code adds clients to, looks up by id and shuts down together. StopAllClients walks the same list
 * that Add, Remove and RemoveAll change.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PriraTro
{
    public class ConnectedClients
    {
        private static ConnectedClients connectedClientsInstance = null;
        private List<HandleClient> _clients;

        private ConnectedClients()
        {
            _clients = new List<HandleClient>();
        }

        public static ConnectedClients GetInstance()
        {
            if (connectedClientsInstance == null)
            {
                connectedClientsInstance = new ConnectedClients();
            }
            return connectedClientsInstance;
        }

        public void Add(HandleClient client)
        {
            _clients.Add(client);
        }

        public void Remove(HandleClient client)
        {
            _clients.Remove(client);
        }

        public void RemoveAll()
        {
            _clients.Clear();
        }

        public int GetNumberOfClients()
        {
            return _clients.Count;
        }

        public List<HandleClient> GetAll()
        {
            return _clients;
        }

        /// <summary>
        /// Calls StopClient on each client in turn with a 200 ms pause after each. An exception
        /// from one client is caught inside the loop so the remaining clients are still stopped,
        /// and the outer catch takes any exception thrown by the enumeration itself, ending the
        /// method quietly.
        /// </summary>
        public void StopAllClients() 
        {
            try
            {
                foreach (HandleClient client in _clients)
                {
                    try
                    {
                        client.StopClient();
                        Thread.Sleep(200);
                    }
                    catch (Exception exc)
                    { }
                }
            }
            catch (Exception exc)
            {}
        }

        /// <summary>
        /// Compares each client's GetId() with Id and returns the first match, or null if none
        /// matches.
        /// </summary>
        public HandleClient GetById(string Id)
        {
            HandleClient handleClient = null;
            foreach (HandleClient client in _clients)
            {
                if (client.GetId() == Id)
                {
                    handleClient = client;
                    break;
                }
            }
            return handleClient;
        }
    }
}
