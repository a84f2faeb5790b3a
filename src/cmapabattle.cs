/*
 * Runs a turn-based battle on a diamond-shaped map of 144 cells and draws it into the window's
 * image. The constructor lays out the cells, places each fleet's ship kinds as groups (abkolekce1
 * for the clicking player, abkolekce2 for the opponent) and draws the first frame. Mouse clicks go
 * through click, which selects, moves or fires; a move or attack calls endturn, which picks the
 * next opponent group and starts a DispatcherTimer. Each timer tick advances the state in tah
 * until the opponent group has fired and the timer stops. kresli redraws the whole scene after
 * every change.
 */
using System;
using nutilitywpf2D;
using server5;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Input;

using System.Windows.Media.Imaging;

namespace server5
{
/// <summary>
/// pracuje se s Vector
/// </summary>
    class cmapabattle 
    {
        /// <summary>
        /// Number of map cells; its square root (12) is the width of the widest diamond row, so the
        /// rows 1..12..1 hold exactly 78 + 66 = 144 cells.
        /// </summary>
        private const int CMAX = 144;
	        private BackgroundWorker backworker;
              
	        private TypPole typpole;
	   
            /// <summary>
            /// Offscreen target that kresli draws into before copying the result to fbattle.image1.
            /// </summary>
            private crendertarget rendertarget;
	        public chrac Hrac { get { return aktualnihrac; } }
            /// <summary>
            /// Damage data of the group whose info is shown (selected own group or clicked opponent
            /// group), or null when there is none.
            /// </summary>
            public cship Shipdamageinfo
            {
                get
                {
                    if (aktualnibattleobjektinfo != null) return aktualnibattleobjektinfo.Shipdamage;
                    else return null;
                }
            }
	        /// <summary>
	        /// Cell overlays, loaded once for the whole type and passed through
	        /// cutilitywpf2D.imagealpha with the number given on each line.
	        /// </summary>
	        public static BitmapSource obrsourcepoleoznacene = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole_green.png"), 80);
	        public static BitmapSource obrsourcepoledostupne_light = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole_green_light.png"), 80);
	        public static BitmapSource obrsourcepoleobsazene = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole_red.png"),70);
	        public static BitmapSource obrsourcepoleiamtarget = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole_red_noborder.png"), 70);
	        // obrazek každý
	        public static BitmapSource obrsourcepole3x2 = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole3x2barva.png"), 30);
	        public static BitmapSource obrsourcepole2x2 = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole2x2barva.png"),70);
	        public static BitmapSource obrsourcepole2x1 = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole2x1barva.png"), 80);
	        public static BitmapSource obrsourcepole1x1 = cutilitywpf2D.imagealpha(cutilitywpf2D.nactibitmapimage("pole1x1barva.png"),80);
            // kdo právě bt rpovádí
            private Fbattle fbattle;
	        /// <summary>
	        /// Drives the opponent's turn: each Tick advances tah by one step, at 300 ms after
	        /// endturn and at 120 ms after a shot in bitva.
	        /// </summary>
	        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
	        
	            /// <summary>
	            /// First fleet given to the constructor; bitva compares a defeated group's fleet
	            /// with it to know which list to remove the group from.
	            /// </summary>
	            private cfleetplanet fleetprokolekci1;
	            
		        /// <summary>
		        /// All 144 cells in creation order; index 0 is the top tip of the diamond.
		        /// </summary>
		        private mujarraylistmap apole = new mujarraylistmap();
                /// <summary>
                /// Group of the player that is selected now, or null.
                /// </summary>
                private cbattlekolekce aktualnibattleobjekt;
                /// <summary>
                /// Group whose info is shown; unlike aktualnibattleobjekt it can also be an
                /// opponent group clicked while nothing was selected.
                /// </summary>
                private cbattlekolekce aktualnibattleobjektinfo;
                private chrac aktualnihrac;
                /// <summary>
                /// Turn state: -1 idle (timer stopped), 10 player attacked, 0 turn ended, 1
                /// opponent fires, 2 opponent done.
                /// </summary>
                private int tah = -1;		// čí je tah
                /// <summary>
                /// Opponent group acting this turn; endturn cycles it through abkolekce2.
                /// </summary>
                private cbattlekolekce bkolekcetah = null;
			
