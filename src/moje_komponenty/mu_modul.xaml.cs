/*
 * Shows one module type as a row with a level picker and adds it to whichever hosts nacti
 * received, a Fworkshop, an Fspacestation or both. The highest level on offer comes from the
 * current player's tech of the same name.
 */
namespace server5.moje_komponenty
{
    using server5;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    public partial class MU_modul : UserControl
    {
        private Fspacestation fs;
        private Fworkshop fw;
        private int maxlevel;
        private cmoduldruh moduldruh;

        public MU_modul()
        {
            this.InitializeComponent();
        }

        private void mLadd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each non-null host receives the module type and the selected level, so with both set
            // the module is added twice.
            if (this.fw != null)
            {
                this.fw.addmodul(this.moduldruh, Convert.ToInt32(this.combolevel.SelectedItem));
            }
            if (this.fs != null)
            {
                this.fs.addmodul(this.moduldruh, Convert.ToInt32(this.combolevel.SelectedItem));
            }
        }

        public void nacti(cmoduldruh moduldruh, Fworkshop fw, Fspacestation fs = null)
        {
            this.fw = fw;
            this.fs = fs;
            this.moduldruh = moduldruh;
            ctech tech = (ctech) caplikace.Aktualnihrac.atech.najdi(moduldruh.jmeno);
            this.maxlevel = 0;
            if (tech != null)
            {
                // A tech at level L offers levels up to L-1; without the tech only level 0 is
                // offered.
                this.maxlevel = tech.level - 1;
            }
            this.ljmeno.Content = moduldruh.jmeno;
            this.textBlockpoznamka.Text = moduldruh.popis;
            // Levels are listed from highest to lowest, so tech level 3 gives items 2, 1 and 0
            // with 2 selected. Each call appends to the existing items.
            for (int i = this.maxlevel; i >= 0; i--)
            {
                this.combolevel.Items.Add(i);
            }
            this.combolevel.SelectedIndex = 0;
        }

        public bool Enabled_set
        {
            set
            {
                MLabelTlacitko.enabled_set(this, value);
            }
        }
    }
}
