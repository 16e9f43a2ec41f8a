/*
 * Subject side of the observer pair: it lets IWatchingObject instances be added or removed.
 */
namespace PriraTro
{
    public interface IObserverObject
    {
        void AddObserver(IWatchingObject observer);
        void DeleteObserver(IWatchingObject observer);
    }
}
