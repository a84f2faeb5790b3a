using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace server5 {
    /// <summary>
    /// Interaction logic for Ffleet.xaml: the fleet's ships on the left, its friendly partner's units on the right.
    /// </summary>
    public partial class Ffleet : Window {
        private cfleetpredek fleet;
        private cfleetplanet partner;

        public Ffleet(cfleetpredek fleet) {
            InitializeComponent();
            // The clock stands while the window is open, so no tick removes what is moved here.
            caplikace.tahspeedstop();
            this.fleet = fleet;
            partner = fleet.nearfleetfriendly();
            if ((partner == null) && (fleet is cfleet))
                partner = ((cfleet)fleet).nearplanetfriendly();
            nacti();
        }

        private void nacti() {
            nutilitywpf2D.crendertarget rt = new nutilitywpf2D.crendertarget(Width, Height);
            using (DrawingContext dc = rt.dvisual.RenderOpen()) {
                fleet.kreslifleetscreen(dc, this, partner);
            }
            rt.render(imageback);
            listView1.ItemsSource = fleet.aship;
            listView1.Items.Refresh();
            if (partner != null) {
                listView2.ItemsSource = partner.aship;
                listView2.Items.Refresh();
            }
        }

        /// <summary>
        /// The receiving side takes the ship; a refused ship stays where it was, and transfership says why.
        /// </summary>
        private void presun(cfleetplanet odkud, cfleetplanet kam, object ship) {
            if ((kam != null) && (ship != null)) {
                kam.transfership(odkud, (cship)ship);
                nacti();
            }
        }

        private void listView1_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            presun(fleet, partner, listView1.SelectedItem);
        }

        private void listView2_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            presun(partner, fleet, listView2.SelectedItem);
        }

        private void Window_Closed(object sender, System.EventArgs e) {
            caplikace.tahspeedstart();
        }
    }
}
