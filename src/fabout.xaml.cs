/*
 * About window that sets its background image and fills its credit, web link and version labels in
 * code when it is created. Clicking the link or mail text passes a fixed address to Process.Start,
 * which opens it with the system's default handler for that scheme. The close label shuts the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

namespace server5
{
    /// <summary>
    /// Interaction logic for Fabout.xaml
    /// </summary>
    public partial class Fabout : Window
    {
        public Fabout()
        {
            InitializeComponent();
            imageback.Source = nutilitywpf2D.cutilitywpf2D.nactibitmapimage("space_obrback.png");
            lcopyright.Content = "Copyright © 2012-2013 Jan Novak";
            textblinkwww.Text = "http://www.spacegame.example";
            lverze.Content = "Version: 1.02e";
        }

        private void textblinkwww_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("http://www.spacegame.example");
        }

        private void textblinkmail_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("mailto:author@spacegame.example");
        }

        private void mLclose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
