/*
 * A lookless control whose static constructor makes WPF look up its default style under its own
 * type.
 */
using System.Windows;
using System.Windows.Controls;

namespace server5.moje_komponenty {
    public class CustomControl1 : Control {
        static CustomControl1() {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomControl1),
                                                          new FrameworkPropertyMetadata(typeof(CustomControl1)));
        }
    }
}
