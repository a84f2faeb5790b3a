/*
 * Holds one ship design as a list of modules and derives everything else from that list. This
 * covers the class (trida), chosen by module count and by special modules, plus attack, range,
 * armour, storage, radar, hangar and transport capacity, speed, build cost and upkeep. addmodul,
 * delmodul and the constructor call prepocitej to rebuild these cached values. listmodul returns
 * the list itself, so changes made through it are not reflected until the next prepocitej. cship
 * instances read damagemax, Attack and repair from the design, and the drawing methods show its
 * preview, schema and modules.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using nutilitywpf2D;

namespace server5
{
    /// <summary>
    /// třída lodí a postupů
    /// </summary>
    [Serializable]
    public class cshipdruh : cdruhstavbapredek
    {
        /// <summary>
        /// The class chosen by prepocitej. The name, image, speed and type checks all read it, so
        /// it has to be set before they run.
        /// </summary>
        public cshipclass trida;

        /// <summary>
        /// The stats from attack to armour are cached by prepocitej; attack can become negative
        /// through range modules.
        /// </summary>
        private int attack = 0;
        private int attack_range = 0;
        private int sklad = 0;
        private int speed = 0;
        private int armour = 0;

        /// <summary>
        /// Base weapon range, before hull size and range modules are added.
        /// </summary>
        public const int CRANGEBASE = 100;

        /// <summary>
        /// Also recomputed by prepocitej; hangar and transport are the capacities that
        /// kreslihangarnaklad draws.
        /// </summary>
        public int radar;
        public int hangar;
        public int transport;

        /// <summary>
        /// název hlavní třídy
        /// </summary>
        public string JmenoTrida
        {
            get
            {
                return trida.Jmeno;
            }
        }

        /// <summary>
        /// obrázek hlavní třídy
        /// </summary>
        public BitmapImage Obr
        {
            get
            {
                return trida.Obr;
            }
        }

        /// <summary>
        /// útok/obrána/pohyb
        /// </summary>
        public string ADSpopis
        {
            get
            {
                // Shows the raw cached values. A negative attack appears here although Attack
                // reports 0, and fighter speed is not multiplied as it is in Speed.
                return "A/D/S : " + attack + "/" + armour + "/" + speed;
            }
        }

        /// <summary>
        /// útok
        /// </summary>
        public int Attack
        {
            get
            {
                if (attack < 0) return 0;
                return attack;
            }
        }

        /// <summary>
        /// dosah útoku
        /// </summary>
        public int Attack_range
        {
            get
            {
                // A design with no positive attack has no range, whatever range modules it
                // carries.
                if (attack > 0)
                    return attack_range;
                else
                    return 0;
            }
        }

        /// <summary>
        /// dostupný obchodní přístav
        /// </summary>
        public bool TradePort
        {
            get
            {
                bool tp = false;
                foreach (cmodul c in amodul)
                    if (c.jmeno == caplikace.CMODULTRADEPORT)
                    {
                        tp = true;
                        break;
                    }
                return tp;
            }
        }

        /// <summary>
        /// kapacita skladu
        /// </summary>
        public int Sklad
        {
            get
            {
                return sklad;
            }
        }

        /// <summary>
        /// rychlost
        /// </summary>
        public int Speed
        {
            get
            {
                // Fighter speed is reported at ten times the computed value; Speedstring_get shows
                // the unscaled one.
                if (trida.Fighter) return speed * 10;
                return speed;
            }
        }


        public string Speedstring_get
        {
            get
            {
                return speed.ToString();
            }
        }

        /// <summary>
        /// pancíř
        /// </summary>
        public int Armour
        {
            get
            {
                return armour;
            }
        }

        public BitmapImage Obricon_get
        {
            get
            {
                // Later checks win: ground units get the tank icon, fighters the fighter icon, and
                // every other design the fleet icon.
                BitmapImage obr = caplikace.obrfleet;
                if (trida.Fighter) obr = caplikace.obrweapfighter;
                if (trida.Ground) obr = caplikace.obrweaptank;
                return obr;
            }
        }

        /// <summary>
        /// trup
        /// </summary>
        public int Hull
        {
            get
            {
                // Stations get 10 extra hull on top of one per module; Hull feeds the base weapon
                // range in prepocitej.
                if (trida.Spacestation) return amodul.Count + 10;
                else
                    return amodul.Count;
            }
        }

        /// <summary>
        /// maximální damage
        /// </summary>
        public int damagemax
        {
            get
            {
                // Two points per module plus armour, doubled: 3 modules with armour 4 give (6 + 4)
                // * 2 = 20. With no modules and no armour the result is 0.
                return (amodul.Count * 2 + armour) * 2;
            }
        }

        /// <summary>
        /// celkové náklady
        /// </summary>
        private int Narocnost_get
        {
            get
            {
                int nar = 0;
                foreach (cmodul m in amodul)
                {
                    // prepocitej copies this sum into narocnost, the build work that a cship of
                    // this design must finish.
                    nar = nar + m.Cenacelkem_get;
                }

                return nar;
            }
        }

        /// <summary>
        /// cena provozu za  kolo
        /// </summary>
        public int Cenaprovozget
        {
            get
            {
                int centerraforming = 0;
                foreach (cmodul m in amodul)
                {
                    centerraforming = centerraforming + m.Cenaprovoz_get;
                }

                // Integer halving for ground units and fighters turns 7 into 3; stations pay
                // double.
                if (trida.GroundFighter) centerraforming /= 2;
                if (trida.Spacestation) centerraforming *= 2;

                return centerraforming;
            }
        }

        /// <summary>
        /// seznam postupů
        /// </summary>
        private mujarraylist amodul = new mujarraylist();

        /// <summary>
        /// loď je kolonizační modul
        /// </summary>
        public bool colony = false;

        /// <summary>
        /// loď je konstruktor
        /// </summary>
        public bool constructor = false;

        /// <summary>
        /// loď je obchodní modul
        /// </summary>
        public bool tradeship = false;

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="index"></param>
        /// <param name="jmeno"></param>
        /// <param name="typ"></param>
        public cshipdruh(int index, string jmeno, TypStrojeObec typ = TypStrojeObec.Spaceship) :
            base(index, jmeno)
        {
            // prepocitej runs on the empty list, so only classes of the given category whose size
            // limit is 0 or less can be chosen.
            prepocitej(typ);
        }

        /// <summary>
        /// loď je typu ?
        /// </summary>
        /// <param name="ptypstroje"></param>
        /// <returns></returns>
        public bool typstroje(params TypStroje[] ptypstroje)
        {
            bool lsou = false;

            // With no arguments every design matches; otherwise the class type must equal one of
            // those given.
            if (ptypstroje.Length == 0)
                lsou = true;
            else
            {
                for (int i = 0; i < ptypstroje.Length; i++)
                {
                    if (trida.typ == ptypstroje[i]) lsou = true;
                }
            }
            return lsou;
        }

        /// <summary>
        /// přidat postup do seznamu
        /// </summary>
        /// <param name="jmeno"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public cmodul addmodul(string jmeno, int level = 0)
        {
            // The module is returned even when prepocitej removes it again from a small spaceship
            // design.
            cmodul m = new cmodul(amodul.createindex(), jmeno, level);
            amodul.Add(m);

            prepocitej(trida.Typstrojeobec_get);
            return m;
        }

        /// <summary>
        /// delmodul(cmodul m)
        /// </summary>
        /// <param name="m"></param>
        public void delmodul(cmodul m)
        {
            amodul.Remove(m);

            prepocitej(trida.Typstrojeobec_get);
        }

        public mujarraylist listmodul()
        {
            // Sorting reorders the live list handed to the caller, which also changes the order in
            // which prepocitej applies range modules.
            amodul.Sort(); //stejné gui
            return amodul;
        }

        /// <summary>
        /// spoctispeed()
        /// </summary>
        /// <returns></returns>
        private int spoctispeed()
        {
            int s = 0;
            foreach (cmodul c in amodul)
            {
                // Engine bonuses are summed and every module, engines included, costs one point:
                // two engines of bonus 4 in a 6-module design give 8 - 6 = 2. Ground units are
                // then held between 1 and 3, and others floored at 0.
                if (c.jmeno == caplikace.CMODULENGINE)
                    s += c.Bonus;
            }
            s -= amodul.Count;
            if (trida.Ground)
            {
                if (s < 1) s = 1;
                if (s > 3) s = 3;
            }
            if (s < 0) s = 0;
            return s;
        }

        /// <summary>
        /// prepocitat()
        /// </summary>
        /// <param name="ltyp"></param>
        private void prepocitej(TypStrojeObec ltyp)
        {
            cmodul m;
            bool bret;
            cmodul mc;
            // Spaceship designs of at most 7 modules cannot keep constructor, colony, hangar or
            // transport modules; each pass of the loop removes one until none is left. The count
            // is checked before removal, so an 8-module design keeps them until it drops to 7.
            if (ltyp == TypStrojeObec.Spaceship)
                if (amodul.Count <= 7)
                {
                    m = null;
                    bret = true;
                    while (bret)
                    {
                        bret = false;
                        foreach (Object o in amodul)
                        {
                            mc = (cmodul)o;
                            if (mc.jmeno == caplikace.CMODULCONSTRUCTOR || mc.jmeno == caplikace.CMODULCOLONY || mc.jmeno == caplikace.CMODULHANGAR || mc.jmeno == caplikace.CMODULTRANSPORT)
                            {
                                m = mc;
                                bret = true;
                                break;
                            }
                        }
                        if (m != null) amodul.Remove(m);
                    }
                }

            // Classes of the design's category are tried in list order. Each one that passes
            // testshipclass replaces trida, and the first that fails ends the loop. A station that
            // passes gets the trade or the plain station class instead, depending on TradePort.
            foreach (cshipclass ls in caplikace.ashipclass)
            {
                if (ltyp == ls.Typstrojeobec_get)
                {
                    if (ls.testshipclass(amodul.Count))
                    {
                        if (ltyp == TypStrojeObec.Spacestation)
                        {
                            if (TradePort)
                                trida = (cshipclass)caplikace.ashipclass.najdi(caplikace.CTRADESPACESTATION);
                            else
                                trida = (cshipclass)caplikace.ashipclass.najdi(caplikace.CSPACESTATION);
                        }
                        else
                        {
                            trida = ls;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }

            colony = false;
            constructor = false;
            tradeship = false;

            attack = 0;
            // Hull is read after the class is chosen, so a station's extra 10 is included; 4
            // modules on a ship give 100 + 4 * 5 = 120.
            attack_range = CRANGEBASE + Hull * 5;
            armour = 0;
            hangar = 0;
            transport = 0;
            radar = 0;
            sklad = 0;
            foreach (Object o in amodul)
            {
                mc = (cmodul)o;
                if (mc.jmeno == caplikace.CMODULWEAPON) attack += mc.Bonus;
                // Each range module cuts the attack summed so far to 90 %, rounded, e.g. 10 to 9.
                // When that would fall below 1 it subtracts 1 instead, so attack 0 becomes -1. The
                // result therefore depends on module order.
                if (mc.jmeno == caplikace.CMODULRANGE)
                {
                    attack_range += mc.Bonus;
                    if (Convert.ToInt32(0.9 * attack) < 1)
                        attack -= 1;
                    else
                        attack = Convert.ToInt32(0.9 * attack);
                }
                if (mc.jmeno == caplikace.CMODULARMOUR) armour += mc.Bonus;
                if (mc.jmeno == caplikace.CMODULTRADEPORT|| mc.jmeno == caplikace.CMODULSTORAGE)
                {
                    sklad += mc.Bonus;
                }

                // Radar takes a radar module's bonus only while it is still 0, so once a nonzero
                // bonus is set, later radar modules add nothing.
                if (mc.jmeno == caplikace.CMODULRADAR) if (radar == 0) radar += mc.Bonus;
                if (mc.jmeno == caplikace.CMODULHANGAR) hangar += mc.Bonus;
                if (mc.jmeno == caplikace.CMODULTRANSPORT) transport += mc.Bonus;

                // Special modules override the size-chosen class; when several are present the
                // last in the list wins. The flags are cleared above and set again here.
                if (mc.jmeno == caplikace.CMODULSHIPSTORAGE)
                {
                    tradeship = true;
                    sklad += mc.Bonus;
                    trida = (cshipclass)caplikace.ashipclass.najdi(caplikace.CTRADESHIP);
                }

                if (mc.jmeno == caplikace.CMODULCOLONY)
                {
                    colony = true;
                    trida = (cshipclass)caplikace.ashipclass.najdi(caplikace.CCOLONYSHIP);
                }
                if (mc.jmeno == caplikace.CMODULCONSTRUCTOR)
                {
                    constructor = true;
                    trida = (cshipclass)caplikace.ashipclass.najdi(caplikace.CCONSTRUCTORSHIP);
                }
            }

            // Speed is computed after the final class is known, because the ground clamp in
            // spoctispeed reads trida.
            speed = spoctispeed();

            narocnost = Narocnost_get;
            // obrnahled is inherited from cdruh and follows the chosen class.
            obrnahled = trida.obrnahled;
        }

        /// <summary>
        /// kreslischema(System.Windows.Media.DrawingContext dc,double lx, double ly)
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="lx"></param>
        /// <param name="ly"></param>
        public void kreslischema(DrawingContext dc, double lx, double ly)
        {
            cshipschema.kresli(dc, lx, ly, speed, Attack_range, amodul);
        }

        /// <summary>
        /// kreslismoduly(DrawingContext dc, double lx, double ly, int zasobasurovin)
        /// </summary>

        public void kreslismoduly(DrawingContext dc, double lx, double ly, int zasobasurovin)
        {
            cmodul modul;

            foreach (Object o in amodul)
            {
                modul = (cmodul)o;
                // zasobasurovin passes through each module's odpocetzasoba in list order; the
                // result stays local to this method.
                zasobasurovin = modul.odpocetzasoba(zasobasurovin);
            }

            dc.DrawImage(trida.obrnahled, new Rect(0, 0, trida.obrnahled.Width, trida.obrnahled.Height));

            // Stations also show their trade port and storage modules. Every storage module is
            // drawn at x 125, y 100, and the second, third and fourth are drawn again one width
            // left, one width right and two widths left.
            if (trida.Spacestation)
            {
                int ipoc = 0;
                foreach (Object o in amodul)
                {
                    modul = (cmodul)o;
                    if (modul.Jmeno == caplikace.CMODULTRADEPORT)
                    {
                        modul.kresli(dc, 125, 60);
                    }
                    if (modul.Jmeno == caplikace.CMODULSTORAGE)
                    {
                        modul.kresli(dc, 125, 100);
                        if (ipoc == 1) modul.kresli(dc, 120 - modul.Obr.Width, 100);
                        if (ipoc == 2) modul.kresli(dc, 125 + modul.Obr.Width, 100);
                        if (ipoc == 3) modul.kresli(dc, 120 - 2 * modul.Obr.Width, 100);
                        ipoc++;
                    }
                }
            }
        }

        /// <summary>
        /// kresli_info(System.Windows.Media.DrawingContext dc,)
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void kresli_info(DrawingContext dc, int x, int y)
        {
            int width = Convert.ToInt32(trida.obrnahled.Width * 7 / 10);
            dc.DrawImage(trida.obrnahled, new Rect(x, y, width, trida.obrnahled.Height * 7 / 10));
            cutilitywpf2D.kreslitext(dc, x + width, y, " Type :" + trida.jmeno, 10, Brushes.White); y += 14;
            cutilitywpf2D.kreslitext(dc, x + width, y, " Class :" + jmeno, 10, Brushes.White); y += 14;
            cutilitywpf2D.kreslitext(dc, x + width, y, " A/D/S : " + attack + "/" + armour + "/" + speed, 10, Brushes.LimeGreen); y += 14;
            cutilitywpf2D.kreslitext(dc, x + width, y, " Cost : " + Cenaprovozget, 10, Brushes.LimeGreen);
        }

        /// <summary>
        /// int repair(bool shipyard)
        /// </summary>
        /// <param name="shipyard"></param>
        /// <returns></returns>
        public int repair(bool shipyard)
        {
            // Values are negative because the caller adds them to the damage: 2 points of damage
            // repaired per turn, or 40 for spaceships in a shipyard.
            int repairpower = -2;
            if (trida.Spaceship)
            {
                if (shipyard) repairpower = -40;
            }
            return repairpower;
        }

        /// <summary>
        /// kreslihangarnaklad
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="maxnaradek"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="obsazenof"></param>
        /// <param name="obsazenog"></param>
        public void kreslihangarnaklad(DrawingContext dc, int maxnaradek, double x, double y, int obsazenof, int obsazenog)
        {
            cpanelpas.kreslipasobrzasebou(x, y, dc, maxnaradek, caplikace.obrshipfighter_g, caplikace.obrshipfighter_w, obsazenof, hangar);
            // The transport row moves down by one fighter image height only when a hangar row is
            // drawn above it.
            if (hangar > 0) y += caplikace.obrshipfighter_w.Height;
            cpanelpas.kreslipasobrzasebou(x, y, dc, maxnaradek, caplikace.obrshiptank_g, caplikace.obrshiptank_w, obsazenog, transport);
        }
    }
}
