namespace server5.moje_komponenty
{
    using server5;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    public partial class MU_sklad : UserControl
    {
        private cfleetplanet planeta;

        public MU_sklad()
        {
            this.InitializeComponent();
        }

        public void nacti(cfleetplanet planeta)
        {
            this.planeta = planeta;
            this.listView_surovina.ItemsSource = planeta.asurovina;
        }

        public void refreshlistview()
        {
            ICollectionView view = CollectionViewSource.GetDefaultView(this.listView_surovina.ItemsSource);
            view.Refresh();
        }

        /// <summary>
        /// The Tag holds the resource index, which picks the row's resource. surovina stays null
        /// if no index matches, and the list is refreshed because the trade dialog may change
        /// amounts.
        /// </summary>
        private void textbl_newtrade_MouseDown(object sender, MouseButtonEventArgs e)
        {
            csurovina surovina = null;
            foreach (csurovina current in this.listView_surovina.Items)
            {
                if (current.index == Convert.ToInt32(((TextBlock) sender).Tag))
                {
                    surovina = current;
                    break;
                }
            }
            new Ftrade_manage(this.planeta, surovina).ShowDialog();
            this.refreshlistview();
        }
    }
}
