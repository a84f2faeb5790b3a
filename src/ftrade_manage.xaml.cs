/*
 * Dialog for one resource of a fleet or planet, used to scrap units and set an export limit.
 * prepoctisuroviny fills both combo boxes with the values 1 to the current Pocet. It preselects
 * every unit for scrapping and the stored limit, and runs both when the window opens and after
 * each scrap. The export limit is written back only when the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace server5
{
    /// <summary>
    /// Interaction logic for ftrade_manage.xaml
    /// </summary>
    public partial class Ftrade_manage : Window
    {
        cfleetplanet planetastation;
        csurovina surovina;

        public Ftrade_manage(cfleetplanet planetastation,csurovina surovina)
        {
            InitializeComponent();
            this.planetastation = planetastation;
            this.surovina = surovina;
            labelsurovina.Content = surovina.jmeno;
            mU_trade.nacti("exportlimit");
            prepoctisuroviny();
        }

        private void prepoctisuroviny()
        {
            combonumsurovinaforscrap.Items.Clear();
            combolimit.Items.Clear();
            for (int i = 1; i <= surovina.Pocet; i++)
            {
                combonumsurovinaforscrap.Items.Add(i);
                combolimit.Items.Add(i);
            }
            // The index is the value minus 1 because the lists start at 1: Pocet 5 preselects 5.
            combonumsurovinaforscrap.SelectedIndex = surovina.Pocet - 1;
            combolimit.SelectedIndex = surovina.exportlimit - 1;
        }

        private void mLscrap_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Subtracts the chosen count, then rebuilds the lists so no choice exceeds the units
            // left.
            surovina.Pocet -= Convert.ToInt32(combonumsurovinaforscrap.SelectedValue);
            prepoctisuroviny();
        }


        private void mLclose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The typed text is written back, not the selected item, and empty text leaves
            // exportlimit unchanged.
            if (combolimit.Text.Trim().Length>0)
              surovina.exportlimit = Convert.ToInt32(combolimit.Text);
        }
    }
}
