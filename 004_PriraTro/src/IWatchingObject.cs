/*
 * Observer side: Update receives an Information value together with an untyped data object.
 */
namespace PriraTro
{
    public interface IWatchingObject
    {
        void Update(Information information, object objectData);
    }
}
