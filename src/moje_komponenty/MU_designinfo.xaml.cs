/*
 * Shows a ship design's stats, module list and rendered images. The public nacti stores the
 * design, the remove flag and the fighter count, binds the module list and then calls the private
 * nacti, which redraws labels and images from the stored design. The Procentosklad setter and a
 * module removal also trigger that redraw, so the public nacti must be called before either.
 * nactispacestation separately draws the modules into image_shipdruh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace server5.moje_komponenty {
    /// <summary>
    /// Interaction logic for MU_designinfo.xaml
    /// </summary>
    public partial class MU_designinfo : UserControl {
        private cshipdruh shipdruh;
        private bool remove;
        private int fighter;
        private int procentosklad = 0;

        public int Procentosklad {
            // Setting this redraws at once, so shipdruh must already be loaded.
            set {
                procentosklad = value;
                nacti();
            }
        }

        public MU_designinfo() {
            InitializeComponent();
        }

        public void nacti(cshipdruh shipdruh, bool bremove, int fighter) {
            this.shipdruh = shipdruh;
            remove = bremove;
            this.fighter = fighter;
            // Width 0 hides the double-click hint, and NaN restores automatic width, so the hint
            // shows only when removal is allowed.
            if (!remove)
                ldoubleclick.Width = 0;
            else
                ldoubleclick.Width = Double.NaN;
            listView1.ItemsSource = shipdruh.listmodul();
            listView1.Items.Refresh();
            // Space stations get no name label; the label is hidden and its content left as it
            // was, and shown again for a ship.
            if(shipdruh.trida.Spacestation)
                ljmeno.Visibility = Visibility.Hidden;
            else {
                ljmeno.Visibility = Visibility.Visible;
                ljmeno.Content = shipdruh.jmeno;
            }
            nacti();
        }

        /// <summary>
        /// Uses the stored shipdruh, so nacti must run first; zasobasurovin is passed on to
        /// kreslismoduly.
        /// </summary>
        public void nactispacestation(int zasobasurovin) {
            nutilitywpf2D.crendertarget rt = new nutilitywpf2D.crendertarget(image_shipdruh.Width, image_shipdruh.Height);
            using (DrawingContext dc = rt.dvisual.RenderOpen()) {
                shipdruh.kreslismoduly(dc, 0, 0, zasobasurovin);
            }
            rt.render(image_shipdruh);
        }

        private void nacti() {
            lclass.Content = "Type : " + shipdruh.JmenoTrida;
            lspeed.Content = "Speed : " + shipdruh.Speedstring_get;
            ldefence.Content = "Defense : " + shipdruh.Armour;
            // A design with range but zero attack gets a red label with a hint about the range
            // module, moved left to fit the longer text. Otherwise the label is green at its
            // normal margin.
            if (shipdruh.Attack_range>0 && shipdruh.Attack==0) {
                lattack.Foreground = Brushes.Red;
                lattack.Margin = new Thickness(10, lattack.Margin.Top,0,0);
                lattack.Content = "Attack : " + shipdruh.Attack+" (Take away \"range ext. module\")";
            	}
            else{
                lattack.Foreground = new SolidColorBrush(Color.FromArgb(255,36,255,100));
                lattack.Margin = new Thickness(52, lattack.Margin.Top,0,0);
                lattack.Content = "Attack : " + shipdruh.Attack;
            	}
            lattack_range.Content = "Fire range : " + shipdruh.Attack_range;
            lhull.Content = "Hull mass: " + shipdruh.Hull;
            ldamagemax.Content = "Max. damage: " + shipdruh.damagemax;
            textBlockpoznamka.Text = shipdruh.trida.popis;
            /* image producte */
            nutilitywpf2D.crendertarget rt = new nutilitywpf2D.crendertarget(image_data.Width, image_data.Height);
            // The finally block closes the context even if a draw call throws, so the drawing is
            // ended before render.
            DrawingContext dc = rt.dvisual.RenderOpen();
            try {
                nutilitywpf2D.cutilitywpf2D.kresliobrscislem(dc, caplikace.obrprod, 50, 2, shipdruh.Narocnost.ToString());
                nutilitywpf2D.cutilitywpf2D.kresliobrscislem(dc, caplikace.obrcredit, 50, 22, shipdruh.Cenaprovozget + " Maintenance Cost");
                // The fighter count passed to nacti is drawn against the design's hangar size; the
                // transport row passes the same count twice.
                nutilitywpf2D.cpanelpas.kreslipasobrzasebou(5, 50, dc, 12, caplikace.obrshipfighter_g, caplikace.obrshipfighter_w, fighter, shipdruh.hangar);
                nutilitywpf2D.cpanelpas.kreslipasobrzasebou(5, 95, dc, 12, caplikace.obrshiptank_w, caplikace.obrshiptank_w, shipdruh.transport, shipdruh.transport);
            }
            finally {
                dc.Close();
            }
            rt.render(image_data);
        }

        /// <summary>
        /// Acts only when nacti got bremove true. The selected module is deleted from the design,
        /// then the list and stats are redrawn.
        /// </summary>
        public void listView1_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            if (remove) {
                cmodul modul = (cmodul)listView1.SelectedItem;
                shipdruh.delmodul(modul);
                listView1.Items.Refresh();
                nacti();
            }
        }
    }
}
