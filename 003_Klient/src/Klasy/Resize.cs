/*
 * Adapts a form to the device screen, and only on Windows CE. On a platform reported as POCKETPC
 * it strips the form's chrome and makes it full screen. On other CE devices it scales the form and
 * up to four levels of nested controls from a 240 by 320 design size to the primary screen. Sizes
 * and positions are scaled per axis, and fonts by the width factor only.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Klient.Klasy
{
    public class Resize
    {
            #region P/Invoke

            // Win32 API function to do fullscreen on the PPC
            [DllImport("aygshell.dll", SetLastError = true)]
            private static extern bool SHFullScreen(IntPtr hwnd, int state);            
        #endregion

            /// <summary>
            /// Each call multiplies the current sizes, so calling it twice on the same form scales
            /// twice, unless the form already covers the screen.
            /// </summary>
            public void Form(Form forma)
            {
                if (System.Environment.OSVersion.Platform != PlatformID.WinCE) return;

                // Upper-casing makes the match case-insensitive, so "PocketPC" matches too; this
                // branch returns without any scaling.
                if (Program.OperatingSystem.ToUpper()=="POCKETPC")
                {
                    forma.AutoScroll = false;
                    forma.Menu = null;
                    forma.ControlBox = false;                    
                    forma.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    forma.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    forma.Text = string.Empty;
                    // Called with the form's native handle after the managed properties are set;
                    // its return value is ignored.
                    SHFullScreen(forma.Handle, 2);
                    return;
                }

                float wysokosc, szerokosc;
                // Factors are relative to a layout 240 wide and 320 high: a 480 by 640 screen
                // gives 2 and 2, so a 240 by 280 form becomes 480 by 560. A screen smaller than
                // the design size gives factors below 1 and shrinks the form.
                wysokosc = Screen.PrimaryScreen.Bounds.Height / 320f;
                szerokosc = Screen.PrimaryScreen.Bounds.Width / 240f;
                // An axis the form already covers is not scaled, and when neither axis needs
                // scaling nothing below runs, including the Invalidate.
                if (forma.Height >= Screen.PrimaryScreen.Bounds.Height) wysokosc = 1;
                if (forma.Width >= Screen.PrimaryScreen.Bounds.Width) szerokosc = 1;
                if (szerokosc == 1 && wysokosc == 1) return;
                // The casts truncate, so fractional factors lose up to a pixel on each size or
                // coordinate.
                forma.Width = (int)(forma.Width * szerokosc);
                forma.Height = (int)(forma.Height * wysokosc);

                // Four nested loops reach the form's controls down to great-grandchildren;
                // controls nested deeper keep their design size and position.
                foreach (Control kontrolka1 in forma.Controls)
                {
                    // An exception on one control is swallowed: that control's remaining steps and
                    // all its children are skipped, but its siblings are still processed.
                    try
                    {
                        kontrolka1.Height = (int)(kontrolka1.Height * wysokosc);
                        kontrolka1.Width = (int)(kontrolka1.Width * szerokosc);
                        Point pp = new Point((int)(kontrolka1.Location.X * szerokosc), (int)(kontrolka1.Location.Y * wysokosc));
                        kontrolka1.Location = pp;
                        // The type tests are exact, so subclasses of Panel, PictureBox or
                        // ProgressBar still get their font scaled. Fonts use only the width
                        // factor, so a 9 pt font at factor 2 becomes 18 pt, and they are left
                        // alone when that factor is 1.
                        if ((kontrolka1.GetType() != typeof(Panel)) &&
                            (kontrolka1.GetType() != typeof(PictureBox)) &&
                            (kontrolka1.GetType() != typeof(ProgressBar)) &&
                            szerokosc != 1)
                        {
                            kontrolka1.Font = new Font(kontrolka1.Font.Name,
                                (float)(kontrolka1.Font.Size * szerokosc), kontrolka1.Font.Style);
                        }

                        // Child locations are relative to the parent, so scaling them by the same
                        // factors keeps each child in place inside its scaled parent.
                        foreach (Control kontrolka2 in kontrolka1.Controls)
                        {
                            try
                            {
                                kontrolka2.Height = (int)(kontrolka2.Height * wysokosc);
                                kontrolka2.Width = (int)(kontrolka2.Width * szerokosc);

                                Point pp2 = new Point((int)(kontrolka2.Location.X * szerokosc), (int)(kontrolka2.Location.Y * wysokosc));
                                kontrolka2.Location = pp2;
                                if ((kontrolka2.GetType() != typeof(Panel)) &&
                                    (kontrolka2.GetType() != typeof(PictureBox)) &&
                                    (kontrolka2.GetType() != typeof(ProgressBar)) &&
                                    szerokosc != 1)
                                {
                                    kontrolka2.Font = new Font(kontrolka2.Font.Name,
                                        (float)(kontrolka2.Font.Size * szerokosc), kontrolka2.Font.Style);
                                }

                                foreach (Control kontrolka3 in kontrolka2.Controls)
                                {
                                    try
                                    {
                                        kontrolka3.Height = (int)(kontrolka3.Height * wysokosc);
                                        kontrolka3.Width = (int)(kontrolka3.Width * szerokosc);

                                        Point pp3 = new Point((int)(kontrolka3.Location.X * szerokosc), (int)(kontrolka3.Location.Y * wysokosc));
                                        kontrolka3.Location = pp3;
                                        if ((kontrolka3.GetType() != typeof(Panel)) &&
                                            (kontrolka3.GetType() != typeof(PictureBox)) &&
                                            (kontrolka3.GetType() != typeof(ProgressBar)) &&
                                            szerokosc != 1)
                                        {
                                            kontrolka3.Font = new Font(kontrolka3.Font.Name,
                                                (float)(kontrolka3.Font.Size * szerokosc), kontrolka3.Font.Style);
                                        }

                                        foreach (Control kontrolka4 in kontrolka3.Controls)
                                        {
                                            try
                                            {
                                                kontrolka4.Height = (int)(kontrolka4.Height * wysokosc);
                                                kontrolka4.Width = (int)(kontrolka4.Width * szerokosc);

                                                Point pp4 = new Point((int)(kontrolka4.Location.X * szerokosc), (int)(kontrolka4.Location.Y * wysokosc));
                                                kontrolka4.Location = pp4;
                                                if ((kontrolka4.GetType() != typeof(Panel)) &&
                                                    (kontrolka4.GetType() != typeof(PictureBox)) &&
                                                    (kontrolka4.GetType() != typeof(ProgressBar)) &&
                                                    szerokosc != 1)
                                                {
                                                    kontrolka4.Font = new Font(kontrolka4.Font.Name,
                                                        (float)(kontrolka4.Font.Size * szerokosc), kontrolka4.Font.Style);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // Repaints the form once, after all sizes have changed.
                forma.Invalidate();
            }
    }
}
