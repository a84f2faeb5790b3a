/*
 * Lets the player create a trade route or change an existing one. One constructor takes an
 * existing cfleettrade and preselects its loading place, goods, amount and unloading place. The
 * other starts a new route at a position with a new cship of the named kind. Both fill the combo
 * boxes through konstruktor, whose place entries are names tagged [P] for planets or [S] for
 * stations. Pressing mLcreate strips the tags, looks the places up by name, and calls
 * hrac.newfleettrade when tradefleet is null or tradefleet.changetrade otherwise.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace server5 {
    /// <summary>
    /// Interaction logic for Ftrade_new.xaml
    /// </summary>
    public partial class Ftrade_new : Window {
        /// <summary>
        /// mLcreate_MouseDown strips both suffixes from the selected text before the name lookup,
        /// so the list and the lookup must use the same suffixes.
        /// </summary>
        private const string CZKRATKAPLANET = "[P]";
        private const string CZKRATKASPACESTATION = "[S]";

        /// <summary>
        /// Null for a new route and set only by the edit constructor; mLcreate_MouseDown branches
        /// on it.
        /// </summary>
        private cfleettrade tradefleet = null;
        private Vector poloha;
        private chrac hrac;
        /// <summary>
        /// Only the new-route constructor sets ship and poloha; the edit path leaves them unset.
        /// </summary>
        private cship ship;

        public Ftrade_new(cfleettrade tradefleet, cfleetplanet nakladka, cfleetplanet vykladka, csurovinadruh surovinadruh, int pocetsurovinplan) {
            InitializeComponent();
            this.tradefleet = tradefleet;
            hrac = tradefleet.Hrac;
            textbnewtrade.Text = caplikace.zpravaobjekt("newtrade").Text;
            int indexplanet = -1;
            int indexstation = -1;
            // Only the loading place reaches konstruktor as an index, with -1 meaning no
            // preselection of that kind. The unloading place is matched afterwards by its tagged
            // name.
            if (nakladka is cplanet)
                indexplanet = nakladka.index;
            if (nakladka is cspacestation)
                indexstation = nakladka.index;
            // The amount range comes from the Sklad of the ship kind of the fleet's first ship.
            konstruktor(((cship)tradefleet.aship[0]).druh, surovinadruh.Jmeno, indexplanet, indexstation);
            mLcreate.Content = "Change trade route";
            combosurovinanum.Text = pocetsurovinplan.ToString();
            // Searches the entries that konstruktor just bound for the unloading place's name with
            // either tag. If none matches, the default target chosen in konstruktor stays.
            int i = 0;
            foreach (String combostring in comboplanetsto.Items) {
                if (((vykladka.jmeno + CZKRATKAPLANET == combostring) || (vykladka.jmeno + CZKRATKASPACESTATION == combostring))) {
                    comboplanetsto.SelectedIndex = i;
                    break;
                }
                i++;
            }
        }

        public Ftrade_new(Vector poloha, chrac hrac, cplanet planeta, string shipdruhname) {
            InitializeComponent();
            this.tradefleet = null;
            this.poloha = poloha;
            this.hrac = hrac;
            // The ship kind is looked up by name among caplikace.Aktualnihrac's ship kinds, not
            // hrac's.
            ship = new cship(caplikace.Aktualnihrac, (cshipdruh)caplikace.Aktualnihrac.ashipdruh.najdi(shipdruhname));
            textbnewtrade.Text = caplikace.zpravaobjekt("newtrade").Text;
            string surovinname = "";
            if (planeta != null)
                surovinname = planeta.Surovinadruh_name_get;
            konstruktor(ship.druh, surovinname, planeta != null ? planeta.index : -1, -1);
            // Preselects the largest amount. The list holds 1 to Sklad, so with Sklad 4, index 3
            // holds the value 4.
            combosurovinanum.SelectedIndex = ship.druh.Sklad - 1;
        }

        private void konstruktor(cshipdruh shipdruh, string surovinadruh, int planetaindex, int stationindex) {
            nutilitywpf2D.crendertarget rt = new nutilitywpf2D.crendertarget(image1.Width, image1.Height);
            using (DrawingContext dc = rt.dvisual.RenderOpen()) {
                dc.DrawImage(nutilitywpf2D.cutilitywpf2D.nactibitmapimage("tradeship01.png"), new Rect(0, 0, rt.width, rt.height));
            }
            rt.render(image1);
            /* presun planet*/
            int indexpresunuplanet = 0;
            int index = 0;
            // Planets come first, then stations; the index counts on through both, so it is the
            // position in the combined list.
            mujarraylist planetastationlist = new mujarraylist();
            mujarraylistmap planetlist = caplikace.mapa.listplanet(hrac);
            foreach (cplanet planeta in planetlist) {
                planetastationlist.Add(planeta.jmeno + CZKRATKAPLANET);
                // An index of -1 never matches, so with no preselection the source stays at entry
                // 0.
                if (planeta.index == planetaindex)
                    indexpresunuplanet = index;
                index++;
            }
            // Stations come from caplikace.Humanhrac's fleets, while planets come from hrac's
            // planet list.
            foreach (cfleetpredek predek in caplikace.Humanhrac.afleet) {
                if (predek is cspacestation) {
                    planetastationlist.Add(predek.jmeno + CZKRATKASPACESTATION);
                    if (predek.index == stationindex)
                        indexpresunuplanet = index;
                    index++;
                }
            }

            /* presun stationu */
            if (planetastationlist.Count == 1) {
                // With a single entry, the combos are left unbound and only a message is shown.
                czprava.showform("Trade", "Máte pouze jednu kolonii, na otevření obchodní trasy potřebujete nejméně dvě kolonie resp. kosmick0 stanice!");
            } else {
                // Both combos share one list object. Example for the target default: with three
                // entries and source 2, the target is (2+1)%3 = 0.
                this.comboplanetsfrom.ItemsSource = planetastationlist;
                comboplanetsfrom.SelectedIndex = indexpresunuplanet;
                this.comboplanetsto.ItemsSource = planetastationlist;
                // The target defaults to the entry after the source, wrapping to the first.
                comboplanetsto.SelectedIndex = (indexpresunuplanet + 1) % planetastationlist.Count;
            }
            /* nakladaci surovina */
            combosurovina.ItemsSource = caplikace.asurovinadruh;
            combosurovina.DisplayMemberPath = "Jmeno";
            // Index 0 is the fallback when no goods kind has the given name, such as the empty
            // name used for a new route without a planet.
            combosurovina.SelectedIndex = 0;
            index = 0;
            foreach (csurovinadruh surovinadruhfor in combosurovina.ItemsSource) {
                if (surovinadruhfor.Jmeno == surovinadruh) {
                    combosurovina.SelectedIndex = index;
                    break;
                }
                index++;
            }
            /* nakladaci surovina num*/
            for (int i = 1; i <= shipdruh.Sklad; i++) {
                combosurovinanum.Items.Add(i);
            }
        }

        private void mLcreate_MouseDown(object sender, MouseButtonEventArgs e) {
            bool b = true;
            // The selected text without its tag is the name given to caplikace.najdi for
            // caplikace.Aktualnihrac.
            cfleetplanet from = caplikace.najdi(comboplanetsfrom.SelectedItem.ToString().Replace(CZKRATKAPLANET, "").Replace(CZKRATKASPACESTATION, ""), caplikace.Aktualnihrac);
            cfleetplanet to = caplikace.najdi(comboplanetsto.SelectedItem.ToString().Replace(CZKRATKAPLANET, "").Replace(CZKRATKASPACESTATION, ""), caplikace.Aktualnihrac);
            // Source and target count as the same place only if they are the same kind and share
            // an index. A planet and a station with equal index are not treated as the same.
            if (((from is cplanet) && (to is cplanet)) || ((from is cspacestation) && (to is cspacestation)))
                if (from.index == to.index) {
                    b = false;
                    czprava.showform("Pozor", "Místo nakládky je shodné s místem vykládky.");
                }
            if (b) {
                if (tradefleet == null)
                    hrac.newfleettrade(poloha, from, to, ship, (csurovinadruh)combosurovina.SelectedItem, Convert.ToInt32(combosurovinanum.Text));
                else
                    tradefleet.changetrade(from, to, (csurovinadruh)combosurovina.SelectedItem, Convert.ToInt32(combosurovinanum.Text));
            }
            // The form closes even when the route was rejected, so the player must reopen it to
            // try again.
            this.Close();
        }

        private void mLcancel_MouseDown(object sender, MouseButtonEventArgs e) {
            this.Close();
        }
    }
}
