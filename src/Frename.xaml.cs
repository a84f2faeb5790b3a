/*
 * Window for renaming one fleet. The title shows the fleet's current jmeno. A click on OK or
 * pressing Return runs prejmenovani, which applies any non-blank entry, closes the window and
 * redraws the map.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace server5
{
    /// <summary>
    /// Interaction logic for Frename.xaml
    /// </summary>
    public partial class Frename : Window
    {
        cfleetpredek fleetpredek;
        public Frename(cfleetpredek fleetpredek)
        {
            InitializeComponent();
            this.fleetpredek = fleetpredek;
            this.Title = "Rename " + fleetpredek.jmeno;
        }
        private void prejmenovani()
        {
            // Only the trimmed length is tested. The untrimmed text is what gets passed on, so
            // surrounding spaces stay in the new name.
            if (textjmeno.Text.Trim().Length > 0)
            {
                caplikace.Aktualnihrac.afleet.rename(fleetpredek, textjmeno.Text);
                this.Close();
                caplikace.mapa.kresli();
            }
            else
            {
                czprava.showform("Rename", "Name  cannot be a zero-length");
            }
        }


        private void mLclose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void mLok_MouseDown(object sender, MouseButtonEventArgs e)
        {
            prejmenovani();
        }

        private void textjmeno_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return submits; other keys edit the text box normally.
            if (e.Key == Key.Return) prejmenovani();
        }
       
    }
}
