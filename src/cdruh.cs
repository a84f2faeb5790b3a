/*
 * Describes a kind of game object by name, description and an image with an optional preview, and
 * draws it: the image, a name label under it, and corner brackets marking the current object. The
 * bitmaps are not serialized; only their file names are. OnDeserialization reloads the bitmaps
 * both after deserialization and when the file-name constructors call it. nactifromxml builds an
 * instance from an XML record.
 */
using System;
using System.Xml;
using System.Windows.Media;
using System.Windows;
using System.IO;

using System.Windows.Media.Imaging;
using nutilitywpf2D;
using SD=System.Drawing;
using SDI = System.Drawing.Imaging;
#pragma warning disable 1591
namespace server5 {
   [Serializable]
   public  class cdruh : cbase {
        /// <summary>
        /// Rebuilt from soubor and soubornahled in OnDeserialization; stays null when no file name
        /// is given.
        /// </summary>
        [NonSerialized]
        protected BitmapImage obr = null;
        protected string soubor = "";
        private string soubornahled = "";

        public string popis;

        [NonSerialized]
        public BitmapImage obrnahled=null;

        public BitmapImage Obr
        {
            get
            {
                return obr;
            }
        }

     
        public cdruh() {
        }
        public cdruh(BitmapImage bmpimg) {
            obr = bmpimg;
        }

        public cdruh(int index, string jmeno)
            : base(index, jmeno) {

        }
        public cdruh(int index, string jmeno, BitmapImage obr)
            : base(index, jmeno) {
            this.obr = obr;
        }
        /// <summary>
        /// Calls OnDeserialization itself so that the bitmaps load at construction, not only after
        /// deserialization.
        /// </summary>
        public  cdruh(int index, string jmeno,string soubor)
            : base(index, jmeno) {
            this.soubor = soubor;
            OnDeserialization(this);
        }

         public  cdruh(int index, string jmeno,string popis,string soubor)
            : base(index, jmeno) {
            this.soubor = soubor;
          
            this.popis = popis;
            OnDeserialization(this);
        }
     public  cdruh(int index, string jmeno,string popis, string soubor,string soubornahled)
        : base(index, jmeno) {
            this.soubor = soubor;
          this.soubornahled=soubornahled;
           this.popis = popis;
        OnDeserialization(this);
    }

   

        

 
        public override void OnDeserialization(Object sender) {

            // Names of two characters or fewer, including the empty default, are skipped silently.
            // A longer name whose file is missing under obr/ shows a message box titled with jmeno
            // and leaves the bitmap as it was.
            if (soubor.Length > 2)
                if (File.Exists("obr/"+soubor)) {



                    this.obr = cutilitywpf2D.nactibitmapimage(soubor);


                }
                else MessageBox.Show("Soubor " + soubor + " nenalezen !", jmeno);

            if (soubornahled.Length > 2)
                if (File.Exists("obr/"+soubornahled))
                    this.obrnahled = cutilitywpf2D.nactibitmapimage(soubornahled);
                else MessageBox.Show("Soubor " + soubornahled + " nenalezen !", jmeno);

                   
         
        }
        
        /// <summary>
        /// Reads the trimmed text of child elements popis, jmeno and soubor and ignores others; a
        /// repeated element overwrites the earlier value. An empty description selects the
        /// constructor without popis.
        /// </summary>
        public static cdruh nactifromxml(int index, XmlNode zaznam) {
            string popis = "";
            string jmeno = "";
            string soubor = "";
            foreach (XmlNode  uzelstavby  in zaznam)
            switch (uzelstavby.Name)
                    {
                        case "popis": popis = uzelstavby.InnerText.Trim(); break;
                        case "jmeno": jmeno = uzelstavby.InnerText.Trim(); break;
                        case "soubor": soubor = uzelstavby.InnerText.Trim(); break;
                      
                      
                  
                }

            if (popis.Trim().Length == 0) return new cdruh(index, jmeno, soubor);
            else
                return new cdruh(index, jmeno, popis, soubor);
        }

