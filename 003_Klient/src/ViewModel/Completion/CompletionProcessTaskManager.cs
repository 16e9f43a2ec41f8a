/*
 * Registry of completion steps keyed by integer. GetByKey returns null for an unknown key instead
 * of throwing.
 */
using System.Collections.Generic;
using Klient.ViewModel.Completion.CompletionParts;

namespace Klient.ViewModel.Completion
{
    class CompletionProcessTaskManager
    {
        private Dictionary<int, ICompletionPart> _controls;

        public CompletionProcessTaskManager()
        {
            _controls = new Dictionary<int, ICompletionPart>();
        }

        public void Add(ICompletionPart control, int key)
        {
            // Dictionary.Add throws ArgumentException if the key is already registered, while
            // Remove of an absent key does nothing.
            _controls.Add(key, control);
        }

        public void Remove(int key)
        {
            _controls.Remove(key);
        }

        public ICompletionPart GetByKey(int key)
        {
            ICompletionPart resultControl = null;

            if (_controls.ContainsKey(key))
            {
                resultControl = _controls[key];
            }

            return resultControl;
        }
    }
}
