/*
 * Keeps Windows Forms controls under string keys, plus one separately tracked active control.
 * GetByKey returns null for unknown keys, and CheckIfExist lets callers test for a key first.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Klient.ViewModel.Completion
{
    class ControlsManager
    {
        private Dictionary<string, Control> _controls;
        private Control _activeControl;

        public ControlsManager()
        {
            _controls = new Dictionary<string, Control>();
        }

        public void Add(Control control, string key)
        {
            // Adding a key that already exists throws ArgumentException.
            _controls.Add(key, control);
        }

        public void Remove(string key)
        {
            _controls.Remove(key);
        }

        public Control GetByKey(string key)
        {
            Control resultControl = null;

            if (_controls.ContainsKey(key))
            {
                resultControl = _controls[key];
            }

            return resultControl;
        }

        public void SetActiveControl(Control control)
        {
            // The active control need not be registered, and removing its key does not clear it.
            _activeControl = control;
        }

        public Control GetActiveControl() 
        {
            return _activeControl;
        }

        public bool CheckIfExist(string key)
        {
            return _controls.ContainsKey(key);
        }
    }
}
