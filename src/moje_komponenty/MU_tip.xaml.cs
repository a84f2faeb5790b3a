/*
 * Shows a titled tip, either looked up by name or given directly. One nacti overload fetches a
 * czprava through caplikace.zpravaobjekt and shows its Nazev and Text. The other takes the title
 * and text as arguments.
 */
using System.Windows;
using System.Windows.Controls;

namespace server5.moje_komponenty
    {
    /// <summary>
    /// Interaction logic for MU_tip.xaml
    /// </summary>
    public partial class MU_tip : UserControl
        {
        public MU_tip()
            {
            InitializeComponent();
            }

        public void nacti(string zpravaname)
            {
            czprava zprava = caplikace.zpravaobjekt(zpravaname);

            ltip1.Content = zprava.Nazev;
            textpopis.Text = zprava.Text;

            }

        public void nacti(string jmeno, string text)
            {
            ltip1.Content = jmeno;
            textpopis.Text = text;

            }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
            {
            // Keeps textpopis 10 narrower and 35 shorter than the control, leaving room for the
            // title. For example, a 300 by 200 control gives a 290 by 165 text block.
            textpopis.Width = Width - 10;
            textpopis.Height = Height - 35;
            }
        }
    }
