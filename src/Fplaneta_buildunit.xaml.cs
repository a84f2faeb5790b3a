/*
 * Provides a modal chooser for what a planet builds next. It shows the current player's ship types
 * in a grid, fills the info panel for the highlighted row and reports the choice through vyber and
 * vybranakapitalizace once the dialog has closed. A double click or Build takes the highlighted
 * type and looks it up by name in the planet owner's list. Capitalization returns no type and sets
 * the flag. Close keeps whatever was set before.
 */
namespace server5
{
    using server5.moje_komponenty;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class Fplaneta_buildunit : Window
    {
        private cplanet planeta = null;
        private cshipdruh shipdruh = null;
        private bool kapitalizace = false;

        public Fplaneta_buildunit(cplanet planeta)
        {
            this.InitializeComponent();
            this.grid1.ItemsSource = caplikace.Aktualnihrac.shipdruhlist(new TypStroje[0]);
            this.planeta = planeta;
            // A limit below 1000 is shown as a number; 1000 or more hides all four shipyard
            // labels.
            if (planeta.Shiplimit_get < 1000)
            {
                this.lshiplimit.Content = planeta.Shiplimit_get.ToString();
            }
            else
            {
                this.lshiptext.Visibility = Visibility.Hidden;
                this.lshiplimit.Visibility = Visibility.Hidden;
                this.lshipyard.Visibility = Visibility.Hidden;
                this.lshiplimitpoznamka.Visibility = Visibility.Hidden;
            }
            this.grid1.SelectedIndex = 0;
        }

        protected void grid1_MouseDoubleClick(object sender, MouseButtonEventArgs args)
        {
            DataGrid grid = sender as DataGrid;
            this.shipdruh = (cshipdruh) grid.SelectedCells[0].Item;
            if (this.shipdruh != null)
            {
                // The row's object is swapped for the entry of the same Jmeno in the planet
                // owner's ship types, so the caller receives the owner's instance.
                this.shipdruh = (cshipdruh) this.planeta.Hrac.ashipdruh.najdi(this.shipdruh.Jmeno);
                base.Close();
            }
        }

        private void grid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            // Only shown: a unit is chosen by a double click or Build, not by the highlighted row.
            cshipdruh shipdruh = (cshipdruh) grid.SelectedCells[0].Item;
            int turns;
            // Ground units use the planet's plain production, and all other units use production
            // with the shipyard bonus, so the displayed turn count differs.
            if (shipdruh.trida.Ground)
            {
                turns = shipdruh.turns(this.planeta.produkce());
            }
            else
            {
                turns = shipdruh.turns(this.planeta.produkce_shipyardbonus());
            }
            this.mU_unit_info1.nacti(shipdruh, null, turns);
        }

        private void mLBuild_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.grid1_MouseDoubleClick(this.grid1, e);
        }

        private void mLclose_MouseUp(object sender, MouseButtonEventArgs e)
        {
            base.Close();
        }

        private void mLcapitalization_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The type is cleared so the caller, reading vyber, sees no unit when capitalization
            // is chosen.
            this.shipdruh = null;
            this.kapitalizace = true;
            base.Close();
        }

        public cshipdruh vyber()
        {
            return this.shipdruh;
        }

        public bool vybranakapitalizace()
        {
            return this.kapitalizace;
        }
    }
}