	            /// <summary>
	            /// Groups of the first fleet, which the mouse controls; abkolekce2 holds the
	            /// opponent's groups.
	            /// </summary>
	            private mujarraylistmap abkolekce1 = new mujarraylistmap();
			    private mujarraylistmap abkolekce2 = new mujarraylistmap();

	
                /// <summary>
                /// fleet2 may be null; abkolekce2 then stays empty, so the first endturn finds
                /// endgame true and closes the window.
                /// </summary>
                public cmapabattle(Fbattle fbattle,cfleetplanet fleet1, cfleetplanet fleet2,TypPole typpole)
                {
                    backworker = new BackgroundWorker();
                    backworker.DoWork += new DoWorkEventHandler(backworker_DoWork);
                    dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                    fbattle.lhracA.Content = fleet1.Hrac.civilizaceget;
                    if (fleet2 != null) fbattle.lhracB.Content = fleet2.Hrac.civilizaceget;

                    this.typpole = typpole;

                    // X is the horizontal centre of the window and Y the top row; the top cell
                    // sits at X - 40.
                    int X = Convert.ToInt32(fbattle.Width / 2);
                    int Y = Convert.ToInt32(fbattle.Height / 3) - 50;
                    int lmax = Convert.ToInt32(Math.Sqrt(CMAX));
                    int li = 0;
                    int mrizka = 1;
                    this.fbattle = fbattle;
                    rendertarget = new crendertarget(fbattle.Width,fbattle.Height);
                    bool popdelrize = false;
                    // Builds the diamond: each row has mrizka cells 80 px apart, each new row is
                    // 20 px lower and starts 40 px further left while rows grow, 40 px further
                    // right once they shrink.
                    for (int i = 0; i < CMAX; i++)
                    {

                        apole.Add(new cpolebattle(i, "", X - 40 + li * 80, Y, caplikace.poleprazdne));
                        li++;
                        if (li == mrizka)
                        {
                            Y += 20;
                            li = 0;
                            // Rows widen from 1 to lmax (12) cells; after the 12-cell row
                            // popdelrize stays true so rows only shrink, down to 1.
                            if (mrizka < lmax && !popdelrize)
                            {
                                X -= 40;
                                mrizka++;
                            }
                            else
                            {
                                // Shrinking half: once popdelrize is set this branch is taken for
                                // every later row.
                                X += 40;
                                mrizka--;
                                popdelrize = true;
                            }
                        }

                    }

                    // Kept so bitva can tell the two sides apart by fleet reference.
                    fleetprokolekci1 = fleet1;
                    cpolebattle a = (cpolebattle)apole[0];
                    // Cell with row r and column c lies at x = X - 40 - 40r + 80c, y = Y + 20r;
                    // offset (360, 180) gives r = 9, c = 9, the last cell of the tenth row, where
                    // the second fleet starts.
                    cpolebattle b = najdipole((a.position.X + 360), (a.position.Y + 180));
                    abkolekce1 = nactikolekci(a, fleet1);
                    if (fleet2 != null) abkolekce2 = nactikolekci(b, fleet2);
                    kresli();

                }


