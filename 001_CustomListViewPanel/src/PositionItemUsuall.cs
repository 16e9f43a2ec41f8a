/*
 * Shows one key-value row as two labels, with the key suffixed by a colon, and lays them out by
 * which of the two texts is empty. The constructor positions the labels before their text is set.
 * When both texts are present, the key label auto-sizes and its Resized handler moves the value
 * label to its right. Clicks and key presses on the control itself are re-raised through Clicked
 * and KeyPressed with this control as sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomListViewPanel
{
    internal partial class PositionItemUsuall : UserControl, IPositionItem
    {
        public event EventHandler Clicked;
        public event KeyEventHandler KeyPressed;
        public PositionItemUsuall(UsuallPositionComponent item)
        {
            InitializeComponent();
            SetItem(item);
            SubsciribeEvents();
        }
        private void SubsciribeEvents()
        {
            this.Click += new System.EventHandler(item_Click);
            this.KeyDown += new KeyEventHandler(item_KeyDown);
        }
        private void item_KeyDown(object sender, KeyEventArgs e)
        {
            if (KeyPressed != null)
            {
                KeyPressed(this, e);
            }
        }
        private void item_Click(object sender, EventArgs e)
        {
            if(Clicked != null)
            {
                // Args are always null here, while KeyPressed passes on the original key args.
                Clicked(this, null);
            }
            
        }
    
        private void SetItem(UsuallPositionComponent item)
        {
            SetLocation(item);
            SetKey(item.Key);
            SetValue(item.Value);
        }
        private void SetLocation(UsuallPositionComponent item)
        {
            int indentationSize = item.IndentationSize;
            int clientWidth = this.Width - indentationSize;
            // Both texts present: the key starts at the indentation, and the value width is first
            // cut by half the indentation. labelKey_Resized then replaces that width whenever
            // labelKey resizes. If both texts are empty no branch runs and the designer layout
            // stays.
            if (item.Key.Text != string.Empty && item.Value.Text != string.Empty)
            {
                labelKey.Location = new Point(indentationSize, 0);
                labelKey.AutoSize = true;
                labelKey.Resized += labelKey_Resized;
                labelValue.Location = new Point(labelKey.Location.X + labelKey.Width, 0);
                labelValue.Size = new Size(labelValue.Width - indentationSize / 2, this.Height);
            }
            else if (item.Key.Text == string.Empty && item.Value.Text != string.Empty)
            {
                labelKey.Visible = false;
                labelKey.Size = new Size(0, 0);
                labelKey.Location = new Point(0, 0);
                labelValue.Location = new Point(indentationSize, 0);
                // The single label is narrowed by the indentation on both sides: a control 220
                // wide with indentation 10 gives a label 200 wide at x 10.
                labelValue.Width = clientWidth - indentationSize;
            }
            else if(item.Key.Text != string.Empty && item.Value.Text == string.Empty)
            {
                labelValue.Visible = false;
                labelValue.Size = new Size(0, 0 );
                labelValue.Location = new Point(0, 0);
                labelKey.Location = new Point(indentationSize, 0);
                labelKey.Width = clientWidth - indentationSize;
            }
        }

        private void labelKey_Resized(object sender, EventArgs e)
        {
            // The value fills from the key's right edge to the control's edge: a key at x 10 that
            // is 60 wide puts the value at 70, 150 wide in a 220 control.
            labelValue.Location = new Point(labelKey.Location.X + labelKey.Width, 0);
            labelValue.Size = new Size(this.Width - (labelKey.Location.X + labelKey.Width), this.Height);

        }
  

    
        public void SetKey(PositionComponentItem item)
        {
            labelKey.Text = item.Text + ":";
            labelKey.Font = new Font("Tahoma", item.FontSize, item.FontStyle);
            labelKey.ForeColor = item.ForeColor;
        }
        public void SetValue(PositionComponentItem item)
        {

            labelValue.Text = item.Text;
            labelValue.TextAlign = item.Aligment;
            labelValue.Font = new Font("Tahoma", item.FontSize, item.FontStyle);
            labelValue.ForeColor = item.ForeColor;
        }
        public void SetBackColor(Color color)
        {
            this.BackColor = color;
            labelKey.BackColor = color;
            labelValue.BackColor = color;
        }
        public void SetWidth(int size)
        {
            // labelValue's Top, Left and Right anchor stretches it with the new width, while the
            // key label keeps its size.
            this.Width = size;
        }
    }
}
