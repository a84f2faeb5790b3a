/*
 * Main game window that forwards its mouse, resize, timer and label-click events to the static
 * caplikace object and its mapa. The constructor reads the configuration, localizes the main-menu
 * label, sets up a 10 ms timer, hands the window and timer to caplikace.nacti, and draws the map.
 * Each timer tick advances the game through caplikace.tah. Secondary windows open modally with
 * this window as owner. Closing the window shuts the whole application down.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using server5.moje_komponenty;
using System.Windows.Input;
using nutilitywpf2D;
using System.Windows.Media;
using System.Windows.Threading;

namespace server5
{
	public partial class Fhlavni : Window
	{
		DispatcherTimer dispatcherTimer = new DispatcherTimer();
		public Fhlavni()
		{
			this.InitializeComponent();
			// Insert code required on object creation below this point.

			button1.Visibility = Visibility.Hidden;

            caplikace.xmlnactikonfiguraci();
            caplikace.lokalizace(mLmainmenu);
            
            // The timer is only configured here, not started. It is passed with the window to
            // caplikace.nacti below.
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(10);
			dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);

            // This is attached to the window's own MouseDoubleClick event, so a double-click
            // anywhere in the window reaches mapa.doubleclick.
            MouseDoubleClick += new MouseButtonEventHandler(image_mapa_MouseDoubleClick);
            caplikace.nacti(this, dispatcherTimer);

            image_mapa.SetValue(RenderOptions.CachingHintProperty, CachingHint.Cache);

            // The first map draw comes after caplikace.nacti, so it uses the state that call
            // loaded.
            caplikace.mapa.kresli();
		}

		private void image_mapa_MouseMove(object sender, MouseEventArgs e)
		{
			caplikace.mapa.mouseposun(e);
		}

		private void image_mapa_MouseDown(object sender, MouseButtonEventArgs e)
		{
			caplikace.mapa.click(e);
		}

		private void image_mapa_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			caplikace.mapa.doubleclick(e);
		}


		private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// The map is sized from grid1's actual size, not from e.NewSize.
			caplikace.mapa.nactivelikost(grid1.ActualWidth, grid1.ActualHeight);
		}

		private void image_mapa_MouseUp(object sender, MouseButtonEventArgs e)
		{
			caplikace.mapa.mouseup(e);
		}

		private void dispatcherTimer_Tick(object sender, EventArgs e)
		{
			caplikace.tah();
		}

		/// <summary>
		/// All four speed labels make the same call and pass themselves as sender. The cast
		/// requires that the handler is attached only to MLabelTlacitko controls, otherwise it
		/// throws InvalidCastException.
		/// </summary>
		private void mLspeed0_MouseDown(object sender, MouseButtonEventArgs e)
		{
			caplikace.tahspeed((MLabelTlacitko)sender, true);
		}

		private void mLspeed1_MouseDown(object sender, MouseButtonEventArgs e)
		{
			caplikace.tahspeed((MLabelTlacitko)sender, true);
		}

		private void mLspeed2_MouseDown(object sender, MouseButtonEventArgs e)
		{
			caplikace.tahspeed((MLabelTlacitko)sender, true);
		}

		private void mLspeed3_MouseDown(object sender, MouseButtonEventArgs e)
		{
			caplikace.tahspeed((MLabelTlacitko)sender, true);
		}

		private void muprogress_veda_MouseDown(object sender, MouseButtonEventArgs e)
		{
			Fresearch f = new Fresearch();
			f.Owner = this;
			f.ShowDialog();

			// ShowDialog blocks until the research window closes, so the redraw shows whatever
			// changed there.
			caplikace.mapa.kresli();
        }
        private void textlog_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // When caplikace.reportshow returns false, a fallback message says no significant
            // events happened this turn.
            if (!caplikace.reportshow()) czprava.showform("Log", "Tento tah neproběhly žádné významné události.");
        }
        private void mLworkshop_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Fworkshop f = new Fworkshop();
            f.Owner = this;
            f.ShowDialog();
        }

        /// <summary>
        /// The menu opens once the window's content has first rendered, so its owner is already on
        /// screen.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            Fmenu f = new Fmenu();
            f.Owner = this;
            f.ShowDialog();
        }

        private void mLmainmenu_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Fmenu f = new Fmenu();
            f.Owner = this;
            f.ShowDialog();
        }

        private void textBcolonize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The cast throws InvalidCastException unless the map's current object is a cfleet.
            cfleet fl = (cfleet)caplikace.mapa.Aktualniobjekt;
            fl.clicktextblock();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Ftrade_new f = new Ftrade_new(new Vector(300, 250), caplikace.Aktualnihrac, (cplanet)caplikace.najdi("Vega", caplikace.Aktualnihrac),"Clipper");
            f.ShowDialog();
    }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Shutdown ends the application even if other windows are still open.
            App.Current.Shutdown();
        }

        private void link_help_MouseDown(object sender, MouseButtonEventArgs e)
        {
            utility.wwwopen("www.starmap-game.example/manual_starmap.htm");
        }

        private void mLbudget_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Turn timing is stopped before the budget is shown and started again after showbudget
            // returns.
            caplikace.tahspeedstop();
            caplikace.Aktualnihrac.showbudget();
            caplikace.tahspeedstart();
        }
	}
}
