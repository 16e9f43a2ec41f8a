/*
 * Opens the shared local SQL Server CE connection if it is closed and reports progress to
 * registered observers. Do first sends TryingConnectToLocalDatabase. On any exception it sends the
 * error with the exception's message text, and a successful or already open connection sends
 * nothing more.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Klient.Klasy.Interfaces;

namespace Klient
{
    public class TestConnectionWithLocalDatabase : IObservedObject 
    {
        /// <summary>
        /// Observers are kept in registration order. Duplicates are allowed, and each copy receives
        /// every message.
        /// </summary>
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();

        public void Do()
        {
            try
            {
                InformObserver(Klasy.Message.TryingConnectToLocalDatabase, null);

                if (Program.ConnectionCE.State == System.Data.ConnectionState.Closed)
                    Program.ConnectionCE.Open();
            }
            catch (Exception ex)
            {
                InformObserver(Klasy.Message.ErrorOccuredWhileTryingConnectToLocalDatabase, ex.Message);
            }
        }

        #region IObservedObject Members

        public void AddObserver(IWatchingObject observer)
        {
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            // List.Remove drops only the first matching registration.
            _obserwers.Remove(observer);
        }

        public void InformObserver(Klasy.Message message, object data)
        {
            foreach (IWatchingObject observer in _obserwers)
                observer.Update(message, data);
        }

        #endregion
    }
}
