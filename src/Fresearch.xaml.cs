/*
 * Window that lists the human player's technologies and lets the player choose which one to
 * research. The constructor pauses the game's turn speed through caplikace, wraps each ctech in a
 * private ctechgrid row, and binds the rows to the list view. Double-clicking a row, or clicking a
 * text block whose Tag holds a tech index, stores that index in the player's Iactualscience and
 * closes the window. Window_Closed then restarts the turn speed that the constructor paused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace server5
{
    /// <summary>
    /// Interaction logic for Fresearch.xaml
    /// </summary>
    public partial class Fresearch : Window
    {
        mujarraylist atech = new mujarraylist();
      
        public Fresearch()
        {
            InitializeComponent();
            caplikace.tahspeedstop();
            // sciencecalc() runs once per technology while the window opens, and each row keeps
            // that value, so turn estimates do not follow later changes to the player's science.
            foreach (ctech te in caplikace.Humanhrac.atech) atech.Add(new ctechgrid(te, caplikace.Humanhrac.sciencecalc()));
            listView_tech.ItemsSource = atech;
        }

        private void mLClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Read-only row model: Pocet recomputes the turns left from the live tech on every read,
        /// but always with the science value captured at construction.
        /// </summary>
        private class ctechgrid : cbase
        {
            private ctech tech;
            private int sciencecalc;
            private bool currentresearch;

            public bool Currentresearch { get { return currentresearch; } }
            
            public int Pocet {	get { return tech.pocetkol(sciencecalc);} }
            public int Level { get { return tech.level; } }
            public int Bonus { get { return tech.bonusget; } }
            public string Bonuspopis{ get { return tech.Bonuspopis_get; } }
            public string Popis { get { return tech.popis; } }
            public ctechgrid(ctech tech,int sciencecalc)
            {
                this.tech = tech;
                this.sciencecalc = sciencecalc;
                jmeno = tech.jmeno;
                index = tech.index;
                // Computed once, by comparing the player's current research index with this tech's
                // index.
                if (caplikace.Humanhrac.Iactualscience == tech.index) currentresearch = true; 
                else currentresearch = false;
            }
        }

        private void ListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The row's index was copied from its tech, and ctech.tah adds science only to the
            // tech whose index matches Iactualscience.
            caplikace.Humanhrac.Iactualscience = ((ctechgrid)listView_tech.SelectedItem).index;
            Close();
        }

        private void textbl_startresearch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The Tag object is converted to an int, so it must hold a tech index in a form
            // Convert.ToInt32 accepts.
            caplikace.Humanhrac.Iactualscience = Convert.ToInt32(((System.Windows.Controls.TextBlock)sender).Tag);
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Restarts the turn speed paused in the constructor.
            caplikace.tahspeedstart();
        }
    }
}
