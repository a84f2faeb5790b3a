/*
 * Models one planet or moon of the star map: where it sits, who owns it, its surface buildings,
 * its population, its food stock and the unit it is building, along with drawing it on the map and
 * on its own surface window. Almost every yield (food, production, credit, science, storage,
 * terraforming) is asked from the surface map terenmapa, with colonysize passed in or pushed to it
 * through Colonysize_set. Once per turn, tah updates storage and resources, spawns scheduled AI
 * fleets, advances ship and surface construction, checks happiness for revolt, then grows or
 * shrinks the colony with colonysizeadd and refreshes the radar. Planets come from nactifromxml,
 * which resolves star, kind and main planet by name and then calls the constructor. Ownership
 * changes through colonize, okupace and destroycolony.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows.Input;
using System.Windows.Media.Effects;
using nutilitywpf2D; //pro práci s 2D grafikou
using System.Runtime.Serialization; //serializace
using System.Xml; //XML

namespace server5
{
    /// <summary>
    /// A planet is also a fleet holder: it inherits the aship list from cfleetplanet, but addship
    /// lets in only ground units and fighters. The class adds surface, population, food, corruption
    /// and build state on top of that.
    /// </summary>
    [Serializable]
    public class cplanet : cfleetplanet
    {
        private const int CFOODCONSUM = 1;//spotřeba jídla na 1 obyvatele

        /// <summary>
        /// True when the constructor got a main planet. A moon is placed beside that planet, has no
        /// orbit ellipse drawn by kresliobeznice, and never gets the asteroid-belt image in kresli.
        /// </summary>
        private bool mesic;
        /// <summary>
        /// Set when the XML record has an asteroid element. A moon copies it from its main planet.
        /// It is passed to the surface map whenever a building is chosen.
        /// </summary>
        public bool asteroid;
        /// <summary>
        /// Planet kind: supplies the base terraform value, the resource count for the surface map,
        /// the images, and the drawing of the body, sky and satellites.
        /// </summary>
        protected cdruhplanet druh;
        
        /// <summary>
        /// Must be set for every planet, moons included, because the constructor calls
        /// star.zonazivota. For non-moons it also gives the orbit centre for positioning and for
        /// drawing the ellipse.
        /// </summary>
        private cstar star = null;//hvězda
        /// <summary>
        /// The unit under construction. Null means production is turned into credits through
        /// Kapitalizace. When the build completes, shipbuild_hotov hands the unit on and clears
        /// this field.
        /// </summary>
        private cship shipbuild = null;//stavba lodi

        //zásoba potravin v kolonii jako časování růstu populace
        private int foodgranary = 0;
        
        //atributy pro výpočet "životního prostředí" a růstu populace
        private csurovinadruh surovinadruh;
        /// <summary>
        /// Stored as the loaded size plus 4, so a size-3 planet holds 7. This is the value compared
        /// with colonysize for overcrowding, and the value used for building slots, Shiplimit_get
        /// and the size label.
        /// </summary>
        private int velikost;//velikost planety
        /// <summary>
        /// Surface grid of buildings. It is created in the constructor with this planet's size and
        /// resource, and it computes nearly every per-planet figure through vypocet.
        /// </summary>
        private cpolemapa terenmapa;  //vnitřek planet         
        /// <summary>
        /// For a Human planet this gives the name plus the colony size in brackets, prefixed with
        /// an asterisk when the palace stands here: a size-3 capital named Alpha shows as "*Alpha
        /// [3]". Other planets show the bare name.
        /// </summary>
        public string Jmeno_komplet_get
        {
            get
            {
                if (Human)
                {
                    if (Hlavnikolonie) return "*" + jmeno + " [" + colonysize + "]";
                    else return jmeno + " [" + colonysize + "]";
                }
                else
                    return jmeno;
            }
        }    
        /// <summary>
        /// Returns "none" when no resource kind was assigned. prepoctiskladasuroviny compares
        /// resource entry names against this string to decide which entry gets mining output.
        /// </summary>
        public string Surovinadruh_name_get { get { if (surovinadruh != null) return surovinadruh.jmeno; else return "none";  } }
        /// <summary>
        /// Reads surovinadruh directly, so it needs a planet that has a resource assigned.
        /// </summary>
        public BitmapImage Surovinadruh_obr_get { get { return surovinadruh.Obr; } }
        
        //klimaticke podminky pro Terraformaci
        private double elipsaa;
        /// <summary>
        /// Together with elipsaa, this holds the radii of the orbit ellipse drawn by
        /// kresliobeznice. They are set only for planets orbiting the star directly: a = polomer,
        /// and b = polomer × CRADARKOEFY rounded to an int.
        /// </summary>
        private double elipsab;
        /// <summary>
        /// Maps the 0–100 terraform value to a happiness bonus of 0–4. Each later test overrides
        /// the earlier one, so the highest threshold reached wins: 65 passes 30 and 50 and gives 2,
        /// and 95 gives 4.
        /// </summary>
        public int Terraform_happy_get
        {
            get
            {
                int rt = 0;
                int ter = Terraform_get;
                if (ter >= 30) rt = 1;
                if (ter >= 50) rt = 2;
                if (ter >= 70) rt = 3;
                if (ter >= 90) rt = 4;
                return rt;
            }
        }
        /// <summary>
        /// Food bonus of 0–4 taken from the terraform value, with thresholds at 50, 60, 80 and 95.
        /// For example, 85 passes 50, 60 and 80 and gives 3.
        /// </summary>
        public int Terraform_food_get
        {
            get
            {
                int rt = 0;
                int ter = Terraform_get;
                if (ter >= 50) rt = 1;
                if (ter >= 60) rt = 2;
                if (ter >= 80) rt = 3;
                if (ter >= 95) rt = 4;
                return rt;
            }
        }
        
        /// <summary>
        /// Population level of the colony: 0 before colonization and normally at least 1 after.
        /// Assignments in this class go through Colonysize_set, so the surface map is told about
        /// every change.
        /// </summary>
        private int colonysize;

        /// <summary>
        /// Orbit distance: the absolute orbit radius for a planet, copied from the main planet for
        /// a moon. A value of 200 or more makes the planet count as having water and gives it the
        /// ice background.
        /// </summary>
        private int vzdalenostodstar;
        /// <summary>
        /// Computed once in the constructor from the star. It adds CLIFEZONETERRABONUS to
        /// terraforming and is passed to the surface map when a building is chosen.
        /// </summary>
        private bool zona_zivota;
        /// <summary>
        /// Adds the planet kind's base value, 20 for the habitable zone and the surface buildings,
        /// less the overcrowding penalty, then clamps to 0–100. For example, 40 + 20 + 50 - 0 = 110
        /// is shown as 100.
        /// </summary>
        public int Terraform_get
        {
            get
            {
                int t = druh.terraform;
                if (zona_zivota) t += caplikace.CLIFEZONETERRABONUS;//bonus za planetu v obyvatelné zoně
                // The surface map's terraform contribution is added before the overcrowding
                // penalty is subtracted. The clamp follows, so intermediate sums may leave the
                // 0–100 range.
                t += terenmapa.vypocet(TypParametru.Terraform, this) - Terraform_prelidneni;
                if (t > 100) t = 100;
                if (t < 0) t = 0;
                return t;
            }
        }
        /// <summary>
        /// Terraform penalty equal to how far the population exceeds the stored planet size. For
        /// example, colonysize 9 on velikost 7 costs 2 points, and any size up to 7 costs nothing.
        /// </summary>
        private int Terraform_prelidneni
        {
            get
            {
                int rt = 0;
                if (colonysize > velikost) rt = colonysize - velikost;
                return rt;
            }
        }
        /// <summary>
        /// Write-only setter. It tells the surface map the new occupancy before storing the value,
        /// so the map and colonysize stay in step. Assigning the field directly would leave the map
        /// on the old count.
        /// </summary>
        private int Colonysize_set
        {
            set
            {
                terenmapa.iqobsazenost(value);
                colonysize = value;
            }
        }
        //počet lodí co se jdou vyrobit
        public int Shiplimit_get
        {
            // Without a shipyard the limit shrinks as the planet grows: velikost 7 (loaded size 3)
            // allows 20 units. With a shipyard the cap is 1000.
            get
            {
                if (terenmapa.Shipyard_get) return 1000;//pokud je loděnice, neomezeně vesmírných lodí
                else
                    return 27 - velikost;
            }
        }
        /// <summary>
        /// Shown population is the factorial of colonysize times 1000, so it rises steeply with
        /// size. Colonysize 4 gives 4! = 24, shown as 24000 through the mask. Size 0 skips the loop
        /// and shows 0.
        /// </summary>
        public string population_get//udaje o velikosti obyvatelstva
        {
            get
            {
                long populacereal = 0;
                if (colonysize > 0)
                {
                    populacereal = 1;
                    for (int i = 1; i <= colonysize; i++)
                    {
                        populacereal *= i;
                    }
                }
                return Convert.ToDecimal(populacereal*1000).ToString("### ### ##0");
            }
        }
        /// <summary>
        /// Hides the base Trade. The base value is scaled by colonysize and divided by 3, and
        /// Convert.ToInt32 rounds the decimal result. For example, base 4 at size 2 gives 8/3 =
        /// 2.67, which rounds to 3.
        /// </summary>
        public int Trade//obchod v prumeru 1/3
        {
            get
            {
                return Convert.ToInt32(System.Convert.ToDecimal(base.Trade * colonysize) / 3);
            }
        }
        /// <summary>
        /// Uses the same two thresholds as kresliterenzaklad: terraform at 50 or more (the water
        /// backgrounds), or an orbit distance of 200 or more (the ice background).
        /// </summary>
        public bool Water//je na planete voda
        {
            get
            {
                if (Terraform_get >= 50 || vzdalenostodstar >= 200) return true; else return false;
            }
        }
        /// <summary>
        /// The price is decided entirely by the surface map, for whatever it currently has
        /// selected.
        /// </summary>
        public int costbuildget//vraci cenu za stavbu
        {
            get
            {
               return terenmapa.cost();
            }
        }
        /// <summary>
        /// Only planets that one of the owner's trade fleets loads at or unloads at get a real
        /// landing point from the surface map. All other planets return (-1, -1). Hrac must be set,
        /// because its trade fleet list is walked.
        /// </summary>
        public Vector Landingvector//vraci vektor pro pristanek na planetu
        {
            get
            {
                //-1,-1-nemá přistani
                Vector rtvector = new Vector(-1, -1);
                foreach (cfleettrade item in Hrac.atradefleet)//nalezeni zda planeta je zdroj nebo cil nákladní flotily
                {
                    if (item.nakladkavykladka(this))
                    {
                        return terenmapa.Landingvector;
                    }
                }
                return rtvector;
            }
        }
        /// <summary>
        /// Lightning effect of the planet kind, passed through unchanged.
        /// </summary>
        public cblesk Blesk//blesk
        {
            get {
                return druh.Blesk;
            }
        }
        /// <summary>
        /// All production turns into credit only while no unit is being built. Otherwise this term
        /// is 0 in kredit_cisty_prijem and in the credit info window.
        /// </summary>
        public int Kapitalizace//jen pokud se nic nestavi
        {
            get
            {
                if (shipbuild == null) return produkce(); else return 0;
            }
        }
        /// <summary>
        /// With tah false, prepoctiskladasuroviny returns the total storage capacity from the
        /// surface map. The property is therefore true only when a mine exists and that capacity is
        /// 0.
        /// </summary>
        public bool Skladfullwithmine//sklad je plný a na planetě je důl
        {
            get
            {
                int t = prepoctiskladasuroviny(false);
                if (terenmapa.Mine_get && t == 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Looks for another planet within 70 map units through blizkyobjekt and lets that planet's
        /// kind build a 3D satellite model at that planet's size. Returns null when nothing is
        /// near.
        /// </summary>
        public GeometryModel3D Model3Dmesic
        {
            get
            {
                cplanet p = (cplanet)this.blizkyobjekt(caplikace.mapa.aplanet, 70);
                if (p != null) return p.druh.kresli3Dsatelit(p.velikost);
                else
                    return null;
            }
        }
        /// <summary>
        /// A planet is the capital exactly when its surface holds the palace. The corruption,
        /// happiness and name prefix all depend on this.
        /// </summary>
        public bool Hlavnikolonie//vraci true pokud jsem planeta s palácem
        {
            get
            {
                return terenmapa.Palac_get;
            }
        }
        /// <summary>
        /// Only the positive parts of the distance and government terms count here. Their negative
        /// parts go to Unhappy_get, so each term lands on one side only. For example, distance 2,
        /// government -3 and terraform 2 give CHAPPYZAKLAD + 4 happy, and the -3 adds 3 to unhappy.
        /// </summary>
        private int Happy_get
        {
            get
            {
                int h2 = Happy_vzdalenost_get;
                if (h2 < 0) h2 = 0;
                int h3 = Happy_government_get;
                if (h3 < 0) h3 = 0;
                //rostliny tráva atd.
                int h4 = Terraform_happy_get;
                return caplikace.CHAPPYZAKLAD + h2 + h3 + h4;
            }
        }
        /// <summary>
        /// Unhappy is colonysize, plus the distance penalty and the government shortfall, both
        /// flipped to positive.
        /// </summary>
        private int Unhappy_get
        {
            get
            {
                int h2 = -1 * Happy_vzdalenost_get;
                if (h2 < 0) h2 = 0;
                int h3 = -1 * Happy_government_get;
                if (h3 < 0) h3 = 0;
                //přehuštění osadníků
                int h1 = colonysize;
                // Colony size always counts as unhappiness, so a growing colony needs matching
                // happiness sources to stay out of revolt in tah.
                return h1 + h2 + h3;
            }
        }
        /// <summary>
        /// The government tech bonus minus the number of planets the owner holds. For example,
        /// bonus 5 with 7 planets gives -2, which adds 2 to Unhappy_get. Bonus 8 with 5 planets
        /// gives +3 happiness.
        /// </summary>
        private int Happy_government_get//správa vlády je na kolik planet mi vláda stačí
        {
            get
            {
                //počet planet navíc nad hranici vlády*(-1)
                return ((ctech)(Hrac.atech.najdi(caplikace.CTECHGOV))).bonusget - Hrac.Pocetplanet;
            }
        }
        /// <summary>
        /// Converts the corruption percent into a happiness term around 50, using integer division
        /// that truncates toward zero. The capital at 100 gets +5, 73 gets +2, 45 gets 0, and 30
        /// gets -2.
        /// </summary>
        private int Happy_vzdalenost_get //vzdálenost planety od hlavní kolonii
        {
            get
            {
                if (Korupce_proc_get > 50)
                    return (Korupce_proc_get - 50) / 10;
                else
                    return (-1 * (50 - Korupce_proc_get) / 10);
            }
        }
        /// <summary>
        /// The capital has no corruption (100). Other planets lose one percent for each 1% of their
        /// distance to the capital, measured against 3500 + 100 × the government tech bonus, and
        /// never drop below 1. For example, bonus 5 gives 4000, so a distance of 1000 yields 75.
        /// With no capital the distance term stays 0 and the result is the floor of 1.
        /// </summary>
        private int Korupce_proc_get
        {
            get//vrací korupci procentně,pokud 100% je bez korupce,menší jak 100 je korupce dle vzdálenosti od hl.planety
            {
                if (terenmapa.Palac_get) return 100;
                decimal decvc = 3500 + 100 * ((ctech)Hrac.atech.najdi(caplikace.CTECHGOV)).bonusget;
                // Keeps the divisor positive when the government bonus is -35 or lower.
                if (decvc <= 0) { decvc = 1; }
                int vzdal = 0;
                if (Hrac.Hlavnikolonie != null)
                    vzdal = (100 - Convert.ToInt32(100 * Convert.ToDecimal(Hrac.Hlavnikolonie.vzdalenost(this)) / decvc));
                if (vzdal <= 1) vzdal = 1;
                return vzdal;
            }
        }
        /// <summary>
        /// Reading the stock also resets a negative stock to 0 in the field itself.
        /// </summary>
        private int foodgranary_get//sklad potravin v koloni
        {
            get
            {
                if (foodgranary < 0) foodgranary = 0;
                return foodgranary;
            }
        }
        /// <summary>
        /// colonysizeadd grows the colony only when the stock goes strictly above this value. At
        /// colonysize 0 the capacity is 0.
        /// </summary>
        private int foodgranarymax_get//kapacita skladu 20 na 1 obyvatele
        {
            get
            {
                return colonysize * 20;
            }
        }
        /// <summary>
        /// Places the planet, then derives the size, habitable zone, resource and surface map from
        /// it. The position must be known first because moon placement reads the main planet's
        /// position and image size. A negative polomer mirrors the planet to the other side and
        /// sets rotacex for drawing.
        /// </summary>
        public cplanet(int index, string jmeno, cdruhplanet druh, cstar star, cplanet mainplanet, bool asteroid, int velikost, string surovinajmeno, int polomer)
            : base(index, jmeno, druh)
        {
            this.druh = druh;
            this.star = star;
            this.asteroid = asteroid;
            //dostanu polomer planety, pokud je polomer záporny koukám na druhou stranu(-1)*polomer
            if (polomer < 0) rotacex = true; else rotacex = false;
            //pokud mainplanet neni null, jde o mesic planety
            if (mainplanet != null)
            {
                mesic = true;
                //vzdálenost od hvězdy
                this.vzdalenostodstar = mainplanet.vzdalenostodstar;//je tedy i on blizko nebo ne
                this.asteroid = mainplanet.asteroid; //je tedy i on asteroid nebo ne
                double drx = 0;
                // A main-planet image wider than 40 pulls the moon inward by 2 plus a tenth of
                // that width: a width of 60 gives drx = 8. Narrower planets give 0.
                if (mainplanet.druh.Obr.Width > 40) drx = 2 + mainplanet.druh.Obr.Width / 10;
                double gx = 0;
                // A negative radius puts the moon left of the main planet (shifted by the moon's
                // own width). Otherwise it sits just right of the main planet's image. In both
                // cases its top is raised by its own height, less drx.
                if (polomer < 0)
                    gx = mainplanet.position.X - druh.Obr.Width + drx;
                else
                    gx = mainplanet.position.X + mainplanet.druh.Obr.Width - drx;
                position = new Vector(gx, mainplanet.position.Y - druh.Obr.Height + drx);
            }
            else
            {
                mesic = false;
                vzdalenostodstar = Math.Abs(polomer);
                // polomer / polomer evaluates to 1 for any nonzero radius, so these are half the
                // image size and centre the image on the orbit point. A zero radius makes them
                // NaN.
                double prvkx = (druh.Obr.Width / 2) * polomer / polomer;
                double prvky = (druh.Obr.Height / 2) * polomer / polomer;
                // The orbit point is the star centre plus 0.87 × radius horizontally and
                // CRADARKOEFY × radius / 2 vertically, each rounded. For example, a radius of 100
                // moves 87 units right, and a radius of -100 moves 87 left and up by the same
                // vertical amount.
                position = new Vector(star.Positioncenter_get.X + Convert.ToInt32(polomer * 8.7 / 10) - prvkx,//počátek polohy planety
              star.Positioncenter_get.Y + Convert.ToInt32(CRADARKOEFY * (polomer) * 5 / 10) - prvky);
                elipsaa = polomer;
                elipsab = Convert.ToInt32(polomer * CRADARKOEFY);
            }
            //zjistí se zda planeta je v obyvatelné zoně
            zona_zivota = star.zonazivota(vzdalenostodstar);
            
            //hodnoty pro potravu a růst
            foodgranary = 0;
            // The planet size is stored as given + 4, so an XML size of 0 still yields 4 and the
            // overcrowding and ship-limit formulas never see a size below 4.
            this.velikost = (velikost + 4);

            // A blank or all-space resource name leaves surovinadruh null, and
            // Surovinadruh_name_get then reports "none". The name must not be null; nactifromxml
            // defaults it to an empty string.
            if (surovinajmeno.Trim().Length > 0)
            {
                //k planete se mi připisuje surovina
                surovinadruh = (csurovinadruh)caplikace.asurovinadruh.najdi(surovinajmeno);
            }

            // The surface map is built only after the final velikost and resource kind are known,
            // since it is sized and seeded from both.
            terenmapa = new cpolemapa(this.velikost, druh.surovina_pocet, surovinadruh);
            // Uses the setter rather than the field so the newly built map also records zero
            // occupancy.
            Colonysize_set = 0;//Colonysize je 0 --> colonysize=0 

            //do kolekce surovin přidám všechny suroviny 
            foreach (csurovinadruh item in caplikace.asurovinadruh)
            {
                // Adds one entry per resource kind in the game, not only the planet's own.
                // prepoctiskladasuroviny then gives mining output only to the entry named after
                // this planet's resource.
                this.asurovina.Add(new csurovina(item.index, item.jmeno, this));
            }
        }
        /// <summary>
        /// Reads child elements by name and ignores unknown ones. The presence of an asteroid
        /// element alone sets the flag, whatever its text. The x value becomes the orbit radius
        /// (polomer), with its sign choosing the side. A non-numeric x or velikost makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public static cplanet nactifromxml(int index, XmlNode zaznam)//staticka metoda vracející ref na cplanet z XML
        {
            //defaultní hodnoty
            int x = 0;
            string jmeno = "";
            string mainplanetjmeno = "";
            string starjmeno = "";
            cstar star = null;
            string druhjmeno = "";
            int velikost = 0;
            string surovinajmeno = "";
            bool asteroid = false;
            //načtení hodnot
            foreach (XmlNode node in zaznam)
            {
                switch (node.Name)
                {
                    case "x":
                        x = Convert.ToInt32(node.InnerText);
                        break;
                    case "jmeno":
                        jmeno = node.InnerText.Trim();
                        break;
                    case "star":
                        starjmeno = node.InnerText.Trim();
                        break;
                    case "mainplanet":
                        mainplanetjmeno = node.InnerText.Trim();
                        break;
                    case "druh":
                        druhjmeno = node.InnerText.Trim();
                        break;
                    case "asteroid":
                        asteroid = true;
                        break;
                    case "velikost":
                        velikost = Convert.ToInt32(node.InnerText);
                        break;
                    case "surovina":
                        surovinajmeno = node.InnerText;
                        break;
                }
            }
            //najdi hvězdu
            foreach (cstar item in caplikace.mapa.astar)
                if (starjmeno == item.jmeno) star = item;
            //dopočteni jména=načíst+index nebo jak je
            if (jmeno.Trim().Length == 0)
            {
                // A missing name becomes the star name, then "0", then one more than the number of
                // existing planets whose name contains the star name. With star Sol and two such
                // planets, l becomes 3 and the name is Sol03.
                int l = 1;
                foreach (cplanet item in caplikace.mapa.aplanet)
                    if (item.jmeno.IndexOf(starjmeno) > -1) l++;
                jmeno = starjmeno + "0" + l.ToString().Trim();
            }
            //načtení hlavní planety
            cplanet mainplanet = null;
            // A moon's main planet must already be in caplikace.mapa.aplanet when this record is
            // read, because the constructor takes its position and distance from it.
            if (mainplanetjmeno.Trim().Length > 0) mainplanet = (cplanet)caplikace.mapa.aplanet.najdi(mainplanetjmeno);
            return new cplanet(index, jmeno, (cdruhplanet)caplikace.mapa.adruhplanet.najdi(druhjmeno), star, mainplanet, asteroid, velikost, surovinajmeno, x);
        }
        /// <summary>
        /// Draws the orbit ellipse around the star's on-screen centre with the radii saved by the
        /// constructor. Moons and invisible planets are skipped.
        /// </summary>
        public void kresliobeznice(DrawingContext dc, Vector pos)
        {
            if (Visible)
            {
                if (!mesic)
                {
                    Vector position = star.relativepositioncenter(pos);
                    dc.DrawEllipse(null, caplikace.penblue, (Point)position, elipsaa, elipsab);
                }
            }
        }
        /// <summary>
        /// Writes the selected planet's details in the lower right corner of the main window. Here
        /// y carries the horizontal coordinate (from the width) and x the vertical one (from the
        /// height), and each new line moves 15 down. The civilization name and unit counts are
        /// shown only to the current player.
        /// </summary>
        public override void aktualniobjekt(DrawingContext dc, Vector pos, Fhlavni f)
        {
            base.aktualniobjekt(dc, pos, f);
            if (Visible)
            {
                double y = f.ActualWidth-190;
                double x = f.ActualHeight-330; 
                cutilitywpf2D.kreslitext(dc, y, x, jmeno, 12, Brushes.Yellow);
                if (Idciv==caplikace.Aktualnihrac.index)
                {
                    x += 15;
                    cutilitywpf2D.kreslitext(dc, y, x, Hrac.civilizaceget, 11, Hrac.Civilizace_barva_get);
                }
                x += 15;
                cutilitywpf2D.kreslitext(dc, y, x, "Planet size: "+velikost, 11, Brushes.Gold);
                x += 15;
                cutilitywpf2D.kreslitext(dc, y, x, druh.jmeno, 11, Brushes.Gold);
                // Puts the resource label on the same row as the kind name, about 6 pixels per
                // character to its right.
                cutilitywpf2D.kreslitext(dc, y + 5 +druh.jmeno.Length*6, x, "Resource: " + Surovinadruh_name_get, 11, Brushes.SkyBlue);
                x += 15;
                cutilitywpf2D.kreslitext(dc, y, x, caplikace.CJMENOTERRAFORM+" "+Terraform_get, 11, Brushes.LimeGreen);
                if (Idciv==caplikace.Aktualnihrac.index)
                {
                    x += 15;
                    cutilitywpf2D.kreslitext(dc, y, x, "Fighter: " + pocet(TypStroje.Fighter), 11, Brushes.Goldenrod);
                    cutilitywpf2D.kreslitext(dc, y+50, x, "Gr. unit: " + pocet(TypStrojeObec.Ground), 11, Brushes.Goldenrod);
                }
            }
        }
        /// <summary>
        /// A non-Human planet is drawn by the base class alone. A Human planet gets the food
        /// banner, the body with its full name, an unhappy marker and, while building, a
        /// construction banner. Asteroid belts are drawn under any visible non-moon asteroid
        /// planet.
        /// </summary>
        public override void kresli(DrawingContext dc, Vector pos)
        {            
            if (Visible)
            {
                if (!Human)//pokud nejsem civ rasy jako planeta
                    base.kresli(dc, pos);
                Vector position = relativeposition(pos);
                if (this.asteroid && !mesic)
                {
                    dc.DrawImage(caplikace.obrasteroids, new Rect(position.X - (caplikace.obrasteroids.Width / 4),
                                                                  position.Y + (caplikace.obrasteroids.Height / 3),
                                                                  caplikace.obrasteroids.Width,
                                                                  caplikace.obrasteroids.Height));
                }
                if (Human)//pokud je civ rasy tak na mapě něco ukazuji
                {
                    double sx = position.X - 10 - druh.Obr.Width / 5;
                    // The bar is 80 pixels long. width is the stock's share of capacity, and
                    // addsvetla is next turn's surplus on the same scale, capped so the two
                    // together fit in 80. For example, capacity 60 (size 3), stock 30 and surplus
                    // 6 give 40 and 8 pixels. colonysize must be above 0 because capacity is the
                    // divisor.
                    int width = (80 * foodgranary / foodgranarymax_get);//sklad potravin v kolonii 80 je délka progressbaru
                    int addsvetla = (80 * (foodadd()) / foodgranarymax_get);
                    Point p = druh.polohatextu(Jmeno_komplet_get, position);
                    if ((width + addsvetla) > 80) addsvetla = 80 - width;
                    dc.DrawRectangle(caplikace.brushprogressgreenbanner, null, new Rect(sx, p.Y + 1, 80, 13));
                    dc.DrawRectangle(caplikace.brushprogressgreenbannerstav, null, new Rect(sx, p.Y + 1, width, 13));
                    if (addsvetla >= 0)
                        dc.DrawRectangle(caplikace.brushprogressgreenbanneradd, null, new Rect(sx + width, p.Y + 1, addsvetla, 13));
                    else
                    {
                        // A negative surplus is drawn back from the end of the stock segment, but
                        // only when it fits inside that segment.
                        if (-addsvetla <= width)
                            dc.DrawRectangle(caplikace.brushprogressgreenbanneradd, null, new Rect(sx + width + addsvetla, p.Y + 1, Math.Abs(addsvetla), 13));
                    }
                    druh.kresli(dc, hrac, Jmeno_komplet_get, position, rotacex);
                    if (Unhappy_get > Happy_get)
                    {
                        dc.DrawImage(caplikace.obrunhappysmall, new Rect(sx, p.Y - caplikace.obrunhappysmall.Height, caplikace.obrunhappysmall.Width, caplikace.obrunhappysmall.Height));
                    }

                    if (shipbuild != null)
                    {
                        // Build progress percent is scaled to 80 pixels, and the preview segment
                        // is this turn's production (with the shipyard bonus) over the unit's cost
                        // Narocnost. For example, production 10 against a cost of 200 adds 4
                        // pixels.
                        width = (shipbuild.Stavvystavbyproc * 80 / 100);//stav vystavby proc;80 je délka progressbaru
                        addsvetla = (produkce_shipyardbonus() * 80 / shipbuild.druh.Narocnost);
                        if ((width + addsvetla) > 80) addsvetla = 80 - width;
                        dc.DrawRectangle(caplikace.brushprogressbanner, null, new Rect(sx, p.Y + 15, 80, 8));
                        dc.DrawRectangle(caplikace.brushprogressbannerstav, null, new Rect(sx, p.Y + 15, width, 8));
                        dc.DrawRectangle(caplikace.brushprogressbanneradd, null, new Rect(sx, p.Y + 15, addsvetla, 8));
                        //zapsat co se stavi pod progress bar lodi
                        double rx = 40 - (shipbuild.druh.jmeno.Length * 3);
                        if (shipbuild.druh.jmeno.Length > 12) rx = 20 * 1.7 - (shipbuild.druh.jmeno.Length * 1.7);
                        cutilitywpf2D.kreslitext(dc, sx + rx, p.Y + 15 - 1, shipbuild.druh.jmeno, 8, Brushes.White);
                    }
                }
            }
        }
        /// <summary>
        /// Fills the planet window's labels, then renders the whole surface view into an offscreen
        /// target and copies it to f.imageobr. The drawing order inside the using block decides
        /// layering: background and forests, buildings, sky, optional resource overlay, panels,
        /// then bars and icons on top.
        /// </summary>
        public void kresliteren(Fplaneta f)
        {//překreslí title_bar i povrch planety
            int produkcecelkem = produkce();
            f.ljmeno.Content = Jmeno_komplet_get;
            f.lpopulation.Content = "Pop. "+population_get;
            int kredcisty = kredit_cisty_prijem();
            int korupce = this.korupce();
            // Scale for the two-bar credit display: twice the larger of income and corruption, so
            // the longer bar fills half the width. Income 10 with corruption 4 gives 20.
            // Corruption 12 with income 10 gives 24.
            int maxkredit = 2 * kredcisty;
            if (korupce > kredcisty) maxkredit = korupce * 2;
            f.tbkreditincome.Text = "Income : " + kredcisty;
            f.lkreditkorupce.Content = "Corruption : "+ korupce ;
            int dprod = foodproduction();
            int dspot = foodconsum();
            int dfod = foodadd();
            int maxfood = 2 * dprod;
            if (dspot > dprod) maxfood = dspot * 2;
            f.lfoodprod.Content = "Food production : " + dprod;
            f.lfoodconsum.Content = "Consume : " + dspot;
            f.lfood.Content = "Food reserve: " + this.foodgranary_get + " / " + this.foodgranarymax_get;
            f.lfoodadd.Content = "Surplus: " + dfod;
            // Turns to grow = (capacity − stock) / surplus in integer division, plus one. Capacity
            // 60, stock 30 and surplus 7 give 30/7 = 4, plus 1 = 5 turns. Zero and negative
            // surplus get their own texts instead of a division.
            if (dfod > 0) f.lfoodturn.Content = "Turns to grow: " + Convert.ToInt32((foodgranarymax_get - foodgranary_get) / dfod + 1);
            if (dfod == 0) f.lfoodturn.Content = "Turns to grow: Stagnation";
            if (dfod < 0) f.lfoodturn.Content = "Turns to grow: FAMINE";
            int Oh = Happy_get;
            int Ou = Unhappy_get;
            string rt = "=";
            if (shipbuild != null)
            {
                f.mLhurry.Visibility = System.Windows.Visibility.Visible;
            }
            else
                f.mLhurry.Visibility = System.Windows.Visibility.Hidden;
            f.mU_sklad1.nacti(this);
            //konvas planety generuje třída crendertarget
            crendertarget rt1 = new crendertarget(f.imageobr.Width, f.imageobr.Height);
            using (DrawingContext dc = rt1.dvisual.RenderOpen())
            {
                kresliterenzaklad(dc);//obrázky do contextu
                terenmapa.kresli(dc);//prostor planety(staveni atd.)
                druh.kreslisky(dc, f.imageobr.Width);
                //pokud je zaškrtnuto zobraz nalezené suroviny
                if (f.checkresourcemanager.IsChecked == true) terenmapa.kresli_resource_manager(dc, this.colonysize, asurovina);
                //panely a texty 978
                dc.DrawRectangle(caplikace.brushpanelalfa, null, new Rect(0, 27, 220, 160));
                dc.DrawRectangle(caplikace.brushpanelalfa, null, new Rect(0, 0, 978, 27));

                //progressbar pro kredit
                cpanelpas.kreslidvapasy(new Point(f.tbkreditincome.Margin.Left + 2, f.tbkreditincome.Margin.Top + f.tbkreditincome.Height - 5),
                  100, 100,
                  (SolidColorBrush)f.tbkreditincome.Foreground,
                  (SolidColorBrush)f.lkreditkorupce.Foreground,
                  dc,
                  caplikace.obrcredit,
                  caplikace.obrkorupce,
                  kredcisty,
                  korupce,
                  maxkredit);

                //progressbar pro food
                cpanelpas.kreslidvapasy(new Point(f.lfoodprod.Margin.Left + 2, f.lfoodprod.Margin.Top + f.lfoodprod.Height - 3),
                    100, 100,
                    new SolidColorBrush(Color.FromArgb(255, 0, 114, 00)),
                    new SolidColorBrush(Color.FromArgb(255, 0, 177, 00)),
                    dc,
                    caplikace.obrfood,
                    caplikace.obrfood,
                    dprod,
                    dspot,
                    maxfood);
                //progressbar do skladu
                cpanelpas.kreslidvapasy(new Point(f.lfood.Margin.Left + 2, f.lfood.Margin.Top + f.lfood.Height - 3),
                    100, 100,
                    new SolidColorBrush(Color.FromArgb(255, 0, 114, 00)),
                    new SolidColorBrush(Color.FromArgb(255, 0, 177, 00)),
                    dc,
                    caplikace.obrfood,
                    caplikace.obrfood,
                    foodgranary_get,
                    dfod,
                    foodgranarymax_get);
                double posx = 10;
                double posy = 180;
                
                //životní prostředí
                dc.DrawImage(caplikace.obrterraform, new Rect(f.textBenvirnoment.Margin.Left - caplikace.obrterraform.Width - 2,
                    f.textBenvirnoment.Margin.Top - 7,
                    caplikace.obrterraform.Width,
                    caplikace.obrterraform.Height));
                f.textBenvirnoment.Text = caplikace.CJMENOTERRAFORM + " : "+Terraform_get + " %";
                // The terraform food bonus is drawn as a plus sign and an extra bar only when it
                // is at least 1, that is from terraform 50 upward.
                int addenvocket = Terraform_food_get;
                if (addenvocket > 0)
                {
                    posx = f.textBenvirnoment.Margin.Left + 107;//107 jsou pixely pro obrázek a progress
                    posy = f.textBenvirnoment.Margin.Top;
                    cutilitywpf2D.kreslitext(dc, posx, posy - 2, "+", 14, Brushes.White);
                    cpanelpas.kreslipas(posx+10, posy-7, 100, dc, caplikace.obrfood, Terraform_food_get,5);
                }
                
                posx = 250;
                posy = 3;
                //science
                cutilitywpf2D.kresliobrscislem(dc, caplikace.obrveda, posx, posy, science().ToString());
                
                //produkce
                posx = 300;
                cutilitywpf2D.kresliobrscislem(dc, caplikace.obrprod, posx, posy, produkcecelkem.ToString());
                
                posx = 110;
                f.textBhappy.Text=Oh.ToString();
                dc.DrawImage(caplikace.obrhappy, new Rect(f.textBhappy.Margin.Left - caplikace.obrhappy.Width - 3,
                    posy,
                    caplikace.obrhappy.Width,
                    caplikace.obrhappy.Height));
                // ">" appears only when happiness is strictly greater. Equal values also show "<".
                if (Oh > Ou) rt = ">"; else rt = "<";
                cutilitywpf2D.kreslitext(dc, f.textBhappy.Margin.Left+21, posy, rt, 15, Brushes.White);
                
                
                f.textBunhappy.Text = Ou.ToString();
                dc.DrawImage(caplikace.obrunhappy, new Rect(f.textBunhappy.Margin.Left - caplikace.obrunhappy.Width - 3,
                    posy,
                    caplikace.obrunhappy.Width,
                    caplikace.obrunhappy.Height));
                //armada
                posx = 570;
                cutilitywpf2D.kresliobrscislem(dc, caplikace.obrweapfighter, posx, posy, pocet(TypStroje.Fighter).ToString());
                posx = 640;
                cutilitywpf2D.kresliobrscislem(dc, caplikace.obrweaptank, posx, posy, pocet(TypStroje.Tank).ToString());
                posx = 710;
                cutilitywpf2D.kresliobrscislem(dc, caplikace.obrweapinfantry, posx, posy, pocet(TypStroje.Infantry).ToString());
                //button ship build
                double hei = 122.22222222222223;
                Size mr = new Size(180, 100);
                posx = 2;
                posy = f.mLhurry.Margin.Top - 3 - 100;
                dc.DrawRectangle(null,caplikace.penalpha2, new Rect(new Point(posx, posy), mr));
                // While a unit is being built, its info card and its hurry price in credits are
                // shown, shifted 7 pixels left per digit of the price so the number ends before
                // the hurry button. With no build, the production figure is shown as going to
                // capitalization.
                if (shipbuild != null)
                {
                    shipbuild.kresli_info(dc, new Point(posx, posy), mr, produkce_shipyardbonus());
                    posy = posy + shipbuild.druh.trida.obrnahled.Height-29;
                    string tx = shipbuild.CenaHurryBuilding.ToString("### ### ##0");
                    cutilitywpf2D.kresliobrscislem(dc, caplikace.obrcredit, f.mLhurry.Margin.Left - 25 - (7 * tx.Length),
                        f.mLhurry.Margin.Top + 2, tx);
                }
                else
                {
                    cutilitywpf2D.kreslitext(dc, 5, posy + hei / 2 - 9, "+ " + produkcecelkem.ToString(), 14, Brushes.White);
                    cutilitywpf2D.kresliobrscislem(dc, caplikace.obrcredit, posx + 20 + produkcecelkem.ToString().Length*7,
                        posy + hei / 2 - 10, "Capitalization");
                }
            }
            rt1.render(f.imageobr);
        }
        /// <summary>
        /// Chooses one background: advanced water from terraform 70, water from 50, otherwise ice
        /// for an orbit distance of at least 200, otherwise plain ground. Forests are then drawn
        /// over it. The landing colony image appears only at colony size 1 with exactly one built
        /// field.
        /// </summary>
        private void kresliterenzaklad(DrawingContext dc)//kresli podkladovou surovinu teplotu atd.
        {
            bool f = false;
            if (Terraform_get >= 70)
            {
                dc.DrawImage(caplikace.obrplanetteren_wateradv, new Rect(0, 0, caplikace.obrplanetteren.Width, caplikace.obrplanetteren.Height));
                f = true;
            }
            else if (Terraform_get >= 50)
            {dc.DrawImage(caplikace.obrplanetteren_water, new Rect(0, 0, caplikace.obrplanetteren.Width, caplikace.obrplanetteren.Height));
                f = true;
            }
            if (!f)
            {
                if (vzdalenostodstar >= 200)
                {
                    dc.DrawImage(caplikace.obrplanetteren_ice, new Rect(0, 0, caplikace.obrplanetteren.Width, caplikace.obrplanetteren.Height));
                    f = true;
                }
            }
            if (!f) dc.DrawImage(caplikace.obrplanetteren, new Rect(0, 0, caplikace.obrplanetteren.Width, caplikace.obrplanetteren.Height));
            kresliforestlichen(dc);
            if (colonysize == 1 && terenmapa.Pocetpolizastavenych_get == 1)
            {
                dc.DrawImage(caplikace.obrcolonyonteren, new Rect(420, 490, caplikace.obrcolonyonteren.Width/2.5, caplikace.obrcolonyonteren.Height / 2.5));
            }
        }
        /// <summary>
        /// Draws tree clusters at 21 fixed spots across the lower part of the picture, only when
        /// terraform is strictly above CENVIRFOREST.
        /// </summary>
        private void kresliforestlichen(DrawingContext dc)//kresli les dle životního prostředí
        {
            if (Terraform_get > caplikace.CENVIRFOREST)
            {
                kreslistromy(dc, 410, 420);
                kreslistromy(dc, 415, 415);
                kreslistromy(dc, 420, 430);
                kreslistromy(dc, 420, 450);
                kreslistromy(dc, 450, 450);
                kreslistromy(dc, 477, 450);
                kreslistromy(dc, 501, 437);
                kreslistromy(dc, 521, 453);
                kreslistromy(dc, 553, 447);
                kreslistromy(dc, 571, 452);
                kreslistromy(dc, 589, 451);
                kreslistromy(dc, 601, 451);
                kreslistromy(dc, 621, 442);
                kreslistromy(dc, 647, 450);
                kreslistromy(dc, 662, 443);
                kreslistromy(dc, 670, 440);
                kreslistromy(dc, 690, 450);
                kreslistromy(dc, 720, 455);
                kreslistromy(dc, 740, 460);
                kreslistromy(dc, 760, 460);
                kreslistromy(dc, 780, 460);
            }
        }
        /// <summary>
        /// Density grows with terraform: every spot gets one tree, and from CENVIRFOREST + 10 on
        /// further trees are added at offsets as later thresholds pass. At CENVIRFOREST + 20 a spot
        /// gets five draws.
        /// </summary>
        private void kreslistromy(DrawingContext dc,double lx,double ly)
        {
            if (Terraform_get >= caplikace.CENVIRFOREST) kreslistrom(dc, lx, ly);
            if (Terraform_get >= caplikace.CENVIRFOREST+10)
            {
                kreslistrom(dc, lx, ly);
                int sx = 2;
                if (lx % 7 > 7) sx = 4;
                if (ly % 3 < 3) sx = 7;
                kreslistrom(dc, lx + sx, ly + sx);
                if (Terraform_get >= caplikace.CENVIRFOREST + 15) kreslistrom(dc, lx + 5 + sx, ly + 5 + sx);
                if (Terraform_get >= caplikace.CENVIRFOREST + 20) kreslistrom(dc, lx + 15 + sx, ly - 5 + sx);
                if (Terraform_get >= caplikace.CENVIRFOREST + 25) kreslistrom(dc, lx + 10 + sx, ly - 10 + sx);
                if (Terraform_get >= caplikace.CENVIRFOREST + 30) kreslistrom(dc, lx + 20 + sx, ly + sx);
                if (Terraform_get >= caplikace.CENVIRFOREST + 35) kreslistrom(dc, lx + 17 + sx, ly + 10 + sx);
                if (Terraform_get >= caplikace.CENVIRFOREST + 45) kreslistrom(dc, lx + 7 + sx, ly + 14 + sx);
                if (Terraform_get >= caplikace.CENVIRFOREST + 50) kreslistrom(dc, lx + 14 + sx, ly + 7 + sx);
            }
        }
        /// <summary>
        /// Scales a tree by its height in the picture so lower trees look nearer: ly 480 gives 1.3
        /// times the image size, and ly 415 gives 0.65.
        /// </summary>
        private void kreslistrom(DrawingContext dc, double lx, double ly)
        {//stromy dole jsou větší
            double k = 1 + (ly - 450) / 100;
            dc.DrawImage(caplikace.obrstrom, new Rect (lx, ly, 
                caplikace.obrstrom.Width*k, 
                caplikace.obrstrom.Height*k));
        }
        /// <summary>
        /// A planet's own list holds only ground units and fighters. Any other class is refused
        /// with Planetfleet and is not added.
        /// </summary>
        public override Typerroraddship addship(cship pship)
        {
            if (pship.druh.trida.GroundFighter)
            {
                base.addship(pship);
                return Typerroraddship.OK;
            }
            else
            {
                return Typerroraddship.Planetfleet;
            }
        }
        /// <summary>
        /// The ship is added here first and removed from the source fleet only when that succeeds.
        /// A refused ship stays in its source fleet and a message box explains the rule.
        /// </summary>
        public override Typerroraddship transfership(cfleetplanet fleetpuv, cship ship)
        {
            Typerroraddship er = addship(ship);
            if (er==Typerroraddship.OK)
            { 
                fleetpuv.aship.Remove(ship);
                return Typerroraddship.OK;
            }else
            {
                if (er==Typerroraddship.Planetfleet)MessageBox.Show("Na planetu lze umístit pouze stíhačky a pozemní jednotky.","Hlášení!");
                return Typerroraddship.Planetfleet;
            }
        }
        /// <summary>
        /// Colonizes, then pre-builds according to the starting colony size and the stored planet
        /// size (at least 4). Size 5 or more on velikost 5 or more gets farm, storage, shipyard,
        /// orbital lab, mine, and a palace when Hrac.Pocetplanet is 1. The final Colonysize_set
        /// replaces the size of 1 set by colonize(hrac).
        /// </summary>
        public void colonize(chrac lhrac, int colonysize)//nastaví již planetu jako osídlenou!!!
        {
            colonize(lhrac);  
            
            //plantace atd.
            if (colonysize >= 2 & velikost < 5) terenmapa.pridejstavbu("Farm");
            if (colonysize >= 3 & velikost >= 3) terenmapa.pridejstavbu("Radar");
            if (colonysize >= 5 & velikost >= 5)//od 5 up předpokládám pokrok technologií
            {
                terenmapa.pridejstavbu("Farm");
                terenmapa.pridejstavbu(caplikace.CBUILDSTORAGE);
                terenmapa.pridejstavbu(caplikace.CBUILDSHIPYARD);
                terenmapa.pridejstavbu(caplikace.CBUILDLABORATORYORBIT);
                terenmapa.pridejstavbu(caplikace.CBUILDMINE);
                //pokud je to první planeta hráče, dostane palác
                if (Hrac.Pocetplanet == 1) terenmapa.pridejstavbu(caplikace.CBUILDPALAC); else terenmapa.pridejstavbu("Farm");
            }
            //dam rovnou default ostatní
            if (Hrac.Pocetplanet == 1)
            {
                // When Hrac.Pocetplanet is 1, an extra farm is added and the current player
                // immediately starts a colony ship.
                terenmapa.pridejstavbu("Farm", 4, 50);
                shipbuild = caplikace.Aktualnihrac.shipnew(caplikace.CCOLONYSHIP, 0);
            }
            Colonysize_set = colonysize;            
        }
        /// <summary>
        /// Sets the owner and empties the food stock. A Human owner sees the planet and gets its
        /// radar range. The colony centre goes on field 0; lichen from terraform 30 and two forests
        /// from 50 go on fields derived from velikost. With velikost 8, lichen lands on field 3 and
        /// the forests on 5 and 6.
        /// </summary>
        public void colonize(chrac hrac)//nastaví vlastníka na planetu
        {
            this.hrac = hrac;
            foodgranary = 0;
            if (Human)//civ hráč má planetu viditelnou a radar
            {
                Visible = true;
                radarrange();
            }
            //centrum kolonie, lišejník a les
            terenmapa.pridejstavbu(caplikace.CBUILDCENTRUM01, 0);
            if (Terraform_get >= 30) terenmapa.pridejstavbu(caplikace.CBUILDLICHEN, -1 + velikost / 2);
            if (Terraform_get >= 50) { terenmapa.pridejstavbu(caplikace.CBUILDFOREST, 1 + velikost / 2); terenmapa.pridejstavbu(caplikace.CBUILDFOREST, 2 + velikost / 2); }
            Colonysize_set=1;            
            if (hrac.human) caplikace.mapa.colonizevisible(this);
            //přepočet skladu a surovin
            prepoctiskladasuroviny(false);
        }
        /// <summary>
        /// A planet can be settled only when its kind has a positive base terraform value and
        /// nobody owns it.
        /// </summary>
        public bool colonizetest()//pokud je planetu možno osídlit a je neobydlená
        {
            bool rt = false;
            if (druh.terraform > 0 && hrac == null)
                rt = true;
            return rt;
        }
        /// <summary>
        /// Capture by another player removes every ship and unit here, demolishes the palace,
        /// switches the owner and drops any build in progress. A player capturing their own planet
        /// leaves everything unchanged. The other buildings and the colony size are kept.
        /// </summary>
        private void okupace(chrac hrac)
        {//Kill all Ships and planetary defence!!!
            if (Idciv!=hrac.index)
            {
                aship.Clear();
                terenmapa.zrusstavbu(caplikace.CBUILDPALAC);
                this.hrac = hrac;
                shipbuild = null;
            }
        }
        /// <summary>
        /// Clears ships, owner, build and every surface building.
        /// </summary>
        public void destroycolony()//zničí planetu osídlenu
        {
            //ships
            aship.Clear();
            //konec
            hrac = null;
            //stavba
            shipbuild = null;
            //mapa
            terenmapa.destroyall();
        }
        /// <summary>
        /// Any change made on the surface (for example a new radar building) refreshes the radar
        /// range and redraws the window. Returns whether something changed.
        /// </summary>
        public bool clickteren(Fplaneta fp, MouseButtonEventArgs e)
        {//klik na povrch planety, pokud se něco změnilo překreslím
            if (terenmapa.clickteren(this, fp, colonysize, e))
            {
                radarrange();
                kresliteren(fp);
                return true;
            }
            else return false;
        }
        /// <summary>
        /// The window argument may be null, in which case only the surface map is closed and
        /// nothing is redrawn.
        /// </summary>
        public void closewindow(Fplaneta fp)
        {
            terenmapa.closewindow();
            if (fp!=null)kresliteren(fp);
        }
        /// <summary>
        /// Production never drops below 1, so the progress and capitalization figures always have
        /// something to add.
        /// </summary>
        public int produkce()//vrací produkci budov a kolonie
        {
            int r = Convert.ToInt32(terenmapa.vypocet(TypParametru.Production, this));
            if (r <= 1) r = 1;//musí být min 1
            return r;
        }
        /// <summary>
        /// A fighter-class unit built while the shipyard field is occupied gets five times
        /// production: base 6 becomes 30. Every other case returns plain production.
        /// </summary>
        public int produkce_shipyardbonus()
        {//shipyard bonus

            if (shipbuild != null)
            {
                if (terenmapa.Shipyard_Obsazena_get)
                {
                    if (shipbuild.druh.trida.ShipFighter)   return 5*produkce();
                    else return produkce();
                }else return produkce();
            }
            else return produkce();
        }
        /// <summary>
        /// The base call prepares the menu, then only the current player's planets get Colony,
        /// Build unit and, when a friendly fleet is near, Transfer. The menu opens only when it
        /// ended up with at least one item.
        /// </summary>
        public override void click_and_context()//kontextové menu
        {
            //inicializace kontextového menu
            base.click_and_context();
            //položky menu
            if (Idciv == caplikace.Aktualnihrac.index)//jsou jenom kontextové položky pro planetu hráče
            {
                contextmenu.Items.Add(contextitem("mcolony", "Colony", caplikace.brushcontext));
                if (nearfleetfriendly() != null)
                {
                    contextmenu.Items.Add(new Separator());
                    contextmenu.Items.Add(contextitem("mtransfer", "Transfer ships/units", Brushes.LimeGreen));
                }
                contextmenu.Items.Add(new Separator());
                contextmenu.Items.Add(contextitem("mbuildunit", "Build unit", caplikace.brushcontext));
            }
            //pokud je něco ve funkci zobrazí se kontextové menu
            if (contextmenu.Items.Count > 0) contextmenu.IsOpen = true;
        }
        /// <summary>
        /// Dispatches on the MenuItem names given in click_and_context, so those names must match.
        /// </summary>
        protected override void clickcontextitem(object sender, RoutedEventArgs e)
        {
            if (((MenuItem)sender).Name == "mcolony")
            {
                this.showform();
            }
            if (((MenuItem)sender).Name == "mtransfer")//přesun jednotek z blízké spřátelené flotily
            {
                Ffleet fbattle = new Ffleet(nearfleetfriendly());
                fbattle.ShowDialog();
            }
            if (((MenuItem)sender).Name == "mbuildunit") this.clickbuttonbuildunit(true);
        }
        public void mousemoveteren(Fplaneta f, MouseEventArgs e)
        {//mousemove pokud vrátí true tak překreslím
            // The mouse position is taken relative to the window, not to the image, before it is
            // passed to the surface map.
            if (terenmapa.mousemove((Vector)e.GetPosition(null), this)) kresliteren(f);
        }
        /// <summary>
        /// Passes the planet's asteroid and habitable-zone flags to the surface map along with the
        /// chosen building.
        /// </summary>
        public bool clickbuttonbuild(cdruhstavba stavba)
        {
            return terenmapa.clickbuttonbuild(this, asteroid, zona_zivota, stavba);
        }
        /// <summary>
        /// When casstop is true, the game clock is stopped while the modal picker is open and
        /// restarted afterwards. Picking a unit replaces the current build with a new one, so
        /// earlier progress is dropped. Choosing capitalization clears the build, and closing
        /// without either keeps it.
        /// </summary>
        public void clickbuttonbuildunit(bool casstop)
        {
            if (casstop) caplikace.tahspeedstop();
            Fplaneta_buildunit bu = new Fplaneta_buildunit(this);
            bu.ShowDialog();
            //pokud neni null tak vybral loď a tudíž ji vystavím
            if (bu.vyber() != null)
            {
                shipbuild = caplikace.Aktualnihrac.shipnew(bu.vyber().Jmeno, 0);
            }
            else//neni vybrana nova jednotka pro stavbu
            {
                //pokud je vybrano ze chci kapitalizaci
                if (bu.vybranakapitalizace())
                {
                    shipbuild = null;  
                }
            }
            if (casstop) caplikace.tahspeedstart();
        }
        /// <summary>
        /// Needs a build in progress. If hurrying finishes it, the unit is handed over at once, and
        /// the map is redrawn either way.
        /// </summary>
        public void shipbuild_hurry()
        {
            shipbuild.hurry(Hrac);
            if (shipbuild.Hotovo) shipbuild_hotov();
            caplikace.mapa.kresli();
        }
        /// <summary>
        /// Gives the unit a fresh index before placing it. Ground units and fighters join this
        /// planet's list. Cargo units open the trade route dialog when Human, and other units start
        /// a new fleet just up and left of the planet.
        /// </summary>
        private void shipbuild_hotov()//dokončená stavba, vytvori se loď
        {
            shipbuild.index = Hrac.shipindex_create();//ziskaní noveho indexu
            if (shipbuild.druh.trida.GroundFighter)//pozemní jednotky a stíhačky zůstávají na planetě
                this.addship(shipbuild);//pricteni lode do planet flotily
            else//pro orbitální oblast
            {
                if (shipbuild.druh.Sklad > 0)//jde o nákladovou tak se automaticky koukám na trasu
                {
                    if (Human)
                    {
                        Ftrade_new ft = new Ftrade_new(position, Hrac, this, shipbuild.druh.Jmeno);
                        ft.ShowDialog();
                    }
                }
                else
                    caplikace.Aktualnihrac.newfleet(position.X - 2, position.Y - 2, shipbuild);
            }
            shipbuild = null;
        }
        /// <summary>
        /// Lists the same terms that kredit_cisty_prijem adds, in the same order, then an empty
        /// (-1, "") entry and the corruption line.
        /// </summary>
        public void infokredit()//kredit_info
        {
            mujarraylist ad = new mujarraylist();
            cdruh d = new cdruh(terenmapa.vypocet(TypParametru.Credit, this), "From facilities", caplikace.obrcredit);
            ad.Add(d);
            d = new cdruh(colonysize, "From population", caplikace.obrcredit);
            ad.Add(d);
            d = new cdruh(terenmapa.vypocetfromspecialist(colonysize), "From free citizens", caplikace.obrcredit);
            ad.Add(d);
            d = new cdruh(Trade, "Trade", caplikace.obrcredit);
            ad.Add(d);
            d = new cdruh(Kapitalizace, "Capitalization of production", caplikace.obrcredit);
            ad.Add(d);
            d = new cdruh(-1, "");
            ad.Add(d);
            d = new cdruh(this.korupce(), "Corruption ", caplikace.obrkorupce);
            ad.Add(d);
            Fplaneta_info ktg = new Fplaneta_info(ad, TypParametru.Credit);
            ktg.ShowDialog();
        }
        /// <summary>
        /// Lists the terraform parts with Math.Abs, so the sign comes only from the icon (plus or
        /// minus). The overcrowding line uses the same rule as Terraform_prelidneni.
        /// </summary>
        public void infoterraform()
        {
            mujarraylist ad = new mujarraylist();
            cdruh d = new cdruh(druh.terraform, "Druh planety(" + druh.jmeno + ") ", caplikace.obrterraform);
            ad.Add(d);
            if (zona_zivota)
            {
                d = new cdruh(caplikace.CLIFEZONETERRABONUS, "Planet in habitable zone (planet is at a suitable distance from her star)", caplikace.obrterraform);
                ad.Add(d);
            }
            int r = Math.Abs(terenmapa.vypocet(TypParametru.Terraform_plus, this));
            if (r > 0)
            {
                d = new cdruh(r, "Nature (forests,lichens etc.)", caplikace.obrterraform);
                ad.Add(d);
            }
            if (colonysize > velikost)
            {
                d = new cdruh(Terraform_prelidneni, "Overcrowding. Colonysize > planet size", caplikace.obrterraformminus);
                ad.Add(d);
            }
            r = Math.Abs(terenmapa.vypocet(TypParametru.Terraform_minus, this));
            if (r > 0)
            {
                d = new cdruh(r, "Facilities (factories,mines etc.)", caplikace.obrterraformminus);
                ad.Add(d);
            }
            Fplaneta_info ktg = new Fplaneta_info(ad, TypParametru.Terraform_plus);
            ktg.ShowDialog();
        }
        /// <summary>
        /// Lists only the positive parts that Happy_get adds, skipping zero or negative terms.
        /// </summary>
        public void infohappy()
        {
            mujarraylist ad = new mujarraylist();
            cdruh d = new cdruh(caplikace.CHAPPYZAKLAD, "General happines", caplikace.obrhappy);
            ad.Add(d);
            if (Happy_vzdalenost_get > 0)
            {
                d = new cdruh(Happy_vzdalenost_get, "A short distance from capital", caplikace.obrhappy);
                ad.Add(d);
            }
            if (Happy_government_get > 0)
            {
                d = new cdruh(Happy_government_get, "Level of government administration", caplikace.obrhappy);
                ad.Add(d);
            }
            if (Terraform_happy_get > 0)
            {
                d = new cdruh(Terraform_happy_get, "Available natural conditions(" + caplikace.CJMENOTERRAFORM + ")", caplikace.obrhappy);
                ad.Add(d);
            }
            Fplaneta_info ktg = new Fplaneta_info(ad, TypParametru.Happy);
            ktg.ShowDialog();
        }
        /// <summary>
        /// Colony size is always listed. The distance and government terms appear only when
        /// negative, matching what Unhappy_get adds.
        /// </summary>
        public void infounhappy()
        {
            mujarraylist ad = new mujarraylist();
            cdruh d = new cdruh(colonysize, "Overcrowding", caplikace.obrunhappy);
            ad.Add(d);
            if (Happy_vzdalenost_get < 0)
            {
                d = new cdruh(Math.Abs(Happy_vzdalenost_get), "A  distance from capital", caplikace.obrunhappy);
                ad.Add(d);
            }
            if (Happy_government_get < 0)
            {
                d = new cdruh(Math.Abs(Happy_government_get), "Overexpanding", caplikace.obrunhappy);
                ad.Add(d);
            }
            Fplaneta_info ktg = new Fplaneta_info(ad, TypParametru.Terraform_minus);
            ktg.ShowDialog();
        }
        public override void doubleclick()//dvojklik open Fplaneta
        {
            showform();
        }
        /// <summary>
        /// For a Human planet the clock is stopped, water fields are refreshed for the current
        /// terraform value and storage is recomputed before the modal window opens. The radar is
        /// re-read after it closes. An Idciv of -1 is reported as no colony, and another player's
        /// planet as not yours.
        /// </summary>
        public void showform()
        {
            if (Human)
            {                
                caplikace.tahspeedstop();
                terenmapa.polewater(Terraform_get);
                prepoctiskladasuroviny(false);
                Fplaneta f = new Fplaneta(this);
                f.Owner = caplikace.fhlavni;
                f.ShowDialog();//modal dialog
                radar = terenmapa.radar();
                caplikace.tahspeedstart();
            }
            else
            {
                if (Idciv == -1) czprava.showform(jmeno, "No colony"); else if (Idciv != caplikace.Aktualnihrac.index) czprava.showform(jmeno, "No your colony !");
            }
        }
        /// <summary>
        /// Returns true only when no unit of this kind is under construction here and none is in
        /// the planet's unit list.
        /// </summary>
        public bool shipdruhinships(string jmenoshipdruh)//vrací true pokud danou loď nemam na planetě ani ji nestavím
        {
            bool rt = true;
            if (shipbuild != null)
                if (shipbuild.druh.jmeno == jmenoshipdruh) rt = false;
            if (rt)
            {
                foreach (cship item in aship)
                {
                    if (item.druh.jmeno == jmenoshipdruh)
                    {
                        rt = false;
                        break;
                    }
                }
            }
            return rt;
        }
        
        private int foodproduction()//produkce potravin suma políček
        {            
            return terenmapa.vypocet(TypParametru.Food, this);
        }
        /// <summary>
        /// The surplus is food production minus consumption, and consumption equals colonysize:
        /// production 8 at size 5 gives +3.
        /// </summary>
        private int foodadd()//přírůstek potravin
        {
            return foodproduction() - foodconsum();
        }
        private int foodconsum()//spotřeba potravin
        {
            return colonysize;
        }
        
        public int science()//hrubá produkce
        {
            return terenmapa.vypocet(TypParametru.Science, this);
        }
        /// <summary>
        /// Adds this turn's surplus to the stock. A negative stock shrinks the colony by one (never
        /// below 1) and empties the stock. A stock strictly above capacity grows the colony by one
        /// and also resets it to 0. For example, size 3 (capacity 60) with 58 stored and +5 reaches
        /// 63 and becomes size 4 with 0 stored.
        /// </summary>
        private void colonysizeadd()//růst populace podle zásoby potravin
        {
            foodgranary += foodadd();
            //záporná zásoba, úbytek o 1
            if (foodgranary < 0) 
            {
                Colonysize_set = colonysize - 1;//ubyti populace
                if (colonysize < 1) Colonysize_set = 1;
                foodgranary = 0;
            }
            else
            {
                if (foodgranary > foodgranarymax_get)
                {
                    Colonysize_set = colonysize + 1;//pocet pridanych obyvatel
                    foodgranary = 0;
                }
            }
        }
        /// <summary>
        /// Gross income before corruption: trade, capitalization, facility credit, credit from
        /// specialists, plus one per colony size.
        /// </summary>
        private int kredit_cisty_prijem()//hrubý příjem planety
        {
            return Trade + Kapitalizace + terenmapa.vypocet(TypParametru.Credit, this) + terenmapa.vypocetfromspecialist(colonysize)+colonysize;
        }
        public int kreditziskpokorupci()//příjem po korupci
        {
            return kredit_cisty_prijem() - korupce();
        }
        /// <summary>
        /// Corruption takes (100 − percent)% of gross income, rounded. A percent of 75 on a gross
        /// of 20 costs 5. The capital loses nothing.
        /// </summary>
        private int korupce()//korupce dle vzdálenosti od hlavní kolonie
        {
            return Convert.ToInt32(Convert.ToDecimal(100 - Korupce_proc_get) / 100 * kredit_cisty_prijem());
        }
        /// <summary>
        /// Runs the base turn, then does owner work only when Idciv matches the given player. A
        /// Human planet recomputes storage, advances its ship build and surface construction, and
        /// reports environment damage. A non-Human planet receives scheduled reinforcements.
        /// Happiness, growth and radar follow. The returned value is the surface map's finished
        /// building, or null.
        /// </summary>
        public cstavbapredek tah(chrac hrac)//tah end turn
        {
            cstavbapredek rt=null;
            base.tah();
            if (Idciv == hrac.index)
            {
                if (Human)
                {
                    prepoctiskladasuroviny(true);
                }
                
                if (!Human)
                {
                    // While the planet has fewer than 15 tanks, a Centurion arrives every 7th turn
                    // and a Revenger every 14th, so turn 14 brings both.
                    if (pocet(TypStroje.Tank)<15)
                    {
                        if (caplikace.Tahrok % 7 == 0) addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                        if (caplikace.Tahrok % 14== 0) addship(caplikace.Aktualnihrac.shipnew("Revenger"));
                    }
                    // Every 10th turn a new fleet with one colony ship starts at the planet.
                    if (caplikace.Tahrok %10==0)
                    {
                        cfleet ta = caplikace.Aktualnihrac.newfleet(position);
                        ta.addship(new cship(caplikace.Aktualnihrac, caplikace.Aktualnihrac.shipdruh(caplikace.CCOLONYSHIP)));
                    }
                    // Larger waves begin later: after turn 50 every 40th turn, after 150 every
                    // 50th, after 700 every 40th, and after 14000 every 70th. Overlapping
                    // conditions can spawn several fleets in one turn.
                    if (caplikace.Tahrok>50)if (caplikace.Tahrok %40==0)
                    {
                            cfleet ta = caplikace.Aktualnihrac.newfleet(position);
                            ta.addship(caplikace.Aktualnihrac.shipnew("Acula"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Acula"));
                    }
                    if (caplikace.Tahrok>150)if (caplikace.Tahrok %50==0)
                    {
                            cfleet ta = caplikace.Aktualnihrac.newfleet(position);
                            ta.addship(caplikace.Aktualnihrac.shipnew("Foxtrot"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Foxtrot"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Merkava"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                    }
                    if (caplikace.Tahrok>700)if (caplikace.Tahrok %40==0)
                    {
                            cfleet ta = caplikace.Aktualnihrac.newfleet(position);
                            ta.addship(caplikace.Aktualnihrac.shipnew("Valkyra"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Foxtrot"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Foxtrot"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Acula"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Acula"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Acula"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Revenger"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Revenger"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Merkava"));
                            ta.addship(caplikace.Aktualnihrac.shipnew("Merkava"));
                    }
                    if (caplikace.Tahrok>14000)if (caplikace.Tahrok %70==0)
                    {
                       cfleet ta = caplikace.Aktualnihrac.newfleet(position);
                       ta.addship(caplikace.Aktualnihrac.shipnew("Valkyra"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Valkyra"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Foxtrot"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Foxtrot"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Acula"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Acula"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Acula"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Revenger"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Revenger"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Merkava"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Merkava"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Merkava"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                       ta.addship(caplikace.Aktualnihrac.shipnew("Centurion"));
                    }
                }
                

                // The build advances by production with the shipyard bonus. A non-null result
                // means it finished and is handed over before the surface turn runs.
                if (Human) if (shipbuild != null)
                    {
                        rt = shipbuild.tah(this.produkce_shipyardbonus());
                        if (rt != null)
                        {
                            shipbuild_hotov();
                            if (Human) caplikace.reportadd(jmeno, this, "Dokončena stavba '" + rt.druh.jmeno + "'");
                        }
                    }
                // The current capital is read before the surface turn so that, if a palace is
                // completed here, the palace on the previous capital can be removed.
                cplanet hlmat=Hrac.Hlavnikolonie;//dosavadní hlavní kolonie
                rt=terenmapa.tah(this, produkce(), colonysize);
                if (rt != null) if (Human)
                 {  //pokud postavim palác, na dosavadní hlavní kolonii se zruší
                     if (rt.druh.jmeno==caplikace.CBUILDPALAC && hlmat != null)hlmat.terenmapa.zrusstavbu(caplikace.CBUILDPALAC);
                     caplikace.reportadd(jmeno, this, "Dokončena stavba '"+rt.druh.jmeno+"'");
                 }
                if (Human)
                {
                    if (terenmapa.kontrolaenviroment(this) == TypBadEnviroment.Forest)
                    {
                        caplikace.reportadd(jmeno, this, "The environment of the planet is getting worse, some forests die");
                        if (terenmapa.kontrolaenviroment(this) == TypBadEnviroment.Lichens) caplikace.reportadd(jmeno, this, "The environment of the planet is getting worse, some lichens die");
                    }
                    if (terenmapa.kontrolaenviroment(this) == TypBadEnviroment.Fishery) caplikace.reportadd(jmeno, this, "The environment of the planet is getting worse, raging storms destroyed " + caplikace.CBUILDFISHPLATFORM);
                    if (terenmapa.kontrolaenviroment(this) == TypBadEnviroment.HydroponicFarm) caplikace.reportadd(jmeno, this, "The environment of the planet is getting worse, raging storms destroyed " + caplikace.CBUILDHYDROPONICFARM);
                }
            }
            //vypocet happy(jestli nedošlo k revoluci
            if (Human)
            {
                // Happiness one below unhappiness only triggers a warning. Two or more below hands
                // the planet to the Rebels player through okupace and gives them a fleet with one
                // Acula. For example, 4 happy against 6 unhappy is -2, which causes a revolt.
                int h = Happy_get;
                int uh= Unhappy_get;
                if ((h-uh)==-1) caplikace.reportadd("", this,"Občanské nepokoje v kolonii.Výrazně narostlo nebezpečí revoluce a vyhlášení nezávislosti na centrální vládě.");
                if ((h - uh) < -1)
                {
                    okupace((chrac)caplikace.ahrac.najdi("Rebels"));
                    cfleet c=Hrac.newfleet(position.X, position.Y, new cship[] { });
                    c.addship(Hrac.shipnew("Acula"));
                    caplikace.reportadd(jmeno, null, "Revoluce. Rebelové svrhli mistní představitele státní moci a nastolili vlastní vládu.");
                }
            }
            // Growth and the radar refresh run for every planet on every call, whether or not the
            // owner matched.
            colonysizeadd();//narust populace po kazdém tahu
            radarrange();
            return rt;
        }
        /// <summary>
        /// Sets the storage capacity. The planet's own resource entry gets the mining output and
        /// all others get 0, with each entry's consumption coming from the surface map. Returns the
        /// total storage capacity.
        /// </summary>
        private int prepoctiskladasuroviny(bool tah)//přepočet skladu a surovin
        {
            skladkapacita = terenmapa.vypocet(TypParametru.Sklad, this);
            foreach (csurovina item in asurovina)
            {
                if (item.jmeno == Surovinadruh_name_get)
                {
                    item.prepocitej(terenmapa.vypocet(TypParametru.Tezba, this), terenmapa.surovina_spotreba(item.jmeno));
                }
                else item.prepocitej(0, terenmapa.surovina_spotreba(item.jmeno));
                // During a turn, each resource's tah receives the value returned for the previous
                // resource, so the order of asurovina decides which resource meets the capacity
                // first.
                if (tah)
                {
                    skladkapacita = item.tah(skladkapacita);
                }
            }
            // skladkapacita keeps the total capacity, which deliveries read.
            skladkapacita = terenmapa.vypocet(TypParametru.Sklad, this);
            terenmapa.testsurovina(this.asurovina);
            return skladkapacita;
        }
        //Boj
        public void combatplanet(cfleet fleet)//pro toho co vesel
        {
            if (Human || fleet.Human)
            {
                Fbattle fbattle = new Fbattle(this, fleet, TypPole.Ground);
                fbattle.ShowDialog();
                //pokud útočníkovi zbyly jednotky, planetu obsadí
                if (fleet.pocet(TypStrojeObec.Ground) > 0 || fleet.pocet(TypStroje.Fighter) > 0)
                {
                    okupace(fleet.Hrac);//predani civilizaci
                }
            }
        }

        /// <summary>
        /// Refreshes the radar value from the surface map before the base class uses it.
        /// </summary>
        protected override void radarrange()
        {
            radar = terenmapa.radar();
            base.radarrange();
        }
    }
}
