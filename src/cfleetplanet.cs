/*
 * A map object that may belong to a player (hrac) and holds a list of ships and a list of stored
 * resources. Its drawing and click handling depend on a visibility flag. A human-owned object's
 * radar reveals other objects inside an ellipse, and revealing a planet owned by "Pirates" opens a
 * report. combat settles a meeting of two fleets within 25 units, either at once by comparing
 * firepower or through a modal battle dialog. The cargo methods move resource amounts out of
 * storage, or into it up to skladkapacita, and tah repairs damaged ships each turn.
 */
using System;
using System.Windows;
using System.Windows.Media;
using nutilitywpf2D;

namespace server5
{
    /// <summary>
    /// Summary description for cfleetplanet
    /// </summary>
    [Serializable()]
    public class cfleetplanet : cgmapobject
	{
        /// <summary>
        /// Ratio of the short (vertical) half-axis to the long one in the radar ellipse; a radar of
        /// 200 gives an ellipse of 200 by 90.
        /// </summary>
        public const double CRADARKOEFY = 0.45;
        protected bool rotacex = false;
        /// <summary>
        /// Backing field read directly by click and aktualniobjekt, so a human object counts as
        /// visible there only after the Visible getter or setter has run.
        /// </summary>
        private bool visible;
        protected chrac hrac = null;
        public int Idciv
        {
            get
            {
                // Returns -1 when the object has no owner.
                if (hrac == null) return -1; else return this.hrac.index;
            }
        }
        public chrac Hrac
        {
            get { return hrac; }
            set { hrac = value; }
        }
        public int Trade
        {
            get
            {
                // The owner computes the trade value for this object; an unowned object yields 0.
                if (Hrac != null)
                    return Hrac.tradehodnota(this);
                else
                    return 0;
            }
        }     
        public bool Human
        {
            get
            {
                if (hrac == null) return false; else return hrac.human;                
            }
        }
        public bool Visible
        {
            get
            {
                // A human-owned object is latched to visible on every read, so setting false on it
                // does not last past the next read.
                if (Human) visible = true;
                return visible;
            }
            set { visible = value; }
        }
        /// <summary>
        /// Radar range in map units; 0 or less disables drawing in kresliradar.
        /// </summary>
        protected int radar;
        public mujarraylist aship = new mujarraylist();
        public mujarraylist asurovina = new mujarraylist();
        public int Soucetsurovin
        {
            get
            {
                int soucet = 0;
                foreach (csurovina s in asurovina)
                {
                    soucet = soucet + s.Pocet;
                }
                return soucet;
            }
        }
        /// <summary>
        /// Storage cap that vykladkazlode checks against the total of all resources plus the
        /// incoming amount; 0 unless set.
        /// </summary>
        protected int skladkapacita=0;
        /// <summary>
        /// Kind object, also handed to the base constructor, used for drawing.
        /// </summary>
        protected cdruhfleetplanet j;
        public cfleetplanet(int index, double x, double y, string jmeno, cdruhfleetplanet druh)
            : base(index, x, y, jmeno, druh)
        {            
            this.j = druh;
            hrac = null;            
        }

        public cfleetplanet(int index, string jmeno, cdruhfleetplanet druh)
            : base(index, jmeno, druh)
        {
            this.j = druh;
            hrac = null;       
        }

        /// <summary>
        /// Hidden objects never take clicks; the base hit test runs only when the field is set.
        /// </summary>
        public override bool click(Vector mousepos)
        {
            bool b1 = false;
            if (visible)
            {
                b1 = base.click(mousepos);
            }
            return b1;
        }
        public virtual void doubleclick()
        {
        }
        
        public override void aktualniobjekt(DrawingContext dc,Vector pos, Fhlavni f)
        {
            if (visible) base.aktualniobjekt(dc, pos, f);
        }
        /// <summary>
        /// Only human-owned objects with a positive radar draw the ellipse, centred on the object,
        /// with half-axes radar and 0.45 × radar.
        /// </summary>
        public void kresliradar(DrawingContext dc, Vector pos)
        {
            if (radar > 0)
            {
                if (Human)
                {
                    double r = radar;
                    dc.DrawEllipse(caplikace.brushradar, null, (Point)relativepositioncenter(pos), r, Convert.ToDouble(CRADARKOEFY * r));                    
                }
            }
        }
        public override void kresli(DrawingContext dc, Vector pos)
        {
            if (Visible)
            {
                // Drawing is delegated to the kind, with the owner and the rotation flag passed
                // along.
                j.kresli(dc, hrac, jmeno, relativeposition(pos), rotacex);
            }
        }
        /// <summary>
        /// The base version accepts every ship and reports OK; the method is virtual, so other
        /// types can change this.
        /// </summary>
        public virtual Typerroraddship addship(cship pship)
        {
            aship.Add(pship);
            return Typerroraddship.OK;
        }        
        public virtual Typerroraddship transfership(cfleetplanet fleetpuv, cship ship)
        {
            return Typerroraddship.OK;
        }
        /// <summary>
        /// Fills one slot of size kapacita from pocet and deducts what it used; kapacita 10 and
        /// pocet 25 return 10 and leave pocet 15, while pocet 4 returns 4 and leaves 0; a value of
        /// 0 or less on either side returns 0 and leaves pocet unchanged.
        /// </summary>
        private int obsazenost(int kapacita, ref int pocet)
        {
            int slotpocet = 0;
            if ((pocet > 0) && (kapacita > 0))
            {                                
                if (pocet >= kapacita)
                {
                    slotpocet = kapacita;
                    pocet = pocet - kapacita;
                }
                else
                {
                    slotpocet = pocet;
                    pocet = 0;
                }
            }
            return slotpocet;
        }

