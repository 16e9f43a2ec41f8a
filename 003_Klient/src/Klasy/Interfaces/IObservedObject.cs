/*
 * The observed side: watchers register and deregister here to receive Message notices.
 */
namespace Klient.Klasy.Interfaces
{
    public interface IObservedObject
    {
        void AddObserver(IWatchingObject observer);
        void DeleteObserver(IWatchingObject observer);
    }
}
