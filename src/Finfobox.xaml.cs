using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using server5.Properties;


namespace server5
{
    /// <summary>
    /// Interaction logic for Finfobox.xaml
    /// </summary>
    public partial class Finfobox : Window
    {
        /// <summary>
        /// Dialog showing a title and a description text; the game's turn timer stays paused from
        /// construction until the window is closed.
        /// </summary>
        public Finfobox(string jmeno,string text)
        {
            // informace o jedne bunce, co se pouziva na vice mistech
            InitializeComponent();
            
            Title = jmeno;
            textpopis.Text = text;
            caplikace.lokalizace(mLclose);
            // Pausing happens last, after the text is set; Window_Closed restarts the timer,
            // whichever way the window is closed.
            caplikace.tahspeedstop();
        }

        private void mLclose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // zavre se okno this
            this.Close();
        }

        private void Window_Closed(object sender, System.EventArgs e)
        {
            caplikace.tahspeedstart();
        }
    }
}
