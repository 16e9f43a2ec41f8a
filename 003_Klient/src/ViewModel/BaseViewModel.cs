/*
 * Base for view models: it raises PropertyChanged for bindings, exposes Return and Close events
 * that other types fire through internal helpers, and lazily creates one CloseCommand per
 * instance.
 */
using System.ComponentModel;
using Klient.Interfaces;
using Klient.ViewModel.Completion;

namespace Klient.ViewModel
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public delegate void CloseCommandHandler();
        public delegate void ReturnCommandHandler();

        public event PropertyChangedEventHandler PropertyChanged;
        public event ReturnCommandHandler ReturnCommandEvent;
        public event CloseCommandHandler CloseCommandEvent;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null test
            // and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler eventHandler = PropertyChanged;
            if (eventHandler != null)
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Events can be raised only inside their declaring class, so these internal wrappers let
        /// other types in the assembly fire them; with no subscriber nothing happens.
        /// </summary>
        internal void InvokeReturnEvent()
        {
            if (ReturnCommandEvent != null)
                ReturnCommandEvent();
        }

        internal void InvokeCloseEvent()
        {
            if (CloseCommandEvent != null)
                CloseCommandEvent();
        }

        private ICommand _closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                // Created on first access, given this view model, and reused afterwards.
                if (_closeCommand == null)
                {
                    _closeCommand = new CloseCommand(this);
                }
                return _closeCommand;
            }
        }
    }

}
