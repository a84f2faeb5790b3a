using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace server5.moje_komponenty
{
    /// <summary>
    /// Interaction logic for MU_building_info.xaml
    /// </summary>
    public partial class MU_building_info : UserControl
    {
        private BitmapImage surovinadruh;
        private Int32 turns;
        private Int32 complete;
        private Int32 foodbonus;
        private BitmapImage obrformsablona;


        cdruhstavba stavba = null;
        cshipdruh shipdruh = null;
        public MU_building_info()
        {
            InitializeComponent();
            obrformsablona = new BitmapImage(new Uri(@"pack://application:,,,/Images/" + "form_sablona.png", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Loads an existing building on a field. Only this overload sets the completion
        /// percentage.
        /// </summary>
        public void nacti(cpolestavba polestavba, cplanet planeta)
        {
            stavba = polestavba.druh;
            nactibase(polestavba.druh, planeta);
            complete = polestavba.Stavvystavbyproc;
            // Turns are computed from the planet's current production, so the value is a snapshot
            // and is not refreshed later.
            turns = polestavba.turns(planeta.produkce());
            kresli();
        }

        private void nactibase(cdruhstavba stavba, cplanet planeta)
        {
            shipdruh = null;
            surovinadruh = planeta.Surovinadruh_obr_get;
            ljmeno.Content = stavba.jmeno;
            textBlockpoznamka.Text = stavba.popis;
            foodbonus = planeta.Terraform_food_get;
        }

        /// <summary>
        /// Loads a building type that has not been placed yet, so nothing of it is complete.
        /// </summary>
        public void nacti(cdruhstavba stavba, cplanet planeta)
        {
            this.stavba = stavba;
            complete = 0;
            nactibase(stavba, planeta);
            turns = stavba.turns(planeta.produkce());
            kresli();
        }

        /// <summary>
        /// Only the name, description and ship drawing are set; no building is drawn with it.
        /// </summary>
        public void nacti(cshipdruh shipdruh)
        {
            this.shipdruh = shipdruh;
            stavba = null;
            ljmeno.Content = shipdruh.jmeno;
            textBlockpoznamka.Text = shipdruh.trida.popis;
            
            kresli();
        }
  

        /// <summary>
        /// The render target uses the control's Width and Height, which the XAML sets to 450x250.
        /// The template image is drawn first so the info is painted over it.
        /// </summary>
        private void kresli()
        {
            nutilitywpf2D.crendertarget render = new nutilitywpf2D.crendertarget(Width, Height);
            using (System.Windows.Media.DrawingContext dc = render.dvisual.RenderOpen())
            {
                dc.DrawImage(obrformsablona, new Rect(0, 0, obrformsablona.Width, obrformsablona.Height));
                // Each nacti clears the other field, so only the last loaded thing is drawn.
                if (stavba != null)
                    stavba.kresli_info(dc, 180, 30, surovinadruh, turns, complete,foodbonus);
                if (shipdruh != null)
                    shipdruh.kresli_info(dc, 10, 30);
            }
            render.render(imageobr);
 
        }
    }
}
