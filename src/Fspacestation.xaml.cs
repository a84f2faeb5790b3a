/*
 * Provides the window for inspecting and upgrading a space station. It can be opened either on a
 * cspacestation or on a cfleet; for a fleet it works on the station returned by
 * constructionupgradeinrange and keeps the fleet, because module upgrades go through the fleet.
 * The module controls, the list of constructor ships, the design info and the trade-port controls
 * are all refreshed by prepocti. That refresh runs once at startup and again after each upgrade
 * through addmodul. caplikace.tahspeedstop is called on open and tahspeedstart on close, so the
 * two calls always come as a pair.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net.Sockets;
using server5;
using nutilitywpf2D;
using server5.moje_komponenty;


namespace server5
{
    /// <summary>
    /// Interaction logic for Fspacestation.xaml
    /// </summary>
    public partial class Fspacestation : Window
    {
        public Fspacestation(cfleetpredek fleetspacestation)
        {
            InitializeComponent();

            // Paired with tahspeedstart in Window_Closed, which runs when the window closes.
            caplikace.tahspeedstop();

            // A station passed directly leaves fleet null. In that case prepocti never enables the
            // module controls, because the constructor list is only filled from a fleet.
            if (fleetspacestation is server5.cspacestation)
            {
                spacestation = (cspacestation)fleetspacestation;
            }
            else
            {
                spacestation = ((cfleet)fleetspacestation).constructionupgradeinrange();
                fleet = (cfleet)fleetspacestation;
            }

            // spacestation must be assigned before this call, because prepocti reads its first
            // ship and its resource totals.
            prepocti();

            ljmeno.Content = spacestation.jmeno;
            // Each module control receives its module kind, looked up in caplikace.amodules by
            // constant, and this window as the third argument.
            mU_armour.nacti((server5.cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULARMOUR), null, this);
            mU_weapon.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULWEAPON), null, this);
            mU_rangeext.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULRANGE), null, this);
            mU_hangar.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULHANGAR), null, this);
            mU_tradeport.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULTRADEPORT), null, this);
            mU_storage.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULSTORAGE), null, this);

            // Drawn last, after the name and all module controls have been loaded.
            spacestation.kreslispacestationscreen(this);
        }

        cspacestation spacestation;
        cfleet fleet;

        /// <summary>
        /// Disables every MU_modul that shares a parent with mU_weapon. It re-enables them only
        /// when a fleet is present and contains at least one ship whose kind is a constructor, so a
        /// station opened on its own shows every module disabled.
        /// </summary>
        void prepocti()
        {            
            foreach (var item in LogicalTreeHelper.GetChildren(mU_weapon.Parent))
            {
                if (item is MU_modul)
                {
                    ((MU_modul)item).Enabled_set=false;
                }
            }
            if (fleet != null)
            {
                bool nastavodkaz = true;
                // Cleared first so repeated calls after upgrades do not add duplicate names.
                listconstructor.Items.Clear();
                foreach (cship s in fleet.aship)
                {
                    if (s.druh.constructor) listconstructor.Items.Add(s.jmeno);
                    // The first constructor in the fleet is selected.
                    if (nastavodkaz && s.druh.constructor)
                    {
                        (listconstructor as ListBox).SelectedItem = (s.jmeno);
                        nastavodkaz = false;
                    }
                }
                if (listconstructor.Items.Count > 0)
                {
                    foreach (var item in LogicalTreeHelper.GetChildren(mU_weapon.Parent))
                    {
                        if (item is MU_modul)
                        {
                            ((MU_modul)item).Enabled_set = true;
                        }
                    }
                }
            }
            
            // Design info is taken from the station's first ship kind together with its fighter
            // count, so aship must not be empty.
            mU_designinfo1.nacti(((cship)spacestation.aship[0]).druh, true, spacestation.pocet(TypStroje.Fighter));
            mU_designinfo1.nactispacestation(spacestation.Soucetsurovin);

            // Hidden, unlike Collapsed, keeps the layout space of the storage and trade controls
            // when there is no trade port.
            if (spacestation.TradePort)
            {
                mU_sklad1.Visibility = System.Windows.Visibility.Visible;
                mU_storage.Visibility = System.Windows.Visibility.Visible;
                ltrade.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                mU_sklad1.Visibility = System.Windows.Visibility.Hidden;
                mU_storage.Visibility = System.Windows.Visibility.Hidden;
                ltrade.Visibility = System.Windows.Visibility.Hidden;
            }

        }


        /// <summary>
        /// Upgrades through the stored fleet, then calls prepocti to redraw the constructor list,
        /// module states and info with the new station data.
        /// </summary>
        public void addmodul(cmoduldruh m, int level)
        {
            fleet.upgradespacestation(m.jmeno, level);
            prepocti();

        }


        private void textspacestationname_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter ends editing of the name box by removing keyboard focus.
            if (e.Key == Key.Return) Keyboard.ClearFocus();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            caplikace.tahspeedstart();
        }
    }
}