                /// <summary>
                /// Places one fleet's ship kinds as groups: kinds using more than one cell first,
                /// from lpole, then single-cell kinds from a second start cell, each next group H
                /// rows further down.
                /// </summary>
                private mujarraylistmap nactikolekci(cpolebattle lpole,cfleetplanet fleet)
                {
                    cpolebattle located;
                    // From the top cell the single-cell kinds start 3 rows down in column 3 (+120,
                    // +60); otherwise at the cell 40 px left and 20 px up.
                    if (lpole.index == 0) located = najdipole(lpole.position.X + 120, lpole.position.Y + 60);
                    else located = najdipole(lpole.position.X - 40, lpole.position.Y - 20);
                    
                    mujarraylistmap akolekce = new mujarraylistmap();
                    cbattlekolekce shipdruhbattlecollection;
                    // Ship kinds with no ships in this fleet give a group with Pocet 0 and are
                    // skipped, so they use no cells.
                    foreach (cshipdruh shipdruh in fleet.Hrac.ashipdruh)
                    {
                        if (shipdruh.trida.PocetPoli > 1.0f)  // umisteni za sebe lodi jen na obrnazky 3x2
                        {
                            shipdruhbattlecollection = new cbattlekolekce(shipdruh.index, shipdruh.jmeno, fleet, lpole, apole, typpole);
                            if (shipdruhbattlecollection.Pocet > 0)
                            {
                                akolekce.Add(shipdruhbattlecollection);
                                // Steps H = tactsize.Height rows down in the same column: for H =
                                // 2 the offset is (-80, +40), two rows lower. najdipole gives null
                                // when no cell lies there.
                                lpole = najdipole(lpole.position.X - (shipdruh.trida.tactsize.Height * 80) / 2, lpole.position.Y + (shipdruh.trida.tactsize.Height * 40) / 2);
                            }
                        }
                    }
                    // The single-cell pass restarts from the cell chosen at the top, not from
                    // where the multi-cell pass ended.
                    lpole= located;	
                    foreach (cshipdruh shipdruh in fleet.Hrac.ashipdruh)
                    {
                        if (shipdruh.trida.PocetPoli == 1.0f)
                        {
                            shipdruhbattlecollection = new cbattlekolekce(shipdruh.index, shipdruh.jmeno, fleet, lpole, apole, typpole);
                            if (shipdruhbattlecollection.Pocet > 0)
                            {
                                akolekce.Add(shipdruhbattlecollection);
                                lpole = najdipole(lpole.position.X - (shipdruh.trida.tactsize.Height * 80) / 2, lpole.position.Y + (shipdruh.trida.tactsize.Height * 40) / 2);
                            }
                        }
                    }
                    // Sets each group's cell marks before the first drawing.
                    foreach (cbattlekolekce i1 in akolekce) i1.poloha(null);
                    return akolekce;
                }


                /// <summary>
                /// Linear search by exact coordinate equality; returns null when no cell sits at
                /// (x, y), e.g. outside the diamond.
                /// </summary>
                private cpolebattle najdipole(double x, double y)
                {
                    cpolebattle lp = null;
                    foreach (cpolebattle i1 in apole)
                    {
                        if (i1.position.X == x && i1.position.Y == y)
                        {
                            lp = i1;
                            break;
                        }
                    }
                    return lp;
                }





                /// <summary>
                /// je přihlíženo na tahu proto není paramtr lhrac
                /// </summary>
                public cshipdruh click(MouseButtonEventArgs e)
                {
                    // Cleared first so only a group found by this click sets the player shown;
                    // location keeps the previous selection for the attack step below.
                    aktualnihrac = null;
                    cbattlekolekce location = aktualnibattleobjekt;
                    cbattlekolekce scollectionsubject = null;
                    Vector pos = (Vector)e.GetPosition(null);

                    // Hit-tests the player's own groups only; the first hit wins.
                    foreach (cbattlekolekce i1 in abkolekce1)
                    {
                        if (i1.clicksound(pos))
                        {
                            scollectionsubject = i1;
                            aktualnihrac = scollectionsubject.fleetplanet.Hrac;
                            break;
                        }
                    }

                    // se vyzaduje právě jeden
                    if (scollectionsubject == null && aktualnibattleobjekt != null)
                    {
                        // With a selection and a click on no own group, the selected group tries
                        // to move to the clicked point; a successful move ends the turn.
                        if (aktualnibattleobjekt.pohyb(e)) endturn();
            
                        aktualnibattleobjekt = null;
                    }
                    else if (scollectionsubject != null && aktualnibattleobjekt != null)
                    {
                        // Clicking the selected group again lets it try to move as well; clicking
                        // another own group just switches the selection.
                        if (aktualnibattleobjekt.index == scollectionsubject.index)
                        {
                            if (aktualnibattleobjekt.pohyb(e)) endturn();
                        }
                        aktualnibattleobjekt = null;

                    }
                    // The new selection is the group hit by this click, or null, which also
                    // deselects.
                    aktualnibattleobjekt = scollectionsubject;
                    // potlačení těl apole
                    foreach (cbattlekolekce i1 in abkolekce1) i1.poloha(null);
                    if (aktualnibattleobjekt != null)
                    {
                        // pomoci aktual tělo určit pole těla
                        foreach (cbattlekolekce i1 in abkolekce2) i1.poloha_iamtarget(aktualnibattleobjekt);
                    }
                    kresli();
                    
                    // aby byla videt datovka u cile třeba třeba v pripade že aktualbod bod je null
                    aktualnibattleobjektinfo = aktualnibattleobjekt;
                    // No own group selected now: the click either opens an opponent group's info
                    // or, if a group was selected before, attacks with it.
                    if (aktualnibattleobjekt == null)
                    {
                        //pokud je obrana kliknuta
                        cshipdruh scollection = null;

                        foreach (cbattlekolekce i1 in abkolekce2)
                        {
                            // Target marks exist only while a group is selected; without one the
                            // enemy group is found by its own cells.
                            if (location == null ? i1.clicksound(pos) : i1.clicktarget(pos))
                            {
                                if (location == null)
                                {
                                    aktualnibattleobjektinfo = i1;
                                    aktualnihrac = aktualnibattleobjektinfo.fleetplanet.Hrac;
                                    scollection = i1.shipdruh;
                                    break;
                                }
                                // referencuj poslední location aby nebylo aktualní poslední location null nebo samo sebe
                                else
                                {
                                    // Attack uses the previous selection; tah = 10 makes the next
                                    // timer tick call endturn.
                                    bitva(location, i1);
                                    tah = 10;
                                    break;

                                }
                            }
                           
                        }
                        // Clears target marks on every opponent group after an attack or info
                        // click.
                        foreach (cbattlekolekce i1 in abkolekce2) i1.poloha_iamtarget(null);
                        // Ship kind of the clicked opponent group, or null if nothing was hit or
                        // an attack was made.
                        return scollection;
                    }
                    else
                    {
	        	        // Own group selected: its ship kind is returned.
	        	        return aktualnibattleobjekt.shipdruh;

                    }
                  
                 
               
                }


