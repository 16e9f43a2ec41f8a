/*
 * A TextBox that shows gray hint text while it is empty: focus clears the hint and restores the
 * normal color, and losing focus with empty text puts the hint back.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomControls
{
    public class HintTextbox : TextBox
    {
        /// <summary>
        /// Captured in the constructor before the first gray is applied, so it holds the control's
        /// initial foreground color.
        /// </summary>
        private Color DefaultColor;
        private string hintText;

        public string HintText
        {
            get
            {
                return hintText;
            }
            set
            {
                hintText = value;
            }
        }

        public HintTextbox()
        {
            DefaultColor = this.ForeColor;
            this.GotFocus += (sender, e) =>
            {
                // Text the user typed that equals the hint is cleared here too.
                if (this.Text == HintText)
                {
                    this.Text = string.Empty;
                }
                this.ForeColor = DefaultColor;
            };

            this.LostFocus += (sender, e) =>
            {
                if (string.IsNullOrEmpty(this.Text) || this.Text == HintText)
                {
                    SetHintText();
                }
                else
                {
                    this.ForeColor = DefaultColor;
                }
            };
            // HintText is still unset during construction, so call Init after assigning it to
            // display the hint.
            SetHintText();
        }

        public void Init()
        {
            SetHintText();
        }

        private void SetHintText()
        {
            this.ForeColor = Color.Gray;
            this.Text = HintText;
        }
    }
}
