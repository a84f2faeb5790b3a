/*
 * Runs the main menu window. While the menu is open, turn speed is paused through
 * caplikace.tahspeedstop; Window_Closed saves the configuration and restarts the turns with
 * tahspeedstart. The constructor draws a static backdrop into imageobr, builds a lit 3D planet in
 * mainViewport and starts a 10 ms timer whose ticks spin the planet and step the cblesk flash.
 * Save writes caplikace.ahrac and caplikace.mapa.aplanet as one object array into hrac.sav under
 * caplikace.adresar, and load reads them back in the same order. The load label is enabled only
 * while that file exists.
 */
using System;
using server5.moje_komponenty;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Media.Media3D;
using nutilitywpf2D;
using System.Diagnostics;
using Microsoft.Win32;
using System.Collections.Concurrent;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;


namespace server5
    {

    /// <summary>
    /// Interaction logic for fmenu.xaml
    /// </summary>
    public partial class Fmenu : Window
        {
        /// <summary>
        /// Started at the end of the constructor and stopped in Window_Closed; each tick rotates
        /// the planet and advances blesk.
        /// </summary>
        DispatcherTimer dispatcherTimer = new DispatcherTimer();   
        /// <summary>
        /// Holds the light at index 0 and the planet model at index 1. The timer tick depends on
        /// this order because it sets the transform of Children[1].
        /// </summary>
        Model3DGroup myModel3DGroup = new Model3DGroup();
        cblesk blesk = null;
        
        
        /// <summary>
        /// Rotation angle in degrees that grows by 0.02 each tick and is never wrapped.
        /// </summary>
        double uheladd = 0;


        public Fmenu()
            {
            InitializeComponent();
            // Paired with tahspeedstart in Window_Closed, so turn speed stays stopped for as long
            // as the menu is open.
            caplikace.tahspeedstop();
            // Checking a box here fires its Checked handler. IsVisible is still false during
            // construction, so no restart message appears.
            if  (caplikace.jazyk==TypJazyk.czech)
                checkcz.IsChecked=true;
            if (caplikace.jazyk == TypJazyk.english)
                checkeg.IsChecked = true;
            

            
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(10);
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            imageback.Source=nutilitywpf2D.cutilitywpf2D.nactibitmapimage("space_obrback.png");


            
            crendertarget target = new crendertarget(imageobr.Width, imageobr.Height);


            // Retrieve the DrawingContext in order to create new drawing content.
            using (DrawingContext drawingcontext = target.dvisual.RenderOpen())
                {

                drawingcontext.DrawImage(caplikace.obrplanetteren_wateradv, new Rect(0, 0, caplikace.obrplanetteren.Width, caplikace.obrplanetteren.Height));

                // A band 350 high, starting at y 250 and spanning the image width, filled with a
                // three-color brush whose outer colors have alpha 0 and whose middle color has
                // alpha 200.
                drawingcontext.DrawRectangle(nutilitywpf2D.cutilitywpf2D.lingradbrushhorthreecolor(Color.FromArgb(0, 100, 100, 200), Color.FromArgb(200, 100, 100, 200), Color.FromArgb(0, 100, 100, 200)),null,
                    new Rect(0, 250, imageobr.Width, 350));
                }
            target.render(imageobr);
            
            caplikace.lokalizace(mLabout);
            caplikace.lokalizace(lverze);

            // Placed at (370, 300) at 40 percent of its bitmap's size, since cimage scales by
            // lupa/100.
            blesk = new cblesk(new Vector(370, 300), "blesk_blue.png", 40);

            lcopyright.Content="Copyright © 2012-2013 Jan Kovar";
            textblinkwww.Text="http://www.spacegame.example";
            // Appends to whatever lverze.Content holds after the lokalizace call above, so this
            // line must run after it.
            lverze.Content += " 1.02e";


             // Add light.
             DirectionalLight new_light = new DirectionalLight();
             new_light.Color = Colors.White;
             new_light.Direction = new Vector3D(-0.61, 0.0, -0.31);
             myModel3DGroup.Children.Add(new_light);

             //planeta
             SphereMeshPlaneta pl = new SphereMeshPlaneta("planet_mars_textura.png",  10, new Point3D(-12, -8, 0));
             GeometryModel3D myGeometryModel = pl.Modelget;

             myModel3DGroup.Children.Add(myGeometryModel);

           
            ModelVisual3D myModelVisual3D = new ModelVisual3D();
            myModelVisual3D.Content = myModel3DGroup;
            mainViewport.Children.Add(myModelVisual3D);
            
                 dispatcherTimer.Start();
             nastavenable();

            }

        void nastavenable()
            {
            if (File.Exists(caplikace.adresar+"hrac.sav"))
                mLload.Enabled_set = true;
            else
                mLload.Enabled_set = false;
            }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
            {
             // A new transform is built every tick and replaces the previous one. The rotation is
             // therefore absolute from uheladd and does not compound.
             RotateTransform3D myRotateTransform3D = new RotateTransform3D();
             // This centre is the same point passed to SphereMeshPlaneta in the constructor, so
             // the sphere turns about a vertical axis through that point.
             myRotateTransform3D.CenterX  = -12;
             myRotateTransform3D.CenterY = -8;
            myRotateTransform3D.CenterZ = 0;

            AxisAngleRotation3D myAxisAngleRotation3d = new AxisAngleRotation3D();
            myAxisAngleRotation3d.Axis = new Vector3D(0, 1, 0);
            uheladd=uheladd+0.02;
            myAxisAngleRotation3d.Angle = uheladd;
            

            myRotateTransform3D.Rotation = myAxisAngleRotation3d; 
           
            //--------rotace planety
            myModel3DGroup.Children[1].Transform = myRotateTransform3D;

            // Drives the flash with start 50 and interval 210, which is one flash cycle every 261
            // timer ticks.
            if (blesk != null)
                blesk.tick(griduvodokno,50,210);

            }

        /// <summary>
        /// Closing first makes Window_Closed save the configuration and restart turn speed before
        /// the new-game report opens modally. caplikace.newgame runs only after that dialog is
        /// dismissed.
        /// </summary>
        private void mLnewgame_MouseDown(object sender, MouseButtonEventArgs e)
            {
            Close();
            Freport manual = new Freport(TypZprava.NewGame);
            manual.ShowDialog();
           
            

            caplikace.newgame();

            }

        private void mLload_MouseDown(object sender, MouseButtonEventArgs e)
            {
            // If the file cannot be opened, the FileStream constructor throws before ahrac is
            // cleared. If Deserialize throws, ahrac has already been cleared and the exception
            // propagates after the stream is closed.
            caplikace.nastavhrace();
            IFormatter formatter = new BinaryFormatter(); 
            Stream stream = new FileStream(caplikace.adresar+"hrac.sav", 
                                     FileMode.Open);
            caplikace.ahrac.Clear();
            try
                {
                // The players and the planets are one object graph, so each planet's owner is
                // the player in ahrac.
                object[] hra = (object[])formatter.Deserialize(stream);
                // The element order must match mLsave: index 0 is the player list and index 1 is
                // the planet map.
                caplikace.ahrac = (mujarraylist)hra[0];
                caplikace.mapa.aplanet = (mujarraylistmap)hra[1];
                }
            finally
                {                
                stream.Close(); 
                }
            // Runs only after both lists have been replaced and the stream closed. Then Close
            // triggers Window_Closed, and caplikace.tah runs a turn.
            caplikace.deserialize();
            Close();

            caplikace.tah();
            }

        private void mLsave_MouseDown(object sender, MouseButtonEventArgs e)
            {
            // FileMode.Create truncates any existing save before writing.
            Stream stream = new FileStream(caplikace.adresar+"hrac.sav", 
                                     FileMode.Create);
            IFormatter formatter = new BinaryFormatter();
            try
                {  
                // Serializing both lists in a single call keeps the references between players and
                // planets as one graph, which load relies on.
                formatter.Serialize(stream, new object[] { caplikace.ahrac, caplikace.mapa.aplanet });
                }
            finally
                { 
                stream.Close();
                }

            // Runs after the binary save; then nastavenable re-enables load, since the file now
            // exists.
            caplikace.serialize();
            MessageBox.Show("Save OK");
            nastavenable();
            }

        private void mLcontinue_MouseDown(object sender, MouseButtonEventArgs e)
            {
            Close();
            }

        private void Window_Closed(object sender, EventArgs e)
            {
            dispatcherTimer.Stop();
            // Runs on every close path, including continue, new game and load, so the
            // configuration is saved and turns resume each time.
            caplikace.xmlulozkonfiguraci();

            caplikace.tahspeedstart();
            }

        private void textblinkmail_MouseDown(object sender, MouseButtonEventArgs e)
            {
            System.Diagnostics.Process.Start("mailto:jan.kovar@mail.example");
            }

        private void textblinkwww_MouseDown(object sender, MouseButtonEventArgs e)
            {
            System.Diagnostics.Process.Start("http://www.spacegame.example");
            }

        private void mLexit_MouseDown(object sender, MouseButtonEventArgs e)
            {
            // Shuts down the whole application instead of only closing the menu.
            Application.Current.Shutdown();
            }

        private void mLabout_MouseDown(object sender, MouseButtonEventArgs e)
            {
            Fabout about = new Fabout();
            about.ShowDialog();
            }

        private void mLoptions_MouseDown(object sender, MouseButtonEventArgs e)
            {
            Fnastaveni nast=new Fnastaveni();
            nast.ShowDialog();
            }

        private void checkeg_Checked(object sender, RoutedEventArgs e)
            {
            caplikace.jazyk = TypJazyk.english;
            checkcz.IsChecked = false;
            // The two language boxes uncheck each other, so they act as a pair. The restart notice
            // appears only while the window is visible, which keeps the constructor's initial
            // check silent.
            if (IsVisible)
                MessageBox.Show("Změny se projeví až po restartu aplikace!");
            }

        private void checkcz_Checked(object sender, RoutedEventArgs e)
            {
            caplikace.jazyk = TypJazyk.czech;
            checkeg.IsChecked = false;
            if (IsVisible)
                MessageBox.Show("Změny se projeví až po restartu aplikace!");
            }

        }
    }
