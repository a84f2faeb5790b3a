/*
 * Builds textured latitude–longitude sphere meshes and shows a planet's colony window: a rotating
 * 3D planet with 2D animations, and a panel of building choices. The constructor takes its data
 * from a cplanet: the 3D model, the landing point, the lightning object and the asteroid flag. It
 * starts a 10 ms timer only when the planet has a model. Each tick turns the model and advances
 * the landing ship, lightning and asteroid belt. Category buttons fill up to seven build slots
 * whose Tag holds a building-type name, which the hover and click handlers use to look the type up
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Threading;

namespace server5
{
    /// <summary>
    /// Generator naplněné koule
    /// </summary>
    public class SphereMeshGenerator
    {
        //Number of slices around the sphere
        private int slices = 256;
        //Number of stacks from top to bottom of the sphere
        private int stacks = 128;
        //Center of the sphere
        private Point3D center = new Point3D(2, 2, 2);
        //texture and radius of the sphere
        protected string textura = "planet_jupiter_textura.png";
        /// <summary>
        /// Radius scales both the normals and the positions made in Geometry, and textura is a bare
        /// file name that Modelget looks up under the obr folder.
        /// </summary>
        protected double radius = 1;

        /// <summary>
        /// Keeps the field defaults: a 256 by 128 grid, center (2,2,2) and radius 1.
        /// </summary>
        public SphereMeshGenerator() { }
        //Property for number of slices
        public Int32 Slices
        {
            // No range check is made here; Geometry divides by Slices and Stacks, so both are
            // expected to be positive.
            get { return this.slices; }
            set { this.slices = value; }
        }
        //Property for number of stacks
        public Int32 Stacks
        {
            get { return this.stacks; }
            set { this.stacks = value; }
        }
        //Property for the center point of the sphere
        public Point3D Center
        {
            get { return this.center; }
            set { this.center = value; }
        }
        //Property for the radius of the sphere
        public double Radius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }
        //The logic to get the geometry of the sphere in the form of a 
        //mesh geometry 3D object which can be used to add to the geometry of a model
        //for display in our viewport
        public MeshGeometry3D Geometry
        {
            get
            {
                // The whole mesh is rebuilt on every read of this property and nothing is cached;
                // with the defaults it holds (128+1)*(256+1) = 33153 vertices.
                MeshGeometry3D mesh = new MeshGeometry3D();

                // Fill the Positions, Texture Coordinates and Normals collection
                for (int latitude = 0; latitude <= this.Stacks; latitude++)
                {
                    // Theta is the latitude angle (vertical angle) with the 
                    // top of the sphere defined as theta=0
                    double theta = 90.0 / 180.0 * Math.PI - latitude * Math.PI / this.Stacks;
                    // Y is the height of this slice.
                    double y = Radius * Math.Sin(theta);
                    // The radius of the horizontal circle at height Y is R.
                    double r = -1 * Radius * Math.Cos(theta);

                    // The loop includes longitude == Slices, which repeats the seam vertex at phi
                    // = 2*pi so that it can carry texture u = 1 while the first vertex carries u =
                    // 0; each row therefore has Slices+1 vertices.
                    for (int longitude = 0; longitude <= this.Slices; longitude++)
                    {
                        double phi = longitude * 2 * Math.PI / (this.Slices);

                        // X, Z are the horizontal coordinates of this point,
                        // on the circle with radius R.
                        double x = r * Math.Sin(phi);
                        double z = r * Math.Cos(phi);
                        // The normal is the vertex's offset from the center, so its length equals
                        // Radius rather than 1.
                        Vector3D normal = new Vector3D(x, y, z);
                        mesh.Normals.Add(normal);
                        // Shifting by center moves the whole sphere without changing the normals.
                        mesh.Positions.Add(normal + this.center);
                        // u follows longitude from 0 to 1 around the sphere, and v is 0 at the top
                        // row and 1 at the bottom row.
                        mesh.TextureCoordinates.Add(
                                new System.Windows.Point(
                                    (double)longitude / this.Slices,
                                    (double)latitude / this.Stacks
                                )
                        );
                    }

                }

                // Each band between row latitude and row latitude+1 is split into quads, and each
                // quad becomes up to two triangles.
                for (int latitude = 0; latitude < this.Stacks; latitude++)
                {

                    // a and b are the first vertex indices of the upper and lower rows; with
                    // Slices 256 each row is 257 wide, so latitude 1 gives a = 257 and b = 514.
                    int a = (latitude) * (this.Slices + 1);
                    int b = (latitude + 1) * (this.Slices + 1);

                    for (int longitude = 0; longitude < this.Slices; longitude++)
                    {
                        // For each grid "quad", we render two triangles. 
                        // One triangle for the northern hemisphere
                        if (latitude != 0)
                        {
                            mesh.TriangleIndices.Add(a + longitude);
                            mesh.TriangleIndices.Add(b + longitude);
                            mesh.TriangleIndices.Add(a + longitude + 1);
                        }

                        // In the last band the lower row has collapsed to the bottom pole, so the
                        // second triangle is left out there; with defaults the mesh ends up with
                        // 2*128*256 - 2*256 = 65024 triangles.
                        if (latitude != this.Stacks - 1)
                        {
                            // The other for the southern hemisphere
                            mesh.TriangleIndices.Add(a + longitude + 1);
                            mesh.TriangleIndices.Add(b + longitude);
                            mesh.TriangleIndices.Add(b + longitude + 1);
                        }

                    }
                }
                return mesh;
            }
        }

        //Method to get a model for the sphere given the geometry
        public GeometryModel3D Modelget
        {
            // Every read creates a new brush, a new bitmap and a fresh Geometry mesh.
            get
            {
                System.Windows.Media.ImageBrush brush = new System.Windows.Media.ImageBrush();
                // The URI is relative, so the texture is resolved as obr/ followed by the textura
                // name.
                brush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("obr/" + textura, UriKind.Relative));
                Material mater = new DiffuseMaterial(brush);

                return new GeometryModel3D(this.Geometry, mater);
            }
        }
    }

    public class SphereMeshPlaneta : SphereMeshGenerator
    {
        /// <summary>
        /// base() runs first and sets the defaults; the texture, radius and center are then
        /// overridden, while slices and stacks keep 256 and 128.
        /// </summary>
        public SphereMeshPlaneta(string textura, double radius, Point3D center) : base()
        {
            this.textura = textura;
            Radius = radius;
            Center = center;
        }
    }

    public partial class Fplaneta : Window
    {
        private cplanet planeta;
        /// <summary>
        /// Non-null only while the mouse is over a build slot; the timer pauses the lightning while
        /// it is shown.
        /// </summary>
        private moje_komponenty.MU_stavba_info stavbainfowindow;
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();

        /// <summary>
        /// These stay null when the planet has no landing point, lightning or asteroid belt, and
        /// the tick checks each one before using it.
        /// </summary>
        private cshiplanding shiplanding = null;
        private cblesk blesk = null;
        private crotaceimg asteroid01 = null;
        private crotaceimg asteroid02 = null;
        private crotaceimg asteroid03 = null;

        /// <summary>
        /// The light is added first (index 0) and the planet model second (index 1); the timer tick
        /// depends on that order.
        /// </summary>
        private Model3DGroup myModel3DGroup = new Model3DGroup();		//3D skupina

        public Fplaneta(cplanet planeta)
        {
            InitializeComponent();
            this.planeta = planeta;
            
            Title = planeta.jmeno;
            // An X of -1 or less means the planet has no landing point, so no ship animation is
            // created.
            if (planeta.Landingvector.X > -1)
            {
                shiplanding = new cshiplanding(planeta.Landingvector, "tradeship01load.png", 20);
                gridhlavni.Children.Add(shiplanding.obr);
            }
            blesk = planeta.Blesk;
            if (planeta.asteroid == true)
            {
                // Three copies of the belt image are placed next to each other at x = 0, one width
                // and two widths, all at y = 250, and each gets the window width.
                asteroid01 = new crotaceimg(new Vector(0, 250), "pas_asteroids.png", 100, Width);
                asteroid02 = new crotaceimg(new Vector(asteroid01.obr.Width, 250), "pas_asteroids.png", 100, Width);
                asteroid03 = new crotaceimg(new Vector(2*asteroid01.obr.Width, 250), "pas_asteroids.png", 100, Width);
                // Each Insert at index 2 pushes the earlier one up, leaving asteroid03, 02 and 01
                // at indexes 2, 3 and 4, after the first two grid children and before the rest;
                // the grid must already have at least two children.
                gridhlavni.Children.Insert(2, asteroid01.obr);
                gridhlavni.Children.Insert(2, asteroid02.obr);
                gridhlavni.Children.Insert(2, asteroid03.obr);
            }
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(10);
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);

            imageback.Source = nutilitywpf2D.cutilitywpf2D.nactibitmapimage("space_obrback.png");
            // The terrain is drawn before the 3D part is set up.
            planeta.kresliteren(this);

            //3D část
            DirectionalLight myDirectionalLight1 = new DirectionalLight();
            myDirectionalLight1.Color = Colors.White;
            myDirectionalLight1.Direction = new Vector3D(-0.61, 0.0, -0.31);
            myModel3DGroup.Children.Add(myDirectionalLight1);
            //vytvoření 3D koule
            GeometryModel3D model3D = planeta.Model3Dmesic;
            // Without a model nothing is added to the viewport and the timer never starts, so the
            // ship, lightning and asteroids also stay still.
            if (model3D != null)
            {
                myModel3DGroup.Children.Add(model3D);
                ModelVisual3D planetavisual = new ModelVisual3D();
                planetavisual.Content = myModel3DGroup;
                mainViewport.Children.Add(planetavisual);
                dispatcherTimer.Start();
            }
        }
        /// <summary>
        /// An accumulated angle in degrees, since AxisAngleRotation3D takes degrees.
        /// </summary>
        private double uheladd = 0.0f;
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // A new transform is built on every tick and replaces the previous one, rotating about
            // the Y axis through the point (-12,-8,0).
            RotateTransform3D transform3DGroup = new RotateTransform3D();
            transform3DGroup.CenterX = -12; transform3DGroup.CenterY = -8; transform3DGroup.CenterZ = 0;
            AxisAngleRotation3D myAxisAngleRotation3d = new AxisAngleRotation3D();
            myAxisAngleRotation3d.Axis = new Vector3D(0, 1, 0);
            // 0.03 degrees per 10 ms tick is at most about 3 degrees a second, so one full turn
            // takes at least about 120 s.
            uheladd += 0.03;
            myAxisAngleRotation3d.Angle = uheladd;
            transform3DGroup.Rotation = myAxisAngleRotation3d;
            myModel3DGroup.Children[1].Transform = transform3DGroup;
            if (shiplanding != null) shiplanding.tick();
            if (blesk != null)
                if (stavbainfowindow == null) blesk.tick(gridhlavni, 140, 1000);
            // All three asteroid images are created together, so checking the first is enough.
            if (asteroid01 != null) { asteroid01.tick(); asteroid02.tick(); asteroid03.tick(); }
        }

        private void checkresourcemanager_Checked(object sender, RoutedEventArgs e)
        {
            planeta.kresliteren(this);
        }

        private void checkresourcemanager_Unchecked(object sender, RoutedEventArgs e)
        {
            planeta.kresliteren(this);
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The storage list is refreshed only when the terrain click reports that something
            // changed.
            if (planeta.clickteren(this, e) == true) mU_sklad1.refreshlistview();
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            planeta.mousemoveteren(this, e);
        }

        private void mLbuildunit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button press starts building a unit.
            if (e.LeftButton == MouseButtonState.Pressed) planeta.clickbuttonbuildunit(false);
        }

        private void tbkreditincome_MouseDown(object sender, MouseButtonEventArgs e)
        {
            planeta.infokredit();
        }

        private void textBenvirnoment_MouseDown(object sender, MouseButtonEventArgs e)
        {
            planeta.infoterraform();
        }

        private void textBhappy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            planeta.infohappy();
        }

        private void textBunhappy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            planeta.infounhappy();
        }

        private void mLhurry_MouseDown(object sender, MouseButtonEventArgs e)
        {
            planeta.shipbuild_hurry();
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The timer is stopped before the planet is told the window closed, so no tick runs
            // against a closed window.
            dispatcherTimer.Stop();
            planeta.closewindow(null);
        }

        private void link_help_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Opens the colony manual page through the utility helper.
            nutilitywpf2D.utility.wwwopen("www.game-manual.example/manual_colony.htm");
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            caplikace.tahspeedstop();
        }

        private void stockbuildhidden()
        {
            // Every child of the panel is cast to Button, so any other kind of child would throw
            // InvalidCastException.
            foreach (Button b in stpanelbuild.Children)
            {
                b.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Fills slot number ii (named stpanelbuildpole plus ii) with the building type's image and
        /// stores the type's name in Tag for later lookups; if no slot with that name exists, the
        /// type is skipped without notice.
        /// </summary>
        private void addstock(int ii, cdruhstavba dstavba)
        {
            Button stockbutton;
            string stockbuttonjmeno = "stpanelbuildpole" + ii;
            stockbutton = (Button)nutilitywpf2D.utility.najdiobjekt(stpanelbuild.Children, stockbuttonjmeno);
            if (stockbutton != null)
            {
                stockbutton.Tag = dstavba.Jmeno;
                Image image = new Image();
                // A new Image is made that shares the building type's image source, because one
                // Image element cannot sit in two places in the visual tree.
                image.Source = dstavba.Img.Source;
                stockbutton.Content = image;
                stockbutton.Visibility = Visibility.Visible;
            }

        }

        private void StockButtonFood_Click(object sender, RoutedEventArgs e)
        {
            // Slots are numbered from 1, so the n-th matching building type goes into slot n.
            int ii = 1;
            stockbuildhidden();
            foreach (cdruhstavba d in caplikace.adruhstavba)
            {
                // Food category: only types that give food and no production.
                if ((d.Food_get>0)&&(d.Produkce_get == 0))
                {
                    addstock(ii, d);
                    ii++;
                }
            }
        }

        private void StockButtonProduct_Click(object sender, RoutedEventArgs e)
        {
            int ii = 1;
            stockbuildhidden();
            foreach (cdruhstavba d in caplikace.adruhstavba)
            {
                // Production category: types that give production but no food, plus the nuclear
                // plant by name whatever its food value.
                if (((d.Produkce_get > 0) && (d.Food_get == 0)) || (d.jmeno == caplikace.CBUILDNUCLEARPLANT))
                {
                    addstock(ii, d);
                    ii++;
                }
            }
        }

        private void StockButtonVeda_Click(object sender, RoutedEventArgs e)
        {
            int ii = 1;
            stockbuildhidden();
            foreach (cdruhstavba d in caplikace.adruhstavba)
            {
                // Any type with science above zero is listed, so a type can appear in more than
                // one category.
                if (d.science>0)
                {
                    addstock(ii, d);
                    ii++;
                }
            }

        }

        private void StockButtonSklad_Click(object sender, RoutedEventArgs e)
        {
            int ii = 1;
            stockbuildhidden();
            foreach (cdruhstavba d in caplikace.adruhstavba)
            {
                // Storage category: types with storage or mining but no food.
                if (((d.sklad > 0) || (d.tezba > 0))&&(d.Food_get==0))
                {
                    addstock(ii, d);
                    ii++;
                }
            }

        }

        private void StockButtonGreen_Click(object sender, RoutedEventArgs e)
        {
            int ii = 1;
            stockbuildhidden();
            foreach (cdruhstavba d in caplikace.adruhstavba)
            {
                if (d.terraform > 0)
                {
                    addstock(ii, d);
                    ii++;
                }
            }

        }

        private void StockButtonOstatni_Click(object sender, RoutedEventArgs e)
        {
            int ii = 1;
            stockbuildhidden();
            foreach (cdruhstavba d in caplikace.adruhstavba)
            {
                // Other category: credit buildings, the radar and the spaceport, in each case only
                // when they give no food.
                if (((d.kredit > 0)||(d.jmeno== caplikace.CBUILDRADAR)||(d.jmeno == caplikace.CBUILDSPACEPORT)) && (d.Food_get == 0))
                {
                    addstock(ii, d);
                    ii++;
                }
            }

        }

        private void buildmouseenter(Button buttonbuild, int left)
        {
            // The slot's Tag holds the building-type name written by addstock.
            cdruhstavba stavba = (cdruhstavba)caplikace.adruhstavba.najdi(buttonbuild.Tag.ToString());
            stavbainfowindow = new moje_komponenty.MU_stavba_info();
            stavbainfowindow.nacti(stavba);
            stavbainfowindow.HorizontalAlignment = HorizontalAlignment.Left;
            stavbainfowindow.VerticalAlignment = VerticalAlignment.Top;
            // The panel's left edge is 100 + left*105, so slot 1 gives 205 and slot 7 gives 835;
            // it is placed 20 px higher (330 instead of 350) when the type has a condition text.
            if (stavba.podminka.Length > 0) stavbainfowindow.Margin = new Thickness(100 + left * 105, 330, 0, 0);
            else stavbainfowindow.Margin = new Thickness(100 + left * 105, 350, 0, 0);
            gridhlavni.Children.Add(stavbainfowindow);
        }

        private void buildmouseleave()
        {
            // Setting the field back to null lets the timer resume the lightning.
            gridhlavni.Children.Remove(stavbainfowindow);
            stavbainfowindow = null;
        }

        private void clickbuild(string jmeno)
        {
            cdruhstavba dstavba;
            dstavba = (cdruhstavba)caplikace.adruhstavba.najdi(jmeno);
            // The terrain is redrawn whether or not the build request is accepted.
            if (planeta.clickbuttonbuild(dstavba))
            {
                planeta.kresliteren(this);
            }
            else
            {
                planeta.kresliteren(this);
            }

        }
        private void stpanelbuildpole1_Click(object sender, RoutedEventArgs e)
        {
            // Each slot passes its own Tag, the building-type name stored by addstock.
            clickbuild(stpanelbuildpole1.Tag.ToString());
        }

        private void stpanelbuildpole2_Click(object sender, RoutedEventArgs e)
        {
            clickbuild(stpanelbuildpole2.Tag.ToString());
        }

        private void stpanelbuildpole3_Click(object sender, RoutedEventArgs e)
        {
            clickbuild(stpanelbuildpole3.Tag.ToString());
        }
        private void stpanelbuildpole4_Click(object sender, RoutedEventArgs e)
        {
            clickbuild(stpanelbuildpole4.Tag.ToString());
        }

        private void stpanelbuildpole5_Click(object sender, RoutedEventArgs e)
        {
            clickbuild(stpanelbuildpole5.Tag.ToString());
        }

        private void stpanelbuildpole6_Click(object sender, RoutedEventArgs e)
        {
            clickbuild(stpanelbuildpole6.Tag.ToString());

        }

        private void stpanelbuildpole7_Click(object sender, RoutedEventArgs e)
        {
            clickbuild(stpanelbuildpole7.Tag.ToString());

        }

        private void stpanelbuildpole1_MouseEnter(object sender, MouseEventArgs e)
        {
            // The number passed is the slot's position from 1 to 7 and sets how far to the right
            // the info panel appears.
            buildmouseenter(stpanelbuildpole1,1);
        }

        private void stpanelbuildpole1_MouseLeave(object sender, MouseEventArgs e)
        {
            buildmouseleave();
        }

        private void stpanelbuildpole2_MouseEnter(object sender, MouseEventArgs e)
        {
            buildmouseenter(stpanelbuildpole2, 2);
        }

        private void stpanelbuildpole2_MouseLeave(object sender, MouseEventArgs e)
        {
            buildmouseleave();
        }

        private void stpanelbuildpole3_MouseEnter(object sender, MouseEventArgs e)
        {
            buildmouseenter(stpanelbuildpole3, 3);

        }

        private void stpanelbuildpole3_MouseLeave(object sender, MouseEventArgs e)
        {
            buildmouseleave();
        }

        private void stpanelbuildpole4_MouseEnter(object sender, MouseEventArgs e)
        {
            buildmouseenter(stpanelbuildpole4, 4);
        }

        private void stpanelbuildpole4_MouseLeave(object sender, MouseEventArgs e)
        {
            buildmouseleave();
        }

        private void stpanelbuildpole5_MouseEnter(object sender, MouseEventArgs e)
        {
            buildmouseenter(stpanelbuildpole5, 5);
        }

        private void stpanelbuildpole5_MouseLeave(object sender, MouseEventArgs e)
        {
            buildmouseleave();
        }

        private void stpanelbuildpole6_MouseEnter(object sender, MouseEventArgs e)
        {
            buildmouseenter(stpanelbuildpole6, 6);
        }

        private void stpanelbuildpole6_MouseLeave(object sender, MouseEventArgs e)
        {
            buildmouseleave();
        }

        private void stpanelbuildpole7_MouseEnter(object sender, MouseEventArgs e)
        {
            buildmouseenter(stpanelbuildpole7, 7);
        }

        private void stpanelbuildpole7_MouseLeave(object sender, MouseEventArgs e)
        {
            buildmouseleave();
        }

    }
}
