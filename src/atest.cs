/*
 * Defines catalog kinds (stars, planets, terrain tiles, buildings, resource kinds, modules) and a
 * per-station resource stock, and draws them with WPF. Each kind has a static nactifromxml that
 * reads the child elements of one XML record by name, converts numbers and passes everything to a
 * constructor. The classes are serializable: brushes, colors and bitmaps marked NonSerialized are
 * rebuilt in OnDeserialization overrides, and the star, building and resource-kind constructors
 * call that override themselves, so a freshly built object and a deserialized one end up in the
 * same state. Resource kinds must already be registered in caplikace.asurovinadruh before
 * buildings or stocks that name them are created, because both look them up by name there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;


namespace server5
    {
    /// <summary>
    /// Star kind whose luminosity value sets the radii of two translucent rings drawn around the
    /// star image and the inclusive distance range tested by zonazivota.
    /// </summary>
    [Serializable]
    public class cdruhstar : cdruh
        {
        /// <summary>
        /// Spectral letter; only K, M, G, F and B get a ring brush in OnDeserialization.
        /// </summary>
        public String spektrum;
        /// <summary>
        /// Luminosity, multiplied by CSVITIVOSTBASE (100) to get the outer radius; for example 3
        /// gives 300 and the inner bound gives 150.
        /// </summary>
        int svitivost;
        double Zonazivota_max { get { return ((double)svitivost * CSVITIVOSTBASE); } }
        double Zonazivota_min { get { return ((double)svitivost * CSVITIVOSTBASE) / 2; } }
        /// <summary>
        /// Outer ring radii, set once in the constructor: the X radius equals Zonazivota_max and
        /// the Y radius is 45 % of it, so luminosity 3 gives 300 by 135.
        /// </summary>
        double svitivosta;
        double svitivostb;
        //fixní hodnota
        double zonazivotamina;
        /// <summary>
        /// Inner ring radii follow the same 45 % rule on half the outer size: luminosity 3 gives
        /// 150 by 67.5. Together with the outer ring they mark the band that zonazivota accepts.
        /// </summary>
        double zonazivotaminb;
        /// <summary>
        /// Brushes are not serialized, so this one is rebuilt from spektrum after deserialization
        /// and in the constructor.
        /// </summary>
        [NonSerialized]
        SolidColorBrush brushlight;
        const int CSVITIVOSTBASE = 100;
        /// <summary>
        /// The radii are computed from the stored luminosity before the brush is built. The caching
        /// hint is applied only when the spectral letter produced a brush.
        /// </summary>
        public cdruhstar(int index, String jmeno, String popis, String spektrum, int svitivost, String file, String soubornahled, String soubormlhovina)
            : base(index, jmeno, popis, file, soubornahled)
            {
            this.spektrum = spektrum;
            this.svitivost = svitivost;
            svitivosta = Zonazivota_max;
            svitivostb = Zonazivota_max * 0.45;
            //fixní hodnota
            zonazivotamina = Zonazivota_min;
            zonazivotaminb = Zonazivota_min * 0.45;
            // The constructor calls the deserialization hook directly so that a new star gets its
            // brush through the same code path as a deserialized one.
            OnDeserialization(this);
            if (brushlight != null)
                RenderOptions.SetCachingHint(brushlight, System.Windows.Media.CachingHint.Cache);
            }
        /// <summary>
        /// Rebuilds the ring brush after the base class has restored its own state.
        /// </summary>
        public override void OnDeserialization(object sender)
            {
            base.OnDeserialization(sender);
            // The letters are tested one by one with no else branches. A letter that matches none
            // of them leaves brushlight null, and the rings are then drawn with no fill. The alpha
            // is low (14, or 21 for M), so the rings only tint what lies beneath them.
            if (spektrum == "K")
                brushlight = new SolidColorBrush(Color.FromArgb(14, 200, 70, 70));
            if (spektrum == "M")
                brushlight = new SolidColorBrush(Color.FromArgb(21, 200, 0, 0));
            if (spektrum == "G")
                brushlight = new SolidColorBrush(Color.FromArgb(14, 200, 200, 0));
            if (spektrum == "F")
                brushlight = new SolidColorBrush(Color.FromArgb(14, 200, 200, 200));
            if (spektrum == "B")
                brushlight = new SolidColorBrush(Color.FromArgb(14, 70, 70, 200));
            }
        /// <summary>
        /// Builds a star from one XML record. Elements are matched by name; unknown names are
        /// skipped, and when a name repeats, the last value wins.
        /// </summary>
        public static cdruhstar nactifromxml(int index, System.Xml.XmlNode zaznam)
            {
            String spektrum = "";
            // A record without a svitivost element gets luminosity 1, which means rings of 100 by
            // 45 and 50 by 22.5 and a range of 50 to 100.
            int svitivost = 1;
            String jmeno = "";
            String popis = "";
            String file = "";
            String soubornahled = "";
            String soubormlhovina = "";
            foreach (System.Xml.XmlNode l2 in zaznam)
                switch (l2.Name)
                    {
                    case "spektrum":
                        spektrum = l2.InnerText.Trim();
                        break;
                    case "svitivost":
                        // Convert.ToInt32 throws on text that is not an integer, so a malformed
                        // value aborts loading of this record.
                        svitivost = Convert.ToInt32(l2.InnerText);
                        break;
                    case "jmeno":
                        jmeno = l2.InnerText.Trim();
                        break;
                    case "popis":
                        popis = l2.InnerText.Trim();
                        break;
                    case "soubor":
                        file = l2.InnerText.Trim();
                        break;
                    case "soubor_nahled":
                        soubornahled = l2.InnerText.Trim();
                        break;
                    default:
                        break;
                    }
            return new cdruhstar(index, jmeno, popis, spektrum, svitivost, file, soubornahled, soubormlhovina);
            }
        /// <summary>
        /// Inclusive range test against the derived bounds. With luminosity 3 the bounds are 150
        /// and 300: 150 and 300 return true, while 149 and 301 return false.
        /// </summary>
        public bool zonazivota(int vzdalenost)
            {
            if ((vzdalenost >= Zonazivota_min) && (vzdalenost <= Zonazivota_max))
                return true;
            else
                return false;
            }
        /// <summary>
        /// Draws the star through the base class, then the two rings, then the label in light
        /// green, and returns the point that kreslitext gives back.
        /// </summary>
        public Point kresli(DrawingContext dc, String ljmeno, Vector pos)
            {
            base.kresli(dc, pos);
            //části zóny života
            dc.DrawEllipse(brushlight, null, new Point(pos.X + obr.Width / 2, pos.Y + obr.Height / 2), svitivosta, svitivostb);
            dc.DrawEllipse(brushlight, null, new Point(pos.X + obr.Width / 2, pos.Y + obr.Height / 2), zonazivotamina, zonazivotaminb);
            return kreslitext(dc, ljmeno, pos, Brushes.LightGreen);
            }
        //kreslení jen samotné hvězdy pro panel v top pravém rohu
        public void kresliradarpanel(DrawingContext dc, double x, double y)
            {
            // Draws a tiny marker whose size follows the width of the star image. A width up to
            // 120 gives a 3-pixel square, up to 150 gives 4 pixels, and anything wider gives 8
            // pixels.
            if (this.obr.Width <= 120)
                dc.DrawImage(obr, new Rect(x, y, 3, 3));
            else
                if (this.obr.Width <= 150)
                dc.DrawImage(obr, new Rect(x, y, 4, 4));
            else
                dc.DrawImage(obr, new Rect(x, y, 8, 8));
            }
        }
    /// <summary>
    /// Common base for kinds drawn as an image with a name label, optionally turned upside down and
    /// coloured by the owning player.
    /// </summary>
    [Serializable]
    public class cdruhfleetplanet : cdruh
        {
        public cdruhfleetplanet(int index, String jmeno, String popis, String file)
            : base(index, jmeno, popis, file)
            {
            }
        public cdruhfleetplanet(int index, String jmeno, String popis, String soubor, String soubornahled)
            : base(index, jmeno, popis, soubor, soubornahled)
            {
            }
        /// <summary>
        /// Sets the image's Rotation to 0 or 180 from rotx, then draws it at pos at its own pixel
        /// size.
        /// </summary>
        protected void kresli(DrawingContext dc, Vector pos, bool rotx)
            {
            if (!rotx)
                {
                obr.Rotation = Rotation.Rotate0;
                dc.DrawImage(obr, new Rect((Point)pos, new Size(this.obr.Width, this.obr.Height)));
                }
            else
                {
                obr.Rotation = Rotation.Rotate180;
                dc.DrawImage(obr, new Rect((Point)pos, new Size(this.obr.Width, this.obr.Height)));
                }
            }
        /// <summary>
        /// Draws the image and then the label. With no player the label is light green; otherwise
        /// it uses the player's civilization colour.
        /// </summary>
        public virtual Point kresli(DrawingContext dc, chrac hrac, String ljmeno, Vector pos, bool rotx)
            {
            this.kresli(dc, pos, rotx);
            if (hrac == null)
                return kreslitext(dc, ljmeno, pos, Brushes.LightGreen);
            else
                return kreslitext(dc, ljmeno, pos, hrac.Civilizace_barva_get);
            }
        }
    /// <summary>
    /// Planet kind with terraform and resource counts, a texture for the 3D satellite sphere, an
    /// optional sky colour band and an optional lightning effect file.
    /// </summary>
    [Serializable]
    public class cdruhplanet : cdruhfleetplanet
    {
        public int terraform;
        String textura;
        public int surovina_pocet;
        /// <summary>
        /// Sky colour components, stored only when skyA is above zero, since the sky flag depends
        /// on that.
        /// </summary>
        byte skyA;
        byte skyR;
        byte skyG;
        byte skyB;
        /// <summary>
        /// Colours are not serialized; OnDeserialization rebuilds them from the stored bytes.
        /// </summary>
        [NonSerialized]
        Color skykonec;
        [NonSerialized]
        Color skystred;
        String blesk_soubor = "";
        bool sky = false;
        /// <summary>
        /// Each read builds a new cblesk at (370, 300) from the file name. An empty file name
        /// yields null, so callers must handle null.
        /// </summary>
        public cblesk Blesk
            {
            get
                {
                    if (blesk_soubor.Length > 0)
                        return new cblesk(new Vector(370,300), blesk_soubor, 40);
                    else
                        return null;
                }
            }
        /// <summary>
        /// Unlike the star and building constructors, this one fills the sky colours itself and
        /// does not call OnDeserialization.
        /// </summary>
        public cdruhplanet(int index, String jmeno, String popis, int terraform, int surovina_pocet, String file, String textura, byte skyA, byte skyR, byte skyG, byte skyB, String blesk_soubor)
            : base(index, jmeno, popis, file)
            {
            this.textura = textura;
            this.terraform = terraform;
            this.surovina_pocet = surovina_pocet;
            this.blesk_soubor = blesk_soubor;

            // A zero alpha means the planet has no sky. In that case sky stays false and the
            // colour bytes stay 0. Otherwise the end colour is the same RGB with alpha 0 and the
            // middle colour uses skyA.
            if (skyA > 0)
                {
                sky = true;
                this.skyA = skyA;
                this.skyR = skyR;
                this.skyG = skyG;
                this.skyB = skyB;
                skykonec = Color.FromArgb(0, skyR, skyG, skyB);
                skystred = Color.FromArgb(skyA, skyR, skyG, skyB);
                }
            }
        /// <summary>
        /// Rebuilds the two sky colours from the serialized bytes, under the same skyA above zero
        /// rule as the constructor.
        /// </summary>
        public override void OnDeserialization(object sender)
            {
            base.OnDeserialization(sender);
            if (skyA > 0)
                {
                skykonec = Color.FromArgb(0, skyR, skyG, skyB);
                skystred = Color.FromArgb(skyA, skyR, skyG, skyB);
                }
            }
        /// <summary>
        /// Builds a planet from one XML record. Convert.ToByte throws on sky values outside 0 to
        /// 255, and Convert.ToInt32 throws on non-integer text.
        /// </summary>
        public static cdruhplanet nactifromxml(int index, System.Xml.XmlNode zaznam)
            {
            int terraform = 0;
            int surovina_pocet = 0;
            String jmeno = "";
            String file = "";
            String textura = "";
            byte skyA = 0;
            byte skyR = 0;
            byte skyG = 0;
            byte skyB = 0;
            String blesk = "";
            foreach (System.Xml.XmlNode l2 in zaznam)
                switch (l2.Name)
                    {
                    case "terraform":
                        terraform = Convert.ToInt32(l2.InnerText);
                        break;
                    case "surovina":
                        surovina_pocet = Convert.ToInt32(l2.InnerText);
                        break;
                    case "jmeno":
                        jmeno = l2.InnerText.Trim();
                        break;
                    case "skyA":
                        skyA = Convert.ToByte(l2.InnerText.Trim());
                        break;
                    case "skyR":
                        skyR = Convert.ToByte(l2.InnerText.Trim());
                        break;
                    case "skyG":
                        skyG = Convert.ToByte(l2.InnerText.Trim());
                        break;
                    case "skyB":
                        skyB = Convert.ToByte(l2.InnerText.Trim());
                        break;
                    case "blesk":
                        blesk = l2.InnerText.Trim();
                        break;
                    case "soubor":
                        file = l2.InnerText.Trim();
                        break;
                    case "soubor_textura":
                        textura = l2.InnerText.Trim();
                        break;
                    default:
                        break;
                    }
            // The description is always passed as a single space, because this loader reads no
            // popis element.
            return new cdruhplanet(index, jmeno, " ", terraform, surovina_pocet, file, textura, skyA, skyR, skyG, skyB, blesk);
            }
        //sky panely, atmosphere
        public void kreslisky(DrawingContext dc, double screenwidth)
            {
            // Only planets with a sky draw the band. It is a full-width rectangle from y 250 with
            // height 350, filled by a three-colour gradient that is transparent at both ends and
            // has the skyA alpha colour in the middle.
            if(sky)
            dc.DrawRectangle(nutilitywpf2D.cutilitywpf2D.lingradbrushhorthreecolor(skykonec, skystred, skykonec), null, new Rect(0, 250, screenwidth, 350));
            }
        /// <summary>
        /// Builds a textured sphere for the planet's texture, placed at (-12, -8, 0), and returns
        /// its model.
        /// </summary>
        public GeometryModel3D kresli3Dsatelit(int velikost)
            {
            int rx = 14;
            // The value passed as the mesh's second argument steps down with size. Size 20 or more
            // gives 14, 10 to 19 gives 5, and below 10 gives 3; for size 8 both tests fire and the
            // second one wins.
            if (velikost < 20)
                rx = 5;
            if (velikost < 10)
                rx = 3;
            SphereMeshPlaneta m1 = new SphereMeshPlaneta(textura, rx, new System.Windows.Media.Media3D.Point3D(-12, -8, 0));

            return m1.Modelget;
            }
        }
    /// <summary>
    /// Terrain tile kind with a tile type and an optional resource that renames the tile and swaps
    /// its image.
    /// </summary>
    [Serializable]
    public class cdruhpole : cdruhstavbapredek
        {
        public TypPole typpole;
        /// <summary>
        /// Collapses Water into Ground, so only Space stays distinct. stavbaok compares the exact
        /// typpole instead.
        /// </summary>
        public TypPole TypPoleObecne { get { if (typpole == TypPole.Space)return TypPole.Space; else return TypPole.Ground; } } 
        protected csurovinadruh surovinadruh;
        /// <summary>
        /// The setter overwrites jmeno with a prefixed resource name and replaces obr with the
        /// resource's tile picture, so the value must be non-null and its tile picture loaded.
        /// </summary>
        public csurovinadruh Surovinadruh { get { return surovinadruh; } set { surovinadruh = value; jmeno = "Terrain with resource: " + surovinadruh.jmeno; obr = surovinadruh.pole_obr; } }
        /// <summary>
        /// The space flag maps exactly: 1 gives Space, -1 gives Water, and any other value gives
        /// Ground.
        /// </summary>
        public cdruhpole(int index, String jmeno, String popis, String soubor, String soubornahled, int narocnost, int space)
            : base(index,jmeno, popis, soubor,soubornahled, narocnost)
            {
            typpole = TypPole.Ground;
            if (space == 1)
                typpole = TypPole.Space;
            if (space == -1)
                typpole = TypPole.Water;
            }
        }
    /// <summary>
    /// Building kind: yields per tile, storage, terraform effect, costs and an optional required
    /// resource. It also provides the info panels drawn for it and the placement check.
    /// </summary>
    [Serializable]
    public class cdruhstavba : cdruhpole
        {
        /// <summary>
        /// Number of tiles the building covers. It multiplies food and production and chooses the
        /// draw offset in kresli. The constructor always overwrites this initializer, and the XML
        /// default is 1.
        /// </summary>
        public int pocetpoli = 4;

        public bool lze_obsadit;
        public String podminka;
        int food;
        public int produkce;
        public int kredit;
        int defense;
        public int science;
        public int sklad;
        public int tezba;
        public int happy;
        public int terraform;
        //cache volatelnych dat
        [NonSerialized]
        Image img;
        public int cenacelkem;
        public int cenaprovoz;
        /// <summary>
        /// Totals scale with tile count: food 3 on 4 tiles gives 12.
        /// </summary>
        public int Food_get { get { return pocetpoli * food; } }
        public int Produkce_get { get { return pocetpoli * produkce; } }

        /// <summary>
        /// True only when food, production and storage are all positive.
        /// </summary>
        public bool Centrum { get { if ((food > 0) && (produkce > 0) && (sklad > 0)) return true; else return false; } }
        /// <summary>
        /// Integer division, so storage 250 gives 2 and 99 gives 0.
        /// </summary>
        public int Skladico_get { get { return sklad / 100; } }
        /// <summary>
        /// Hides the base property with a plain accessor, so assigning through a cdruhstavba
        /// reference does not rename the building or change its image.
        /// </summary>
        public csurovinadruh Surovinadruh { get { return surovinadruh; } set { surovinadruh = value; } }

        /// <summary>
        /// Small images are shown doubled: a 32 by 32 image reports 64 by 64, while a 48-high image
        /// keeps its own size.
        /// </summary>
        public Size ObrstavbaSize
            {
            get
                {
                if (obr.Height > 40)
                    return new Size(obr.Width, obr.Height);
                else
                    return new Size(this.obr.Width * 2, this.obr.Height * 2);
                }
            }
        /// <summary>
        /// Cached Image element built in OnDeserialization. It is not serialized.
        /// </summary>
        public Image Img
            {
            get
                {
                return img;
                }
            }
        /// <summary>
        /// Stores the parameters, resolves the resource name, re-derives the tile type from the
        /// sign of space, and finally builds the cached Image.
        /// </summary>
        public cdruhstavba(int index, String jmeno, String popis, String soubor, String filenahled, int lze_obsadit, int narocnost, int food, int produkce, int kredit,
            int defense, int sklad, int tezba, int happy, int terraform, int cenacelkem, int cenaprovoz, int space, int science, String resource, int pocetpoli, String podminka)
            : base(index,jmeno, popis, soubor, filenahled, narocnost, space)
            {
            this.food = food;
            this.produkce = produkce;
            this.kredit = kredit;
            this.defense = defense;
            this.happy = happy;
            this.terraform = terraform;
            this.podminka = podminka;
            if (lze_obsadit > 0)
                this.lze_obsadit = true;
            else
                this.lze_obsadit = false;
            // Resource names are looked up in the global resource catalog. An unknown name shows a
            // message box and leaves surovinadruh null, so the building then requires no resource.
            if (resource.Trim().Length > 0)
                {
                surovinadruh = (csurovinadruh)caplikace.asurovinadruh.najdi(resource);
                if (surovinadruh == null)
                    MessageBox.Show("Surovina nenalezena -" + resource);
                }
            this.sklad = sklad;
            this.tezba = tezba;
            this.cenacelkem = cenacelkem;
            this.cenaprovoz = cenaprovoz;
            this.pocetpoli = pocetpoli;
            // Overrides the base mapping: here any positive value gives Space and any negative
            // value gives Water, so 2 means Space.
            typpole = TypPole.Ground;
            if (space > 0)
                typpole = TypPole.Space;
            if (space < 0)
                typpole = TypPole.Water;
            this.science = science;
            // Builds the cached Image for a new building through the same path that
            // deserialization uses.
            OnDeserialization(this);
            }
        /// <summary>
        /// Wraps obr in a top-left aligned Image element.
        /// </summary>
        public override void OnDeserialization(object sender)
            {
            base.OnDeserialization(sender);
            img = new Image();
            img.HorizontalAlignment = HorizontalAlignment.Left;
            img.VerticalAlignment = VerticalAlignment.Top;
            img.Margin = new Thickness(0, 0, 0, 0);
            img.Source = this.obr;
            // The Image sizing runs opposite to ObrstavbaSize: an image up to 40 high keeps its
            // size, and a taller one is halved, so 80 high becomes 40.
            if (obr.Height <= 40)
                {
                img.Width = this.obr.Width;
                img.Height = this.obr.Height;
                }
            else
                {
                img.Width = obr.Width / 2;
                img.Height = obr.Height / 2;
                }
            img.Stretch = Stretch.UniformToFill;
            }


        /// <summary>
        /// Builds a building from one XML record. Several element names differ from the fields:
        /// potraviny feeds food, obrana feeds defense, and obsadit feeds lze_obsadit.
        /// </summary>
        public static cdruhstavba nactifromxml(int index, System.Xml.XmlNode zaznam)
            {
            String jmeno = "";
            String soubor = "";
            String soubornahled = "";
            String popis = "";
            String resource = "";
            int lzeobsadit = 0;
            int food = 0;
            int produkce = 0;
            int kredit = 0;
            int defense = 0;
            int sklad = 0;
            int tezba = 0;
            int happy = 0;
            int terraform = 0;
            int cenacelkem = 0;
            int cenaprovoz = 0;
            int space = 0;
            int narocnost = 0;
            int science = 0;
            // A record without pocetpoli covers a single tile.
            int pocetpoli=1;
            String podminka = ""; ;
            foreach (System.Xml.XmlNode l2 in zaznam)
                switch (l2.Name)
                    {
                    case "jmeno":
                        jmeno = l2.InnerText.Trim();
                        break;
                    case "soubor":
                        soubor = l2.InnerText.Trim();
                        break;
                    case "soubor_nahled":
                        soubornahled = l2.InnerText.Trim();
                        break;
                    case "obsadit":
                        lzeobsadit = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "popis":
                        popis = l2.InnerText.Trim();
                        break;
                    case "potraviny":
                        food = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "produkce":
                        produkce = Convert.ToInt32(l2.InnerText);
                        break;
                    case "kredit":
                        kredit = Convert.ToInt32(l2.InnerText);
                        break;
                    case "obrana":
                        defense = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "science":
                        science = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "sklad":
                        sklad = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "tezba":
                        tezba = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "happy":
                        happy = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "terraform":
                        terraform = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "space":
                        space = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "narocnost":
                        narocnost = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "cenacelkem":
                        cenacelkem = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "cenaprovoz":
                        cenaprovoz = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "resource":
                        resource = Convert.ToString(l2.InnerText.Trim());
                        break;
                    case "pocetpoli":
                        pocetpoli = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "podminka":
                        podminka = l2.InnerText.Trim();
                        break;
                    default:
                        break;
                    }
            return new cdruhstavba(index, jmeno, popis, soubor, soubornahled, lzeobsadit, narocnost, food, produkce, kredit, defense, sklad, tezba, happy, terraform, cenacelkem, cenaprovoz, space, science, resource, pocetpoli, podminka);
            }
        /// <summary>
        /// A one-tile building is drawn at the tile position, and a four-tile one 40 pixels further
        /// left. Any other tile count draws nothing.
        /// </summary>
        public void kresli(DrawingContext dc, cpole p)
            {
            if (pocetpoli == 1)
                this.kresli(dc, p.pos);
            if (pocetpoli == 4)
                this.kresli(dc, new Vector(p.pos.X-40, p.pos.Y));
            }
        //kresli všude, posouvá se jen y
        public void kresli_info(DrawingContext dc, int lx, int ly, BitmapImage sur, int lturns, int complete, int foodbonus)
            {
            // Detailed panel. The image is placed at x lx-170, y 30 and uses ObrstavbaSize. Each
            // following row moves ly down: 31 for food and production, whose footnote sits at
            // ly+22, and 26 for the others.
            dc.DrawImage(Obr, new Rect(lx - 170, 30, this.ObrstavbaSize.Width, this.ObrstavbaSize.Height));
            // While construction is between 1 and 99 percent, a translucent blue rectangle covers
            // the top part of the image. Its height is H minus complete times H over 100, so with
            // H 64 and 25 percent the top 48 pixels are covered.
            if ((complete > 0) && (complete < 100))
                {
                dc.DrawRectangle(new SolidColorBrush(Color.FromArgb(100, 10, 70, 140)), null, new Rect(lx-170, 30, this.ObrstavbaSize.Width, this.ObrstavbaSize.Height-complete*this.ObrstavbaSize.Height/100));
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx - 100, 70, complete + " %", 14, caplikace.brushsvetlemodra);
                }
            //pas s parametrem použitého modulu
            if (this.Food_get > 0)
                {
                // Shown food adds foodbonus per tile: food 3, 4 tiles and bonus 1 give 12 plus 4,
                // which is 16.
                kresliresource(dc, this.Food_get+pocetpoli*foodbonus, caplikace.obrfood, lx, ly);
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx, ly + 22, "*Include bonuses(envirnoment,road connect)", 8, Brushes.White);
                ly = ly + 26 + 5;
                }
            if (this.Produkce_get > 0)
                {
                // Shown production adds one per tile on top of Produkce_get.
                kresliresource(dc, this.Produkce_get+pocetpoli, caplikace.obrprod, lx, ly);
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx, ly + 22, "*Include bonuses(road connect)", 8, Brushes.White);
                ly = ly + 26 + 5;
                }
            if (this.science > 0)
                {
                kresliresource(dc, this.science, caplikace.obrveda, lx, ly);
                ly = ly + 26;
                }
            if (this.kredit > 0)
                {
                kresliresource(dc, this.kredit, caplikace.obrcredit, lx, ly);
                ly = ly + 26;
                }
            if (this.tezba > 0)
                {
                kresliresource(dc, this.tezba, sur, lx, ly);
                ly = ly + 26;
                }
            // The format keeps a literal space between digit groups, so 12345 prints as 12 345.
            if (this.sklad > 0)
                {
                dc.DrawImage(caplikace.obrsklad, new Rect(lx, ly, caplikace.obrsklad.Width, caplikace.obrsklad.Height));
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + caplikace.obrsklad.Width + 5, ly + 2, this.sklad.ToString("### ##0") + " storage units", 12, Brushes.White);
                ly = ly + 26;
                }
            if (this.terraform > 0)
                {
                dc.DrawImage(caplikace.obrterraform, new Rect(lx, ly, caplikace.obrsklad.Width, caplikace.obrsklad.Height));
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + caplikace.obrsklad.Width + 5, ly + 2, this.terraform.ToString("### ##0") + " " + caplikace.CJMENOTERRAFORM + " bonus", 12, Brushes.White);
                ly = ly + 26;
                }
            if (this.terraform < 0)
                {
                dc.DrawImage(caplikace.obrterraformminus, new Rect(lx, ly, caplikace.obrsklad.Width, caplikace.obrsklad.Height));
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + caplikace.obrsklad.Width + 5, ly + 2, this.terraform.ToString("### ##0") + " "+caplikace.CJMENOTERRAFORM+" damage", 12, Brushes.White);
                ly = ly + 26;
                }
            if (this.surovinadruh != null)
                {
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx, ly + 3, "Requires: ", 14, caplikace.brushsvetlemodra);
                this.kresliresource(dc, 1, this.surovinadruh.Obr, lx + 35, ly);
                ly = ly + 26;
                }
            // The completion time goes at a fixed position under the image instead of into the row
            // list.
            if (lturns > 0)
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx - 100, 114, "Complete time : " + lturns.ToString("### ##0") + " turns", 14, caplikace.brushsvetlemodra);
            ly = ly + 26;
            }
        //parametr, požadovaný v polích centra na jednotku
        public void kresli_info(DrawingContext dc, int lx, double ly)
            {
            // Compact panel. Rows start at lx plus half the displayed image width, and each one
            // present moves ly down by 26, or by 31 for the food row.
            double lxp = this.ObrstavbaSize.Width / 2;
            double lypodtext = ly;
            // For food, only a small caption is drawn here, and the row still takes 31 pixels.
            if (this.Food_get > 0)
                {
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + 100, ly, " "+caplikace.CJMENOTERRAFORM+" bonus", 8, Brushes.White);
                ly = ly + 26 + 5;
                }
            if (this.Produkce_get > 0)
                {
                kresliresource(dc, this.Produkce_get, caplikace.obrprod, lx + lxp + 0, ly);
                ly = ly + 26;
                }

            if (this.science > 0)
                {
                kresliresource(dc, this.science, caplikace.obrveda, lx + lxp + 0, ly);
                ly = ly + 26;
                }
            if (this.kredit > 0)
                {
                kresliresource(dc, this.kredit, caplikace.obrcredit, lx + lxp + 0, ly);
                ly = ly + 26;
                }
            // Extraction draws nothing here but still reserves a row, so the rows below keep the
            // same spacing as in the detailed panel.
            if(this.tezba>0)
                {
                ly = ly + 26;
                }
            if (this.sklad > 0)
                {
                dc.DrawImage(caplikace.obrsklad, new Rect(lx + lxp + 0, ly, caplikace.obrsklad.Width, caplikace.obrsklad.Height));
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + lxp + caplikace.obrsklad.Width + 0 + 5, ly + 2, this.sklad.ToString("### ##0") + " storage units", 10, Brushes.White);
                ly = ly + 26;
                }
            if (this.surovinadruh != null)
                {
                kresliresource(dc, 1, this.surovinadruh.Obr, lx + lxp, ly);
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + lxp + 35, ly + 4, "Requires: " + this.surovinadruh.jmeno, 10, caplikace.brushsvetlemodra);
                ly = ly + 26;
                }

            if (this.terraform > 0)
                {
                dc.DrawImage(caplikace.obrterraform, new Rect(lx + lxp + 2, ly, caplikace.obrsklad.Width, caplikace.obrsklad.Height));
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + lxp + caplikace.obrsklad.Width + 0, ly + 2, this.terraform.ToString("### ##0") +" "+caplikace.CJMENOTERRAFORM+" bonus", 10, Brushes.White);
                ly = ly + 26;
                }
            if (this.terraform < 0)
                {
                dc.DrawImage(caplikace.obrterraformminus, new Rect(lx + lxp - 3, ly - 2, caplikace.obrsklad.Width, caplikace.obrsklad.Height));
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + lxp + caplikace.obrsklad.Width, ly, this.terraform.ToString("### ##0") + " " + caplikace.CJMENOTERRAFORM + " damage", 10, Brushes.White);
                ly = ly + 26;
                }
            // The maintenance strip is placed relative to the starting ly, 41 and 50 pixels down,
            // so it does not move with the rows above.
            if (this.cenaprovoz > 0)
                {
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, lx + 5, lypodtext + 41, "Maintenance", 10, Brushes.Gray);
                nutilitywpf2D.cpanelpas.kreslipas(lx + 5, lypodtext + 50, 100, dc, caplikace.obrcredit, this.cenaprovoz, 10);
                }
            ly = ly + 26;
            }
        /// <summary>
        /// Draws a resource strip only for positive counts. Values under 10 use a 100-wide strip
        /// with final argument 10; larger values use a 160-wide strip with 30.
        /// </summary>
        void kresliresource(DrawingContext dc, int druhpocet, BitmapImage obrres, double lx, double ly)
            {
            if (druhpocet > 0)
                {
                if (druhpocet < 10)
                    nutilitywpf2D.cpanelpas.kreslipasscislem(lx, ly, 100, dc, obrres, druhpocet, 10);
                else
                    {
                    nutilitywpf2D.cpanelpas.kreslipasscislem(lx, ly, 160, dc, obrres, druhpocet, 30);
                    }
                }
            }
        /// <summary>
        /// false-nelze, true-lze postavit
        /// </summary>
        public bool stavbaok(cpole pole, cplanet p)
            {
            bool res = false;

            // The building's tile type must equal the tile's exact type, so Water does not match
            // Ground. An extracting building also needs a resource on that tile.
            if (this.typpole == pole.druh.typpole)
                
                {
                if (this.tezba == 0)
                    res = true;
                else
                    if(pole.druh.Surovinadruh!=null)
                    res = true;
                }
            return res;
        }
        }
    /// <summary>
    /// Resource kind: short code, bonus settings, and extra bitmaps for a greyscale icon and a tile
    /// picture.
    /// </summary>
    [Serializable]
    public class csurovinadruh:cdruh
        {
        public String zkratka;
        String filebw = "";
        String file_pole = "";
        public int bonus;
        String bonus_druh;
        /// <summary>
        /// The bitmaps are not serialized; OnDeserialization reloads them from the stored file
        /// names.
        /// </summary>
        [NonSerialized]
        public BitmapImage obrbw;
        [NonSerialized]
        public BitmapImage pole_obr;
        public csurovinadruh(int index, String jmeno, String zkratka, String popis, String soubor, String filebw, String file_pole, String bonus_druh, int bonus)
            : base(index, jmeno, popis, soubor)
            {
            this.zkratka = zkratka;
            this.file_pole = file_pole;
            this.filebw = filebw;
            this.bonus_druh = bonus_druh;
            this.bonus = bonus;
            // Loads the bitmaps for a new object through the same path that deserialization uses.
            OnDeserialization(this);
            }
        public override void OnDeserialization(object sender)
            {
            base.OnDeserialization(sender);
            // Each bitmap is loaded only when its file name is non-empty; otherwise that field
            // stays null.
            if (file_pole.Length > 0)
                {
                pole_obr = nutilitywpf2D.cutilitywpf2D.nactibitmapimage(file_pole.Trim());
                }
            if (filebw.Length > 0)
                obrbw = nutilitywpf2D.cutilitywpf2D.nactibitmapimage(filebw.Trim());
            }

        /// <summary>
        /// Builds a resource kind from one XML record. The bonus defaults to 1 when absent.
        /// </summary>
        public static csurovinadruh nactifromxml(int index, System.Xml.XmlNode zaznam)
            {
            String jmeno = "";
            String filebw = "";
            String file_pole = "";
            String popis = "";
            String soubor = "";
            String zkratka = "";
            String bonus_druh = "";
            int bonus = 1;
            foreach (System.Xml.XmlNode l2 in zaznam)
                switch (l2.Name)
                    {
                    case "bonus_druh":
                        bonus_druh = l2.InnerText.Trim();
                        break;
                    case "bonus":
                        bonus = Convert.ToInt32(l2.InnerText);
                        break;
                    case "jmeno":
                        jmeno = l2.InnerText.Trim();
                        break;
                    case "zkratka":
                        zkratka = l2.InnerText.Trim();
                        break;
                    case "popis":
                        popis = l2.InnerText.Trim();
                        break;
                    case "soubor":
                        soubor = l2.InnerText.Trim();
                        break;
                    case "souborbw":
                        filebw = l2.InnerText.Trim();
                        break;
                    case "soubor_pole":
                        file_pole = l2.InnerText.Trim();
                        break;
                    default:
                        break;
                    }
            return new csurovinadruh(index, jmeno, zkratka, popis, soubor, filebw, file_pole, bonus_druh, bonus);
            }
        }
    /// <summary>
    /// Stock of one resource at a planet or station: the current amount plus a per-turn balance
    /// that tah applies, capped by storage capacity.
    /// </summary>
    [Serializable]
    public class csurovina : cbase
        {
        public csurovinadruh surovinadruh;
        private cfleetplanet planetaspacestation;
        private int pocet;

        int balance;
        public int tezba = 0;
        public int spotreba = 0;
        public int exportlimit = 0;
        public String Zkratka { get { return surovinadruh.zkratka; } }
        public String Popis { get { return surovinadruh.popis; } }
        /// <summary>
        /// Negative assignments are clamped to 0, so the stock never goes below zero through this
        /// property.
        /// </summary>
        public int Pocet { get { return pocet; } set { if (value < 0) pocet = 0; else pocet = value; } }
        public SolidColorBrush ForegroungPocetBrush { get { if (pocet > 0) return Brushes.Lime; else return Brushes.Red; } }
        /// <summary>
        /// Projected stock after one turn, without the capacity cap or the zero clamp that tah
        /// applies.
        /// </summary>
        public int Zasoba_balance { get { return pocet + balance; } }
        /// <summary>
        /// Shows positive balances with a plus sign, so 2 gives +2, -3 gives -3 and 0 gives 0.
        /// </summary>
        public String Balance_get { get { if (balance == 0) return "0"; else if (balance < 0) return balance.ToString(); else return "+" + balance.ToString(); } }
        public csurovina(int index, String jmeno, cfleetplanet planetaspacestation)
            : base(index, jmeno)
            {
            this.planetaspacestation = planetaspacestation;
            // The kind is found by this stock's name. Zkratka and Popis read through it, so they
            // need the lookup to have succeeded.
            surovinadruh = (csurovinadruh)caplikace.asurovinadruh.najdi(jmeno);
            this.pocet = 0;
            balance = 0;
            }
        /// <summary>
        /// The balance is the plain sum of the two values, so consumption lowers it only when it is
        /// passed as a negative number: 5 and -3 give +2.
        /// </summary>
        public void prepocitej(int tezba, int spotreba)
            {
            this.tezba = tezba;
            this.spotreba = spotreba;
            balance = tezba + spotreba;
            }
        /// <summary>
        /// Applies the balance and returns the capacity still free. Stock 50, balance 20 and
        /// capacity 100 give a stock of 70 and return 30. Stock 80 and balance 30 reach 110, which
        /// is capped to 100 and returns 0, so the surplus is dropped. Stock 5 and balance -10 clamp
        /// to 0 and return 100.
        /// </summary>
        public int tah(int kapacita)
            {
            int res;
            if ((this.balance + this.pocet) < kapacita)
                {
                this.Pocet = this.pocet + this.balance;
                res = kapacita - this.Pocet;
                }
            else
                {
                this.Pocet = kapacita;
                res = 0;
                }
            return res;
            }
        }
    /// <summary>
    /// Module kind whose description shows the bonus for a given level.
    /// </summary>
    [Serializable]
    public class cmoduldruh : cdruh
        {
        int bonus;
        public bool levely;
        public int cenacelkem;
        public int cenaprovoz;
        public cmoduldruh(int index, String jmeno, String popis, String file, int bonus, int levely, int cenacelkem, int cenaprovoz) 
            : base(index,jmeno, popis, file)
            {
            this.bonus = bonus;
            // Only the exact value 1 enables levels, and the XML default is 1.
            if (levely == 1)
                this.levely = true;
            else
                this.levely = false;
            this.cenacelkem = cenacelkem;
            this.cenaprovoz = cenaprovoz;
            }
        /// <summary>
        /// Builds a module from one XML record. The description comes from the bonus_popis element.
        /// </summary>
        public static cmoduldruh nactifromxml(int index, System.Xml.XmlNode zaznam)
            {
            String popis = "";
            int bonus = 1;
            String jmeno = "";
            String soubor = "";
            int cenacelkem = 0;
            int cenaprovoz = 0;
            int levely = 1;
            foreach (System.Xml.XmlNode l2 in zaznam)
                switch (l2.Name)
                    {
                    case "bonus_popis":
                       popis = l2.InnerText.Trim();
                        break;
                    case "bonus":
                        bonus = Convert.ToInt32(l2.InnerText);
                        break;
                    case "levely":
                        levely = Convert.ToInt32(l2.InnerText);
                        break;
                    case "jmeno":
                        jmeno = l2.InnerText.Trim();
                        break;
                    case "soubor":
                        soubor = l2.InnerText.Trim();
                        break;
                    case "cenacelkem":
                        cenacelkem = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    case "cenaprovoz":
                        cenaprovoz = Convert.ToInt32(l2.InnerText.Trim());
                        break;
                    default:
                        break;
                    }
            return new cmoduldruh(index, jmeno, popis, soubor, bonus, levely, cenacelkem, cenaprovoz);
            }
        /// <summary>
        /// Adds the kind's bonus to the level: level 2 with bonus 1 gives 3.
        /// </summary>
        public int bonuscalc(int lvl)
            {
            return lvl + bonus;
            }
        /// <summary>
        /// Appends " : value" only when the computed bonus is zero or more. Bonus -5 at level 2
        /// gives -3, so only the plain description is returned.
        /// </summary>
        public string popismodulu(int lvl)
            {
            string plusmin;
            if (bonuscalc(lvl) >= 0)
                plusmin = " : " + bonuscalc(lvl).ToString();
            else
                plusmin = "";
            return popis + plusmin;
            }
        }
    }
