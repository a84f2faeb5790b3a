/*
 * Holds one player's game state (credit balance, ship designs, combat fleets, trade fleets,
 * technologies and a two-slot budget record) and runs that player's part of each turn. newgame
 * seeds the designs, the starting colony, ground units and the first fleet. tah then runs every
 * turn; at year end it advances the player's planets and, for a human player, research, income and
 * scripted events, before moving all fleets and trade fleets. Which planets belong to the player
 * is never stored: every query scans caplikace.mapa.aplanet for planets whose Idciv equals this
 * player's index. incomefce fills one historie slot per call, and the cost helpers it calls each
 * write their own field of that slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Media;
using System.Windows;
using nutilitywpf2D;


namespace server5
{
    /// <summary>
    /// Serializable so a whole player, including its fleets, designs and technologies, can be saved
    /// with the game; the members below share the inherited index and jmeno from cbase.
    /// </summary>
    [Serializable]
    public class chrac:cbase
    {
        /// <summary>
        /// Supplies the display name, brush and flag drawing, and the fleet types used when new
        /// fleets and trade fleets are created.
        /// </summary>
        cciv civilizace;
        /// <summary>
        /// One year's budget snapshot. When filled by incomefce, balance equals Income minus Cost,
        /// because incomefce adds exactly the three income fields and subtracts exactly the five
        /// cost fields.
        /// </summary>
        [Serializable]
        public struct shistory
        {
            public long balance;
            public long costtradeship;
            public long trade_colony;
            public long trade_spaceship;
            public long colony;
            public long costfleet;
            public long costspacestation;
            public long costcolonyarmy;
            public long costbuilding;
            /// <summary>
            /// Example: colony 1050, trade_colony 250, trade_spaceship 100 gives Income 1400.
            /// </summary>
            public long Income { get { return colony + this.trade_colony + this.trade_spaceship; } }
            public long Cost { get { return this.costfleet + this.costspacestation + this.costcolonyarmy + this.costbuilding+ this.costtradeship; } }
        };
        /// <summary>
        /// Slot 0 holds the budget computed at the end of the last year inside tah; slot 1 holds
        /// the current outlook that showbudget recomputes each time it opens.
        /// </summary>
        public shistory[] historie=new shistory[2];
        /// <summary>
        /// Changed by the yearly balance in tah, by kredit_odecti and by reading
        /// kreditbonus_after_piratebase; it starts at 70000 in the constructor.
        /// </summary>
        long kredit;
        /// <summary>
        /// Ceiling that the Iactualscience setter compares a chosen technology's level against; set
        /// to 5 in newgame, refreshed each year from sciencelevel, and raised by the Scorpion
        /// event.
        /// </summary>
        int zakladnivyzkumlevel;
        public bool human;
        /// <summary>
        /// Both flags start true and are cleared once their one-time report has been shown.
        /// </summary>
        bool pirates_first;
        bool scorpion_first;

        public string civilizaceget { get { return civilizace.jmeno; } }
        public SolidColorBrush Civilizace_barva_get { get { return civilizace.brush; } }
        public mujarraylist ashipdruh=new mujarraylist();
        public mujarraylistfleet afleet=new mujarraylistfleet();
        public mujarraylistfleet atradefleet=new mujarraylistfleet();
        public mujarraylist atech=new mujarraylist();

        /// <summary>
        /// Returns the first planet owned by this player whose Hlavnikolonie flag is set, or null
        /// when the player owns none.
        /// </summary>
        public cplanet Hlavnikolonie
        { 
            get 
            { 
                cplanet planet=null; foreach (cplanet p in caplikace.mapa.aplanet) 
                    if (p.Idciv == index) 
                        if (p.Hlavnikolonie) { planet = p; break; } return planet; 
            }
        }
        /// <summary>
        /// Counts owned planets by a full scan of the map on every read; pocetplanet below returns
        /// the same count.
        /// </summary>
        public int Pocetplanet
        {
            get
            {
                int pocet=0;
                foreach (cplanet p in caplikace.mapa.aplanet)
                    if (p.Idciv == index) pocet++;
                return pocet;
            }
        }
        /// <summary>
        /// Reading this property adds 20000 to kredit on every read, not only once, and returns the
        /// bonus formatted with digit groups (e.g. "20 000" after Trim).
        /// </summary>
        public string kreditbonus_after_piratebase
        {
            get
            {
                int Kreditbonus_after_piratebase;
                Kreditbonus_after_piratebase = 20000;
                kredit = kredit + 20000;
                return Convert.ToDecimal(Kreditbonus_after_piratebase).ToString("### ### ##0").Trim();
            }
        }

        /// <summary>
        /// False only for a human player whose balance is below zero; a computer player always
        /// reports true, even in debt.
        /// </summary>
        public bool kreditokget { get { if (( kredit < 0  ) && ( human  )) return false; else return true; } }
        /// <summary>
        /// -1 means no technology is being researched; kreslipanel then passes null to the progress
        /// display.
        /// </summary>
        int iactualscience=-1;
        /// <summary>
        /// Sums Trade over owned planets; spacestation trade is not included here but is added
        /// separately in incomefce.
        /// </summary>
        public int Trade
        {
            get
            {
                int trade = 0;
                foreach (cplanet p in caplikace.mapa.aplanet)
                    if (p.Idciv == index) trade = trade + p.Trade;
                return trade;
            }
        }

        /// <summary>
        /// The technology is looked up by value; if its level is above zakladnivyzkumlevel the
        /// selection is cleared to -1 and a warning is shown, otherwise the value is stored.
        /// Example: with the ceiling at 5, a technology at level 6 is refused and one at level 5 is
        /// accepted.
        /// </summary>
        public int Iactualscience { get { return iactualscience; } set { ctech t = (ctech)atech.najdi(value); if (((ctech)atech.najdi(value)).level > zakladnivyzkumlevel) { iactualscience = -1; MessageBox.Show("Pokud chcete pokračovat ve vývoji " + t.jmeno + "  musíte nedříve zvýšit úroveň 'Základního výzkumu'. \r\n Úroveň aplikovaného výzkumu nemůže výrazně překročit úroveň základního výzkumu"); } else iactualscience = value; } }
        /// <summary>
        /// Only sets the starting flags, civ data and a 70000 credit balance; designs, technologies
        /// and units stay empty until newgame runs.
        /// </summary>
        public chrac( int index,string jmeno, bool human, cciv civilizace):base (index,jmeno)
        {
            pirates_first = true;
            scorpion_first = true;
            this.civilizace = civilizace;
            kredit = 70000;
            this.human = human;
        }
     

        /// <summary>
        /// Starts the zakladnivyzkumlevel ceiling at 5 and loads the technology list from the XML
        /// file before any design or ship is created.
        /// </summary>
        public void newgame(string planeta)
        {
           
            zakladnivyzkumlevel = 5;
            atech.nactixml("xml\\technologie.xml", "/technologie");
            // The positional reads ashipdruh[0] to ashipdruh[9] right after each Add rely on the
            // list being empty when newgame begins, so that each design's position matches the
            // number given to its constructor.
            ashipdruh.Add(new cshipdruh(0, "Valkyra", TypStrojeObec.Spaceship));
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");
            ((cshipdruh)ashipdruh[0]).addmodul("Engine");

            ((cshipdruh)ashipdruh[0]).addmodul("Armour");
            ((cshipdruh)ashipdruh[0]).addmodul("Armour");
            ((cshipdruh)ashipdruh[0]).addmodul("Armour");
            ((cshipdruh)ashipdruh[0]).addmodul("Armour");
            ((cshipdruh)ashipdruh[0]).addmodul("Armour");
            ((cshipdruh)ashipdruh[0]).addmodul("Armour");
            ((cshipdruh)ashipdruh[0]).addmodul("Armour");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[0]).addmodul("Armour");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[0]).addmodul(caplikace.CMODULRANGE);
            ((cshipdruh)ashipdruh[0]).addmodul(caplikace.CMODULRANGE);
            ((cshipdruh)ashipdruh[0]).addmodul("Radar");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[0]).addmodul("Hangar");
            ((cshipdruh)ashipdruh[0]).addmodul("Hangar");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[0]).addmodul("Transport");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[0]).addmodul("Weapon");



            // Colony ship design; its name comes from caplikace.CCOLONYSHIP and the starting fleet
            // looks it up by that same name.
            ashipdruh.Add(new cshipdruh(1, caplikace.CCOLONYSHIP, TypStrojeObec.Spaceship));
            ((cshipdruh)ashipdruh[1]).addmodul("Engine");
            ((cshipdruh)ashipdruh[1]).addmodul("Engine");
            ((cshipdruh)ashipdruh[1]).addmodul("Engine");
            ((cshipdruh)ashipdruh[1]).addmodul("Engine");
            ((cshipdruh)ashipdruh[1]).addmodul("Radar");
            ((cshipdruh)ashipdruh[1]).addmodul("Armour");
            ((cshipdruh)ashipdruh[1]).addmodul("Armour");
            ((cshipdruh)ashipdruh[1]).addmodul("Armour");
            ((cshipdruh)ashipdruh[1]).addmodul("Colonization");


            ashipdruh.Add(new cshipdruh(2, "Revenger", TypStrojeObec.Spaceship));
            ((cshipdruh)ashipdruh[2]).addmodul("Engine");
            ((cshipdruh)ashipdruh[2]).addmodul("Weapon");

            ashipdruh.Add(new cshipdruh(3, "Centurion",TypStrojeObec.Ground));
            ((cshipdruh)ashipdruh[3]).addmodul("Engine");
            ((cshipdruh)ashipdruh[3]).addmodul("Engine");
            ((cshipdruh)ashipdruh[3]).addmodul("Engine");
            ((cshipdruh)ashipdruh[3]).addmodul("Armour");
            ((cshipdruh)ashipdruh[3]).addmodul("Armour");
            ((cshipdruh)ashipdruh[3]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[3]).addmodul("Weapon");


            ashipdruh.Add(new cshipdruh(4, "Acula",TypStrojeObec.Spaceship));
            ((cshipdruh)ashipdruh[4]).addmodul("Engine");
            ((cshipdruh)ashipdruh[4]).addmodul("Engine");
            ((cshipdruh)ashipdruh[4]).addmodul("Engine");
            ((cshipdruh)ashipdruh[4]).addmodul("Engine");
            ((cshipdruh)ashipdruh[4]).addmodul("Engine");
            ((cshipdruh)ashipdruh[4]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[4]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[4]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[4]).addmodul("Armour");
            ((cshipdruh)ashipdruh[4]).addmodul("Armour");

            // Built without a TypStrojeObec argument, unlike the designs around it.
            ashipdruh.Add(new cshipdruh(5, "Constructor ship"));
            ((cshipdruh)ashipdruh[5]).addmodul("Engine");
            ((cshipdruh)ashipdruh[5]).addmodul("Engine");
            ((cshipdruh)ashipdruh[5]).addmodul("Engine");
            ((cshipdruh)ashipdruh[5]).addmodul("Engine");
            ((cshipdruh)ashipdruh[5]).addmodul("Engine");
            ((cshipdruh)ashipdruh[5]).addmodul("Radar");
            ((cshipdruh)ashipdruh[5]).addmodul("Armour");
            ((cshipdruh)ashipdruh[5]).addmodul(caplikace.CMODULCONSTRUCTOR);

            ashipdruh.Add(new cshipdruh(6, "Foxtrot",TypStrojeObec.Spaceship));
            ((cshipdruh)ashipdruh[6]).addmodul("Engine");
            ((cshipdruh)ashipdruh[6]).addmodul("Engine");
            ((cshipdruh)ashipdruh[6]).addmodul("Engine");
            ((cshipdruh)ashipdruh[6]).addmodul("Engine");
            ((cshipdruh)ashipdruh[6]).addmodul("Engine");
            ((cshipdruh)ashipdruh[6]).addmodul("Engine");
            ((cshipdruh)ashipdruh[6]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[6]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[6]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[6]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[6]).addmodul("Armour");
            ((cshipdruh)ashipdruh[6]).addmodul("Armour");
            ((cshipdruh)ashipdruh[6]).addmodul("Transport");



            ashipdruh.Add(new cshipdruh(7, "Infantry",TypStrojeObec.Ground));
            ((cshipdruh)ashipdruh[7]).addmodul("Armour");
            ((cshipdruh)ashipdruh[7]).addmodul("Weapon");

            ashipdruh.Add(new cshipdruh(8, "Merkava",TypStrojeObec.Ground));
            ((cshipdruh)ashipdruh[8]).addmodul("Engine");
            ((cshipdruh)ashipdruh[8]).addmodul("Armour");
            ((cshipdruh)ashipdruh[8]).addmodul("Armour");
            ((cshipdruh)ashipdruh[8]).addmodul("Armour");
            ((cshipdruh)ashipdruh[8]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[8]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[8]).addmodul("Weapon");
            ((cshipdruh)ashipdruh[8]).addmodul("Weapon");


            int iindex=9;
            // Clipper gets cargo modules instead of weapons; its druh.Sklad later sets how much
            // the first trade fleet carries.
            ashipdruh.Add(new cshipdruh(iindex, "Clipper",TypStrojeObec.Spaceship));
            ((cshipdruh)ashipdruh[iindex]).addmodul("Engine");
            ((cshipdruh)ashipdruh[iindex]).addmodul("Engine");
            ((cshipdruh)ashipdruh[iindex]).addmodul("Engine");
            ((cshipdruh)ashipdruh[iindex]).addmodul("Engine");
            ((cshipdruh)ashipdruh[iindex]).addmodul("Engine");

            ((cshipdruh)ashipdruh[iindex]).addmodul(caplikace.CMODULSHIPSTORAGE);
            ((cshipdruh)ashipdruh[iindex]).addmodul(caplikace.CMODULSHIPSTORAGE);
            ((cshipdruh)ashipdruh[iindex]).addmodul(caplikace.CMODULSHIPSTORAGE);
            ((cshipdruh)ashipdruh[iindex]).addmodul(caplikace.CMODULSHIPSTORAGE);
            ((cshipdruh)ashipdruh[iindex]).addmodul(caplikace.CMODULSHIPSTORAGE);


            iindex = 10;
            cplanet p;
            // The player named "Pirates" only takes the given planet with the value 2 and two
            // Infantry; it gets no fleet here and later acts through script_pirates.
            if (jmeno == "Pirates")
            {
                p = (cplanet)caplikace.mapa.aplanet.najdi(planeta);
                p.colonize(this, 2);
                p.addship(shipnew("Infantry"));
                p.addship(shipnew("Infantry"));

            }
            
            else if (planeta.Trim().Length > 0)
            {
                p = (cplanet)caplikace.mapa.aplanet.najdi(planeta);
                p.colonize(this, 7);

                // Only the player at index 0 also takes the planet "Outer" and gets a trade fleet
                // running between the two planets.
                if (index == 0)
                {
                    cplanet op = (cplanet)caplikace.mapa.aplanet.najdi("Outer");

                    op.colonize(this, 2);

                    // The Clipper design is taken from caplikace.Aktualnihrac's list, not from
                    // this player's own, and the cargo is the home planet's raw-material type in
                    // the amount of the ship's Sklad.
                    cship ship1 = new cship(this, (cshipdruh)caplikace.Aktualnihrac.ashipdruh.najdi("Clipper"));
                    newfleettrade(p.position, p, op, ship1, (csurovinadruh)caplikace.asurovinadruh.najdi(p.Surovinadruh_name_get), ship1.druh.Sklad);
                }
                // These coordinates are the same position as p.position; the fleet below is placed
                // 20 units left of and above the planet.
                double x = ((cplanet)caplikace.mapa.aplanet.najdi(planeta)).position.X;
                double y = ((cplanet)caplikace.mapa.aplanet.najdi(planeta)).position.Y;

                p.addship(shipnew("Infantry"));
                p.addship(shipnew("Infantry"));
                p.addship(shipnew("Centurion"));
                p.addship(shipnew("Merkava"));
                p.addship(shipnew("Revenger"));
                cfleet flotila = null;
                if (index == 0)
                {
                    // The index 0 player also gets the spacestation "Freedom" at the fixed map
                    // point (477, 140) with four weapon, four armour, a trade port and a storage
                    // module.
                    cspacestation spacestation = newspacestation(new Vector(477, 140));
                    spacestation.jmeno = "Freedom";

                    spacestation.addmodul(caplikace.CMODULWEAPON);
                    spacestation.addmodul(caplikace.CMODULWEAPON);
                    spacestation.addmodul(caplikace.CMODULWEAPON);
                    spacestation.addmodul(caplikace.CMODULWEAPON);
                    spacestation.addmodul(caplikace.CMODULARMOUR);
                    spacestation.addmodul(caplikace.CMODULARMOUR);
                    spacestation.addmodul(caplikace.CMODULARMOUR);
                    spacestation.addmodul(caplikace.CMODULARMOUR);
                    spacestation.addmodul(caplikace.CMODULTRADEPORT);
                    spacestation.addmodul(caplikace.CMODULSTORAGE);

                }
               flotila = newfleet(Convert.ToDouble(x)-20, Convert.ToDouble(y)-20);
   
                // Every player except the one at index 1 gets a Valkyra in the starting fleet.
                if(index!=1)
                   flotila.addship(shipnew("Valkyra"));
                flotila.addship(shipnew(caplikace.CCOLONYSHIP));
                flotila.addship(shipnew("Constructor ship"));

                flotila.addship(shipnew("Constructor ship"));
                flotila.addship(shipnew("Revenger"));
                flotila.addship(shipnew("Revenger"));
                flotila.addship(shipnew("Revenger"));
                flotila.addship(shipnew("Revenger"));

                flotila.addship(shipnew("Centurion"));
                flotila.addship(shipnew("Merkava"));
                // Called after all ships are in the fleet, so the capacity check sees the final
                // set of ships.
                flotila.kapacitakontrola();
            }
            // Writes caplikace.Aktualnihrac's field directly, which skips the level check in the
            // Iactualscience setter, so the radar technology is preselected for that player.
            if (index == 0)
                caplikace.Aktualnihrac.iactualscience = ((ctech)caplikace.Aktualnihrac.atech.najdi(caplikace.CMODULRADAR)).index;
        }
        /// <summary>
        /// Total science is the sum of science() over owned planets; tah feeds it to each
        /// technology and kreslipanel shows it.
        /// </summary>
        public int sciencecalc()
        {
            int s = 0;
            foreach (cplanet p in caplikace.mapa.aplanet)
                if (index == p.Idciv)
                {
                    s = s + p.science();
                }
            return s;
        }

        
        /// <summary>
        /// Returns bonusget of the first technology with that name, or 0 when none matches;
        /// shipdruhlist uses it as the hull size limit.
        /// </summary>
        public int sciencelevel(string jmeno)
        {
            int level = 0;
            foreach (ctech t in atech)
            {
                if (t.jmeno == jmeno)
                {
                    level = t.bonusget;
                    break;
                }
            }
            return level;
        }
        

        /// <summary>
        /// Computes a full budget into historie[ipole], zeroing the slot first, and returns the
        /// balance; it does not touch kredit, so tah adds the result itself while showbudget only
        /// displays it.
        /// </summary>
        long incomefce( int ipole )
        {
            long income = 0;
            historie[ipole] = new shistory();

            foreach (cplanet p in caplikace.mapa.aplanet)
                if (p.Idciv == index)
                {
                    // kreditziskpokorupci already includes planet trade, so trade is split out
                    // below. Example: two planets giving 1000 and 300 with Trade 200 and 50 give
                    // colony 1300, trade_colony 250, then colony becomes 1050.
                    historie[ipole].colony = historie[ipole].colony + p.kreditziskpokorupci();
                    historie[ipole].trade_colony = historie[ipole].trade_colony + p.Trade;
                }


            historie[ipole].colony = historie[ipole].colony - historie[ipole].trade_colony;
            // Adds the split parts back together, so income at this point equals the raw sum of
            // kreditziskpokorupci (1300 in the example).
            income = income + historie[ipole].colony + historie[ipole].trade_colony;
            // Only spacestations in afleet add trade income; ordinary fleets add nothing here.
            foreach (cfleetpredek f in afleet)
            {
                if (f is cspacestation)
                {
                    int trade = ((cspacestation)f).Trade;
                    historie[ipole].trade_spaceship = historie[ipole].trade_spaceship + trade;
                    income = income + trade;
                }
            }
            historie[ipole].costbuilding = this.costbuild();
            // Each cost helper both returns its total and writes its own field of historie[ipole],
            // so these calls must stay after the slot is reset on the first lines; the unary minus
            // simply subtracts the fleet and army cost.
            income =income+ - costship(ipole) - this.costtradeship(ipole) - historie[ipole].costbuilding - costspacestation(ipole);
            historie[ipole].balance = income;
            return income;
        }

        /// <summary>
        /// Adds up the TradeHodnota of trade fleets that load or unload at fp with falling weight:
        /// the first match counts whole, the second halved, the third a third, in integer division.
        /// Example: three fleets of 90 give 90 + 45 + 30 = 165.
        /// </summary>
        public int tradehodnota(cfleetplanet fp)
        {
            int tradevalue =0;
            int pod = 1;
            foreach (cfleettrade ft in atradefleet)
                if (ft.nakladkavykladka(fp))
                {
                    tradevalue = tradevalue + (ft.TradeHodnota / pod);
                    pod++;
                }

            return tradevalue;
        }
        /// <summary>
        /// Returns the combined upkeep of combat fleets and of ships standing on owned planets, and
        /// splits it into costfleet and costcolonyarmy. Example: fleets 400 and planet ships 150
        /// give costfleet 400, total 550, costcolonyarmy 150.
        /// </summary>
        int costship(int ipole)
        {
            int kredit = 0;
            // Spacestations are skipped here because costspacestation counts them separately.
            foreach (cfleetpredek f in afleet)
                if (f is cfleet)
                {
                    kredit = kredit + f.cenaprovozlodi();
                }
            historie[ipole].costfleet = kredit;
            foreach (cplanet p in caplikace.mapa.aplanet)
                if (p.Idciv == this.index)
                {
                    foreach (cship s in p.aship)
                    {
                        kredit = kredit + (int)s.druh.Cenaprovozget;
                    }
                }
            // The planet part is found by subtracting the fleet part already stored from the
            // running total.
            historie[ipole].costcolonyarmy = kredit - historie[ipole].costfleet;


            return kredit;
        }
        /// <summary>
        /// Sums upkeep of every trade fleet and records it in costtradeship.
        /// </summary>
        int costtradeship(int ipole)
        {
            int kredit = 0;

            foreach (cfleettrade f in atradefleet)
                kredit = kredit + f.cenaprovozlodi();
            historie[ipole].costtradeship = kredit;
            return kredit;
        }
        int costspacestation(int ipole)
        {
            int kredit = 0;
            foreach (cfleetpredek f in afleet)
                if (f is cspacestation)
                {
                    kredit = kredit + f.cenaprovozlodi();
                }
            historie[ipole].costspacestation = kredit;
            return kredit;
        }
        /// <summary>
        /// Building cost is summed from owned planets only; incomefce stores it itself since this
        /// helper takes no slot.
        /// </summary>
        int costbuild()
        {
            int kredit = 0;

            foreach (cplanet p in caplikace.mapa.aplanet)
                if (p.Idciv == this.index)
                    kredit = kredit + p.costbuildget;
            return kredit;
        }
        /// <summary>
        /// Shows the Scorpion help report only on the exact turn caplikace.CTAHSCORPION, once per
        /// call on that turn.
        /// </summary>
        void script_scorpion()
        {
            if (caplikace.Tahrok == caplikace.CTAHSCORPION)
            {
                Freport frep = new Freport(TypZprava.Scorpion_help);
                frep.ShowDialog();
            }

        }
        /// <summary>
        /// Fires at most once per game, because scorpion_first is cleared on success, and only on
        /// turns after CTAHSCORPION. Returns true when it fired so the caller can stop checking
        /// further fleets.
        /// </summary>
        bool script_scorpion( Vector pos )
        {
            bool ret = false;
            if (scorpion_first)
                if (caplikace.Tahrok > caplikace.CTAHSCORPION)
                {
                    cstar s;
                    s = (cstar)caplikace.mapa.astar.najdi("Alfa");
                    // Cheap horizontal prefilter before the exact distance test; both use a radius
                    // of 150 around the star "Alfa".
                    if ((s.position.X - pos.X > -150) && (s.position.X - pos.X < 150))
                        if (utility.delka(new Point(pos.X, pos.Y), new Point(s.position.X, s.position.Y)) < 150)
                        {
 
                            scorpion_first = false;
                            Freport frep = new Freport(TypZprava.Scorpion_discover);
                            frep.ShowDialog();
                            ctech tech=(ctech)atech.najdi(caplikace.CTECHBASICRESEARCH);
                            // Raises the CTECHBASICRESEARCH technology by two levels and copies
                            // the new level into the research ceiling, so more advanced
                            // technologies become selectable at once.
                            tech.level = tech.level + 2;
                            zakladnivyzkumlevel = tech.level;
                            // The reward station is placed 20 units right of and below the
                            // discovering fleet and gets four weapon and six armour modules on top
                            // of its base design.
                            cspacestation spacestation = newspacestation(new Vector(pos.X + 20, pos.Y + 20));
                            spacestation.addmodul(caplikace.CMODULWEAPON);
                            spacestation.addmodul(caplikace.CMODULWEAPON);
                            spacestation.addmodul(caplikace.CMODULWEAPON);
                            spacestation.addmodul(caplikace.CMODULWEAPON);
                            spacestation.addmodul(caplikace.CMODULARMOUR);
                            spacestation.addmodul(caplikace.CMODULARMOUR);
                            spacestation.addmodul(caplikace.CMODULARMOUR);
                            spacestation.addmodul(caplikace.CMODULARMOUR);
                            spacestation.addmodul(caplikace.CMODULARMOUR);
                            spacestation.addmodul(caplikace.CMODULARMOUR);
                            spacestation.jmeno = "Scorpion";
                            ret = true;
                        }
                }
            return ret;
        }

        /// <summary>
        /// Acts only for the player named "Pirates" and only on turns 15, 20, 25 and 30, the
        /// multiples of five strictly between 14 and 35.
        /// </summary>
        void script_pirates()
        {
            if (caplikace.Tahrok > 14)
                if (caplikace.Tahrok<35)
                    if (caplikace.Tahrok % 5 == 0)
                        if (jmeno == "Pirates")
                        {
                            cplanet spatna = null;
                            foreach (cplanet p in caplikace.mapa.aplanet)//planety pirata
                                if (p.Human)
                                {
                                    // For each planet with Human set, looks for a planet without
                                    // Human within distance 500 that passes radartestmimodosahu;
                                    // spatna is cleared for each candidate, so it is non-null only
                                    // when a match was found, and the breaks stop all three loops
                                    // at the first match.
                                    foreach (cplanet cp in caplikace.mapa.aplanet)
                                    {
                                        spatna = null;
                                        if (!cp.Human)
                                        {
                                            if (p.vzdalenost(cp) < 500)
                                            {
                                                if (cp.radartestmimodosahu())
                                                {
                                                    spatna = cp;
                                                    break;
                                                }
                                            }
                                            if (spatna != null)
                                                break;
                                        }

                                    }
                                    if (spatna != null)
                                        break;
                                }
                            if (spatna!=null)
                            {
                                if (pirates_first)
                                {
                                    Freport frep = new Freport(TypZprava.Pirates_first);
                                    frep.ShowDialog();
                                    pirates_first = false;
                                }

                                // On turns 15, 20 and 25 the raid fleet has two Acula; on turn 30
                                // it has three. Either way it appears at the chosen planet's
                                // position.
                                if (caplikace.Tahrok < 30)
                                {
                                    cfleet fl = newfleet(spatna.position.X, spatna.position.Y);
                                    fl.addship(shipnew("Acula"));
                                    fl.addship(shipnew("Acula"));
                                }
                                else
                                {
                                    cfleet fl = newfleet(spatna.position.X, spatna.position.Y);
                                    fl.addship(shipnew("Acula"));
                                    fl.addship(shipnew("Acula"));
                                    fl.addship(shipnew("Acula"));
                                }
                            }
                        }
        }
        /// <returns>
        /// true konec tahu (nemusi byt true zaloguje jako konec tahu)</returns>
        public bool tah()
        {
            if (caplikace.Tah_konecroku)
            {
                foreach (cplanet p in caplikace.mapa.aplanet)
                    if (p.Idciv == index)
                    {
                        p.tah(this);
                    }
                if (human)
                {
                    int score = sciencecalc();
                    foreach (ctech t in atech)
                    {
                        // A non-null result is a technology that has just finished; the report
                        // shows novy.level - 1, the level that was completed. Completing the ship
                        // size technology adds an extra report pointing to the design section.
                        ctech novy = t.tah(score);
                        if (novy != null)
                        {
                            if (novy.jmeno == caplikace.CTECHSHIPSIZE)
                            {
                                caplikace.reportadd(caplikace.CBUTTONDESIGN,null,"Dokončen vývoj technologie " + novy.jmeno + " úrovně " + (novy.level - 1).ToString() + " .");
                                caplikace.reportadd("",null,"Použijte sekci 'Design' k návrhu nové třídy lodí.");
                            }
                            else
                                caplikace.reportadd("",null,"Dokončen vývoj technologie " + novy.jmeno + " úrovně " + (novy.level - 1).ToString() + " .");
                        }
                    }

                    // Refreshes the research ceiling from the CTECHBASICRESEARCH bonus after the
                    // technologies have advanced this year.
                    foreach (ctech t in atech)
                    {
                        zakladnivyzkumlevel=sciencelevel(caplikace.CTECHBASICRESEARCH);
                    }

                    // Only a human player's kredit changes each year; a computer player's balance
                    // is not updated here.
                    incomefce(0);
                    this.kredit = this.kredit + historie[0].balance;

                    foreach (cfleetpredek fp in this.afleet)
                    {
                        // Stops at the first fleet that triggers the Scorpion event, so the
                        // station added to afleet by that call is not iterated.
                        if (script_scorpion(fp.position))
                            break;
                    }
                    script_scorpion();
                }
                script_pirates();

                
            }
            foreach (cfleetpredek f in afleet)
                f.tah();
            foreach (cfleetpredek f in atradefleet)
                f.tah();
            // Runs after every fleet and trade fleet has moved, so its processing sees this turn's
            // final state.
            fleetcontrolsesmazanim();
            if (human)
            {
                return true;
                
            }
            else return false;
        }


        int pocetplanet()
        {
            int ipocet = 0;
            foreach (cplanet p in caplikace.mapa.aplanet)
                if (p.Idciv == index)
                    ipocet++;
            return ipocet;
        }


        public void kresliflag(DrawingContext dc, int x, int y)
        {
            civilizace.kresli(dc, new Vector(x, y));
        }
        /// <summary>
        /// Deducts only when the amount does not exceed kredit; otherwise nothing changes and false
        /// is returned. Example: with 500 left, 600 is refused and 500 is allowed, leaving 0.
        /// </summary>
        public bool kredit_odecti(long castkaminus)
        {
            bool povolit = true;
            if (castkaminus > kredit)
                povolit = false;
            else
            {
                kredit = kredit - castkaminus;
                povolit = true;
            }

            
            return povolit;
        }

        /// <summary>
        /// Draws the credit balance and the science total at fixed panel positions, then feeds the
        /// research progress bar, using iactualscience as a position in atech.
        /// </summary>
        public void kreslipanel(DrawingContext dc, Fhlavni fhlavni)
        {

            cutilitywpf2D.kresliobrscislem(dc, caplikace.obrcredit, 5, 3, kredit.ToString("### ### ##0").Trim());
            int score = sciencecalc();
            cutilitywpf2D.kresliobrscislem(dc, caplikace.obrveda, 82, 3, score.ToString("### ### ##0").Trim());
            if (iactualscience == -1)
                fhlavni.muprogress_veda.nactitech(null, 0);
            else
                fhlavni.muprogress_veda.nactitech((ctech)atech[iactualscience], score);
        }
        public cfleet newfleet(Vector position, params cship[] ships)
        {
            return newfleet(position.X, position.Y, ships);
        }
        /// <summary>
        /// The new fleet's number comes from afleet.createindex, given the planet count, and its
        /// name joins the player index and that number. Ships are added before the fleet is
        /// appended to afleet.
        /// </summary>
        public cfleet newfleet(double x,double y,  params cship[] ships)
        {
            int iindex=afleet.createindex(caplikace.mapa.aplanet.Count);
            cfleet f = new cfleet(iindex, x, y, "New fleet " + index.ToString() + "_" + iindex.ToString(), civilizace.druhfleet(), this);
            for (int i = 0; i < ships.Length; i++)
            {
                f.addship(ships[i]);

            }

            afleet.Add(f);
            return f;
        }
        /// <summary>
        /// Places the trade fleet 10 units right of and below poloha; start and cil must be
        /// cfleetplanet instances, otherwise the casts throw InvalidCastException.
        /// </summary>
        public void newfleettrade(Vector poloha, cgmapobject start, cgmapobject cil, cship ship, csurovinadruh surovinadruh,   int pocet   )
        {
            int iindex = atradefleet.createindex();
            cfleettrade fl = new cfleettrade(iindex, poloha.X + 10, poloha.Y + 10, "Trade fleet " + index.ToString() + "_" + iindex.ToString(), civilizace.tradefleet(), this, (cfleetplanet)start, (cfleetplanet)cil, surovinadruh, pocet);
            fl.addship(ship);
            atradefleet.Add(fl);

        }
        /// <summary>
        /// Each station also creates its own new design (armour, radar, weapon) named CSPACESTATION
        /// plus the design number, then builds its ship by looking up that name, so the name must
        /// resolve to this new design. The ship goes straight into f.aship without addship.
        /// </summary>
        public cspacestation newspacestation( Vector pos )
        {
            int index_n = afleet.createindex(caplikace.mapa.aplanet.Count);
            cspacestation f = new cspacestation(index_n, pos.X, pos.Y, caplikace.CSPACESTATION + " " + index.ToString() + "_" + index_n.ToString(), (cdruhfleet)caplikace.adruhfleet.najdi("fleet_spacestation"), this);

            int iindex = ashipdruh.createindex();
            cshipdruh sdf = new cshipdruh(iindex, caplikace.CSPACESTATION + " " + iindex.ToString(), TypStrojeObec.Spacestation);
            ashipdruh.Add(sdf);
            sdf.addmodul(caplikace.CMODULARMOUR);
            sdf.addmodul(caplikace.CMODULRADAR);
            sdf.addmodul(caplikace.CMODULWEAPON);

            cship sf = shipnew(caplikace.CSPACESTATION + " " + iindex.ToString());
            f.aship.Add(sf);
            afleet.Add(f);
            return f;
        }

               
        /// <summary>
        /// For the active player a click is matched against combat fleets first and trade fleets
        /// second, with sound; for other players only their combat fleets are checked, without
        /// sound.
        /// </summary>
        public cgmapobject click(Vector pos)
        {
            cgmapobject fl=null;
            if (this == caplikace.Aktualnihrac)
            {
                fl=(cfleetpredek)afleet.clicksound(pos);
                if (fl == null)
                {
                    fl = (cfleetpredek)atradefleet.clicksound(pos);

                }
            }
            else
                fl = afleet.click(pos);

            return fl;
        }
        public void fleetcontrolsesmazanim()
        {
            afleet.fleetcontrolsesmazanim();
            atradefleet.fleetcontrolsesmazanim();

        }
        /// <summary>
        /// Returns the smallest ship index not yet used by any ship in afleet or by any ship on any
        /// planet of the map. Each hit raises the candidate and forces another full pass. Example:
        /// with 0 and 1 in use the result is 2. Ships in atradefleet are not part of the scan.
        /// </summary>
        public int shipindex_create()
        {
            int iindex = 0;
            bool povol=false;

            while (!povol)
            {
                povol = true;
                foreach (cfleetpredek f in afleet)
                {
                    foreach (cship s in f.aship)
                    {
                        if (s.index == iindex)
                        {
                            iindex++;
                            povol = false;
                            break;
                        }
                    }
                }
                foreach (cplanet p in caplikace.mapa.aplanet)
                {
                    foreach (cship s in p.aship)
                    {
                        if (s.index == iindex)
                        {
                            iindex++;
                            povol = false;
                            break;
                        }
                    }

                }
            }
            return iindex;
        }
        /// <summary>
        /// The new design is only built and named, not added to ashipdruh; shipdruhadd must be
        /// called to register it.
        /// </summary>
        public cshipdruh shipdruhnew()
        {
            int iindex = ashipdruh.createindex();
            return new cshipdruh(iindex,"Newshipclass" + iindex.ToString());
        }
        /// <summary>
        /// Builds a ship from the design with the given name in this player's own list.
        /// </summary>
        public cship shipnew( string druh)
        {
            cshipdruh d = shipdruh(druh);
            return new cship(this, d);
        }


        public cship shipnew(string druh, int lstav)
        {
            cshipdruh d = shipdruh(druh);
            return new cship(this,d, lstav);
        }
        public cshipdruh shipdruh( string jmeno)
        {
            cshipdruh r=null;
                    r = (cshipdruh)ashipdruh.najdi(jmeno);
            return r;
        }

        /// <summary>
        /// Looks the design up by its index and shows a message with that index when nothing is
        /// found, still returning null.
        /// </summary>
        public cshipdruh shipdruh( int lindex)
        {
            cshipdruh r = null;
            r = (cshipdruh)ashipdruh.najdi(lindex);
            if (r == null)
                MessageBox.Show("Nenalezeno - " + lindex);

            return r;

        }

        public void shipdruhremove(string jmeno)
        {
            ashipdruh.Remove(ashipdruh.najdi(jmeno));
        }
        public void shipdruhadd(cshipdruh shipdruh)
        {
            ashipdruh.Add(shipdruh);
        }
        /// <summary>
        /// Returns true when no ship of the named design exists in this player's combat fleets or
        /// on planets whose Hrac has this player's index; otherwise shows a warning and returns
        /// false. Planets are checked only when the fleets had no match.
        /// </summary>
        public bool shipdruhinships(string jmenoshipdruh)
        {
            bool ret = true;

            foreach (cfleetpredek f in afleet)
            {
                foreach (cship s in f.aship)
                    if (s.druh.jmeno == jmenoshipdruh)
                    {
                        ret = false;
                        break;
                    }
                if (!ret)
                    break;
            }
            if (ret)
                foreach (cplanet p in caplikace.mapa.aplanet)
                    if (p.Hrac != null)
                        if (p.Hrac.index == this.index)
                        {
                            if (!p.shipdruhinships(jmenoshipdruh))
                            {
                                ret = false;
                                break;
                            }
                        }
            if (!ret)
                MessageBox.Show("Dokud nebudou vyřazeny všechny lodě tohoto typu nelze ho modifikovat ani odstranit!", "Zpráva");
            return ret;
        }
        /// <summary>
        /// Keeps designs matching any of the given machine types whose Hull is no larger than the
        /// ship size technology bonus. Example: with a bonus of 3, designs with hull 0 to 3 are
        /// listed.
        /// </summary>
        public mujarraylist shipdruhlist(params TypStroje[] typ)
        {
            mujarraylist a = new mujarraylist();
            foreach (cshipdruh b in ashipdruh)
                if (b.typstroje(typ))
                    if (b.Hull <= (this.sciencelevel(caplikace.CTECHSHIPSIZE)))
                        a.Add(b);
            return a;
        }

        /// <summary>
        /// Recomputes the current outlook into slot 1 before showing it, while slot 0 still holds
        /// the budget computed in the last year-end tah, so the two columns compare last year with
        /// this year.
        /// </summary>
        public void showbudget()
        {
            incomefce(1);
            Freport_budget f = new Freport_budget();
            f.lbudget.Content = "Last year budget (" + (caplikace.Rok - 1) + ")" + "                         Outlook (" + caplikace.Rok + ")";
            f.lcolony.Content = historie[0].colony;
            f.ltradecolony.Content = historie[0].trade_colony;
            f.ltradespacest.Content = historie[0].trade_spaceship;
            //cost of maintain army&fleet
            f.lfacility.Content=historie[0].costbuilding;// cost of building new facility, factories...
            f.lunitscol.Content=historie[0].costcolonyarmy;// cost of new unit in column...
            f.lunitsfleet.Content=historie[0].costfleet;// cost of new unit in fleets...
            f.lspacestation .Content=historie[0].costspacestation;
            f.ltradeship.Content = historie[0].costtradeship;
            f.lbalance.Content = historie[0].balance;
            f.lincome.Content = historie[0].Income;
            f.lcosts.Content = historie[0].Cost;

            // A negative balance is shown in red and any other in light green, in both columns.
            if (historie[0].balance < 0)
                f.lbalance.Foreground = System.Windows.Media.Brushes.Red;
            else
                f.lbalance.Foreground = System.Windows.Media.Brushes.LightGreen;


            f.lcolony_o.Content = historie[1].colony;
            f.ltradecolony_o.Content = historie[1].trade_colony;
            f.ltradespacest_o.Content = historie[1].trade_spaceship;
            //cost of maintain army&fleet
            f.lfacility_o.Content = historie[1].costbuilding;// cost of building new facility, factories...
            f.lunitscol_o.Content = historie[1].costcolonyarmy;// cost of new unit in column...
            f.lunitsfleet_o.Content = historie[1].costfleet;// cost of new unit in fleets...
            f.lspacestation_o.Content = historie[1].costspacestation;
            f.ltradeship_o.Content = historie[1].costtradeship;
            f.lbalance_o.Content = historie[1].balance;
            f.lincome_o.Content = historie[1].Income;
            f.lcosts_o.Content = historie[1].Cost;

            if (historie[1].balance < 0)
                f.lbalance_o.Foreground = System.Windows.Media.Brushes.Red;
            else
                f.lbalance_o.Foreground = System.Windows.Media.Brushes.LightGreen;
            f.ShowDialog();

        }
    }
}
