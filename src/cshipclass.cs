/*
 * Describes one class of machine (ship, fighter, space station, tank or infantry). It holds
 * preview images, a tactical-map footprint, left- and right-facing images, sound names, a laser
 * pen and the module count from which the class applies. nactifromxml builds an instance from an
 * XML record; the constructor stores the values and calls OnDeserialization, which loads the
 * facing bitmaps and builds the pen. Those fields are NonSerialized, so that same method has to
 * rebuild them after deserialization. The type predicates group TypStroje values into overlapping
 * categories, and the drawing methods place the class on the tactical map, showing fighters as up
 * to three half-size copies.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using nutilitywpf2D;

namespace server5
{
    /// <summary>
    /// informace o stavbě lodi
    /// </summary>
    [Serializable]
    public class cshipclass : cdruh
    {
        /// <summary>
        /// výška plátna pro náhledové obrázky
        /// </summary>
        public const double COBRNAHLEDHEIGHT = 100;
        /// <summary>
        /// šířka plátna pro náhledové obrázky
        /// </summary>
        public const double COBRNAHLEDWIDTH = 180;

        /// <summary>
        /// velikost na taktické mapě
        /// </summary>
        public Size tactsize;
        /// <summary>
        /// plocha
        /// </summary>
        public double PocetPoli
        {
            get
            {
                // Number of tactical-map cells the unit covers, e.g. 2 by 2 gives 4.
                return tactsize.Width * tactsize.Height;
            }
        }

        /// <summary>
        /// File name of the left-facing image. It stays serialized so that OnDeserialization can
        /// reload the bitmap, which is not serialized.
        /// </summary>
        private string souborobrNS = "";
        /// <summary>
        /// obrázek lodi otočené vlevo
        /// </summary>
        [NonSerialized]
        private BitmapImage obrNS;

        /// <summary>
        /// obrázek lodi otočené vlevo
        /// </summary>
        private BitmapImage ObrNS
        {
            get
            {
                return obrNS;
            }
        }

        /// <summary>
        /// File name of the right-facing image, reloaded into obrSN the same way.
        /// </summary>
        private string souborobrSN = "";
        /// <summary>
        /// obrázek lodi otočené vpravo
        /// </summary>
        [NonSerialized]
        private BitmapImage obrSN;

        /// <summary>
        /// obrázek lodi otočené vpravo
        /// </summary>
        private BitmapImage ObrSN
        {
            get
            {
                return obrSN;
            }
        }

        /// <summary>
        /// obrázek
        /// </summary>
        public BitmapImage Obr
        {
            get
            {
                // obr is inherited from cdruh.
                return obr;
            }
        }

        /// <summary>
        /// typ stroje
        /// </summary>
        public TypStroje typ = TypStroje.Ship;

        /// <summary>
        /// kontrétní typ stroje
        /// </summary>
        public TypStrojeObec Typstrojeobec_get
        {
            get
            {
                // Ship and Fighter fall through to Spaceship; only Tank and Infantry become
                // Ground, and only Spacestation stays separate. cshipdruh matches classes to a
                // design by comparing this value.
                TypStrojeObec t = TypStrojeObec.Spaceship;
                if (typ == TypStroje.Tank || typ == TypStroje.Infantry) t = TypStrojeObec.Ground;
                if (typ == TypStroje.Spacestation) t = TypStrojeObec.Spacestation;

                return t;
            }
        }

        /// <summary>
        /// pozemní jednotka
        /// </summary>
        public bool Ground
        {
            get
            {
                if (typ == TypStroje.Tank || typ == TypStroje.Infantry) return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// loď
        /// </summary>
        public bool Ship
        {
            get
            {
                if (typ == TypStroje.Ship) return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// kosmický bojovník
        /// </summary>
        public bool Fighter
        {
            get
            {
                if (typ == TypStroje.Fighter) return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// kosmická jednotka
        /// </summary>
        public bool Spaceship
        {
            get
            {
                // Fighter counts here and also in GroundFighter and ShipFighter, so these
                // predicates overlap and do not split the types into disjoint groups.
                if (typ == TypStroje.Ship || typ == TypStroje.Fighter || typ == TypStroje.Spacestation) return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Kosmická stanice
        /// </summary>
        public bool Spacestation
        {
            get
            {
                if (typ == TypStroje.Spacestation) return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// suchozemský nebo vzdušný bojovník
        /// </summary>
        public bool GroundFighter
        {
            get
            {
                if (typ == TypStroje.Tank || typ == TypStroje.Infantry || typ == TypStroje.Fighter) return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// lodní nebo kosmický bojovník
        /// </summary>
        public bool ShipFighter
        {
            get
            {
                if (typ == TypStroje.Ship || typ == TypStroje.Fighter) return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// pero čáry laseru
        /// </summary>
        [NonSerialized]
        public System.Windows.Media.Pen penlaser;

        /// <summary>
        /// maximální počet modulů
        /// </summary>
        private int maxvelikost;

        /// <summary>
        /// téma typu lodi
        /// </summary>
        private string specializace;

        /// <summary>
        /// zvuk pohybu lodi
        /// </summary>
        private string soundmove;

        /// <summary>
        /// zvuk výstřelu
        /// </summary>
        private string soundshot;

        /// <summary>
        /// informace o stavbě lodi
        /// </summary>
        /// <param name="index"></param>
        /// <param name="jmeno"></param>
        /// <param name="popis"></param>
        /// <param name="file"></param>
        /// <param name="filenahled"></param>
        /// <param name="maxvelikost"></param>
        /// <param name="specializace"></param>
        /// <param name="soundmove"></param>
        /// <param name="soundshot"></param>
        /// <param name="typ"></param>
        /// <param name="tactsize"></param>
        /// <param name="souborobrNS"></param>
        /// <param name="souborobrSN"></param>
        public cshipclass(int index, string jmeno, string popis, string file, string filenahled, int maxvelikost, string specializace, string soundmove, string soundshot, TypStroje typ, Size tactsize, string souborobrNS, string souborobrSN)
            : base(index, jmeno, popis, file, filenahled)
        {
            this.maxvelikost = maxvelikost;
            // specializace is trimmed here, so it must not be null; nactifromxml always passes at
            // least an empty string.
            this.specializace = specializace.Trim();
            this.soundmove = soundmove;
            this.soundshot = soundshot;
            this.typ = typ;
            this.tactsize = tactsize;
            this.souborobrNS = souborobrNS;
            this.souborobrSN = souborobrSN;
            // Runs the same setup as after deserialization, so a newly built class has its bitmaps
            // and pen ready.
            OnDeserialization(this);
        }

        /// <summary>
        /// void OnDeserialization(object sender)
        /// </summary>
        /// <param name="sender"></param>
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);

            // The facing images load only when a tactical width was given. nactifromxml defaults
            // the width to 0, so a record without tactx leaves obrNS and obrSN unset.
            if (tactsize.Width > 0)
            {
                obrNS = cutilitywpf2D.nactibitmapimage(souborobrNS);
                obrSN = cutilitywpf2D.nactibitmapimage(souborobrSN);
            }

            // Ships get a 2-unit pen, infantry a 1-unit dash-dot-dot pen with its own brush, and
            // every other type a 1-unit pen with the shared brush.
            SolidColorBrush br = new SolidColorBrush(Color.FromArgb(200, 150, 250, 240));
            if (typ == TypStroje.Ship) penlaser = new Pen(br, 2);
            else if (typ == TypStroje.Infantry)
            {
                SolidColorBrush br2 = new SolidColorBrush(Color.FromArgb(200, 250, 0, 0));
                penlaser = new Pen(br2, 1);
                penlaser.DashStyle = DashStyles.DashDotDot;
            }
            else penlaser = new Pen(br, 1);
        }

        /// <summary>
        /// načte informace o stavbě lodi
        /// </summary>
        /// <param name="index"></param>
        /// <param name="zaznam"></param>
        /// <returns></returns>
        public static cshipclass nactifromxml(int index, XmlNode zaznam)
        {
            string specializace = String.Empty;
            // Without a velikost element the limit stays 0, so testshipclass accepts the class for
            // any module count except when it is the colony ship.
            int maxvelikost = 0;
            string jmeno = String.Empty;
            string soubor = String.Empty;
            string filenahled = string.Empty;
            string popis = string.Empty;
            string soundmove = string.Empty;
            string soundshot = string.Empty;
            // These defaults hold for any element missing from the record: type Ship, size 0 by 1
            // and empty strings.
            TypStroje typ = TypStroje.Ship;
            Size ts = new Size(0, 1);
            string souborobrNS = string.Empty;
            string souborobrSN = string.Empty;

            // Child elements are matched by name. Unknown names are ignored, and a repeated name
            // overwrites the earlier value.
            foreach (XmlNode xx in zaznam)
            {
                switch (xx.Name)
                {
                    case "specializace": specializace = xx.InnerText.Trim(); break;
                    // velikost is the module count from which testshipclass accepts this class;
                    // Convert.ToInt32 throws on text that is not a number.
                    case "velikost": maxvelikost = Convert.ToInt32(xx.InnerText); break;
                    case "jmeno": jmeno = xx.InnerText.Trim(); break;
                    case "soubor": soubor = xx.InnerText.Trim(); break;
                    case "soubor_nahled": filenahled = xx.InnerText.Trim(); break;
                    case "popis": popis = xx.InnerText.Trim(); break;
                    case "sound_move": soundmove = xx.InnerText.Trim(); break;
                    case "sound_shot": soundshot = xx.InnerText.Trim(); break;
                    case "typ":
                        {
                            // Only these four exact words change the type; any other text,
                            // including Ship, keeps the default Ship.
                            if (xx.InnerText.Trim() == "Tank") typ = TypStroje.Tank;
                            if (xx.InnerText.Trim() == "Infantry") typ = TypStroje.Infantry;
                            if (xx.InnerText.Trim() == "Fighter") typ = TypStroje.Fighter;
                            if (xx.InnerText.Trim() == "Spacestation") typ = TypStroje.Spacestation;
                        }
                        ; break;
                    case "soubor_obrNS": souborobrNS = xx.InnerText.Trim(); break;
                    case "soubor_obrSN": souborobrSN = xx.InnerText.Trim(); break;
                    // tactx and tacty are whole cells, stored in the Size as doubles.
                    case "tactx": ts.Width = Convert.ToInt32(xx.InnerText.Trim()); break;
                    case "tacty": ts.Height = Convert.ToInt32(xx.InnerText.Trim()); break;
                }
            }

            // With no main or preview file given, the right- and left-facing image files are used
            // in their place.
            if (soubor.Trim().Length == 0) soubor = souborobrSN;
            if (filenahled.Trim().Length == 0) filenahled = souborobrNS;
            return new cshipclass(index, jmeno, popis, soubor, filenahled, maxvelikost, specializace, soundmove, soundshot, typ, ts, souborobrNS, souborobrSN);
        }

        /// <summary>
        /// bool testshipclass(int velikost)
        /// </summary>
        /// <param name="velikost"></param>
        /// <returns></returns>
        public bool testshipclass(int velikost)
        {
            // Returns true when velikost, a module count in cshipdruh, reaches maxvelikost, but
            // never for the colony ship class. cshipdruh.prepocitej walks the class list in order
            // and stops at the first class of its category that fails, so reaching the colony ship
            // entry also ends that search. For classes with limits 0, 3 and 6 and a count of 4,
            // the limits 0 and 3 pass, 6 fails, and the class with limit 3 is kept.
            if (velikost >= maxvelikost && jmeno != caplikace.CCOLONYSHIP)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// nakreslí obrázek vlevo
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="pos"></param>
        /// <param name="pocetfighters"></param>
        public void kresliobrNS(DrawingContext dc, Vector pos, int pocetfighters)
        {
            double x = pos.X;
            double y = pos.Y;

            // Classes taller than one cell are drawn 40 to the left of pos and 4 above it.
            if (tactsize.Height > 1)
            {
                x -= 40;
                y -= 4;
            }

            // Fighters are drawn at half size as one, two or three copies at fixed offsets. Three
            // or more fighters still show three images, and zero fighters draws nothing.
            if (typ == TypStroje.Fighter)
            {
                if (pocetfighters == 1) dc.DrawImage(ObrNS, new Rect(new Point(x + 20, y + 7), new Size(ObrNS.Width / 2, ObrNS.Height / 2)));
                if (pocetfighters == 2)
                {
                    dc.DrawImage(ObrNS, new Rect(new Point(x + 18, y + 4), new Size(ObrNS.Width / 2, ObrNS.Height / 2)));
                    dc.DrawImage(ObrNS, new Rect(new Point(x + 24, y + 17), new Size(ObrNS.Width / 2, ObrNS.Height / 2)));
                }
                if (pocetfighters >= 3)
                {
                    dc.DrawImage(ObrNS, new Rect(new Point(x + 25, y), new Size(ObrNS.Width / 2, ObrNS.Height / 2)));
                    dc.DrawImage(ObrNS, new Rect(new Point(x + 32, y + 12), new Size(ObrNS.Width / 2, ObrNS.Height / 2)));
                    dc.DrawImage(ObrNS, new Rect(new Point(x + 7, y + 14), new Size(ObrNS.Width / 2, ObrNS.Height / 2)));
                }
            }
            else
                dc.DrawImage(ObrNS, new Rect(new Point(x, y), new Size(ObrNS.Width, ObrNS.Height)));
        }

        /// <summary>
        /// nakreslí obrázek vpravo
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="pos"></param>
        /// <param name="pocetfighters"></param>
        public void kresliobrSN(DrawingContext dc, Vector pos, int pocetfighters)
        {
            // pus shifts images that are not fighters. Width 2 with a height other than 2 moves
            // them by +20, +7; width 2 and height 2 by -20, -7; any other size leaves them at pos.
            int pus = 0;
            if (tactsize.Width == 2) pus = 1;
            if ((tactsize.Width == 2) && (tactsize.Height == 2)) pus = -1;

            // Same fighter layout as kresliobrNS, without the shift for tall classes.
            if (typ == TypStroje.Fighter)
            {
                if (pocetfighters == 1) dc.DrawImage(ObrSN, new Rect(new Point(pos.X + 20, pos.Y + 7), new Size(ObrSN.Width / 2, ObrSN.Height / 2)));
                if (pocetfighters == 2)
                {
                    dc.DrawImage(ObrSN, new Rect(new Point(pos.X + 18, pos.Y + 4), new Size(ObrSN.Width / 2, ObrSN.Height / 2)));
                    dc.DrawImage(ObrSN, new Rect(new Point(pos.X + 24, pos.Y + 17), new Size(ObrSN.Width / 2, ObrSN.Height / 2)));
                }
                if (pocetfighters >= 3)
                {
                    dc.DrawImage(ObrSN, new Rect(new Point(pos.X + 25, pos.Y), new Size(ObrSN.Width / 2, ObrSN.Height / 2)));
                    dc.DrawImage(ObrSN, new Rect(new Point(pos.X + 32, pos.Y + 12), new Size(ObrSN.Width / 2, ObrSN.Height / 2)));
                    dc.DrawImage(ObrSN, new Rect(new Point(pos.X + 7, pos.Y + 14), new Size(ObrSN.Width / 2, ObrSN.Height / 2)));
                }
            }
            else
                dc.DrawImage(ObrSN, new Rect(new Point(pos.X + pus * 20, pos.Y + pus * 7), new Size(ObrSN.Width, ObrSN.Height)));
        }

        /// <summary>
        /// nakreslí číslo v bodě a
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="pos"></param>
        /// <param name="lpocet"></param>
        /// <param name="human"></param>
        public void kreslicisloNSN(DrawingContext dc, Vector pos, int lpocet, bool human)
        {
            Point a;

            // For human the 18-unit box sits 8 above pos. Otherwise it is placed from the tactical
            // width: width 1 gives pos.X + 22 + 40 = pos.X + 62 and pos.Y + 20 - 18 = pos.Y + 2.
            if (human)
                a = new Point(pos.X, pos.Y + 10 - 18);
            else a = new Point(pos.X + 40 - 18 + tactsize.Width * 80 / 2, pos.Y + tactsize.Width * 40 / 2 - 18);

            dc.DrawRectangle(caplikace.brushnavyalpha, null, new Rect(a, new Size(18, 18)));
            cutilitywpf2D.kreslitext(dc, a.X + 3, a.Y + 2, lpocet.ToString(), 12, Brushes.White);
        }

        /// <summary>
        /// void prehrajzvukmove()
        /// </summary>
        public void prehrajzvukmove()
        {
        }

        /// <summary>
        /// void prehrajzvukshot(int pocetopak)
        /// </summary>
        /// <param name="pocetopak"></param>
        public void prehrajzvukshot(int pocetopak)
        {
            // Plays the shot sound once per shot; zero or a negative count plays nothing.
            for (int i = 0; i < pocetopak; i++)
            {
                caplikace.zvuk(soundshot);
            }
        }
    }
}
