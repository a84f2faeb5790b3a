/*
 * Manages one battle group: all ships of a single kind from a fleet that suit the field type,
 * standing on a block of diamond cells on the battle map. Placing the group through poloha fills
 * apole with the covered cells, marks them occupied in the map list and collects the free cells it
 * can reach into apolespeed. A move takes two steps: mouseposun or autotah picks a target anchor
 * and footprint (polecil, apolecil), then pohyb frees the old cells and calls poloha at the new
 * anchor. Setting Cil_stred arms one shot, which zvukstrela_a_vypocet spends by passing damage to
 * the target's zasah; zasah removes destroyed ships and frees the cells once the group is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using nutilitywpf2D;
using System.Windows.Media;
using System.Windows.Input;

namespace server5
{
    public class cbattlekolekce : cbase
    {      
        public cshipdruh shipdruh;
        /// <summary>
        /// Vertical scale of the attack ellipse: the range is drawn Attack_range wide and
        /// Attack_range*0.5 high, and poloha_iamtarget passes the same factor to its range test.
        /// </summary>
        public double CKOEF_ATTACKRANGE = 0.5;
        public int Pocet { get { return aship.Count; } }
        /// <summary>
        /// Ships in this group; Pocet counts them, and zasah removes a destroyed ship from here and
        /// from the fleet together.
        /// </summary>
        mujarraylist aship = new mujarraylist();
        public cfleetplanet fleetplanet;
        /// <summary>
        /// Anchor cell of the footprint; Position_stred, the move box and drawing are all measured
        /// from its top-left corner.
        /// </summary>
        private cpolebattle pole;
        /// <summary>
        /// Cells the group occupies now, found by polegroup from the anchor pole.
        /// </summary>
        mujarraylistmap apole = new mujarraylistmap();
        /// <summary>
        /// Footprint of the pending move target, with polecil as its anchor; empty when no move is
        /// chosen.
        /// </summary>
        mujarraylistmap apolecil = new mujarraylistmap();
        /// <summary>
        /// Free cells within Speedrange of the group, rebuilt on each poloha call and drawn as
        /// reachable.
        /// </summary>
        mujarraylistmap apolespeed = new mujarraylistmap();
        /// <summary>
        /// This group's own cells, filled only while some attacker has it in range; clicktarget
        /// needs it to be non-empty.
        /// </summary>
        mujarraylistmap apoleiamtarget = new mujarraylistmap();
        private cpolebattle polecil;
        /// <summary>
        /// The map's full cell list given to the constructor; the obsazeno flags on its cells are
        /// set when the group is placed and cleared when it moves or dies.
        /// </summary>
        private mujarraylistmap apolemapa;
        /// <summary>
        /// Set by the Cil_stred setter and cleared after one shot, so each assigned target is fired
        /// at once.
        /// </summary>
        private bool cil = false;
        /// <summary>
        /// First ship that has taken any damage, or null if none has.
        /// </summary>
        public cship Shipdamage
        {
            get
            {
                cship o = null;
                foreach (cship i in aship)
                {
                    if (i.Damage_get > 0)
                    {
                        o = i;
                        break;
                    }
                }
                return o;
            }
        }
        /// <summary>
        /// Movement margin in pixels: speed 1 gives 40 and each further point adds 5 (speed 3 gives
        /// 50); speed 0 or below gives 0, leaving no margin around the footprint box.
        /// </summary>
        public int Speedrange { get { if (shipdruh.Speed>0) return (40 + (shipdruh.Speed - 1) * 5); else return 0; }}
        private Point cil_stred;
        public Point Cil_stred {
            get { return cil_stred; }
            set 
            { 
                cil_stred = value;
                cil = true;
            }
        }
        /// <summary>
        /// Pixel centre of the footprint measured from the anchor's corner. For a 1x1 group w is 1,
        /// so the centre is (X+40, Y+20), the middle of one 80x40 cell; for a 2x2 group the
        /// Height==2 branch gives X-80+80 = X and Y+20.
        /// </summary>
        public Point Position_stred
        {
            get 
            {
                int w=1; 
                if (shipdruh.trida.tactsize.Width == 2) w = 2; if (shipdruh.trida.tactsize.Width > 2) w = 3;
                if (shipdruh.trida.tactsize.Height == 2) return new Point(pole.position.X - (shipdruh.trida.tactsize.Height * 80) / 2 + (shipdruh.trida.tactsize.Width * 80) / 2, pole.position.Y + (w-1) * 40 / 2); else return new Point(pole.position.X - (shipdruh.trida.tactsize.Height - 1) * 80 / 2 + (shipdruh.trida.tactsize.Width * 80) / 2, pole.position.Y + (w) * 40 / 2); 
            }
        }
        /// <summary>
        /// Looks up the ship kind by name among the owning player's kinds and takes from the fleet
        /// every ship of that kind whose class suits the field: spaceships for Space, ground
        /// fighters for Ground. Only a non-empty group is placed; an empty one keeps pole unset and
        /// holds no cells.
        /// </summary>
        public cbattlekolekce(int index, string jmeno, cfleetplanet fleetplanet,cpolebattle pole,mujarraylistmap apolemapa,TypPole typpole)
            : base(index, jmeno)
        {
            this.fleetplanet = fleetplanet;
            this.apolemapa = apolemapa;
            shipdruh = (cshipdruh)fleetplanet.Hrac.ashipdruh.najdi(jmeno);
            foreach (cship loop in fleetplanet.aship)
                if (loop.druh.index == shipdruh.index)
                {
                    if(typpole==TypPole.Space)
                        if (loop.druh.trida.Spaceship) aship.Add(loop);
                    if (typpole == TypPole.Ground)
                        if (loop.druh.trida.GroundFighter) aship.Add(loop);
                }
            if (Pocet > 0) poloha(pole);
        }
        /// <summary>
        /// Places the group with lpole as anchor, or again at the current anchor when lpole is
        /// null. Clears any pending move target, rebuilds apole and marks those cells occupied in
        /// apolemapa by matching index. The old cells are not freed here, so pohyb frees them
        /// before calling this.
        /// </summary>
        public void poloha(cpolebattle lpole)
        {
            if (lpole != null) pole = lpole; else lpole = pole; 
            apole.Clear();
            apolespeed.Clear();     
            polecilclear();
            apole = polegroup(lpole, apolemapa);
            cpolebattle o;
            foreach(object i in apole)
            {
                o = (cpolebattle)i;
                foreach(cpolebattle j in apolemapa)
                    if(o.index==j.index)
                    {
                        j.obsazeno=true;
                        break;
                    }
            }
            // Box test: X from anchor-H*80/3-Speedrange to anchor+W*40+Speedrange, Y from
            // anchor-Speedrange to anchor+H*20+Speedrange, all bounds exclusive. The group's own
            // cells were just marked occupied, so they are skipped.
            foreach (object loop in apolemapa)
            {
                o = (cpolebattle)loop;
                if(!o.obsazeno)
                   if(o.position.X>pole.position.X-(shipdruh.trida.tactsize.Height*80)/3-Speedrange && o.position.X<pole.position.X+shipdruh.trida.tactsize.Width*40 + Speedrange && 
                       o.position.Y>pole.position.Y-Speedrange && o.position.Y<pole.position.Y + shipdruh.trida.tactsize.Height * 20 + Speedrange)
                  apolespeed.Add(o);  
            }
        }
        /// <summary>
        /// Tests whether any of this group's cells has its centre inside bkolekce's attack ellipse
        /// around bkolekce's centre. On the first hit all own cells go into apoleiamtarget and true
        /// is returned; otherwise the list stays empty, so each call also resets earlier marks.
        /// </summary>
        public bool poloha_iamtarget(cbattlekolekce bkolekce)
        {
            bool t = false;
            apoleiamtarget.Clear();
            if (bkolekce != null)
            {
                foreach (cpolebattle b in apole)
                    if (nutilitywpf2D.utility.inelipsa(bkolekce.Position_stred, bkolekce.shipdruh.Attack_range, (Point)b.Positioncenter_get,this.CKOEF_ATTACKRANGE))
                    {
                        foreach (cpolebattle i in apole)
                            apoleiamtarget.Add(i);
                        t = true;
                        break;
                    }
            }
            return t;
        }
        private void polecilclear()
        {
            polecil = null;
            apolecil.Clear();
        }

        /// <summary>
        /// Collects the footprint anchored at lpole from lpolemapa. Even rows start at the anchor
        /// X, odd rows 40 to the left; each column steps 40 right, and each column or row steps 20
        /// down. For W=2, H=1 at (100,200) this gives (100,200) and (140,220). Cells missing from
        /// lpolemapa are left out, so callers compare the count with apole.Count to see whether the
        /// footprint fits; a width of 0 or less yields the anchor alone.
        /// </summary>
        private mujarraylistmap polegroup(cpolebattle lpole, mujarraylistmap lpolemapa)
        {
            mujarraylistmap lapole = new mujarraylistmap();
            if (shipdruh.trida.tactsize.Width > 0)
            {
                for (int j = 0; j < shipdruh.trida.tactsize.Height; j++)
                {
                    for (int i = 0; i < shipdruh.trida.tactsize.Width; i++)
                    {
                        foreach (cpolebattle pole in lpolemapa)
                        {
                            if (j % 2 == 0)
                            {
                                if (lpole.position.X + i * 80 / 2 == pole.position.X && lpole.position.Y + (i + j) * 40 / 2 == pole.position.Y)
                                    lapole.Add(pole);
                            }
                            else
                                if (lpole.position.X - 40 + i * 80 / 2 == pole.position.X && lpole.position.Y + (i + j) * 40 / 2 == pole.position.Y)
                                    lapole.Add(pole);
                        }
                    }
                }
            }
            else lapole.Add(lpole);
            return lapole;
        }
        /// <summary>
        /// Draws the group's image at the anchor with its ship count, picking the NS or SN picture
        /// by whether the owning player is human.
        /// </summary>
        public void kresli(DrawingContext dc)
        {
            if (fleetplanet.Hrac.human) shipdruh.trida.kresliobrNS(dc, pole.position, Pocet);
            else shipdruh.trida.kresliobrSN(dc, pole.position, Pocet);
        }
        /// <summary>
        /// Draws the overlay: the attack ellipse only for the group whose index matches
        /// laktualni's, the ship count, and a laser line to Cil_stred while an armed group has an
        /// unspent target.
        /// </summary>
        public void kreslifrontvrstvu(cbattlekolekce laktualni, DrawingContext dc)
        {
            if (laktualni != null)
                if (laktualni.index == index)
                {
                    dc.DrawEllipse(null,caplikace.penred,Position_stred,shipdruh.Attack_range,shipdruh.Attack_range*CKOEF_ATTACKRANGE);         
                }
            shipdruh.trida.kreslicisloNSN(dc, pole.position, aship.Count, this.fleetplanet.Hrac.human);
            if (shipdruh.Attack > 0 && cil)
                dc.DrawLine(shipdruh.trida.penlaser, this.Position_stred, Cil_stred);
        }
        public void kreslienemyoznaceni(DrawingContext dc)
        {
            foreach (cpolebattle pole in apole)
                pole.kresli_obsazene(dc);
        }
        /// <summary>
        /// Highlights the active group's own cells, reachable cells and target footprint, then has
        /// each group in akolekce2 draw its in-range marks.
        /// </summary>
        public void kresliaktualni(DrawingContext dc, mujarraylist akolekce2)
        {
            cpolebattle o;
            foreach (object loop in apole)
            {
                o = (cpolebattle)loop;
                o.kresli_oznacene(dc);
            }
            foreach (object loop in apolespeed)
            {
                o = (cpolebattle)loop;
                o.kresli_dostupne(dc);
            }
            foreach (object loop in apolecil)
            {
                o = (cpolebattle)loop;
                // The footprint image is picked by cell count: 6 for 3x2, 4 for 2x2, 2 for 2x1, 1
                // for 1x1, and other counts draw nothing; the two wider images start 40 left of
                // the anchor, as odd rows do in polegroup.
                if (apolecil.Count == 6) dc.DrawImage(cmapabattle.obrsourcepole3x2, new Rect(polecil.position.X - 40, polecil.position.Y, cmapabattle.obrsourcepole3x2.Width, cmapabattle.obrsourcepole3x2.Height));
                if (apolecil.Count == 4) dc.DrawImage(cmapabattle.obrsourcepole2x2, new Rect(polecil.position.X - 40, polecil.position.Y, cmapabattle.obrsourcepole2x2.Width, cmapabattle.obrsourcepole2x2.Height));
                if (apolecil.Count == 2) dc.DrawImage(cmapabattle.obrsourcepole2x1, new Rect(polecil.position.X, polecil.position.Y, cmapabattle.obrsourcepole2x1.Width, cmapabattle.obrsourcepole2x1.Height));
                if (apolecil.Count == 1) dc.DrawImage(cmapabattle.obrsourcepole1x1, new Rect(polecil.position.X, polecil.position.Y, cmapabattle.obrsourcepole1x1.Width, cmapabattle.obrsourcepole1x1.Height));
            }
            foreach (cbattlekolekce b in akolekce2)
                b.kresli_aimtarget(dc);
        }
        private void kresli_aimtarget(DrawingContext dc)
        {
            foreach (cpolebattle pole in apoleiamtarget)
                pole.kresli_iamtarget(dc);
        }
        /// <summary>
        /// Fires once at cilkolekce when this group is armed and has a target, so cilkolekce must
        /// be non-null then. Damage is a distance factor times ship count times Attack, doubled
        /// when infantry hits a fighter; cil is cleared afterwards, so the next shot needs a new
        /// Cil_stred.
        /// </summary>
        public void zvukstrela_a_vypocet(int pocetopak,cbattlekolekce cilkolekce)
        {
            if (shipdruh.Attack > 0 && cil)
            {
                double delka = (this.Position_stred - cilkolekce.Position_stred).Length;          
                // Factor falls from 4 at zero distance by 1 per 100 pixels: 100 gives 3, 300 gives
                // 1, and anything farther is clamped to 1.
                delka = 1 + (300 - delka) / 100;
                if (delka < 1) delka = 1;
                if (shipdruh.trida.typ == TypStroje.Infantry && cilkolekce.shipdruh.trida.Fighter) cilkolekce.zasah((delka) * this.aship.Count * shipdruh.Attack *2);
                else cilkolekce.zasah((delka) * this.aship.Count * shipdruh.Attack);
                shipdruh.trida.prehrajzvukshot(pocetopak);
                cil = false;
            }
        }
        /// <summary>
        /// Applies the attack to ships one at a time, always to the first remaining ship, and
        /// returns true when the group is wiped out.
        /// </summary>
        public bool zasah(double attack)
        {
            bool smrt = false;
            // Caps the loop at 100 rounds, which also ends it when a hit no longer raises the
            // ship's damage and so never lowers attack.
            int pojistka = 0;
            while (attack > 0 && aship.Count > 0 && pojistka<100)
            {
                pojistka++;
                cship zniceno = null;
                int damage;
                foreach (cship loop in aship)
                {
                    damage = loop.Damage_get;
                    // Convert.ToInt32 rounds the remaining attack to the nearest integer, with
                    // ties going to even.
                    if (loop.hit(Convert.ToInt32(attack)))
                    {
                        zniceno = loop;
                    }
                    // Only the damage the ship actually took is subtracted: with attack 30 and a
                    // ship going from 10 to 25 damage, 15 remains for the next round.
                    attack -= loop.Damage_get - damage;
                    // The break limits each round to the first ship, so damage runs through the
                    // list in order.
                    break;
                }
                if (zniceno != null)
                {
                    aship.Remove(zniceno);
                    fleetplanet.aship.Remove(zniceno);
                }
            }
            // An empty group frees its map cells by index and reports death; this also happens
            // when zasah is called on a group that is already empty.
            if (aship.Count == 0)
            {
                foreach (cpolebattle pole in apole)
                {
                    foreach (cpolebattle lpole in apolemapa)
                        if (pole.index == lpole.index)
                        {
                            lpole.obsazeno = false;
                            break;
                        }
                }
                smrt = true;
            }
            return smrt;
        }
        /// <summary>
        /// True when the point falls on one of this group's cells while the group is marked in
        /// range of an attacker.
        /// </summary>
        public bool clicktarget(Vector mpos)
        {
            if (apole.click(mpos) != null && apoleiamtarget.Count > 0)
            {
                return true;
            }
            else return false;
        }
        public bool clicksound(Vector mpos)
        {
            if (apole.clicksound(mpos) != null)
            {
                return true;
            }
            else return false;
        }  
        private bool sousednipole(cpolebattle pole)
        {
            bool o = false;
            foreach (cpolebattle apole1 in apole)
                if (apole1.sousednipole(pole))
                {
                    o = true;
                    break;
                }
            return o;
        }
        /// <summary>
        /// True if any own cell neighbours any cell of bk by cpolebattle.sousednipole; the inner
        /// break and the outer check stop at the first such pair.
        /// </summary>
        public bool sousednipole(cbattlekolekce bk)
        {
            bool o = false;
            foreach (cpolebattle pole in bk.apole)
            {
                foreach (cpolebattle apole1 in apole)
                    if (apole1.sousednipole(pole))
                    {
                        o = true;
                        break;
                    }
                if (o) { break; }
            }
            return o;
        }
        /// <summary>
        /// Commits the pending move: it needs a target anchor and a footprint with as many cells as
        /// the group now holds. With a mouse event the click must also land on one of the target
        /// cells; a null event, as autotah passes, skips that check.
        /// </summary>
        public bool pohyb(MouseButtonEventArgs e)
        {
            bool o = false;
            if (polecil != null)
            {
                if (apolecil.Count == apole.Count)
                {
                    bool j = true;
                    cpolebattle pole;
                    if (e != null)
                    {
                        j = false;
                        foreach (object loop in apolecil)
                        {
                            pole = (cpolebattle)loop;
                            if (pole.click((Vector)e.GetPosition(null)))
                            {
                                j = true;
                                break;
                            }
                        }
                    }
                    // Old cells are freed by position before poloha marks the new ones; the
                    // footprints can overlap because targets may include own cells, and freeing
                    // afterwards would clear cells the group now stands on.
                    if (j)
                    {
                        foreach (cpolebattle apole in apolemapa)
                        {
                            foreach (object loop in this.apole)
                            {
                                pole = (cpolebattle)loop;
                                if (apole.position == pole.position) apole.obsazeno = false;
                            }
                        }
                        poloha(polecil);
                        apolecil.Clear();
                        polecil = null;
                        o = true;
                    }
                }
            }
            return o;
        }
        /// <summary>
        /// Tracks the mouse over possible destinations: reachable cells plus the group's own cells.
        /// Returns 1 when a new anchor's whole footprint fits in those cells and becomes the
        /// target, 2 when the cell is already the target anchor, 3 when nothing is hit but a target
        /// remains, else 0; a footprint that does not fit leaves any earlier target as it was.
        /// </summary>
        public int mouseposun(Vector mpos)
        {
            int o = 0;
            cpolebattle pole = null;
            mujarraylistmap lapole = new mujarraylistmap();
            lapole.AddRange(apolespeed);
            lapole.AddRange(apole);
            pole = (cpolebattle)lapole.click(mpos);
            if (pole != null)
            {
                if (this.polecil != pole)
                {
                    // This local apole hides the field, which is reached as this.apole.
                    mujarraylistmap apole = polegroup(pole, lapole);
                    if (apole.Count == this.apole.Count)
                    {
                        polecil = pole;
                        apolecil = polegroup(this.polecil, lapole);
                        o = 1;
                    }
                    else
                    {
                        o = 0;
                    }
                }
                else o = 2; 
            }
            else
            {
                if (this.polecil != null) { o = 3; }
                else o = 0;
            }
            return o;
        }
        /// <summary>
        /// Computer turn for this group against the defenders in aobrance: returns a defender to
        /// attack, or null after trying to move toward the nearest defender.
        /// </summary>
        public cbattlekolekce autotah(mujarraylist aobrance)
        {
            cbattlekolekce o=null;
            // Fighters attack only a defender next to their first cell; other groups attack any
            // defender whose cells lie inside their attack ellipse.
            if (shipdruh.trida.Fighter)
            {
                foreach (cbattlekolekce loop in aobrance)
                {
                    if (loop.sousednipole((cpolebattle)apole[0]))
                    {
                        o = loop;
                        break;
                    }
                }
                if (o == null)
                {
                    cbattlekolekce lo = null;
                    // Picks the defender with the smallest centre distance; on a tie the earlier
                    // one stays.
                    double lmini = 99999999, l;
                    foreach (cbattlekolekce loop in aobrance)
                    {
                        l = nutilitywpf2D.utility.delka(this.Position_stred, loop.Position_stred);
                        if (l < lmini)
                        {
                            lmini = l;
                            lo = loop;
                        }
                    }
                    if (lo != null)
                    {
                        // Free cells in the same box poloha uses for apolespeed, measured from the
                        // current anchor.
                        mujarraylistmap apolemapalocalpraha = new mujarraylistmap();
                        foreach (cpolebattle loop in apolemapa)
                        {
                            if (loop.position.X > pole.position.X - (shipdruh.trida.tactsize.Height * 80) / 3 - Speedrange && loop.position.X < pole.position.X + shipdruh.trida.tactsize.Width * 40 + Speedrange &&
                                loop.position.Y > pole.position.Y - Speedrange && loop.position.Y < pole.position.Y + shipdruh.trida.tactsize.Height * 20 + Speedrange)
                                if (!loop.obsazeno) apolemapalocalpraha.Add(loop);
                        }
                        // justag keeps the overall minimum, so every outer pass settles on the
                        // same free cell nearest the defender; a one-cell group moves there on the
                        // first pass, poloha then marks that cell occupied, and later passes skip
                        // it.
                        double justag = 99999999;
                        cpolebattle superpolecil = null;
                        foreach (cpolebattle loop in apolemapalocalpraha)
                        {
                            foreach(cpolebattle loop2 in apolemapalocalpraha)
                            {
                                l = nutilitywpf2D.utility.delka((Point)loop2.Positioncenter_get, lo.Position_stred);
                            if (l < justag)
                            {
                                justag = l;
                                superpolecil = loop2;
                            }
                            }
                            if (!superpolecil.obsazeno)
                            {
                                this.polecil = superpolecil; this.apolecil.Add(superpolecil);
                                this.pohyb(null);
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (cbattlekolekce loop in aobrance)
                {
                    // poloha_iamtarget runs on the defender, so it marks the defender's own cells
                    // as in range of this group; after the break, later defenders keep their marks
                    // unchanged.
                    if (loop.poloha_iamtarget(this))
                    {
                        o = loop;
                        break;
                    }
                }

                if (o == null)
                {
                    apolecil.Clear();
                    cbattlekolekce lo = null;
                    double lmini = 99999999, l;
                    foreach (cbattlekolekce loop in aobrance)
                    {
                        l = nutilitywpf2D.utility.delka(this.Position_stred, loop.Position_stred);
                        if (l < lmini)
                        {
                            lmini = l;
                            lo = loop;
                        }
                    }
                    // pohNepod stays true until an up-left cell is found; from then on the
                    // leftward branch is skipped for all remaining cells.
                    bool pohNepod = true, smer=false;
                    if (lo != null)
                    {
                        mujarraylistmap apolemapalocalpraha = new mujarraylistmap();
                        foreach (cpolebattle loop in apolemapa)
                        {
                        // A cell is usable when it is one of the group's own cells or unoccupied;
                        // smer ends false for exactly those.
                        smer = true;
                            foreach (cpolebattle loop2 in apole)
                            {
                                if (loop.position == loop2.position) { smer=false; break;}    
                                
                            }
                            if(smer)
                                smer = loop.obsazeno;
                            if (!smer)
                            {
                                // Defender above: each own cell is shifted one step up-left (40
                                // left, 20 up) and the shifted anchor becomes polecil, moving the
                                // whole footprint diagonally; if a shifted cell is occupied or off
                                // the map the count falls short and pohyb refuses.
                                if(lo.Position_stred.Y < this.Position_stred.Y)
                                {
                                    foreach (cpolebattle loop2 in apole)
                                    {
                                        if (loop2.position == pole.position)
                                        {
                                            if (loop.position.X == loop2.position.X - 40 && loop.position.Y == loop2.position.Y - 20)
                                            {
                                                polecil = loop;
                                            }
                                        }
                                        if (loop.position.X == loop2.position.X - 40 && loop.position.Y == loop2.position.Y - 20)
                                        {
                                            apolemapalocalpraha.Add(loop);
                                            pohNepod = false;
                                        }
                                    }
                                }
                                // Defender to the left: usable cells are gathered from the
                                // footprint box with the speed margin only in X and Y strictly
                                // inside the footprint rows; polecil is not set here, so pohyb
                                // commits only if it is already set.
                                if (pohNepod)
                                    if (lo.Position_stred.X < this.Position_stred.X)
                                    {
                                        if (loop.position.X > pole.position.X - (shipdruh.trida.tactsize.Height * 80) / 3 - Speedrange &&
                                            loop.position.X < pole.position.X + shipdruh.trida.tactsize.Width * 40 + Speedrange &&
                                            loop.position.Y > pole.position.Y &&
                                            loop.position.Y < pole.position.Y + shipdruh.trida.tactsize.Height * 20)
                                        {
                                            apolemapalocalpraha.Add(loop);
                                        }
                                    }
                            
                            }
                        }
                        foreach (cpolebattle loop in apolemapalocalpraha)
                        {
                            apolecil.Add(loop);
                        }
                        // pohyb commits the move only when the gathered cells match the group's
                        // size and polecil is set; otherwise the group stays where it is and the
                        // gathered target is cleared.
                        if (!this.pohyb(null)) polecilclear();
                    }
                }
            }
            return o;
        }
    }
}
