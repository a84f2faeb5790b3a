/*
 * Ship design editor. The list shows the current player's Ship and Fighter designs, and selecting
 * one loads it into shipdruh. prepoctivse then sets which module controls are enabled, refreshes
 * the info panel and redraws the schema. Only a design not yet stored with the player is editable.
 * mLnew creates one, and mLsave stores it after a speed check and a name-uniqueness check. Opening
 * the window calls tahspeedstop and closing it calls tahspeedstart, so the two always run as a
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using nutilitywpf2D;
using System.Windows.Media;
using System.Windows.Input;

namespace server5
{
    /// <summary>
    /// Interaction logic for Fworkshop.xaml
    /// </summary>
    public partial class Fworkshop : Window
    {
        /// <summary>
        /// The design being shown. Nearly every handler reads it, so it must be set before
        /// prepoctivse runs; the list selection made at the end of the constructor sets it.
        /// </summary>
        cshipdruh shipdruh;
        public Fworkshop()
        {
            InitializeComponent();
            // A double-click in the design info list re-runs prepoctivse, which refreshes enable
            // states and the schema.
            mU_designinfo1.listView1.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.mU_designlistView1_MouseDoubleClick ); 
            caplikace.tahspeedstop();
            // Save stays disabled until mLnew creates an unsaved design.
            this.mLsave.Enabled_set = false;
            lminhull.Width = 0;
            // Each module control receives its module type, looked up by constant, and this window
            // as its second argument.
            mU_engine.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULENGINE),this);
            mU_armour.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULARMOUR),this);
            mU_weapon.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULWEAPON),this);
            mU_rangeext.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULRANGE),this);
            mU_radar.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULRADAR),this);
            mU_colony.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULCOLONY), this);
            mU_constructor.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULCONSTRUCTOR), this);
            mU_hangar.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULHANGAR), this);
            mU_transport.nacti((cmoduldruh)caplikace.amodules.najdi(caplikace.CMODULTRANSPORT), this);
            // Passing null selects the first entry, which raises SelectionChanged and loads that
            // design.
            nactilistshipdruh(null);
        }
        /// <summary>
        /// Rebuilds the list from the player's designs. With sd null the first entry is selected;
        /// otherwise the first entry whose object equals sd is selected. The pridat flag makes sure
        /// only one selection is made per rebuild.
        /// </summary>
        private void nactilistshipdruh(cshipdruh sd)
        {
            bool pridat = true;
            listshipdruh.Items.Clear();
            chrac hrac = caplikace.Aktualnihrac;
            foreach (cshipdruh sdr in hrac.shipdruhlist(new TypStroje[]{TypStroje.Ship,TypStroje.Fighter}))
            {
                listshipdruh.Items.Add(sdr.jmeno);
                if (sd == null)
                {
                    if (pridat) { listshipdruh.SelectedItem = sdr.jmeno; pridat = false; }
                }
                else
                {
                    if ((pridat) && (sdr == sd)) { listshipdruh.SelectedItem = sdr.jmeno; pridat = false; }
                }              
            }
        }
        public void addmodul(cmoduldruh m,int level)
        {
            // A strict less-than test. For example, with a CTECHSHIPSIZE level of 5, a design of
            // Hull 4 accepts a module while one of Hull 5 gets the message instead.
            if (shipdruh.Hull<caplikace.Aktualnihrac.sciencelevel(caplikace.CTECHSHIPSIZE))
            {
                shipdruh.addmodul(m.jmeno, level);
                prepoctivse();
            }
            else
            {
                MessageBox.Show("Vaše technologie neumožňují stavě lodě o velikosti větší než "+caplikace.Aktualnihrac.sciencelevel(caplikace.CTECHSHIPSIZE)+". Nejdříve musíte pokračovat ve výzkumu 'Ship construction'", "Hlášení!");
            }

        }
        private void kresli()
        {
            // Draws into an offscreen target the size of image_schema, then renders that target
            // into the image.
            crendertarget r = new crendertarget(image_schema.Width,image_schema.Height);
            using (DrawingContext dc = r.dvisual.RenderOpen()) 
            {
                shipdruh.kreslischema(dc, 1, 1);               
            }
            r.render(image_schema);
        }
        private void prepoctivse()
        {
            // First disables every MU_modul that shares mU_weapon's parent; the branches below
            // re-enable only what the current design allows.
            System.Collections.IEnumerable ie = System.Windows.LogicalTreeHelper.GetChildren(mU_weapon.Parent);
            foreach (object o in ie)
            {
                    if (o is server5.moje_komponenty.MU_modul)
                    {
                        ((server5.moje_komponenty.MU_modul)o).Enabled_set = false;
                    }
            }
            // A null lookup by name means the design is not stored with the player, which is the
            // only case in which modules may be changed.
            if (caplikace.Aktualnihrac.shipdruh(shipdruh.jmeno) == null)
            {
                mU_designinfo1.nacti(shipdruh, true, 0);
                // A Width of 0 hides a label; double.NaN restores automatic sizing.
                this.linfoedit.Width = 0;
                this.lminhull.Width = double.NaN ;
                this.lminhull.Content="Min hull maas for adding these modules is "+7.ToString()+",  now "+this.shipdruh.Hull.ToString();
                // At Hull 7 or more, every module control is enabled. Below that, only armour,
                // engine, weapon and range are, so a Hull 5 design gets just those four.
                if (shipdruh.Hull >= 7)
                {
                   ie = System.Windows.LogicalTreeHelper.GetChildren(mU_weapon.Parent);
                   foreach (object o in ie)
                   {
                       if (o is server5.moje_komponenty.MU_modul)
                       {
                           ((server5.moje_komponenty.MU_modul)o).Enabled_set = true ;
                       }
                   }

                }
                else
                {

                    this.mU_armour.Enabled_set = true;
                    this.mU_engine.Enabled_set = true;
                    this.mU_weapon.Enabled_set = true;
                    this.mU_rangeext.Enabled_set = true;
                }
            }
            else
            {                
                this.mU_designinfo1.nacti(shipdruh, false, 0);
                linfoedit.Content = "You can adding/removing modules only in new design";
                linfoedit.Width = double.NaN;
            }
            // Redrawn on every path, so the schema always matches the current design.
            kresli();
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            caplikace.tahspeedstart();
        }
       

        private void listshipdruh_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null after a clear or after SelectedIndex is set to -1; that case is
            // ignored, so the current design stays as it is.
            if (listshipdruh.SelectedItem != null)
            {
                mLsave.Enabled_set = false;
                // The lookup uses the displayed name, so list entries and design names must match.
                shipdruh = caplikace.Aktualnihrac.shipdruh(listshipdruh.SelectedItem.ToString());
                this.mLdelete.Enabled_set = true;
                this.textshipdruhname.Text = "---------------";
                this.prepoctivse();
            }
        }

        private void mLnew_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The new design is not stored with the player yet, so prepoctivse treats it as
            // editable. It must be created before prepoctivse runs.
            shipdruh = caplikace.Aktualnihrac.shipdruhnew();
            this.prepoctivse();
            // The trailing '*' marks the name as unsaved; mLsave strips it again.
            textshipdruhname.Text = shipdruh.jmeno + "*";
            textshipdruhname.Focus();
            mLsave.Enabled_set = true;
            mLdelete.Enabled_set = false;
            // Clearing the selection raises SelectionChanged with a null item, which the handler
            // ignores, so the new design stays current.
            listshipdruh.SelectedIndex =-1; 
        }

        private void textshipdruhname_KeyDown(object sender, KeyEventArgs e)
        {
            // Return walks up the parents to the nearest focusable element and gives it focus,
            // which takes focus out of the name box.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                var keyboardFocus = textshipdruhname.Parent as FrameworkElement;
                while (keyboardFocus != null && !(keyboardFocus is IInputElement && ((IInputElement)keyboardFocus).Focusable))
                    keyboardFocus = keyboardFocus.Parent as FrameworkElement;
                DependencyObject scope = FocusManager.GetFocusScope(textshipdruhname);
                FocusManager.SetFocusedElement(scope, keyboardFocus);
            }

        }
        public void mU_designlistView1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.prepoctivse();
        }

        private void mLsave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Removes every '*', not just the one that mLnew appended.
            String jmeno = textshipdruhname.Text.Replace("*", "");
            // A design with zero speed is refused before the name is checked.
            if (this.shipdruh.Speed > 0)
            {
                if (caplikace.Aktualnihrac.ashipdruh.kontrolaunikatnostijmena(shipdruh, jmeno))
                {
                    // The name is assigned only after the uniqueness check passes, so a rejected
                    // name leaves the design unchanged.
                    this.shipdruh.jmeno = jmeno;
                    caplikace.Aktualnihrac.shipdruhadd(shipdruh);
                    // Reselecting the saved design raises SelectionChanged, which disables Save
                    // and switches the editor to read-only mode because the design is now stored.
                    nactilistshipdruh(shipdruh);
                }
                else
                {
                    System.Windows.MessageBox.Show("Pozor, jméno " + jmeno + " již je použito, použijte jiný název / jméno!");
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Navržené plavidlo má nulovou rychlost, nelze uložit!");
            }
        }

        private void mLdelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            String jmeno = listshipdruh.SelectedItem.ToString() ;
            // Removal happens only when shipdruhinships returns true. The list is then rebuilt and
            // its first entry selected.
            if (caplikace.Aktualnihrac.shipdruhinships(jmeno))
            {
                caplikace.Aktualnihrac.shipdruhremove(jmeno);                
                this.shipdruh = null;
                nactilistshipdruh(null);
            }
        }

        private void link_help_MouseDown(object sender, MouseButtonEventArgs e)
        {
            utility.wwwopen("www.spacegame.example/manual_workshop.htm");
        }
    }
   
}
