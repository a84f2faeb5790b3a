using System.Windows.Controls;
using System.Windows.Media;

namespace server5.moje_komponenty
{
    /// <summary>
    /// Interaction logic for MU_unit_info.xaml
    /// </summary>
    public partial class MU_unit_info : UserControl
    {
        public MU_unit_info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the unit type; the damage only for a given ship, the build turns only when there are any.
        /// </summary>
        public void nacti(cshipdruh druh, cship ship, int turns)
        {
            nutilitywpf2D.crendertarget render = new nutilitywpf2D.crendertarget(Width, Height);
            using (DrawingContext dc = render.dvisual.RenderOpen())
            {
                druh.kresli_info(dc, 10, 10);
            }
            render.render(imageobr);
            if (ship != null)
                ldamage.Content = "Damage : " + ship.Damageprocenta_get + " %";
            else
                ldamage.Content = "";
            if (turns > 0)
                lturns.Content = "Turns : " + turns;
            else
                lturns.Content = "";
        }
    }
}