        public Point  polohatextu(string ljmeno,Vector pos) {

            double lx, ly;
  
            // Centres the label under the image at about 3.5 pixels per character. With pos.X 100,
            // Width 40 and a four-letter name: 100 + 20 - 12 - 2 = 106. The top of the label sits
            // at the image's bottom edge.
            lx = (pos.X +  obr.Width/2) - ljmeno.Length * 3 - ljmeno.Length / 2;
            ly = pos.Y +  obr.Height;


      return  new Point( lx, ly);

            
        }

        protected virtual Point kreslitext(DrawingContext dc, string ljmeno, Vector pos,Brush barva) {
            return  kreslitext( dc, ljmeno,  pos, barva,11);
        }
                    
                  


  
         /// <summary>
         /// Returns the point from polohatextu so callers know where the label was placed.
         /// </summary>
         protected   virtual  Point kreslitext(DrawingContext dc, string ljmeno, Vector pos, Brush barva,int lvelikost) {
        FormattedText formattedText = new FormattedText(ljmeno.ToString(),
    System.Globalization.CultureInfo.CurrentCulture,
    FlowDirection.LeftToRight,
    new Typeface("Verdana"),
    lvelikost,
    barva);
        Point loc = polohatextu(ljmeno, pos);

        if ( obr.Width <50)
            dc.DrawText(formattedText, loc);
        else {
          dc.DrawText(formattedText, loc);
        }
        return loc;
    }

        public void kresli(DrawingContext dc, Vector pos) {
          

      

            // Drawn at the bitmap's own size with pos as the top-left corner; obr must already be
            // loaded.
            dc.DrawImage(obr, new Rect((Point)pos, new Size(obr.Width, obr.Height)));
        }

        /// <summary>
        /// Strokes one open corner from apoint[0] through apoint[1] to apoint[2]. No brush is
        /// given, so nothing is filled, and at least three points are needed.
        /// </summary>
        private  void drawroh(DrawingContext dc, Point[] apoint) {


            StreamGeometry geometry = new StreamGeometry();


            using (StreamGeometryContext ctx = geometry.Open()) {
                ctx.BeginFigure(apoint[0], true /* is filled */, false);
                PointCollection points;
                {
                    PointCollection tmp = new PointCollection();
                    tmp.Add(apoint[1]);
                    tmp.Add(apoint[2]);
                    points = tmp;
                }

                ctx.PolyLineTo(points, true /* is stroked */, true /* is smoothed */);
            }

            dc.DrawGeometry(null, caplikace.penwhite, geometry);
        }

        public  void aktualniobjekt(DrawingContext dc, Vector pos) {


            // Each bracket arm is a third of the image size and sits 2 pixels outside its edge.
            // For a 30 by 30 image at (0,0), the top-left bracket runs (-2,10), (-2,-2), (10,-2).
            double lx = obr.Width / 3;
            double ly = obr.Height / 3;
            Point[] apoint;
           
       
              apoint = new Point[] { new Point(-2+pos.X, (pos.Y  +ly)), new Point(-2+pos.X,  -2+pos.Y), new Point(pos.X+lx, -2+pos.Y)};
            drawroh(dc, apoint);
            apoint = new Point[] { new Point(pos.X+2*lx, -2+pos.Y), new Point(2+ (pos.X + lx * 3), (-2+pos.Y) ), new Point(2+(pos.X + lx * 3), (pos.Y+ly)) };
            drawroh(dc, apoint);
            apoint = new Point[] { new Point(-2+pos.X, pos.Y + ly * 2), new Point(-2+pos.X,2+ (pos.Y + ly * 3)), new Point(pos.X+lx, 2+(pos.Y + 3 * ly)) };

            drawroh(dc, apoint);
            apoint = new Point[] { new Point(pos.X+2*lx, 2+(pos.Y + 3 * ly)), new Point(2 + (pos.X + 3 *lx), 2+(pos.Y + 3 * ly)), new Point(2+(pos.X + lx * 3), pos.Y + 2 * ly) };

            drawroh(dc, apoint);

        }
    }
}