                /// <summary>
                /// Resolves one shot: aims the attacker at the defender's centre, draws that aim,
                /// runs the shot with argument 2 and restarts the timer at 120 ms for the redraws.
                /// </summary>
                private void bitva(cbattlekolekce utocnik,cbattlekolekce obrance)
                {
                    utocnik.Cil_stred = obrance.Position_stred;
                    // akutalizace pozice před stzelbou pro raceobrazek
                    kresli();
                    // Runs before the Pocet check, so a group left with no ships is removed in
                    // this same call.
                    utocnik.zvukstrela_a_vypocet(2,obrance);
                    dispatcherTimer.Interval = TimeSpan.FromMilliseconds(120);
                    dispatcherTimer.Start();
                    // odstraneni hracova kolekce pokud on není prazdny ale protihledac ano
                    if (obrance.Pocet == 0)
                    {
                        // Side is found by fleet reference: a defender from the first fleet leaves
                        // abkolekce1, any other leaves abkolekce2.
                        if (obrance.fleetplanet == fleetprokolekci1) abkolekce1.Remove(obrance);
                        else abkolekce2.Remove(obrance);
                    }

                }

                /// <summary>
                /// Order of checks makes each tick advance one step: 10 → endturn sets 0, next tick
                /// 0 → 1, next 1 fires and sets 2, next 2 → -1, next tick stops the timer.
                /// </summary>
                private void dispatcherTimer_Tick(object sender, EventArgs e)
                {
                    // Shows the current turn state in the window title.
                    fbattle.Title = tah.ToString();

                    kresli();
                    // Stopped one tick after tah becomes -1, so the frame without the opponent
                    // marker is drawn first.
                    if (tah == -1)
                    {
                        dispatcherTimer.Stop();
                    }

                    if (tah == 2)
                    {
                        tah = -1;
                    }
                    if (tah == 1)
                    {
                        if (bkolekcetah != null)
                        {
                            // The acting opponent group picks a target among the player's groups;
                            // with none, no shot is fired.
                            cbattlekolekce itarget = bkolekcetah.autotah(abkolekce1);
                            if (itarget != null) bitva(bkolekcetah, itarget);
                            tah = 2;
                            if (endgame())
                            {
                                tah = -1;
                                dispatcherTimer.Stop();
                            }

                        }
                        else tah = 2;
                      
                    }
                    // Checked after the tah == 1 block, so the 0 → 1 change is handled on the
                    // following tick.
                    if (tah == 0)
                    {
                        // objekty utoci
                        tah = 1;
                    }

                    // Player's attack has been drawn; endturn now starts the opponent's turn.
                    if (tah == 10)
                    {
                        // objekty utoci
                        
                        endturn();
                    }
                }


                private void backworker_DoWork(object sender, DoWorkEventArgs e)
                {
                }

