/*
 * Context menu with a fixed semi-transparent dark background and a width of 140, plus a helper
 * that builds coloured menu items.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace server5
{
    public class cmujcontextmenu : ContextMenu
    {

        public cmujcontextmenu()
            : base()
        {

            this.Background = new SolidColorBrush(Color.FromArgb(177, 70, 70, 90));
            this.Width = 140;


        }

        public static MenuItem contextitem(string name, string text, SolidColorBrush brush)
        {
            MenuItem item = new MenuItem();
            item.Foreground = brush;
            // WPF throws if Name is not a valid element name.
            item.Name = name; ;
            item.Header = text;
            return item;
        }




    }
}
