namespace Klient.Interfaces
{
    public interface IView
    {
        /// <summary>The view model the view is bound to.</summary>
        object GetBindingContext();
        void RefreshView();
    }
}
