/*
 * Drives the completion screen. Views are created by reflection from a full class name with one
 * constructor argument, kept in a ControlsManager under that name, and shown through the
 * ICompletionProcessMainView. That main view also handles messages, queries and closing. The
 * context menu is built from documentCanBeRealise at construction, and ReturnCommand is made on
 * first use. RealiseDocumentRequestEvent is raised when InvokeRealiseDocumentEvent is called.
 */
using System;
using System.Reflection;
using Klient.Interfaces;

namespace Klient.ViewModel.Completion.Controller
{
    public class CompletionMainViewModel : BaseViewModel
    {
        private ICompletionProcessMainView _mainView;
        private ControlsManager _controlsManager;
        /// <summary>
        /// Writing this public field directly bypasses the ContextMenu setter and its change
        /// notification.
        /// </summary>
        public System.Windows.Forms.ContextMenu _contextMenu;

        public delegate void RealiseDocumentRequestHandler();
        public event RealiseDocumentRequestHandler RealiseDocumentRequestEvent;
        private ICommand _returnCommand;
        
        #region Public
        public CompletionMainViewModel(ICompletionProcessMainView mainView, Boolean documentCanBeRealise)
        {
            this._mainView = mainView;
            // The main view gets this instance before _controlsManager and ContextMenu are
            // assigned, so anything it reads during SetViewModel finds them unset.
            this._mainView.SetViewModel(this);
            this._controlsManager = new ControlsManager();
            this.ContextMenu = GetContextMenu(documentCanBeRealise);
        }

        private System.Windows.Forms.ContextMenu GetContextMenu(Boolean documentCanBeRealise)
        {
            ContextMenuForCompletion contextMenuForCompletion = new ContextMenuForCompletion(documentCanBeRealise, this);
            return contextMenuForCompletion.Get();
        }

        internal void InvokeRealiseDocumentEvent()
        {
            if (RealiseDocumentRequestEvent != null)
            {
                RealiseDocumentRequestEvent();
            }
        }

        /// <summary>
        /// Create view from parameter.
        /// </summary>
        /// <param name="name">Full class name of the view</param>
        public void CreateView(string name, object parameter)
        {
            Assembly assemb = System.Reflection.Assembly.GetExecutingAssembly();
            object obj = AssemblyExtensions.CreateInstance(assemb, name, new object[] { parameter });
            // If the created object is not a Control, null is what gets passed to Add under the
            // name.
            System.Windows.Forms.Control control = obj as System.Windows.Forms.Control;

            this._controlsManager.Add(control, name);
        }

        /// <param name="name">Full class name of the view</param>
        public void DisplayView(string name)
        {
            System.Windows.Forms.Control control = this._controlsManager.GetByKey(name);
            // An unknown name shows nothing and leaves the active control as it was.
            if (control != null)
            {
                _mainView.DisplayView(control);
                this._controlsManager.SetActiveControl(control);
            }
        } 
        
        public IView GetViewByName(string name)
        {
            // A stored control that does not implement IView makes this cast throw
            // InvalidCastException.
            return (IView)this._controlsManager.GetByKey(name);
        }

        public Boolean CheckIfViewExist(string name)
        {
            return this._controlsManager.CheckIfExist(name);
        }

        public void DisplayInfo(string message, Boolean isError, Boolean useNewLayout)
        {
            this._mainView.DisplayInfo(message, isError, useNewLayout);
        }

        public void RefreshCurrentView()
        {
            System.Windows.Forms.Control control = this._controlsManager.GetActiveControl();
            if (control != null)
            {
                // The active control must implement IView, or this cast throws
                // InvalidCastException.
                IView view = (IView)control;
                view.RefreshView();
            }
        }

        public void CloseWindow()
        {
            this._mainView.CloseWindow();
        }


        public System.Windows.Forms.DialogResult DisplayQuery(string query)
        {
            return _mainView.DisplayQuery(query);
        }
       
        public ICommand ReturnCommand
        {
            get
            {
                // Created on first access and reused afterwards.
                if (_returnCommand == null)
                {
                    _returnCommand = new ReturnCommand(this);
                }
                return _returnCommand;
            }
        }

        public System.Windows.Forms.ContextMenu ContextMenu
        {
            get
            {
                return this._contextMenu;
            }
            set
            {
                this._contextMenu = value;
                OnPropertyChanged("ContextMenu");
            }
        }

        public void Execute(object sender, object parameter)
        {
            // sender must be the ICommand to run, or the cast throws; parameter is passed through
            // unchanged.
            ICommand command = (ICommand)sender;
            command.Execute(parameter);
        }

        #endregion
    }
}
