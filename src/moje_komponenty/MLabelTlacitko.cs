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

        public bool Enabled_set
        {
            set { enabled_set(this, value); }
        }

        /// <summary>
        /// Enabled and disabled states differ only in the red channel of the background; alpha
        /// stays at 0x69. MU_modul shows its state the same way.
        /// </summary>
        public static void enabled_set(Control control, bool value)
        {
            control.IsEnabled = value;
            if (value)
            {
                control.Background = new SolidColorBrush(Color.FromArgb(0x69, 0x35, 0x4e, 0x6a));
            }
            else
            {
                control.Background = new SolidColorBrush(Color.FromArgb(0x69, 0x99, 0x4e, 0x6a));
            }
        }
    }
}
