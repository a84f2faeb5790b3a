/*
 * Holds the game's global state as static members: shared constants, images, pens and brushes, the
 * lists loaded from XML data files, the map, the player list and the turn counter. nacti must run
 * first. It stores the main window and the turn timer, creates the data folder, and loads
 * resources, terrain kinds, the map, civilizations, fleet kinds, modules, ship classes, buildings
 * and messages. It then calls newgame. tah advances the turn counter and passes play to the next
 * player whose own tah succeeds. It also shows that turn's collected reports and redraws the map.
 * The remaining members handle timer speed, report clicks, Czech localization, the saved turn
 * number and the settings XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Xml;

using System.Windows.Data; // propojení textu
using System.ComponentModel; // propojení textu
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Threading;

using System.Resources;
using server5.Lokalizace;
using server5.moje_komponenty;
using nutilitywpf2D;

namespace server5
{
    /// <summary>
    /// Every member is static, so the class works as one global store shared by the whole program;
    /// the Serializable attribute covers no instance data.
    /// </summary>
    [Serializable()]
    class caplikace : object

    {

        #region app info
        public const string CCOPYRIGHT = "Copyright © 2012-2013 Jan Novák";
        public const string CWWWHOME = "http://www.spacegame.example";
        public const string CCVERZE = "1.02e";
        #endregion

        /// <summary>
        /// Relative folder for audio: zvuk puts it in front of each file name, and
        /// xmlnactikonfiguraci passes it to the music player.
        /// </summary>
        private const string CADRSOUND = "sound/";      

        // konstanty hodnoty
        public const int CSHIPMINFORMODUL = 7; // modulu jednotek je 6
        public const int CHAPPYZAKLAD = 5; // na planetě 
        public const int CLIFEZONETERRABONUS = 20; // teraformace v life zone
        /// <summary>
        /// Map size limits shared with the map code; both are plain counts in the same units as map
        /// coordinates.
        /// </summary>
        public const int CMAPAMAXDELKA = 7000;
        public const int CMAPAMAXSIRKA = 10000;
        /// <summary>
        /// Distance limits for planets, fleets and space stations, shared by the code that measures
        /// ranges on the map.
        /// </summary>
        public const int CRANGEPLANETMAX = 70;
        public const int CRANGEFLEETMAX = 25;
        public const int CRANGEFLEETPLANETMAX = 35;
        public const int CRANGESPACESTATIONMIN = 100;
        public const int CPLANETTERENTOP = 0;
        public const int CPLANETTERENLEFT = 0;
        // Globální popisy jmen objektů
        public static string CZPRAVACOLONIZEHELP = "colonizehelp";
        /// <summary>
        /// Message names used to look up message objects through zprava and zpravaobjekt.
        /// </summary>
        public static string CZPRAVAUPGRADESTATION = "upgradestation";

        public const int CKONTEJNER = 1; // capacita balíčku surovin předepsaná hodnota
        // jména modulů lodí
        public static string CMODULENGINE = "Engine";
        public static string CMODULWEAPON = "Weapon";
        public static string CMODULRANGE = "Range ext.";
        public static string CMODULARMOUR = "Armour";
        public static string CMODULRADAR = "Radar";
        // jména budov
        public static string CBUILDCENTRUM01 = "Colony center I";
        public static string CBUILDCENTRUM02 = "Colony center II";
        public static string CBUILDPALAC = "Palac";
        public static string CBUILDRADAR = "Radar";
        public static string CBUILDNUCLEARPLANT = "Nuclear plant";
        public static string CBUILDFOREST = "Forest";
        public static string CBUILDLICHEN = "Lichens";
        public static string CBUILDMINE = "Mine";
        public static string CBUILDMININGSTATION = "Mining station";
        public static string CBUILDFISHPLATFORM = "Fish platform";
        public static string CBUILDHYDROPONICFARM = "Hydroponic farm";
        public static string CBUILDSTORAGE = "Storage facility";
        public static string CBUILDSHIPYARD = "Shipyard";
        public static string CBUILDSPACEPORT = "Spaceport";
        public static string CBUILDLABORATORYORBIT = "Orbit laboratory";
        // jména modulu lodi
        public static string CMODULCOLONY = "Colonization";
        public static string CMODULCONSTRUCTOR = "Constructor";
        public static string CMODULHANGAR = "Hangar";
        public static string CMODULTRANSPORT = "Transport";
        public static string CMODULTRADEPORT = "Trade port";
        public static string CMODULSTORAGE = "Storage";
        public static string CMODULSHIPSTORAGE = "Ship storage";

        public static string CBUTTONDESIGN = "Design";

        // typy půdy
        public static string CJMENOTERRAFORM = "Environment";
        public static int CENVIRFOREST = 50;
        public static int CENVIRLICHEN = 30;

        public static string CCOLONYSHIP = "Colonization ship";
        public static string CCONSTRUCTORSHIP = "Constructor ship";
        public static string CTRADESHIP = "Trade ship";
        /// <summary>
        /// Node path handed to nactixml together with fleet_druh.xml in nacti, like the other
        /// slash-prefixed constants below.
        /// </summary>
        public const string CFLEETDRUH = "/fleet_druh";
        public static string CSPACESTATION = "Space station";
        public static string CTRADESPACESTATION = "Trade space station";

        // infantry // nehraje roli pro random generování
        public static string CINFANTRY = "Infantry";

        // technologie hráče
        public static string CTECHBASICRESEARCH = "Basic research";
        public static string CTECHFLEETSIZE = "Fleet navigation";
        public static string CTECHSHIPSIZE = "Ship construction";
        public static string CTECHGOV = "Government";

#region obrázky
        /// <summary>
        /// These images are created when the class is first touched. Those with pack URIs come from
        /// the application's embedded Images resources, and the rest are loaded through
        /// cutilitywpf2D.nactibitmapimage.
        /// </summary>
        public static BitmapImage obrweapfighter = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_weap_fighter.png"));
        public static BitmapImage obrfleet = new BitmapImage(new Uri(@"pack://application:,,,/Images/fleet_near_planet.png"));
        public static BitmapImage obrweaptank = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_weap_tank.png"));
        public static BitmapImage obrweapinfantry = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_weap_infantry.png"));
        public static BitmapImage obrasteroids = new BitmapImage(new Uri(@"pack://application:,,,/Images/asteroids.png"));
        public static BitmapImage obrnadpovrchemplanety = cutilitywpf2D.nactibitmapimage("nad_povrchem_planety.png");
        public static BitmapImage obrspacebackbattle = cutilitywpf2D.nactibitmapimage("space_obrback_battle.png");
        public static BitmapImage obrcolonyonteren = cutilitywpf2D.nactibitmapimage("colonyonteren.png");
        public static BitmapImage obrplanetbatleteren = cutilitywpf2D.nactibitmapimage("planet_battleteren.png");
        public static BitmapImage obrplanetteren = cutilitywpf2D.nactibitmapimage("planet_teren.png");
        public static BitmapImage obrplanetteren_ice = cutilitywpf2D.nactibitmapimage("planet_teren_ice.png");
        public static BitmapImage obrplanetteren_water = cutilitywpf2D.nactibitmapimage("planet_teren_water.png");
        public static BitmapImage obrplanetteren_wateradv = cutilitywpf2D.nactibitmapimage("planet_teren_water_adv.png");
        public static BitmapImage obrstavbainfoteren = cutilitywpf2D.nactibitmapimage("stavbainfoteren.png");
        public static BitmapImage obrstavbainfospace = cutilitywpf2D.nactibitmapimage("stavbainfospace.png");
        public static BitmapImage obrstavbainfowater = cutilitywpf2D.nactibitmapimage("stavbainfowater.png");
        public static BitmapImage obrunitinfospace = cutilitywpf2D.nactibitmapimage("unitpodklad_space.png");
        public static BitmapImage obrunitinfoteren = cutilitywpf2D.nactibitmapimage("unitpodklad_teren.png");
        public static BitmapImage obrface = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_face.png"));
        public static BitmapImage obrhappy = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_happy.png"));
        public static BitmapImage obrunhappy = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_unhappy.png"));
        public static BitmapImage obrunhappysmall = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_unhappy_small.png"));
        public static BitmapImage obrpanacek = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_panacek.png"));
        public static BitmapImage obrfood = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_food.png"));
        public static BitmapImage obrprod = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_prod.png"));
        public static BitmapImage obrveda = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_veda.png"));
        public static BitmapImage obrcredit = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_credit.png"));
        public static BitmapImage obrkorupce = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_korupce.png"));
        public static BitmapImage obrsklad = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_sklad.png"));
        public static BitmapImage obrterraform = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_terraform.png"));
        public static BitmapImage obrterraformminus = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_terraform_minus.png"));
        public static BitmapImage obrbwfood = new BitmapImage(new Uri(@"pack://application:,,,/Images/iconbw_food.png"));
        public static BitmapImage obrbwprod = new BitmapImage(new Uri(@"pack://application:,,,/Images/iconbw_prod.png"));
        public static BitmapImage obrbwveda = new BitmapImage(new Uri(@"pack://application:,,,/Images/iconbw_veda.png"));
        public static BitmapImage obrbwcredit = new BitmapImage(new Uri(@"pack://application:,,,/Images/iconbw_credit.png"));
        public static BitmapImage obrship_w = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_ship_w.png"));
        public static BitmapImage obrship_g = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_ship_g.png"));
        public static BitmapImage obrshiptank_w = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_ship_tank_w.png"));
        public static BitmapImage obrshipfighter_w = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_ship_fighter_w.png"));
        public static BitmapImage obrshiptank_g = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_ship_tank_g.png"));
        public static BitmapImage obrshipfighter_g = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_ship_fighter_g.png"));
        public static BitmapImage obrshiptank_r = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_ship_tank_r.png"));
        public static BitmapImage obrshipfighter_r = new BitmapImage(new Uri(@"pack://application:,,,/Images/icon_ship_fighter_r.png"));
        public static BitmapImage obrstrom = new BitmapImage(new Uri(@"pack://application:,,,/Images/strom.png"));

        // npolopruhledne varianta 50
        public static BitmapSource obrsourcepoledostupne = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole_green.png"), 50);
        /// <summary>
        /// All three field overlays are passed through imagealpha with the same argument, so they
        /// share one level of see-through.
        /// </summary>
        public static BitmapSource obrsourcepoledostupne_light = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole_green_light.png"), 50);
        public static BitmapSource obrsourcepoleobsazene = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole_red.png"), 50);
#endregion

        /// <summary>
        /// Shared field kinds that differ only in name, picture files and the last constructor
        /// argument. That argument is 1 for space, -1 for water and 0 for every terrain kind,
        /// including the per-resource kinds built in nacti.
        /// </summary>
        public static cdruhpole polebattle = new cdruhpole(0, "Terrain", " ", "pole_battle.png", "obr_bteren.bmp", 0, 0);   
        public static cdruhpole poleprazdne = new cdruhpole(0, "Terrain", " ", "pole_prazdne.png", "obr_bteren.bmp", 0, 0);   
        public static cdruhpole polepomocne = new cdruhpole(0, "Terrain", " ", "pole_pomocne.png", "obr_bteren.bmp", 0, 0);   
        public static cdruhpole poleground = new cdruhpole(0, "Terrain", " ", "pole.png", "obr_bteren.bmp", 0, 0);   
        public static cdruhpole polespace = new cdruhpole(0, "Space", " ", "pole_space.png", "obr_bspace.bmp", 0, 1);   
        public static cdruhpole polewater = new cdruhpole(0, "Water", " ", "pole_water.png", "obr_bwater.bmp", 0, -1);  

#region nastaveni cest
        //windows cesty
        public static string adresar = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\AloneStars1.02e\\";
        /// <summary>
        /// Captured once when the class is initialized, so a later change of working directory does
        /// not update it.
        /// </summary>
        public static string adresaraplikace = Directory.GetCurrentDirectory();
        /// <summary>
        /// Assigned only in xmlnactikonfiguraci, and xmlulozkonfiguraci reads its URL, so the
        /// settings must be loaded before they are saved.
        /// </summary>
        public static nutilitywpf2D.cprehravac prehravac;
#endregion

        // pery
        public static Pen penred = new Pen(new SolidColorBrush(Colors.Red), 1);
        public static Pen penwhite = new Pen(new SolidColorBrush(Colors.White), 1);
        public static Pen penwhite2 = new Pen(new SolidColorBrush(Colors.White), 2);
        public static Pen penblue = new Pen(Brushes.Blue, 1);
        /// <summary>
        /// Translucent pen: alpha 77 out of 255 over a violet tone, two units wide.
        /// </summary>
        public static Pen penalpha2 = new Pen(new SolidColorBrush(
                                        Color.FromArgb(77, 140, 120, 190)), 2);
        
        // brushe
        public static SolidColorBrush brushprogressbanner =
                new SolidColorBrush(Color.FromArgb(40, 200, 200, 200));
        /// <summary>
        /// Progress bars use three brushes: a faint shared background at alpha 40, a stronger fill
        /// for the current state, and another for the amount being added.
        /// </summary>
        public static SolidColorBrush brushprogressbannerstav =
                new SolidColorBrush(Color.FromArgb(100, 0, 200, 255));
        public static SolidColorBrush brushprogressbanneradd =
                new SolidColorBrush(Color.FromArgb(100, 200, 200, 255));

        public static SolidColorBrush brushprogressgreenbanner =
                new SolidColorBrush(Color.FromArgb(40, 200, 200, 200));
        /// <summary>
        /// Green variant of the same three-part progress style, with the same background values as
        /// the blue set.
        /// </summary>
        public static SolidColorBrush brushprogressgreenbannerstav =
                new SolidColorBrush(Color.FromArgb(100, 0, 255, 10));
        public static SolidColorBrush brushprogressgreenbanneradd =
                new SolidColorBrush(Color.FromArgb(100, 170, 200, 40));

        public static SolidColorBrush brushradar = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
        public static SolidColorBrush brushpanelalfa = new SolidColorBrush(Color.FromArgb(50, 104, 74, 140));
        public static SolidColorBrush brushcontextback = new SolidColorBrush(Color.FromArgb(140, 20, 10, 50));
        public static SolidColorBrush brushcontext = new SolidColorBrush(Color.FromArgb(177, 220, 220, 255));

        public static SolidColorBrush brushsvetlemodra = new SolidColorBrush(Color.FromArgb(255, 0, 210, 210));
        public static SolidColorBrush brushtmavemodra = new SolidColorBrush(Color.FromArgb(255, 40, 40, 100));
        public static SolidColorBrush brushnavyalpha = new SolidColorBrush(Color.FromArgb(200, 0, 0, 70));
        public static SolidColorBrush brushredalpha = new SolidColorBrush(Color.FromArgb(100, 140, 0, 0));

        public static SolidColorBrush brushtradeship = new SolidColorBrush(Color.FromArgb(255, 170, 170, 180));

        // hracovatvar
        public static mujarraylist adruhstavba = new mujarraylist();
        public static mujarraylist asurovinadruh = new mujarraylist();
        public static mujarraylist apolesurovinadruh = new mujarraylist();
        public static mujarraylist amodules = new mujarraylist();
        public static mujarraylist ashipclass = new mujarraylist();
        public static mujarraylist adruhfleet = new mujarraylist();
        public static mujarraylist ahrac = new mujarraylist();
        public static mujarraylist aciv = new mujarraylist();
        private static mujarraylist aiqstavba = new mujarraylist();
        private static mujarraylist azprava = new mujarraylist();
        /// <summary>
        /// Reports gathered during a turn. reportadd numbers them from 1, and reportshow displays
        /// them in a modal dialog.
        /// </summary>
        public static mujarraylist areport = new mujarraylist();
        
        // konstantní
        public const string CIQSTAVBA = "/iqstavba";
        public const string CSAVEHRAC = "hrac.sav";
        public const string CSAVEPLANET = "planet.sav";

        public const string CSTAVBADRUH = "/stavba_druh";
        public const string CINFRADRUH = "/stavba_infra";
        public const string CSUROVINADRUH = "/resource";
        public const string CMODUL_DRUH = "/module";
        public const string CSHIP_CLASS = "/ship_class";
        public const string CCIV = "/civ";
        public const string CZPRAVA = "/zpravy";
        public const string CTECH = "/technologie";
        public const string CTEXTFLEETMANAGEMENT = "Fleet management";
        public const string CTEXTFLEETTRANSFER = "Transfer ships/units";
        public const string CTEMPFLEET = "fleet";
        public const string CTEMPPLANET = "planet";
        /// <summary>
        /// English by default; xmlnactikonfiguraci switches it to Czech only when the saved code is
        /// "cz", and the lokalizace methods translate only in Czech mode.
        /// </summary>
        public static TypJazyk jazyk = TypJazyk.english;
        /// <summary>
        /// Read from and written to the bitva element of the settings file as an integer.
        /// </summary>
        public static int autobitvaoption = 0; // zapnuta i vypnuta
        /// <summary>
        /// Set once in nacti from the Range module's bonuscalc(0), after modules.xml has been
        /// loaded.
        /// </summary>
        public static int rangebonus = 0; // range bonus
        public const string CSUROVINAIRON = "Iron";

        public const string CCIVPIRATES = "Pirates";
        public const string CCIVREBELS = "Rebels";
        public const string CCIVTRADERS = "Traders";

        /// <summary>
        /// Created in nacti only after the per-resource terrain kinds exist, and redrawn at the end
        /// of every tah.
        /// </summary>
        public static cmapa mapa;
        /// <summary>
        /// Timer passed in by nacti. nastavhrace, tahspeed and the pause helpers stop it, start it
        /// or change its interval.
        /// </summary>
        private static DispatcherTimer timertah; // vnitří časovač Fhlavni
        public static Fhlavni fhlavni;

        /// <summary>
        /// Last speed button chosen with zaznamenatspeed set. tahspeedstart returns to it after a
        /// pause made by tahspeedstop.
        /// </summary>
        private static MLabelTlacitko tlacitkospeed;

        // parametry

        #region lokalizační jména
        #endregion

        // proměnné

        private static int tahpocet = 0;
        /// <summary>
        /// Position in ahrac of the player whose turn it is; tah moves it forward and wraps it to
        /// 0.
        /// </summary>
        private static int ihrac = 0;

        // propertisy

        private static int CTAHSPEED { get { return 700; } }
        private static int CTAHSTART { get { return 2500; } }

        private static int CTAHDELIMITER { get { return 12; } } //delimiter nastavení velikosti roku, aktuálně 12 kroků =1 rok, ROKPOCET

        public const int CTAHSCORPION = 5;

        private static string Tah
        {
            get
            {
                // Example: with tahpocet 25, the year is 2500 + 25/12 = 2502 and the step is
                // 25%12+1 = 2, formatted with at least two digits; the step always lies from 1 to
                // 12.
                return (CTAHSTART + tahpocet / CTAHDELIMITER).ToString() + "/" + ((tahpocet % CTAHDELIMITER) + 1).ToString("### #00") + " A.D.";
            }
        }

        public static bool Tah_konecroku
        {
            get
            {
                // True when tahpocet is 1 or a multiple of 12, including 0. For example, 12 and 24
                // give true and 13 gives false.
                if ((tahpocet - 1 == 0 || tahpocet % CTAHDELIMITER == 0)) return true;
                else return false;
            }
        }

        /// <summary>
        /// Whole years elapsed, by integer division. For example, tahpocet 30 gives Tahrok 2 and
        /// Rok 2502.
        /// </summary>
        public static int Tahrok { get { return tahpocet / CTAHDELIMITER; } }
        public static int Rok { get { return tahpocet / CTAHDELIMITER + CTAHSTART; } }

        public static chrac Aktualnihrac
        {
            get
            {
                // Returns null while no players exist; otherwise it relies on ihrac being inside
                // the list, which tah keeps by wrapping it to 0.
                if (ahrac.Count > 0) return (chrac)ahrac[ihrac];
                else return null;
            }
        }

        public static chrac Humanhrac
        {
            get
            {
                chrac chrac = null;
                // Takes the first player flagged human in list order and returns null if there is
                // none; nastavhrace makes only player 0 human.
                foreach (chrac h in ahrac) if (h.human) { chrac = h; break; };
                return chrac;// najde prvního že je human   
            }
        }

        // metody z třídy

        public static void nacti(Fhlavni fhlavni, DispatcherTimer timertah)
        {

            // vytvoření adresáře
            utility.createdirifnoexist(adresar);
            // These two references are stored before anything else because newgame, called at the
            // end of nacti, uses both the timer and the window.
            caplikace.timertah = timertah;
            caplikace.fhlavni = fhlavni;

            // resources ke stažení
            caplikace.asurovinadruh.nactixml("xml\\resources.xml", CSUROVINADRUH);

            // VYTVOŘÍ Typy půd, z ke stažených surovin tak, že všechno jsou terény,
            // 10 druhů různých terénů - aktuálně jsou to resources titania, fosine ....
            // doměná název. potřeba v seznamu.select v Fpike
            cdruhpole druhpole;
            // Creates one terrain kind per loaded resource, in the same order as asurovinadruh.
            // Each copies the generic ground settings and differs only in its Surovinadruh.
            foreach (csurovinadruh surovinadruh in asurovinadruh)
            {
                druhpole = new cdruhpole(0, "Terrain", " ", "pole.png", "obr_bteren.bmp", 0, 0);
                druhpole.Surovinadruh = surovinadruh; // lokální načtení surovin sem
                apolesurovinadruh.Add(druhpole);
            }
            // načtení mapy musí být po načtení terénů
            mapa = new cmapa(fhlavni);
            // The map builds itself from its own data once the terrain kinds it refers to exist.
            mapa.nactidata();

            // statické nastavení civilizací, stranami
            caplikace.aciv.nactixml("xml\\civ.xml", CCIV);
            caplikace.adruhfleet.nactixml("xml\\fleet_druh.xml", CFLEETDRUH);
            // statické data
            caplikace.amodules.nactixml("xml\\modules.xml", CMODUL_DRUH);
            // modules.xml must contain a module named by CMODULRANGE, and that entry must be a
            // cmoduldruh for this cast and call to work.
            caplikace.rangebonus = ((cmoduldruh)amodules.najdi(CMODULRANGE)).bonuscalc(0);
            caplikace.ashipclass.nactixml("xml\\ship_class.xml", CSHIP_CLASS);

            // načtení infrastruktury defaultní budovy v rámci planetu jako atributy
            caplikace.adruhstavba.nactixml("xml\\stavba_druh.xml", CSTAVBADRUH);

            // načtení idnetifikace zpráv zpravadruh - které typy jsou existují
            caplikace.azprava.nactixml("xml\\zprava.xml", CZPRAVA);

            // Runs last because it needs the map, the civilizations and every catalogue loaded
            // above.
            newgame();
        }

        public static void zvuk(string soubor)
        {
            // Callers pass only the file name; the sound folder prefix is added here.
            nutilitywpf2D.utility.zvukprehraj(CADRSOUND + soubor);
        }

        // vytvoří hráče a nastaví je na mapě na planety v powernetu, všichni hracii mají kapitál 100 a lidi 20,+random
        // provian, maxsklad
        public static void nastavhrace()
        {
            // stop tahu
            timertah.Stop();

            // vymaž hráče
            ahrac.Clear();

            // zruší kolonii na každé planetě
            foreach (cplanet planet in mapa.aplanet) planet.destroycolony();

            // nastavení hráčů
            ahrac.Add(new chrac(0, "Hrac1", true, (cciv)aciv[0]));
            ((chrac)ahrac[0]).newgame("Vega"); // nastav HOME planetu

            // Each player takes the civilization at the same position in aciv, so civ.xml must
            // provide at least six entries; only player 0 is human, and each newgame call receives
            // a home planet name.
            ahrac.Add(new chrac(1, "Hrac2", false, (cciv)aciv[1]));
            ((chrac)ahrac[1]).newgame("Calloni02");

            ahrac.Add(new chrac(2, "Hrac3", false, (cciv)aciv[2]));
            ((chrac)ahrac[2]).newgame("Maui02");

            ahrac.Add(new chrac(3, CCIVPIRATES, false, (cciv)aciv[3]));
            ((chrac)ahrac[3]).newgame("Lindos");

            // Rebels and traders start with an empty planet name instead of a named home planet.
            ahrac.Add(new chrac(4, CCIVREBELS, false, (cciv)aciv[4]));
            ((chrac)ahrac[4]).newgame("");

            ahrac.Add(new chrac(5, CCIVTRADERS, false, (cciv)aciv[5]));
            ((chrac)ahrac[5]).newgame("");

            // Play restarts from the first player, and the timer stopped at the top of this method
            // runs again.
            ihrac = 0;
            timertah.Start();// start tahu
        }

        public static void newgame()
        {
            // The player list is emptied before the map is destroyed; nastavhrace clears it again
            // and rebuilds it.
            ahrac.Clear();
            mapa.destroyall(); // vymaž mapu

            nastavhrace();
            // The counter is reset after nastavhrace, so the following tah call moves it from 0 to
            // 1.
            tahpocet = 0;
            // ihrac was set to 0 by nastavhrace, and tah advances it before any player plays, so
            // this call does not start at player 0.
            tah();// tahprvniho hráče, se nevypisuje report, ale lze kreslit, na startu hry nemá nikdo kolonii

            // Normal interval; the tahspeed call below sets the same value and also highlights and
            // records the normal speed button.
            timertah.Interval = TimeSpan.FromMilliseconds(CTAHSPEED);

            tahspeed(fhlavni.mLspeed2, true);
            tah();// volá se načtení hráče a kreslení mapy
        }

        //DispatcherTimer - zmena rychlosti kola hry
        public static void tahspeed(MLabelTlacitko mL, bool zaznamenatspeed)
        {
            // Only user choices are recorded. tahspeedstop and tahspeedstart pass false, so a
            // pause never overwrites the speed to return to.
            if (zaznamenatspeed) tlacitkospeed = mL; // nastaveni stavu klikla na tlačítko
            fhlavni.mLspeed0.Foreground = System.Windows.Media.Brushes.White;
            fhlavni.mLspeed1.Foreground = System.Windows.Media.Brushes.White;
            fhlavni.mLspeed2.Foreground = System.Windows.Media.Brushes.White;
            fhlavni.mLspeed3.Foreground = System.Windows.Media.Brushes.White;
            // Every speed button is reset to white first, so exactly one, the chosen one, is shown
            // in green.
            mL.Foreground = System.Windows.Media.Brushes.LimeGreen;


            // Stopping leaves the interval unchanged, so resuming with the same button keeps its
            // old speed.
            if (mL == fhlavni.mLspeed0) timertah.Stop();
            else
            {
                // With the 700 ms base, slow is 1400 ms, normal 700 ms and fast 700*3/7 = 300 ms,
                // using integer arithmetic.
                if (mL == fhlavni.mLspeed1) timertah.Interval = TimeSpan.FromMilliseconds(CTAHSPEED * 2);
                if (mL == fhlavni.mLspeed2) timertah.Interval = TimeSpan.FromMilliseconds(CTAHSPEED);
                if (mL == fhlavni.mLspeed3) timertah.Interval = TimeSpan.FromMilliseconds(CTAHSPEED * 3 / 7);
                timertah.Start();
            }
        }

        public static void tahspeedstop()
        {
            // Pauses through the stop button without recording it, so the previous speed can be
            // restored later.
            tahspeed(fhlavni.mLspeed0, false);
        }

        public static void tahspeedstart()
        {
            // Depends on tlacitkospeed having been recorded at least once; newgame does this
            // through its tahspeed call.
            tahspeed(tlacitkospeed, false);
        }

        public static chrac hrac(int hracindex)
        {
            // Looks the player up by its index through najdi rather than by position in the list.
            return (chrac)ahrac.najdi(hracindex);
        }

        public static void reportadd(string jmeno, cgmapobject mapobjekt, string popis)
        {
            // Numbers reports from 1 using the current count. reportclick relies on the same
            // number to find a report again, and the list is cleared at the start of each tah.
            areport.Add(new creport(areport.Count + 1, jmeno, mapobjekt, popis));
        }

        // kreslení horního panelu
        public static void kreslipanel(System.Windows.Media.DrawingContext dc, Fhlavni fhlavni)
        {
            // Semi-transparent strip across the full map width, 27 units tall, behind the turn
            // text and the human player's panel.
            dc.DrawRectangle(caplikace.brushpanelalfa, null, new Rect(0, 0, fhlavni.image_mapa.Width, 27)); // 27K =19+2*4
            // The turn label is placed 86 units to the left of the log text box's left margin.
            cutilitywpf2D.kreslitext(dc, fhlavni.textlog.Margin.Left - 86, 5, Tah, 12, System.Windows.Media.Brushes.White);
            // The rest of the panel is drawn by the human player; this call assumes Humanhrac is
            // not null.
            Humanhrac.kreslipanel(dc, fhlavni);
        }

        // serializace

        public static void deletetemp()
        {
            // Scans only files directly inside adresar, not subfolders, and deletes those whose
            // extension is exactly ".tmp".
            DirectoryInfo objDirectory = new DirectoryInfo(adresar);
            FileInfo objPath;
            FileInfo[] arrDIrectories = objDirectory.GetFiles();
            
            for (int intDIrIndex = 0; intDIrIndex < arrDIrectories.Length; intDIrIndex++)
            {
                objPath = arrDIrectories[intDIrIndex];
                if (objPath.Extension == ".tmp") objPath.Delete();
            }
        }

        public static void deserialize()
        {
            BinaryFormatter formater = new BinaryFormatter();
            // Reads only the turn counter back from the file "tah" in adresar. FileMode.Open
            // throws if that file does not exist, and the stream is closed in finally either way.
            FileStream hrac = new FileStream(adresar + "tah", FileMode.Open);
            try
            {
                 // Deserialize returns an object, so it is converted back to the integer that
                 // serialize wrote.
                 tahpocet = Convert.ToInt32(formater.Deserialize(hrac));
            }
            finally
            {
                hrac.Close();
            }
        }

        public static void serialize()
        {
            // FileMode.Create replaces any earlier file, so only the latest turn counter is kept;
            // deserialize reads this same file.
            FileStream hrac = new FileStream(adresar + "tah", FileMode.Create);
            BinaryFormatter formater = new BinaryFormatter();
            try
            {
                formater.Serialize(hrac, tahpocet);
            }
            finally
            {
                hrac.Close();
            }
        }

        public static void tah()
        {
            // Becomes false after the player search has wrapped past the end once. A second time
            // past the end then ends the game with a message.
            bool infego = true;// jsou aktivní hráči
            //vymaž report
            areport.Clear();

            // umožní tah
            tahpocet++;

            // zvýší index hráče
            ihrac++;

            // pokud je index za posledním tak se zvýší o rok 
            // !!! pozor je ale od tahu nerozhodě -1
            if (ihrac >= ahrac.Count)
            {
                ihrac = 0; // pokud je konec
            }

            // dělej dokud nenajdeš živýho hráče 
            while (ihrac < ahrac.Count)
            {
                // A player plays when its own tah returns true. Radar detection and the report
                // dialog then run for that player, and the search stops; otherwise the next index
                // is tried.
                if (((chrac)ahrac[ihrac]).tah())
                {
                    // probíhla aktivace planety pro hráče na tahu
                    mapa.radardetect();
                    reportshow();
                     break;
                }
                else
                {
                    ihrac++;
                    // Example with six players and no active ones: starting at index 2, the loop
                    // passes indexes 2 to 5, wraps to 0 and clears infego, then reaches 6 again
                    // and shows the message.
                    if ((ihrac == ahrac.Count) && !infego) { MessageBox.Show("Game over, All humans player destroyed"); break; }
                    if (ihrac == ahrac.Count)
                    {
                        ihrac = 0;
                        // ještě nebylo
                        infego = false;
                    }
                }
            }

            // Runs for every player, then the map is redrawn whether or not an active player was
            // found. tahpocet grows by one per tah call, not per full round of players.
            fleetcontrolsesmazanim(); // nastavení
            mapa.kresli();
        }

        // najde zprávu podle jména a poté jí zobrazí
        public static void zprava(string jmeno)
        {
            ((czprava)azprava.najdi(jmeno)).showform();
        }

        public static czprava zpravaobjekt(string jmeno)
        {
            // Returns the message object itself without showing it, unlike zprava.
            return (czprava)azprava.najdi(jmeno);
        }
        #region report - třída a procedury
        /// <summary>
        /// One line of the turn report. Its number comes from reportadd, and click either opens the
        /// planet tied to it or, when no map object is set and the name equals CBUTTONDESIGN, opens
        /// the ship workshop.
        /// </summary>
        private class creport : cbase
        {
            private cgmapobject mapobjekt;
            private string popis;

            public string Popis { get { return this.popis; } }

            public creport(int index, string jmeno, cgmapobject mapobjekt, string popis)
                : base(index, jmeno)
            {
                this.mapobjekt = mapobjekt;
                this.popis = popis;
            }

            // akce po kloknutí
            public void click()
            {
                if (mapobjekt != null)
                {
                    // The map object's index is looked up among the map's planets, so a report
                    // that carries a map object must refer to a planet.
                    cplanet planet = (cplanet)caplikace.mapa.aplanet.najdi(mapobjekt.index);
                    planet.showform();
                }
                else
                {
                    if (jmeno == caplikace.CBUTTONDESIGN)
                    {
                        // The workshop opens as a modal dialog owned by the main window, so the
                        // game waits until it is closed.
                        Fworkshop f = new Fworkshop();
                        f.Owner = caplikace.fhlavni;
                        f.ShowDialog();
                    }
                }
            }
        }

        public static void reportclick(int lindex)
        {
            // lindex is the 1-based number given by reportadd, and the found entry is used without
            // a null check.
            creport report = (caplikace.creport)caplikace.areport.najdi(lindex);
            report.click();
        }

        public static bool reportshow()
        {
            // The dialog opens only when there are reports. Map scrolling and the timer are paused
            // while it is open, and the recorded speed is restored afterwards; the result tells
            // whether the dialog was shown.
            if (areport.Count > 0)
            {
                mapa.Posun = false;
                tahspeedstop();
                Freport_log dialog = new Freport_log(areport);
                dialog.Owner = fhlavni;
                dialog.ShowDialog();
                tahspeedstart();
                mapa.Posun = true;
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        public static void fleetcontrolsesmazanim()
        {
            // Lets every player, not only the one on turn, run its own fleetcontrolsesmazanim
            // step.
            foreach (chrac chrac in caplikace.ahrac)
                chrac.fleetcontrolsesmazanim();
        }

        #region lokalizace
        public static string lokalizace(string jmeno)
        {
            // In English mode, or when the Czech resources have no entry for the key, the key
            // itself is returned unchanged.
            string lokalizace = jmeno;
            if (jazyk == TypJazyk.czech) lokalizace = lokalizace_cz.ResourceManager.GetString(jmeno) ?? jmeno;
            return lokalizace;
        }

        private static void lokalizace(ContentControl objekt)
        {
            string retezec = null;
            // The control's Name is the resource key. When no Czech text is found, the existing
            // content stays as it is.
            if (jazyk == TypJazyk.czech) retezec = lokalizace_cz.ResourceManager.GetString(objekt.Name);
            if (retezec != null)
            {
                objekt.Content = retezec;
            }
        }

        public static void lokalizace(Control cl)
        {
            // Goes through the children of the control's parent, that is the control and its
            // siblings, and localizes only MLabelTlacitko and Label items; deeper nesting is not
            // visited.
            System.Collections.IEnumerable kolekce = LogicalTreeHelper.GetChildren(cl.Parent);
            foreach (object objekt in kolekce)
            {
                if (objekt is MLabelTlacitko)
                {
                    lokalizace((ContentControl)objekt);
                }
                if (objekt is Label)
                {
                    lokalizace((ContentControl)objekt);
                }
            }
        }
        #endregion

        // bezpečné nalezení flotily na ploně, ale nebere v úvahu flotilu kde jsou vojáci
        public static cfleetplanet najdi(string jmeno, chrac hrac)
        {
            // Searches the map's planets by name first and the player's fleets only when no planet
            // matches; either result comes back typed as cfleetplanet.
            cfleetplanet cfleetplanet = (cfleetplanet)mapa.aplanet.najdi(jmeno);
            if (cfleetplanet == null) cfleetplanet = (cfleetplanet)hrac.afleet.najdi(jmeno);
            return cfleetplanet;
        }

        /* načtení a uložení aplikační nastavení
         */

        public static void xmlulozkonfiguraci()
        {
            // The language is stored as a short code, "cz" for Czech and "en" for everything else,
            // which is the form xmlnactikonfiguraci reads back.
            string jlng = "en"; if (caplikace.jazyk == TypJazyk.czech) jlng = "cz";
            XmlTextWriter writer = null;
            try
            {
                // Writes nastaveni.xml in adresar with a nastaveni root holding lang, audio and
                // bitva elements, each with one attribute.
                writer = new XmlTextWriter(new StreamWriter(caplikace.adresar + "nastaveni.xml")); //adresar

                writer.WriteStartDocument();
                writer.WriteStartElement("nastaveni");
                writer.WriteStartElement("lang");
                writer.WriteAttributeString("jazyk", jlng);
                writer.WriteEndElement();
                writer.WriteStartElement("audio");
                // Requires prehravac to exist, so xmlnactikonfiguraci must have run earlier.
                writer.WriteAttributeString("hudba", prehravac.URL);
                writer.WriteEndElement();
                writer.WriteStartElement("bitva");
                writer.WriteAttributeString("autobitva", caplikace.autobitvaoption.ToString());
                writer.WriteEndElement();
                // ukončení kořenového elementu
                writer.WriteEndDocument();
            }
            finally
            {
                writer.Close();
            }
        }

        public static void xmlnactikonfiguraci()
        {
            // Defaults used when the file or an attribute is missing: no music path and English.
            string adrhudba = "";
            string jlng = "en";

            // Without a settings file, the language stays at its current value and the player
            // below is created with an empty music path.
            if (File.Exists(caplikace.adresar + "nastaveni.xml"))
            {
                XmlTextReader tr = new XmlTextReader(caplikace.adresar + "nastaveni.xml");
                // With no resolver set, the reader does not fetch any external resources named in
                // the file.
                tr.XmlResolver = null;
                try
                {
                    while (tr.Read())
                    {
                        switch (tr.NodeType)
                        {
                            case XmlNodeType.Element: // The node is an element.
                                {
                                    // Elements are matched by name anywhere in the file. If
                                    // reading an attribute throws, a message is shown and the
                                    // default for that setting stays.
                                    if (tr.Name.Equals("lang") && tr.HasAttributes)
                                    {
                                        try
                                        {
                                            jlng = Convert.ToString(tr["jazyk"]).Trim();
                                        }
                                        catch
                                        {
                                            MessageBox.Show("Zastarala XML "); //chybne zadaný uživatelský vstup
                                        }
                                    }
                                    if (tr.Name.Equals("audio") && tr.HasAttributes)
                                    {
                                        try
                                        {
                                            adrhudba = Convert.ToString(tr["hudba"]).Trim();
                                        }
                                        catch
                                        {
                                            MessageBox.Show("Zastarala XML "); //chybne zadaný uživatelský vstup
                                        }
                                    }
                                    if (tr.Name.Equals("bitva") && tr.HasAttributes)
                                    {
                                        try
                                        {
                                            // A missing attribute converts to 0, while text that
                                            // is not a number throws and is reported through the
                                            // catch.
                                            caplikace.autobitvaoption = Convert.ToInt32(tr["autobitva"]);
                                        }
                                        catch
                                        {
                                            MessageBox.Show("Zastarala XML ");
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
                finally
                {
                    tr.Close();
                }

                // Any code other than "cz" selects English.
                if (jlng == "cz") { caplikace.jazyk = TypJazyk.czech; }
                else caplikace.jazyk = TypJazyk.english;
            }
            // The music player is always created, whether or not a settings file was found, using
            // the sound folder and the saved music path.
            caplikace.prehravac = new nutilitywpf2D.cprehravac(CADRSOUND , adrhudba);

        }
    }


}
