/*
 * Shows research progress as two bars side by side under a label: one filled to the tech's
 * completed percentage and one after it for the share this turn's science adds. The constructor
 * starts both bars at zero width with placeholder text, and nactitech resizes them from a tech and
 * a science value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using nutilitywpf2D;

namespace server5.moje_komponenty
{
    /// <summary>
    /// Interaction logic for MU_progressbar.xaml
    /// </summary>
	public partial class MU_progressbar : UserControl
    {
		const string CRESEARCHNONE="Research: none [click here]";
        public MU_progressbar()
        {
            this.InitializeComponent();
            // Semi-transparent gradients; the added bar is slightly darker and more opaque than
            // the completed one.
            Color c1 = Color.FromArgb(200, 70, 140, 170);
            Color c2 = Color.FromArgb(200, 50, 100, 150);
			LinearGradientBrush lg=new LinearGradientBrush();
            lg= cutilitywpf2D.lingradbrushhorthreecolor(c1, c2, c1);
               rectprogress.Width=0;
               rectprogress.Fill=lg;

          c1 = Color.FromArgb(210, 50, 100, 150);
          c2 = Color.FromArgb(210, 30, 80, 120);
          lg = cutilitywpf2D.lingradbrushhorthreecolor(c1, c2, c1);
          rectprogressadd.Margin = new Thickness(){Left=rectprogress.Width};
          rectprogressadd.Width = 0;
          rectprogressadd.Fill = lg;
		  linktext.Text = CRESEARCHNONE;

        }

        /// <summary>
        /// Widths scale with the control's Width. At Width 200, Procento 40 gives an 80 px bar, and
        /// sciencecalc 10 against narocnost 100 adds 20 px starting at the 80 px margin. A null
        /// tech restores the placeholder text and empties both bars.
        /// </summary>
        public void nactitech(ctech tech, int sciencecalc)
        {           
            if (tech != null)
            {
                linktext.Text = caplikace.lokalizace("Research")+" : "+ tech.infopocetkol(sciencecalc);
                rectprogress.Width = Convert.ToInt32(Convert.ToDecimal(tech.Procento * Width / 100));
                rectprogressadd.Margin = new Thickness(){Left=rectprogress.Width};
                rectprogressadd.Width = Convert.ToInt32(Convert.ToDecimal(Width * sciencecalc / tech.narocnost));                
            }
            else
            {
				linktext.Text = CRESEARCHNONE;
                rectprogress.Width = 0;
                rectprogressadd.Width = 0;
            }
        }

       
    }
}
