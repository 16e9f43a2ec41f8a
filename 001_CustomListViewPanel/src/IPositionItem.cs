/*
 * Row-part contract: recolor, set width, and raise click and key events to the container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomListViewPanel
{
    public interface IPositionItem
    {
        void SetBackColor(Color color);
        void SetWidth(int size);
        event EventHandler Clicked;
        event KeyEventHandler KeyPressed;
    }
}