                /// <summary>
                /// funkce navraci zda napoheně s aktualizovaným objektem nad kterým je mouse
                /// </summary>
                public int mouseposun(MouseEventArgs e)
                {
                    // Returns 1 when the pointer is over a target mark of an opponent group while
                    // an own group is selected, otherwise 0; redraws only when the selected group
                    // reports 1 or 3.
                    int result = 0;
                    Vector p2 = (Vector)e.GetPosition(null);
                    if (aktualnibattleobjekt != null)
                    {
                       
                        int result1=aktualnibattleobjekt.mouseposun(p2);
                        if (result1 == 1 || result1 == 3) kresli();
                        // For groups taller than one cell, a miss is retried 40 px right and 20 px
                        // up, the next cell up-right.
                        if (result1 == 0 && aktualnibattleobjekt.shipdruh.trida.tactsize.Height>1) if (aktualnibattleobjekt.mouseposun(new Vector(p2.X + 40, p2.Y - 20)) == 1) kresli();
                        foreach (cbattlekolekce i1 in abkolekce2)
                        {
                            if (i1.clicktarget(p2))
                            {
                                result = 1;
                            }
                        }

                    }
                    return result;
                }


                /// <summary>
                /// Battle ends when either side has no group left; the window is closed here.
                /// </summary>
                bool endgame()
                {
                    if (abkolekce1.Count == 0 || abkolekce2.Count == 0)
                    {
                        fbattle.Close();
                        return true;
                    }
                    else return false;
                }

                /// <summary>
                /// Checks the end of battle first; a non-empty abkolekce2 is then certain, so
                /// bkolekcetah is set before next is called on it.
                /// </summary>
                public void endturn()
                {
                    // endgame may close the window here, and then no enemy group is chosen and
                    // the timer stops.
                    tah = 0;
                    if (endgame())
                    {
                        tah = -1;
                        dispatcherTimer.Stop();
                    }
                    else
                    {

                    // First turn (no acting group yet) starts with the first opponent group.
                    if (bkolekcetah == null && abkolekce2.Count > 0) bkolekcetah = (cbattlekolekce)abkolekce2[0];
                    else
                    {
                        // With several opponent groups the one after the current name takes this
                        // turn.
                        if (abkolekce2.Count == 1) bkolekcetah = (cbattlekolekce) abkolekce2[0];
                        else bkolekcetah = (cbattlekolekce)abkolekce2.next(bkolekcetah.jmeno);
                    }

                    // First tick (300 ms later) moves tah from 0 to 1.
                    dispatcherTimer.Interval = TimeSpan.FromMilliseconds(300);
                    dispatcherTimer.Start();
                    }
                }

		
                /// <summary>
                /// Repaints the whole scene each call; later draws cover earlier ones.
                /// </summary>
                private void kresli()
                {
                    using (DrawingContext dc = rendertarget.dvisual.RenderOpen())
                    {
                        // Background depends on the battle type; other values of TypPole draw no
                        // background.
                        if (typpole == TypPole.Space) dc.DrawImage(caplikace.obrspacebackbattle, new Rect(0, 0, fbattle.Width, fbattle.Height));
                        if (typpole == TypPole.Ground) dc.DrawImage(caplikace.obrplanetbatleteren, new Rect(0, 0, fbattle.Width, fbattle.Height));
                       
                        apole.kresli(dc);
                        if (aktualnibattleobjekt != null) aktualnibattleobjekt.kresliaktualni(dc, abkolekce2);
                        // Marks the acting opponent group only while a turn is running (tah above
                        // -1).
                        if (tah > -1) if (bkolekcetah != null) 
                            {
                                bkolekcetah.kreslienemyoznaceni(dc);
                            }
                        // Bodies of opponent groups first, then the player's, then both front
                        // layers, so front layers sit above every body.
                        foreach (cbattlekolekce i1 in abkolekce2) i1.kresli(dc);
                        foreach (cbattlekolekce i1 in abkolekce1) i1.kresli(dc);
                        foreach (cbattlekolekce i1 in abkolekce2) i1.kreslifrontvrstvu(null, dc);

                        foreach (cbattlekolekce i1 in abkolekce1) i1.kreslifrontvrstvu(aktualnibattleobjekt, dc);

                    }
                // Copies the finished frame into the window's image control.
                rendertarget.render(fbattle.image1);
                
            }



    }
}