        /// <summary>
        /// Runs only against a non-human fleet, when both sides have ships and the centres are at
        /// most 25 apart.
        /// </summary>
        protected void combat(cfleetplanet fleet2)
        {
            if (!fleet2.Human)  //human battle is controlled by human and agressor is always the human fleet
                if ((fleet2.aship.Count > 0) && (aship.Count > 0))
                    if (vzdalenost(fleet2) <= 25)
                    {
                        string ss1, ss2;
                        Fbattle fb;
                        bool by;
                        if (caplikace.autobitvaoption == 0)
                        {
                            // In manual mode, a side with zero firepower loses all its ships at
                            // once; if both are zero, both are cleared and two reports are
                            // written.
                            if ((this.firepower() == 0) || (fleet2.firepower() == 0))
                            {                                
                                ss1 = this.hrac.civilizaceget;
                                ss2 = fleet2.Hrac.civilizaceget;
                                if (this.firepower() == 0)
                                {                                    
                                    this.aship.Clear();
                                    caplikace.reportadd("", null, "Flotila " + fleet2.jmeno + " (" + ss2 + ") porazila flotilu " + this.jmeno + " (" + ss1 + ")");
                                }
                                if (fleet2.firepower() == 0)
                                {                                    
                                    fleet2.aship.Clear();
                                    caplikace.reportadd("", null, "Flotila " + this.jmeno + " (" + ss1 + ") porazila flotilu " + fleet2.jmeno + " (" + ss2 + ")");
                                }
                            }
                            else
                            {
                                fb = new Fbattle(this, fleet2, TypPole.Space);
                                fb.ShowDialog();
                            }
                        }
                        else
                        {
                            ss1 = this.hrac.civilizaceget;
                            ss2 = fleet2.Hrac.civilizaceget;
                            by = false;
                            // In auto mode, a side wins outright only with more than twice the
                            // other's firepower; 50 against 20 clears fleet2, while 30 against 20,
                            // or 0 against 0, opens the battle dialog.
                            if (this.firepower() > (2 * fleet2.firepower()))
                            {                                
                                fleet2.aship.Clear();
                                by = true;
                                caplikace.reportadd("", null, "Flotila " + this.jmeno + " (" + ss1 + ") porazila flotilu " + fleet2.jmeno + " (" + ss2 + ")");
                            }
                            if (fleet2.firepower() > (2 * this.firepower()))
                            {                                
                                this.aship.Clear();
                                by = true;
                                caplikace.reportadd("", null, "Flotila " + fleet2.jmeno + " (" + ss2 + ") porazila flotilu " + this.jmeno + " (" + ss1 + ")"); 
                            }
                            if (by == false)
                            {
                                fb = new Fbattle(this, fleet2, TypPole.Space);
                                fb.ShowDialog();
                            }
                        }
                    }
                    
        }
        /// <summary>
        /// The three pocet overloads count ships by general class type, by membership in the listed
        /// types, or by exact kind reference.
        /// </summary>
        public int pocet(TypStrojeObec ptyp)
        {
            int pocet = 0;
            foreach (cship fs in aship)
                if (fs.druh.trida.Typstrojeobec_get == ptyp) pocet++;
            return pocet;
        }
        public int pocet(params TypStroje[] ptyp)
        {
            int p = 0;
            foreach (cship fs in aship)
                if (fs.druh.typstroje(ptyp)) p++;
            return p;
        }
        public int pocet(cshipdruh shipd)
        {
            int p = 0;
            foreach (cship fs in aship)
                if (fs.druh == shipd) p++;
            return p;
        }
        /// <summary>
        /// Sums only the attack of the matching ships; power also adds Damage_get.
        /// </summary>
        private int firepower(params TypStroje[] ptyp)
        {
            int fp = 0;
            foreach (cship fs in aship)
                if (fs.druh.typstroje(ptyp))
                {
                    fp = fp + fs.Attack_get; 
                }
            return fp;
        }        
        public int power(params TypStroje[] ptyp)
        {
            int fp = 0;
            foreach (cship fs in aship)
                if (fs.druh.typstroje(ptyp))
                {
                    fp = fp + fs.Attack_get + fs.Damage_get;
                }
            return fp;
        }
        protected virtual void radarrange()
        {
        }
        /// <summary>
        /// Only a human-owned object detects. Each object in the collection must be a cfleetplanet
        /// or the foreach cast throws, and objects that are already visible are not tested again,
        /// so detection never hides anything.
        /// </summary>
        public void radardetect(System.Collections.IEnumerable kolekce)
        {
            if (Human)
            {
                
                foreach (cfleetplanet c in kolekce)
                {
                    if (!c.Visible)
                    {
                        c.Visible = vzdalenostelipsa(c, radar);
                        if (c.Visible)
                        {
                            // The pirate check runs only on the pass that first reveals a planet.
                            if (c is cplanet) scriptpiratbase((cplanet)c);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Ellipse test with half-axes radarrange and 0.45 × radarrange between centre positions. A
        /// radar of 0 divides by zero, which yields infinity or NaN and fails the test.
        /// </summary>
        private bool vzdalenostelipsa(cgmapobject o, long radarrange)
        {
            double dlouhaosa = radarrange;
            double kratkaosa = radarrange * CRADARKOEFY;
            // Example with radar 100: dx 60 and dy 30 give 3600/10000 + 900/2025 ≈ 0.36 + 0.44 =
            // 0.80 ≤ 1, so the target is inside.
            if ((Math.Pow(o.Positioncenter_get.X - this.Positioncenter_get.X, 2) / (dlouhaosa * dlouhaosa)) + (Math.Pow(o.Positioncenter_get.Y - this.Positioncenter_get.Y, 2) / (kratkaosa * kratkaosa)) <= 1)
                return true;
            else
                return false;
        }
        private void scriptpiratbase(cplanet p)
        {
            // Compares the planet's owner index with that of the player found under the name
            // "Pirates".
            if (p.Idciv == ((chrac)caplikace.ahrac.najdi("Pirates")).index) 
            {
                Freport doc = new Freport(TypZprava.Pirates_base);
                doc.ShowDialog();
            }
        }
        /// <summary>
        /// Returns true when no human fleet and no human planet has this object within its radar,
        /// measured as plain distance rather than the ellipse; planets are checked only if no fleet
        /// matched.
        /// </summary>
        public bool radartestmimodosahu()
        {
            bool by = true;
            foreach (cfleetpredek f in caplikace.Humanhrac.afleet)
                if (vzdalenost(f) <= f.radar)
                {
                    by = false;
                    break;
                }
            if (by)
            {
                foreach (cplanet f in caplikace.mapa.aplanet)
                    if (f.Human)
                    {
                        if (vzdalenost(f) <= f.radar)
                        {
                            by = false;
                            break;
                        }
                    }
            }
            return by;
        }
        /// <summary>
        /// Returns the first fleet of the current player, other than this one and not a trade
        /// fleet, closer than 25 (strictly less), or null.
        /// </summary>
        public cfleetpredek nearfleetfriendly()
        {
            cfleetpredek byfleet = null;
            foreach (cfleetpredek f in caplikace.Aktualnihrac.afleet)
                if ((f != this) && !(f is cfleettrade))
                    if (vzdalenost(f) < 25)
                    {
                        byfleet = f;
                        break;
                    }
            return byfleet;
        }
        /// <summary>
        /// Takes up to pocet units of the matching resource out of storage and returns the amount
        /// actually taken, which is limited by the stock and by the export limit, when one is set.
        /// If no resource of that kind is present, it returns 0.
        /// </summary>
        public int nakladkanalod(int pocet, csurovinadruh surovinadruh)
        {
            int nalozeno = 0;
            foreach (csurovina s in asurovina)
                if (s.surovinadruh.Index == surovinadruh.Index)
                {
                    // Example: exportlimit 30 and a request for 50 cut the request to 30; with
                    // only 20 in stock, 20 is taken and the stock drops to 0.
                    if ((s.exportlimit > 0) && (pocet > s.exportlimit)) pocet = s.exportlimit;
                    if (s.Pocet < pocet)
                    {
                        nalozeno = s.Pocet;
                        s.Pocet = 0;
                    }
                    else
                    {
                        s.Pocet = s.Pocet - pocet;
                        nalozeno = pocet;                        
                    }
                    break;
                }            
            return nalozeno;
        }
        /// <summary>
        /// Adds to the matching resource and returns false when the cap cuts the amount. With
        /// capacity 100, a total of 80 and pocet 30, only 20 is added. When no resource matches,
        /// nothing is added and the result stays true.
        /// </summary>
        public bool vykladkazlode(int pocet, csurovinadruh surovinadruh)
        {
            bool full=true;
            foreach (csurovina s in asurovina)
                if (s.surovinadruh.Index == surovinadruh.Index)
                {
                    if (skladkapacita < (this.Soucetsurovin + pocet))
                    {
                        s.Pocet = s.Pocet + skladkapacita - this.Soucetsurovin;
                        full = false;
                    }
                    else
                        s.Pocet = s.Pocet + pocet;
                    break;
                }
            return full;
        }

        /// <summary>
        /// Calls repair(false) once per damaged ship and returns true if any ship was repaired.
        /// </summary>
        public virtual bool tah()
        {   
            bool b = false;
            foreach (cship ss in aship)
            {
                if (ss.Damage_get > 0)
                {
                    ss.repair(false);
                    b = true;
                }
            }
            return b;
        }

	}
}
