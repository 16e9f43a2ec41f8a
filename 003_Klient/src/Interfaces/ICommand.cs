/*
 * An action a view model carries out, taking one untyped parameter.
 */
namespace Klient.Interfaces
{
    public interface ICommand
    {
        void Execute(object parameter);
    }
}
