/*
 * Provides the settings window: a checkbox that shows or hides trade fleets on the map and redraws
 * it at once, and a picker for the music file. The constructor copies the current map flag and
 * song name into the controls. Every way of closing the window, including Save, passes through
 * Window_Closing, which writes the configuration to XML.
 */
namespace server5
{
    using nutilitywpf2D;
    using Microsoft.Win32;
    using System.ComponentModel;
    using System.IO;
    using System.Windows;

    public partial class Fnastaveni : Window
    {
        public Fnastaveni()
        {
            this.InitializeComponent();
            if (caplikace.mapa.showtradefleet)
            {
                // The checkbox is only set when the flag is on, so it otherwise keeps its default
                // state from the markup.
                this.check_maptradefleet.IsChecked = true;
            }
            this.texthudba.Text = caplikace.prehravac.Jmenopisne;
        }

        private void check_maptradefleet_Checked(object sender, RoutedEventArgs e)
        {
            caplikace.mapa.showtradefleet = true;
            caplikace.mapa.kresli();
        }

        private void check_maptradefleet_Unchecked(object sender, RoutedEventArgs e)
        {
            caplikace.mapa.showtradefleet = false;
            caplikace.mapa.kresli();
        }

        private void link_help_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            utility.wwwopen("www.spacegame.example/manual_nastaveni.htm");
        }

        private void mLclose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            base.Close();
        }

        private void mLnacti_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog {
                FileName = "Music file",
                DefaultExt = "*.mp3,*.wav",
                Filter = "Music files|*.mp3;*.wav"
            };
            // ShowDialog returns bool?, so it is compared with true; a cancelled dialog leaves the
            // song unchanged.
            if (dialog.ShowDialog() == true)
            {
                caplikace.prehravac.newsong(dialog.FileName);
                this.texthudba.Text = caplikace.prehravac.Jmenopisne;
                caplikace.xmlulozkonfiguraci();
            }
            // The current directory is reset to the application folder whether or not a file was
            // picked, because the file dialog can leave it pointing elsewhere.
            Directory.SetCurrentDirectory(caplikace.adresaraplikace);
        }

        /// <summary>
        /// Save only closes the window; the configuration is written in Window_Closing.
        /// </summary>
        private void mLsave_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            base.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            caplikace.xmlulozkonfiguraci();
        }
    }
}
