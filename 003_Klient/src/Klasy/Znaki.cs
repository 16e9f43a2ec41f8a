/*
 * Toggles the last character of a TextBox between a Latin letter and its Polish diacritic forms,
 * so repeated calls cycle through the variants of that letter.
 */
namespace Klient.Klasy
{
    using System.Windows.Forms;

    ////*************************************************************************
    public class Znaki
    {
        /// <summary>
        /// Only the final character is examined and replaced. For example, "zol" becomes "zoł", and
        /// a second call turns it back into "zol"; "zolw" ends in w, which has no case, so nothing
        /// changes. After a change the caret is moved to the end of the text.
        /// </summary>
        public void Polskie(ref TextBox textBox)
        {       
            if (textBox.Text == string.Empty)
            {
                return;
            }

            char actualChar = textBox.Text[textBox.TextLength - 1];
            char newChar = actualChar;

            switch (actualChar)
            {
                // Most letters form a two-step cycle, o→ó→o, but z has three steps, z→ż→ź→z, and
                // the capitals follow the same pattern. A character with no case keeps newChar
                // equal to actualChar.
                case 'o': newChar = 'ó'; break;
                case 'O': newChar = 'Ó'; break;
                case 's': newChar = 'ś'; break;
                case 'S': newChar = 'Ś'; break;
                case 'l': newChar = 'ł'; break;
                case 'L': newChar = 'Ł'; break;
                case 'z': newChar = 'ż'; break;
                case 'Z': newChar = 'Ż'; break;
                case 'c': newChar = 'ć'; break;
                case 'C': newChar = 'Ć'; break;
                case 'a': newChar = 'ą'; break;
                case 'A': newChar = 'Ą'; break;
                case 'e': newChar = 'ę'; break;
                case 'E': newChar = 'Ę'; break;
                case 'N': newChar = 'Ń'; break;
                case 'n': newChar = 'ń'; break;
                case 'ó': newChar = 'o'; break;
                case 'Ó': newChar = 'O'; break;
                case 'ł': newChar = 'l'; break;
                case 'Ł': newChar = 'L'; break;
                case 'ż': newChar = 'ź'; break;
                case 'Ż': newChar = 'Ź'; break;
                case 'ć': newChar = 'c'; break;
                case 'Ć': newChar = 'C'; break;
                case 'ą': newChar = 'a'; break;
                case 'Ą': newChar = 'A'; break;
                case 'ę': newChar = 'e'; break;
                case 'Ę': newChar = 'E'; break;
                case 'Ń': newChar = 'N'; break;
                case 'ń': newChar = 'n'; break;
                case 'ś': newChar = 's'; break;
                case 'Ś': newChar = 'S'; break;
                case 'ź': newChar = 'z'; break;
                case 'Ź': newChar = 'Z'; break;
            }

            // Text is rewritten only when the character changed, so for any other character both
            // Text and the caret position stay as they were.
            if (actualChar != newChar)
            {
                textBox.Text = textBox.Text.Substring(0, textBox.TextLength - 1) +
                newChar;
                textBox.SelectionStart = textBox.TextLength;
            }
        }
    }
}
