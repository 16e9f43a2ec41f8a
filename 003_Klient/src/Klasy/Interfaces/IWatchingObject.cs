/*
 * Receives a Message and its optional data, which can be null, from an observed object.
 */
namespace Klient.Klasy.Interfaces
{
    public interface IWatchingObject
    {
        void Update(Klient.Klasy.Message message, object objectData);
    }
}
