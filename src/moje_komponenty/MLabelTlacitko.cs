using System.Windows.Controls;
using System.Windows.Media;

namespace server5.moje_komponenty
{
    /// <summary>
    /// A label that serves as a button: the window hooks its MouseDown.
    /// </summary>
    public class MLabelTlacitko : Label
    {
        public string mLabelnazev
        {
            get { return System.Convert.ToString(Content); }
            set { Content = value; }
        }

        /// <summary>
        /// Enabled and disabled states differ only in the red channel of the background, as in MU_modul.
        /// </summary>
        public bool Enabled_set
        {
            set
            {
                base.IsEnabled = value;
                if (value)
                {
                    base.Background = new SolidColorBrush(Color.FromArgb(0x69, 0x35, 0x4e, 0x6a));
                }
                else
                {
                    base.Background = new SolidColorBrush(Color.FromArgb(0x69, 0x99, 0x4e, 0x6a));
                }
            }
        }
    }
}
