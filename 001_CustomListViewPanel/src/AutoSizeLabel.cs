using System;
using System.Windows.Forms;

namespace CustomListViewPanel
{
    /// <summary>
    /// Label whose width follows its text; Resized is raised when the width changes.
    /// </summary>
    public class AutoSizeLabel : Label
    {
        public event EventHandler Resized;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Resized != null)
            {
                Resized(this, e);
            }
        }
    }
}
