/*
 * Lists the report entries of a mujarraylist in listView1. Clicking an entry's text block closes
 * the window and passes that block's Tag, as an int, to caplikace.reportclick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace server5
    {
    /// <summary>
    /// Interaction logic for freport_log.xaml
    /// </summary>
    public partial class Freport_log : Window
        {

       public Freport_log(mujarraylist areport)
            {
            
            InitializeComponent();

            listView1.ItemsSource=areport; 

            }


        private void textbl_log_MouseDown(object sender, MouseButtonEventArgs e)
            {
            this.Close();
            // The Tag must hold a value Convert.ToInt32 accepts, and the window is already closed
            // when reportclick runs.
            caplikace.reportclick(Convert.ToInt32((sender as TextBlock).Tag));
            }
        }
    }
