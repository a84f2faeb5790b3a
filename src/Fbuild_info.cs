/*
 * Shows the details of one cpolestavba on a cplanet. The constructor loads the stavba into
 * mU_stavba_info1 and hides the hurry label once the stavba is Hotovo. It then draws into image1
 * either a no-workers notice or the CenaHurryBuilding price with a hurry caption. Clicking
 * demolish sets demolice and closes the window, and the caller reads that flag afterwards through
 * demoliceok. Clicking hurry calls stavba.hurry for the planet's Hrac, redraws caplikace.mapa and
 * closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using nutilitywpf2D;

namespace server5
    {
    /// <summary>
    /// Interaction logic for fbuild_info.xaml
    /// </summary>
    public partial class Fbuild_info : Window
        {
        cplanet planeta;
        cpolestavba stavba;
        /// <summary>
        /// Stays false unless the demolish label is clicked, so closing by any other path reports
        /// no demolition through demoliceok.
        /// </summary>
        bool demolice=false;

        public Fbuild_info(cpolestavba stavba,cplanet planeta)
            {
            InitializeComponent();

            this.stavba=stavba;
            this.planeta = planeta;
            mU_stavba_info1.nacti(stavba,planeta);


            // The hurry action only applies while the stavba is unfinished, so its label is hidden
            // for a Hotovo one.
            if (stavba.Hotovo)
                mLhurry.Visibility = Visibility.Hidden;

            crendertarget target = new crendertarget(image1.Width, image1.Height);
            using (DrawingContext drawingContext = target.dvisual.RenderOpen())
                {
                // The notice is drawn only when the stavba is Hotovo_a_lzeobsadit and Obsazeno is
                // false; a finished but occupied stavba leaves this area blank.
                if (stavba.Hotovo_a_lzeobsadit)
                    {
                    if (stavba.Obsazeno==false)
                        {
                        drawingContext.DrawImage(caplikace.obrpanacek, new Rect(2, 2, caplikace.obrpanacek.Width, caplikace.obrpanacek.Height));
  
                        cutilitywpf2D.kreslitext(drawingContext, 20, 8,"No workers, using 'Resource manager' to reorganize workers", 10, Brushes.White);

                        }
                    }

                if (stavba.Hotovo == false)
                    {
                    cutilitywpf2D.kresliobrscislem(drawingContext, caplikace.obrcredit, 12, 2, stavba.CenaHurryBuilding.ToString("### ### ##0"));
                    // The caption's x starts past the credit icon and grows by 4 for each
                    // character of the formatted price. For example, a 7-character price string
                    // puts it at 52 + 28 = 80.
                    cutilitywpf2D.kreslitext(drawingContext, 52+(stavba.CenaHurryBuilding.ToString("### ### ##0").Length*4), 4, "- Hurry the building", 12, Brushes.White);
                    }

                }
            target.render(image1);
            }



        private void mLdemolish_MouseDown(object sender, MouseButtonEventArgs e)
            {
            demolice = true;
            Close();
           
           
            }

        /// <summary>
        /// Meant to be read after the window has closed; returns true only when the demolish label
        /// was clicked.
        /// </summary>
        public bool demoliceok()
            {
            return demolice;
            }



        private void mLclose_MouseDown(object sender, MouseButtonEventArgs e)
            {
            Close();
            }

        private void mLhurry_MouseDown(object sender, MouseButtonEventArgs e)
            {
            // The map is redrawn after hurry and before Close.
            stavba.hurry(planeta.Hrac);
            caplikace.mapa.kresli();
            Close();
            }
        }
    }
