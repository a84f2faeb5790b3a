/*
 * Shows a building's picture, cost, description and up to two bonus icons. One nacti overload is
 * for a building under construction on a planet and adds progress shading, turns left and a food
 * bonus that includes the planet's terraform food. The other overload shows only the building
 * kind. Both go through nactizaklad, which draws the picture and hides both bonus slots, then call
 * bonus_jedna for each positive bonus or negative terraform. bonus_jedna fills slot 1, then slot
 * 2, and drops any further bonuses.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace server5.moje_komponenty {
    /// <summary>
    /// Interaction logic for MU_stavba_info.xaml
    /// </summary>
    public partial class MU_stavba_info : UserControl {
        public MU_stavba_info() {
            InitializeComponent();
        }

        public void nacti(cpolestavba stavba, cplanet planeta) {
            lbonuspoznamka.Visibility = Visibility.Hidden;
            int complete = stavba.Stavvystavbyproc;
            // Turns left are computed from the planet's current production.
            int turns = stavba.turns(planeta.produkce());
            nactizaklad(stavba.druh, complete, turns);
            // bonuscnt is the next free slot, and each bonus_jedna call returns it plus one.
            int bonuscnt = 1;
            if (stavba.druh.Food_get > 0) {
                // Food shows the base plus a per-field terraform bonus. For example, Food_get 2,
                // pocetpoli 3 and Terraform_food_get 1 give "2 + 3 bonus".
                bonuscnt = bonus_jedna(caplikace.obrfood, stavba.druh.Food_get + " + " + stavba.druh.pocetpoli * planeta.Terraform_food_get + " bonus", bonuscnt);
            }
            if (stavba.druh.Produkce_get > 0)
                bonuscnt = bonus_jedna(caplikace.obrprod, stavba.druh.Produkce_get, bonuscnt);
            if (stavba.druh.science > 0)
                bonuscnt = bonus_jedna(caplikace.obrveda, stavba.druh.science, bonuscnt);
            if (stavba.druh.kredit > 0)
                bonuscnt = bonus_jedna(caplikace.obrcredit, stavba.druh.kredit, bonuscnt);
            if (stavba.druh.terraform > 0)
                bonuscnt = bonus_jedna(caplikace.obrterraform, "+" + stavba.druh.terraform + " %", bonuscnt);
            if (stavba.druh.terraform < 0)
                bonuscnt = bonus_jedna(caplikace.obrterraformminus, stavba.druh.terraform + " %", bonuscnt);
        }

        public void nacti(cdruhstavba druhstavba) {
            // Passing 101 as completion keeps the progress shading and turn text off, since both
            // are drawn only below 100.
            nactizaklad(druhstavba, 101, 101);
            int bonuscnt = 1;
            if (druhstavba.Food_get > 0)
                bonuscnt = bonus_jedna(caplikace.obrfood, druhstavba.Food_get, bonuscnt);
            if (druhstavba.Produkce_get > 0)
                bonuscnt = bonus_jedna(caplikace.obrprod, druhstavba.Produkce_get, bonuscnt);
            if (druhstavba.science > 0)
                bonuscnt = bonus_jedna(caplikace.obrveda, druhstavba.science, bonuscnt);
            if (druhstavba.kredit > 0)
                bonuscnt = bonus_jedna(caplikace.obrcredit, druhstavba.kredit, bonuscnt);
            if (druhstavba.terraform>0)
                bonuscnt = bonus_jedna(caplikace.obrterraform, "+"+druhstavba.terraform+" %", bonuscnt);
            if (druhstavba.terraform < 0)
                bonuscnt = bonus_jedna(caplikace.obrterraformminus, druhstavba.terraform+" %", bonuscnt);
        }

        private void nactizaklad(cdruhstavba druhstavba, int complete, int turns) {
            caplikace.lokalizace(this.lrokslomitkem);
            if (druhstavba != null) {
                // A condition text makes the control 270 tall instead of 247, to fit the condition
                // box.
                if (druhstavba.podminka.Length > 0) {
                    textBpodminka.Text = druhstavba.podminka;
                    this.Height = 270;
                } else {
                    rectpodminka.Visibility = Visibility.Hidden;
                    this.Height = 247;
                }
            }
            nutilitywpf2D.crendertarget rt = new nutilitywpf2D.crendertarget(imageobr.Width, imageobr.Height);
            using (DrawingContext dc = rt.dvisual.RenderOpen()) {
                // The backdrop is chosen by field type; a type other than Space, Ground or Water
                // gets no backdrop.
                if (druhstavba.typpole == TypPole.Space)    
                    dc.DrawImage(caplikace.obrstavbainfospace, new Rect(0, 0, imageobr.Width,imageobr.Height));
                if (druhstavba.typpole == TypPole.Ground)
                    dc.DrawImage(caplikace.obrstavbainfoteren, new Rect(0, 0, imageobr.Width, imageobr.Height));
                if (druhstavba.typpole == TypPole.Water)
                    dc.DrawImage(caplikace.obrstavbainfowater, new Rect(0, 0, imageobr.Width,imageobr.Height));
                // The picture is centred on x 170. Its top works out to Height - Obr.Height - 2 -
                // (80 - Obr.Height) = Height - 82 for any picture height, so a 200-tall area puts
                // it at y 118.
                dc.DrawImage(druhstavba.Obr, new Rect(170 - druhstavba.Obr.Width / 2, imageobr.Height - druhstavba.Obr.Height - 2 - (80 - druhstavba.Obr.Height), druhstavba.Obr.Width, druhstavba.Obr.Height));
                if (complete < 100) {
                    double heighthul = imageobr.Height-textpoznamka.Height-5;
                    // The shading shrinks as building progresses: with heighthul 100 and complete
                    // 40, it covers 100 - 40 = 60 from the top.
                    dc.DrawRectangle(new SolidColorBrush(Color.FromArgb(100, 10, 70, 140)), null, new Rect(0, 0, imageobr.Width, heighthul - (complete * heighthul) / 100));
                    nutilitywpf2D.cutilitywpf2D.kreslitext(dc, 70, 40, "Complete time : " + turns + " turns ", 14, caplikace.brushsvetlemodra);
                }
            }
            rt.render(imageobr);
            labeljmeno.Content = druhstavba.Jmeno;
            lnarocnosthodnota.Content = druhstavba.Narocnost.ToString("### ##0");
            // Upkeep is shown with a leading minus sign.
            lcenarokhodnota.Content = "-" + druhstavba.cenaprovoz.ToString("### ##0");
            textpoznamka.Text = druhstavba.popis;
            /* bez bonusu*/
            obrico1.Visibility = Visibility.Hidden;
            // Both bonus slots are reset to hidden so a slot from an earlier call does not stay
            // visible; bonus_jedna reveals the ones used.
            lbonus1.Visibility = Visibility.Hidden;
            obrico2.Visibility = Visibility.Hidden;
            lbonus2.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Fills slot 1 when poradi is 1 and slot 2 when it is 2. From 3 on nothing is shown but
        /// the count still rises, so a third bonus is dropped.
        /// </summary>
        private int bonus_jedna(BitmapImage obr, object content, int poradi) {
            if (poradi == 1) {
                obrico1.Visibility = Visibility.Visible;
                lbonus1.Visibility = Visibility.Visible;
                obrico1.Source = obr;
                lbonus1.Content = content;
            }
            if (poradi == 2)
                bonus_dva(obr, content);
            poradi++;
            return poradi;
        }

        private void bonus_dva(BitmapImage obr, object content) {
            obrico2.Visibility = Visibility.Visible;
            lbonus2.Visibility = Visibility.Visible;
            obrico2.Source = obr;
            lbonus2.Content = content;
        }
    }
}
