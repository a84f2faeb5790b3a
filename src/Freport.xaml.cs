/*
 * Shows a game event message in a window. For a new game it builds a small 3D scene with a
 * textured planet and a satellite, animates it from a 10 ms DispatcherTimer, and fills the title,
 * text and tips from the stored "newgame" message. For other event types it hides the 3D and tip
 * controls and sets a fixed title, text and background image. The constructor calls
 * caplikace.tahspeedstop and Window_Closing calls caplikace.tahspeedstart, which pairs the two
 * over the window's life.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media.Media3D;
using nutilitywpf2D;
using System.Windows.Media;

using server5.moje_komponenty;
#pragma warning disable 1591

namespace server5
{
    /// <summary>
    /// Interakční logika pro Freport.xaml
    /// </summary>
    public partial class Freport: Window
    {
        DispatcherTimer dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// Child order is set by the constructor: 0 is the light, 1 the planet and 2 the satellite.
        /// dispatcherTimer_Tick addresses the models by these indices.
        /// </summary>
        Model3DGroup myModel3DGroup = new Model3DGroup();
       /// <summary>
       /// Accumulated angles in degrees, raised on each tick and never reset. Each tick builds a
       /// fresh transform from the absolute angle.
       /// </summary>
       double uheladd = 0;
        double uhelsatadd = 0;
           /// <summary>
           /// The planet spins about rotatecenter, while the satellite spins about rotatecentersat
           /// and is also carried around rotatecenter.
           /// </summary>
           Point3D rotatecenter = new Point3D(-10,-4, 0);
           Point3D rotatecentersat = new Point3D(10, -8, 0);

           public Freport(TypZprava typ, params cbase[] objekt)
        {
            InitializeComponent();
            caplikace.tahspeedstop();
            if (typ == TypZprava.NewGame)
            { 
             dispatcherTimer.Interval = TimeSpan.FromMilliseconds(10);
                    dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                    

              DirectionalLight ambientLight = new DirectionalLight();
                   ambientLight.Color = Colors.White;
                   ambientLight.Direction = new Vector3D(-0.61, 0.0, -0.31);
                    // Added before the spheres so that it takes index 0 and the planet and
                    // satellite land at 1 and 2.
                    myModel3DGroup.Children.Add(ambientLight);
                    GeometryModel3D myModel = new SphereMeshPlaneta("planet_venus_textura.png",10,rotatecenter).Modelget;
                GeometryModel3D myModelsat = new SphereMeshPlaneta("planet_frozen_textura.png", 5, rotatecentersat).Modelget;
                    myModel3DGroup.Children.Add(myModel);
                myModel3DGroup.Children.Add(myModelsat);
                    ModelVisual3D myModelVisual3D = new ModelVisual3D();
                  myModelVisual3D.Content = myModel3DGroup;
                 mainViewport.Children.Add(myModelVisual3D);
                 // Started only once the group holds all three children, since each tick reads
                 // Children[1] and Children[2].
                 dispatcherTimer.Start();

                 imageback.Source = cutilitywpf2D.nactibitmapimage("space_cast.bmp");
                imagestation.Source = cutilitywpf2D.nactibitmapimage("obr_oshipyard.png"); 
                czprava zp= caplikace.zpravaobjekt("newgame");
                Title = zp.Nazev;
                ljmeno.Content = zp.Nazev;
                textbpopis.Text = zp.Text;
                mU_tip1.nacti("fleetmovehelp");
                mU_tip2.nacti("doubleclickmaphelp");
                mU_tip3.nacti("rightclickmaphelp");
            }
           else
           {
               mainViewport.Visibility = Visibility.Hidden;
                imagestation.Visibility = Visibility.Hidden;
                 mU_tip1.Visibility = Visibility.Hidden;
                mU_tip2.Visibility =Visibility.Hidden;
                    mU_tip3.Visibility =Visibility.Hidden;
                     ljmeno.Visibility = Visibility.Hidden;
               
           }

           // These checks run after the if/else above, so for these types the hidden layout is
           // kept and only the title, text and background change. A type matching none of them
           // keeps what InitializeComponent set.
           if (typ == TypZprava.Pribeh_battlestar_lost)
           {
               Title = "Battlestar lost";
               textbpopis.Text = "Battlestar otřásla mohutná exploze, loď je zcela zničena, pravděpodobnou příčinou havárie byla technická závada v anihilační jednotce.";
                 imageback.Source = cutilitywpf2D.nactibitmapimage("hra_battlestar_lost.bmp"); 
           }
       if (typ == TypZprava.Pirates_first)
       {
           Title = "Pirates";
           textbpopis.Text = "Planetární prstence, neobydlené planety a další možné  úkryty mimo dosah radarů \r\nse mohou stát útočištěm pirátů napadající obchodní lodě či flotily. Piráti se vyskytují \r\nv blízkosti kolonizovaných planet či měsíců. Zřídka se vydávají osamoceně do vzdálených \r\nneobydlených hvězdných systémů. Jejich flotily se skládají převažně z vyzbrojených \r\nobchodních lodí a vyřazených vojenských fregat. \r\nPokud chcete výrazně omezit jejich činnost je třeba pokrýt radarovým signálem \r\nneobydlená místa svých hvězdných soustav.";
           imageback.Source = cutilitywpf2D.nactibitmapimage("hra_pirates.bmp"); 
       }

       if (typ == TypZprava.Pirates_base)
       {
           Title = "Pirate base found";
           textbpopis.Text = @"    Na zdánlivě opuštěné planetě na okraji hvězdného systému byla objevena základna pirátů. ";
                imageback.Source = cutilitywpf2D.nactibitmapimage("hra_piratbase.bmp"); 
       }

       if (typ == TypZprava.Scorpion_help)
       {
           Title = "Scorpion S.O.S.";
           textbpopis.Text = "      Radioteleskopy zachytily nouzové vysílání ze stanice s kódovým označením Škorpión.\r\nHlavní reaktor stanice je z důvodu poruchy vyřazen z provozu, záložní zdroj energie je schopen udržet v provozu pouze základní funkce LSS(life support system). Hydroponické farmy byly z důvodu nedostatku energie vyřazeny z provozu a zásoby potravin jsou na kriticky nízkých úrovních.\r\nPřesná poloha stanice není známá, nezmiňují se o ni ani staré navigační databáze. Zdroj signálu byl lokalizován v relativně blízkém hvězdném systému Alfa. Radiový signál putoval vesmírem několik let a není šance na efektivní pomoc. Utajení stanice naznačuje ,že se může jednat o tajnou výzkumnou základnu, mohou zde byt nalezeny nové technologie a  není ani vyloučena možnost znovuzprovoznění stanice.";
           imageback.Source = cutilitywpf2D.nactibitmapimage("hra_scorpion.bmp"); 
       }

       if (typ == TypZprava.Scorpion_discover)
       {
           Title = "Scorpion S.O.S.";
           textbpopis.Text = "      Stanice objevena. Průzkum potvrdil obavy, že je již pouhou hrobkou.Technický stav stanice umožňuje obnovení jejího provozu. \r\nNa palubě nalezena technologická data k základnímu výzkumu.Bonusy: \r\n - Základní výzkum navýšen o dvě úrovně\r\n - Stanice zprovozněna";
           imageback.Source = cutilitywpf2D.nactibitmapimage("hra_scorpion.bmp"); 
       }
        }

        /// <summary>
        /// Close raises Closing, so Window_Closing still stops the timer and calls tahspeedstart on
        /// this path.
        /// </summary>
        private void mLclose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Close();
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
                RotateTransform3D rotateTransform3D = new RotateTransform3D();
            rotateTransform3D.CenterX = rotatecenter.X; //resetování hodnot aby obrázky nepřeskakovaly
                   rotateTransform3D.CenterY = rotatecenter.Y;
                    rotateTransform3D.CenterZ = rotatecenter.Z;
                 AxisAngleRotation3D axisAngleRotation3d = new AxisAngleRotation3D();
            axisAngleRotation3d.Axis = new Vector3D(0, 1, 0);
             // At the nominal 10 ms interval, about 100 ticks a second, this step turns the planet
             // roughly 1 degree per second.
             uheladd+=0.010;
             
                axisAngleRotation3d.Angle = uheladd;
           rotateTransform3D.Rotation = axisAngleRotation3d;
           // Both spheres get the planet rotation here. The satellite's entry is replaced at the
           // end by a group that adds its own spin.
           myModel3DGroup.Children[1].Transform = rotateTransform3D;
myModel3DGroup.Children[2].Transform = rotateTransform3D;
           
           RotateTransform3D rotateTransform3Dsatelite= new RotateTransform3D();
           rotateTransform3Dsatelite.Transform(rotatecenter);
         
            rotateTransform3Dsatelite.CenterX = rotatecentersat.X;
           rotateTransform3Dsatelite.CenterY =rotatecentersat.Y;
           rotateTransform3Dsatelite.CenterZ = rotatecentersat.Z;
           AxisAngleRotation3D axisAngleRotation3dc = new AxisAngleRotation3D();
          
              // Seven times the planet step, about 7 degrees per second at the nominal rate. No
              // Axis is set, so the default axis of AxisAngleRotation3D is used.
              uhelsatadd += 0.07;
               axisAngleRotation3dc.Angle = uhelsatadd;
           rotateTransform3Dsatelite.Rotation = axisAngleRotation3dc;


           // Transform3DGroup applies its children in order: first the satellite spin about its
           // own centre, then the planet rotation about rotatecenter, which moves the satellite
           // around the planet.
           Transform3DGroup g = new Transform3DGroup();

           g.Children.Add(rotateTransform3Dsatelite);
             g.Children.Add(rotateTransform3D);


          
          myModel3DGroup.Children[2].Transform = g;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
           // Runs on every close. It stops the timer, which has no effect if the timer never
           // started, and restores the speed stopped in the constructor.
           dispatcherTimer.Stop();
           caplikace.tahspeedstart();
        }
    }
}
