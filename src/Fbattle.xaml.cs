/*
 * Runs a battle window: the constructor gives the two fleets to a cmapabattle, and mouse and
 * button events are passed to it. caplikace.tahspeedstop is called on open and
 * caplikace.tahspeedstart on closing, so the two bracket the window's lifetime.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace server5 {
    /// <summary>
    /// Interaction logic for Fbattle.xaml
    /// </summary>
    public partial class Fbattle : Window {
        private cmapabattle mapabattle;
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();

        public Fbattle(cfleetplanet fleet1, cfleetplanet fleet2, TypPole typpole) {
            InitializeComponent();
            mU_unit_info1.Visibility = Visibility.Hidden;
            caplikace.tahspeedstop();
            // If fleet1 has Human set, it goes first to cmapabattle; otherwise fleet2 goes first
            // without its Human flag being checked.
            if (fleet1.Human)
                mapabattle = new cmapabattle(this, fleet1, fleet2, typpole);
            else
                mapabattle = new cmapabattle(this, fleet2, fleet1, typpole);
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
        }

        /// <summary>
        /// gb_endturn_Click disables the button and then starts this timer, so the first tick takes
        /// the else branch. It enables the button and stops the timer, which locks end turn for
        /// about one second.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e) {
            if (gb_endturn.IsEnabled)
                gb_endturn.IsEnabled = false;
            else {
                gb_endturn.IsEnabled = true;
                dispatcherTimer.Stop();
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e) {
            // click returns a cshipdruh or null. A non-null result is shown with
            // mapabattle.Shipdamageinfo, and null hides the panel.
            cshipdruh druh = mapabattle.click(e);
            if (druh != null) {
                mU_unit_info1.nacti(druh, mapabattle.Shipdamageinfo, 0);
                mU_unit_info1.Visibility = Visibility.Visible;
            } else {
                mU_unit_info1.Visibility = Visibility.Hidden;
            }
        }

        private void Window_MouseMove(object sender, MouseEventArgs e) {
            if (mapabattle.mouseposun(e)>0)
                this.Cursor = Cursors.Cross;
            else
                this.Cursor = Cursors.Arrow;
        }

        private void Window_Closing(object sender, CancelEventArgs e) {
            caplikace.tahspeedstart();
        }

        private void gb_endturn_Click(object sender, RoutedEventArgs e) {
            mapabattle.endturn();
            gb_endturn.IsEnabled = false;
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(1000);
            dispatcherTimer.Start();
        }
    }
}
