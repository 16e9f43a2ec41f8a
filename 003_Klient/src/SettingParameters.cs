/*
 * Loads application parameters while telling registered observers that this step is under way. If
 * loading reports failure, the current parameters are saved instead.
 */
using System.Collections.Generic;
using Klient.Klasy;
using Klient.Klasy.Interfaces;

namespace Klient
{
    public class SettingParameters : IObservedObject
    {
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();
		public SettingParameters()
		{			
		}
		public void Do()
		{
            // Observers are notified before loading, so they receive the message even if loading
            // or saving then throws.
            InformObserver(Message.SettingParameters, null);
            if (!Parametry.LoadParameters())
                Parametry.SaveParameters();
 		}

        public void AddObserver(IWatchingObject observer)
        {            
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }

        public void InformObserver(Message message, object data)
        {
            foreach (IWatchingObject obserwer in _obserwers)
            {
                obserwer.Update(message, data);
            }
        }
	}
}
