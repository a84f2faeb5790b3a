/*
 * Represents a building placed on one or four map tiles. It tracks construction progress, whether
 * workers occupy it, whether its required resource is available, and an optional storage. Its
 * getters turn the building kind's static values into current yields that count only when the
 * building is finished and occupied; some also require the building to be working. The constructor
 * claims tiles in the map list by setting their Stavba, and demolice releases them. testsurovina
 * must run before yields are read, since it sets surovinaok, which Funkcnibudova and the "Need:"
 * label depend on. kresli draws the building or its construction stage, and kresliresource draws
 * the worker and resource overlay.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using nutilitywpf2D;

namespace server5
{
    [Serializable]
    public class cpolestavba : cstavbapredek
    {
        public cdruhstavba druh;
        public cship shipbuild;
        /// <summary>
        /// Resource kind whose name and icons are drawn in the "Need:" label and in the resource
        /// overlay; kresliresource reads its icons on every call.
        /// </summary>
        public csurovinadruh druhsurovina;

        /// <summary>
        /// Created only when the kind has storage (sklad &gt; 0); odpocetzasoba and kresli treat
        /// null as no storage.
        /// </summary>
        private csklad sklad = null;

        /// <summary>
        /// Kinds that cannot be occupied are forced to false whatever value is assigned.
        /// click_resource writes the field directly and guards this case itself.
        /// </summary>
        public bool Obsazeno { get { return obsazeno; } set { if (!druh.lze_obsadit) obsazeno = false; else obsazeno = value; } }
        private bool obsazeno=false;
        private bool surovinaok=false;
        /// <summary>
        /// Working means finished, staffed or not needing staff, and supplied with its resource.
        /// Credit, science, mining, storage and radar ignore the resource check and need only
        /// Hotovo and obsazeno.
        /// </summary>
        public bool Funkcnibudova { get 
        { 
        bool fs=false; 
        if (Hotovo)
            if (obsazeno || !druh.lze_obsadit)
            if (surovinaok) fs = true; 
            return fs; 
        } }

        public bool Hotovo_a_lzeobsadit { get {
            if (Hotovo && druh.lze_obsadit) return true; else return false;
        } }

        public int Cost_get { get
        {
            if (Hotovo) return druh.cenaprovoz; else return 0;
        }}

        public int Food_get { get
        {
            if (Funkcnibudova && druh.Food_get > 0)
            {
                // The bonus is counted once for each tile. For example, a four-tile farm with base
                // food 3 and bonusfood 1 gives 3 + 4×1 = 7.
                return druh.Food_get + apole.Count * bonusfood;
            }
            else return 0;
        }}

        public int Credit_get { get
        {
            if (Hotovo && obsazeno)
            {
                return druh.kredit;
            }
            else return 0;

        }}

        /// <summary>
        /// max aktualni radar 
        /// </summary>
        public int Radar_get { get
        {
            // Only the radar kind gives a value, and it comes from the current player's radar tech
            // rather than from the building kind.
            if (druh.jmeno == caplikace.CBUILDRADAR && Hotovo && obsazeno) return ((ctech)caplikace.Aktualnihrac.atech.najdi(caplikace.CBUILDRADAR)).bonusget; else return 0;
        }}

        public int Sklad_get { get
        {
            if (Hotovo && obsazeno) return druh.sklad; else return 0;
        } }

        public int Science_get { get
            {
                if(Hotovo && obsazeno) return druh.science; else return 0;
            }
        }

        

        public int Tezba_get { get
        {
            int tez = 0;
            if (Hotovo && obsazeno)
                tez = druh.tezba;
            return tez;
        }}

        public int Terraform_get { get
        {
            if (Funkcnibudova) return druh.terraform; else return 0;
        } }

        public int Terraform_plus_get { get
        {
        if (Funkcnibudova && druh.terraform>0) return druh.terraform; else return 0;
        } }

        public int Terraform_minus_get { get
        {
            if (Funkcnibudova && druh.terraform<0) return druh.terraform; else return 0;
        } }

        public bool Shipyard_get
        {
            get
            {
                // Decided by kind name alone, so an unfinished or unstaffed shipyard also reports
                // true.
                if (druh.jmeno == caplikace.CBUILDSHIPYARD)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Anchor point for the overlay bars and labels. A single tile gives the middle of its
        /// diamond, pos + (40,20). With more tiles the second stored tile is used, offset by 20
        /// horizontally; the Y getter offsets it by 60.
        /// </summary>
        private double X_stred_get { get
            {
                if (apole.Count == 1) return ((cpole)apole[0]).pos.X + 40;
                else return ((cpole)apole[1]).pos.X + 20;
            }
        }

        private double Y_stred_get { get
            {
                if (apole.Count == 1) return ((cpole)apole[0]).pos.Y + 20;
                else return ((cpole)apole[1]).pos.Y + 40 + 20;
            }
        }

        private mujarraylist apole = new mujarraylist();

        /// <summary>
        /// Switching to a type with storage sets its capacity; a building that had none gets its
        /// store placed as the constructor places it.
        /// </summary>
        public cdruhstavba Druh { set { 
            druh=value;
        // Requires at least one tile in apole, because the store is placed relative to the first
        // tile. A kind with storage below 20 gets the small store and a larger one gets the big
        // store. If the new kind has no storage, the existing store is kept with its old capacity,
        // but Sklad_get then returns 0, so it is not drawn.
        if (druh.sklad > 0 && sklad == null) sklad = druh.sklad < 20 ? new csklad(((cpole)apole[0]).pos.X + 14, ((cpole)apole[0]).pos.Y + 10, druh.sklad, TypSklad.Small) : new csklad(((cpole)apole[0]).pos.X + 15, ((cpole)apole[0]).pos.Y + 7, druh.sklad, TypSklad.Big);
        if (druh.sklad > 0) sklad.kapacita = druh.sklad;
        } }

        private int bonusfood = 0;
        public int Bonusfood_set { set { bonusfood = value; } }

        /// <summary>
        /// Here apole is the whole map's tile list, while this.apole holds only the tiles this
        /// building covers. index is used both as the tile's id and as its position in the map
        /// list.
        /// </summary>
        public cpolestavba(int index, cdruhstavba druh, int stavprocento, mujarraylist apole, csurovinadruh druhsurovina)
            : base(index, druh)
        {
            this.druh = druh;
            this.druhsurovina = druhsurovina;
            // Kinds that need no resource are always supplied; otherwise the flag stays false
            // until testsurovina runs.
            if (druh.Surovinadruh == null) surovinaok = true;
            // Integer arithmetic: 50 percent of a difficulty of 30 starts stav at 15, and 33
            // percent of 10 gives 3.
            stav = stavprocento * druh.Narocnost / 100;
            shipbuild = null;
            cpole lpole = (cpole)apole[index];

            if (druh.sklad > 0)
            {
                if (druh.sklad < 20)
                    sklad = new csklad(lpole.pos.X + 14, lpole.pos.Y + 10, druh.sklad, TypSklad.Small);
                else
                    sklad = new csklad(lpole.pos.X + 15, lpole.pos.Y + 7, druh.sklad, TypSklad.Big);
            }

            // Only sizes 1 and 4 are handled; any other pocetpoli leaves this.apole empty and
            // marks no map tile.
            if (druh.pocetpoli == 1)
            {
                ((cpole)apole.najdi(index)).Stavba = druh;
                this.apole.Add(lpole);
            }
            if (druh.pocetpoli == 4)
            {

                // Neighbours that pole4 cannot find come back as −1 and are skipped, so a
                // four-tile building at the map edge covers fewer tiles.
                int[] spole = pole4(lpole, apole);

                for (int i = 0; i < druh.pocetpoli; i++)
                {
                    if (spole[i] > -1)
                    {
                        ((cpole)apole[spole[i]]).Stavba = druh;
                        this.apole.Add(((cpole)apole[spole[i]]));
                    }
                }
            }
        }

        /// <summary>
        /// Treats lp as the top diamond of a 2×2 block. The result holds lp's index followed by the
        /// tiles at (+40,+20), (−40,+20) and (0,+40); any tile missing from the map list stays −1.
        /// </summary>
        public static int[] pole4(cpole lp, mujarraylist apole)
        {
            int[] index4 = { -1, -1, -1, -1 };
            index4[0] = lp.index;

            foreach (cpole lp2 in  apole)
            {
                if (lp2.pos.X == lp.pos.X + 40 && lp2.pos.Y == lp.pos.Y + 20)
                {
                    index4[1] = lp2.index;
                }

                if (lp2.pos.X == lp.pos.X - 40 && lp2.pos.Y == lp.pos.Y + 20)
                {
                    index4[2] = lp2.index;
                }

                if (lp2.pos.X == lp.pos.X && lp2.pos.Y == lp.pos.Y + 40)
                {
                    index4[3] = lp2.index;
                }
            }
            return index4;
        }

        /// <summary>
        /// Matches this building's tiles to map tiles by index, clears their Stavba, then removes
        /// the building from the given building list.
        /// </summary>
        public void demolice(mujarraylist apole, mujarraylist apolestavba)
        {
            foreach(cpole lp in this.apole)
            {
                foreach(cpole lp2 in apole)
                if (lp.index==lp2.index)
                    lp2.Stavba=null;
            }

            apolestavba.Remove(this);
        }

        public bool click(Vector mousepos)
        {
            bool nalezeno = false;
            foreach (cpole lp in apole)
            {
                if (lp.click(mousepos))
                {
                    nalezeno = true;
                    break;
                }
            }

            return nalezeno;
        }

        public bool testpole(cpole lp)
        {
            bool nalezeno = false;
            foreach (cpole lp2 in apole)
            {
                if (lp2.pos.X==lp.pos.X && lp2.pos.Y==lp.pos.Y)
                {
                    nalezeno=true;
                    break;
                }
            }

            return nalezeno;
        }

        /// <summary>
        /// Toggles staffing when any of the building's tiles is hit. Releasing workers is always
        /// allowed. Occupying requires a finished, occupiable building and fewer occupied fields
        /// than the colony size; otherwise a message is shown. The method returns true for any hit,
        /// even when nothing changed.
        /// </summary>
        public bool click_resource(Vector mousepos, int pocetpoliobsazenych, int colonysize)
        {
            if (click(mousepos))
            {
                if (obsazeno)
                {
                    obsazeno = false;
                }
                else
                {
                    bool lzebudovat = true;
                    if (Hotovo)
                        if (!druh.lze_obsadit)
                        {
                            lzebudovat = false;
                            czprava.showform("Manager report", "Toto místo nelze trvale obsadit.");
                        }

                    if (!Hotovo)
                    {
                        lzebudovat = false;
                        czprava.showform("Manager report", "Toto místo je ve výstavbě");
                    }

                    if (lzebudovat)
                    {
                        if (pocetpoliobsazenych < colonysize)
                        {
                            obsazeno = true;
                        }
                        else
                        {
                            MessageBox.Show("Nejsou volné disponibilní pracovní síly, pokud chcete obsadit toto neobsazené pole, nejdříve  musíte uvolnit pracovní síly kliknutím na již obsazené pole.");
                        }
                    }
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Yields only when finished, staffed and working. Negative produkce values are clamped to
        /// 0.
        /// </summary>
        public int produkce(cpolemapa polemapa)
        {
            if (Hotovo && obsazeno && Funkcnibudova)
            {
                if (druh.jmeno == caplikace.CBUILDNUCLEARPLANT) //je to jen limit celkove siloprodukce, reactor se nemuze vyuzit na maximum, u stavby prolezi maximalni pocet, aby se jeste vytezil
                {
                    // The nuclear plant produces as much as there are occupied ground fields on
                    // the map.
                    return polemapa.Pocetpoligroundobsazenych_get;
                }
                else
                {
                    if (druh.produkce > 0) return druh.produkce; else return 0;
                }
            }
            else return 0;
        }

        /// <summary>
        /// Fills the store and returns the amount it could not hold. Without a store, the whole
        /// amount is returned unchanged.
        /// </summary>
        public int odpocetzasoba(int zasoba)
        {
            if (sklad != null)
                return sklad.odpocet(zasoba);
            else return zasoba;
        }
        public void kresli(DrawingContext dc, mujarraylist apolemapa)
        {
            if (stav >= druh.Narocnost)    // budova
            {
                druh.kresli(dc, (cpole)apole[0]);
                // Passing a null map list suppresses the unstaffed-worker icon.
                if (apolemapa != null)
                {
                    if (druh.lze_obsadit)
                    {
                        if (!Obsazeno)
                            dc.DrawImage(caplikace.obrpanacek, new Rect(((cpole)apole[0]).pos.X + 30, ((cpole)apole[0]).pos.Y + 5, caplikace.obrpanacek.Width, caplikace.obrpanacek.Height));
                    }
                }
                if (!surovinaok)
                    cutilitywpf2D.kreslitextbold(dc, ((cpole)apole[0]).pos.X + 10, ((cpole)apole[0]).pos.Y + 7, "Need: " + druhsurovina.jmeno, 11, Brushes.Red);

                if (Sklad_get > 0)
                {
                    sklad.kresli(dc);
                }
            }
            else    //stavba - napstup kolechek
            {
                string lobrkolecko = "pole_stavbaspace.png";
                // Space buildings always show pole_stavbaspace.png; ground buildings pick a stage
                // from progress, using integer division. For a difficulty of 40, stav ≤4 gives
                // stage 0, 5–10 stage 1, 11–20 stage 2, 21–30 stage 3 and 31–39 stage 4.
                if (druh.TypPoleObecne == TypPole.Ground)
                {
                    if (stav <= druh.Narocnost / 10) lobrkolecko = "pole_stavba.png";
                    if (stav > (druh.Narocnost / 10) && stav <= (druh.Narocnost / 4)) lobrkolecko = "pole_stavba1.png";
                    if (stav > (druh.Narocnost / 4) && stav <= (druh.Narocnost / 2)) lobrkolecko = "pole_stavba2.png";
                    if (stav > (druh.Narocnost / 2) && stav <= (druh.Narocnost * 3 / 4)) lobrkolecko = "pole_stavba3.png";
                    if (stav > (druh.Narocnost * 3 / 4) && stav < (druh.Narocnost)) lobrkolecko = "pole_stavba4.png";
                }

                BitmapImage obr = cutilitywpf2D.nactibitmapimage(lobrkolecko);
                foreach (cpole lp in apole)
                    dc.DrawImage(obr, new Rect(lp.pos.X, lp.pos.Y, obr.Width, obr.Height));
            }
        }

        /// <summary>
        /// Shortens a bar for large values. A value of 10 or more divides the length by 1.5 and 20
        /// or more by 2, with Convert.ToInt32 rounding the result. For example, 45 with a value of
        /// 12 gives 30, and 70 with 25 gives 35.
        /// </summary>
        private double delkaspocti(double delka, double hodnota)
        {
            double ldelka = delka;
            if (hodnota >= 10) ldelka = Convert.ToInt32((Convert.ToDouble(delka) / 1.5));
            if (hodnota >= 20) ldelka = Convert.ToInt32((Convert.ToDouble(delka) / 2));
            return ldelka;
        }

        /// <summary>
        /// Unfinished buildings are always reported as supplied. A finished building that needs a
        /// resource takes one unit for each tile from the shared entry in alist, whose index serves
        /// as the remaining amount. Because the entry is changed in place, calls in sequence draw
        /// from one pool. For example, with 5 units, a four-tile building leaves 1 and passes, and
        /// the next one leaves −3 and fails.
        /// </summary>
        public bool testsurovina(mujarraylist alist)
        {
            bool ok = true;
            if (Hotovo)
            {
                cbase cb = null;
                if (druh.Surovinadruh != null)
                {
                    cb = (cbase)alist.najdi(druh.Surovinadruh.jmeno);
                    cb.index = cb.index - apole.Count;
                    if (cb.index < 0) ok = false;
                }
            }
            surovinaok = ok;

            return ok;
        }

        private void kresliresource(DrawingContext g, cpolemapa polemapa, BitmapImage obrfood, BitmapImage obrprod, BitmapImage obrcredit, BitmapImage obrveda, BitmapImage obrsurovina)
        {
            // Bar length grows with building size: 45 for one tile and 120 for four. The origin
            // moves up and left by 17 for each tile from the anchor point.
            double delka = 45 + (druh.pocetpoli - 1) * 25;
            double pos2_X = X_stred_get - druh.pocetpoli * 17-5;
            double pos2_Y = Y_stred_get - druh.pocetpoli * 17-3;
            if (obsazeno)
                g.DrawImage(caplikace.obrface, new Rect(pos2_X - 2 , pos2_Y , caplikace.obrface.Width, caplikace.obrface.Height));
            // When the building currently yields both food and production, its live food,
            // production and credit values are drawn as three bars, each staggered by 7.
            if (Food_get > 0 && produkce(polemapa) > 0)   //obsazene pole  s jidlem a produkci
            {
                nutilitywpf2D.cpanelpas.kreslipas(pos2_X, pos2_Y + 5, delka, g, obrfood, Food_get, 5 * druh.pocetpoli, 70);
                nutilitywpf2D.cpanelpas.kreslipas(pos2_X + 7, pos2_Y + 5 + 7, delka - 14, g, obrprod, produkce(polemapa), 5 * druh.pocetpoli, 70);
                nutilitywpf2D.cpanelpas.kreslipas(pos2_X + 14, pos2_Y + 5 + 14, delka, g, obrcredit, Credit_get, 5 * druh.pocetpoli, 70);
            }
            else
            {
                // Otherwise the kind's static values are shown. Each bar uses the delka left by
                // earlier steps, so a shortened production bar also shortens later science, credit
                // and mining bars.
                pos2_X = pos2_X - 5;
                if (druh.Food_get > 0)   //farma
                {
                    nutilitywpf2D.cpanelpas.kreslipas(pos2_X + 7, pos2_Y + 5 + 7, delka, g, obrfood, Food_get, 5 * druh.pocetpoli, 70);
                }
                if (druh.produkce > 0)  //hutnicka budova
                {
                    delka = delkaspocti(delka, druh.Produkce_get);
                    nutilitywpf2D.cpanelpas.kreslipas(pos2_X + 1, pos2_Y + 5 + 5, delka, g, obrprod, druh.Produkce_get, 5 * druh.pocetpoli, 70);
                }
                if (druh.jmeno==caplikace.CBUILDNUCLEARPLANT)
                {
                    delka = delkaspocti(delka, produkce(polemapa));
                    nutilitywpf2D.cpanelpas.kreslipas(pos2_X + 1, pos2_Y + 5 + 5, delka, g, obrprod, produkce(polemapa), 5 * druh.pocetpoli, 70);
                }
                if (druh.science > 0)   //vedecka budova
                {
                    delka = delkaspocti(delka, druh.science);
                    nutilitywpf2D.cpanelpas.kreslipas(pos2_X + 1, pos2_Y + 5 + 5, delka, g, obrveda, druh.science, 5 * druh.pocetpoli, 70);
                }
                if (druh.kredit > 0)    //obchodni budova
                    nutilitywpf2D.cpanelpas.kreslipas(pos2_X + 7, pos2_Y + 5 + 7, delka, g, obrcredit, druh.kredit, 5 * druh.pocetpoli, 70);
                if (druh.tezba > 0)     //bunky na surovinu
                    nutilitywpf2D.cpanelpas.kreslipas(pos2_X, pos2_Y, delka, g, obrsurovina, druh.tezba, 5 * druh.pocetpoli, 70);

            }
        }
        /// <summary>
        /// Occupiable buildings get colour icons when staffed and grey icons otherwise. Their tiles
        /// are marked available only when finished and not staffed. Buildings that cannot be
        /// occupied show every tile as occupied with a "No occupy" label. druhsurovina must be set,
        /// because its icons are read on the occupiable path.
        /// </summary>
        public void kresliresource(DrawingContext g, cpolemapa polemapa)
        {
            cpole lpole;
            if (druh.lze_obsadit)
            {
                if (obsazeno)
                {
                    foreach (var item in apole)
                    {
                        lpole = (cpole)item;
                        lpole.kresli_obsazene(g);
                    }
                    kresliresource(g, polemapa, caplikace.obrfood, caplikace.obrprod, caplikace.obrcredit, caplikace.obrveda, druhsurovina.Obr);
                }
                else
                {
                    if (Hotovo)
                    {
                        foreach (var item in apole)
                        {
                            lpole = (cpole)item;
                            lpole.kresli_oznacene(g);
                        }
                    }
                    if (!Hotovo)
                    {
                        foreach (var item in apole)
                        {
                            lpole = (cpole)item;
                            lpole.kresli_obsazene(g);
                        }
                    }
                    kresliresource(g, polemapa, caplikace.obrbwfood, caplikace.obrbwprod, caplikace.obrbwcredit, caplikace.obrbwveda, druhsurovina.obrbw);
                    if (!Hotovo) cutilitywpf2D.kreslitext(g, X_stred_get - 30, Y_stred_get - 10, "Under construction", 8, Brushes.Red);
                }
            }
            else
            {
                foreach (var item in apole)
                {
                    lpole = (cpole)item;
                    lpole.kresli_obsazene(g);
                }
                nutilitywpf2D.cutilitywpf2D.kreslitext(g, X_stred_get - 30, Y_stred_get - 10, "No occupy", 8,Brushes.Red);
            }
        }
    }
}
