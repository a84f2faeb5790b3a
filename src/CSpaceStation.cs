/*
 * Models a space station as a fleet-like map object that holds a station hull plus docked
 * fighters, keeps its own resource stores and draws its own info panels. The constructor gives it
 * one csurovina per entry in caplikace.asurovinadruh, in that order. Storage capacity and the
 * trade-port flag both come from the first Spacestation-class ship in aship. tah recalculates
 * resources with a turn step only for human owners at the end of a round. The context menu and
 * double click open the Fspacestation or Frename dialogs, and addmodul extends the station's ship
 * type and, for a trade port, changes its fleet kind.
 */
namespace server5
{
    using FirebirdSql.Data.FirebirdClient;
    using nutilitywpf2D;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    [Serializable]
    public class cspacestation : cfleetpredek
    {
        /// <summary>
        /// j is set to the passed druh besides the base call, because addmodul can later replace it
        /// with the trade-station kind.
        /// </summary>
        public cspacestation(int index, double x, double y, string jmeno, cdruhfleet druh, chrac hrac) : base(index, x, y, jmeno, druh)
        {
            this.j = druh;
            base.hrac = hrac;
            foreach (csurovinadruh surovinadruh in caplikace.asurovinadruh)
            {
                base.asurovina.Add(new csurovina(surovinadruh.index, surovinadruh.jmeno, this));
            }
        }

        /// <summary>
        /// Checks run in order: a Spacestation-class ship gives Spacestationnomove, then a
        /// Ship-class ship or anything that is not a Fighter gives Spacestationfleet, so only
        /// fighters reach base.addship and get OK.
        /// </summary>
        public override Typerroraddship addship(cship pship)
        {
            if (!pship.druh.trida.Spacestation)
            {
                if (pship.druh.trida.Ship)
                {
                    return Typerroraddship.Spacestationfleet;
                }
                if (!pship.druh.trida.Fighter)
                {
                    return Typerroraddship.Spacestationfleet;
                }
                base.addship(pship);
                return Typerroraddship.OK;
            }
            return Typerroraddship.Spacestationnomove;
        }

        public void addmodul(string modul, int level = 0)
        {
            // The first ship's type index picks which of the player's ship types gets the module;
            // for index 3 the lookup name is CSPACESTATION followed by " 3". An empty aship throws
            // here.
            int index = ((cship) base.aship[0]).druh.index;
            cshipdruh shipdruh = base.Hrac.shipdruh(caplikace.CSPACESTATION + " " + index.ToString());
            shipdruh.addmodul(modul, level);
            // Only the trade-port module changes the fleet kind, to "fleet_spacestationtrade";
            // other modules leave j as it is.
            if (modul == caplikace.CMODULTRADEPORT)
            {
                this.j = (cdruhfleet) caplikace.adruhfleet.najdi("fleet_spacestationtrade");
            }
        }

        public override void aktualniobjekt(DrawingContext dc, Vector pos, Fhlavni f)
        {
            base.aktualniobjekt(dc, pos, f);
            if (this.Visible)
            {
                // Text starts 190 left of the form's right edge and 320 above its bottom, and each
                // further line moves down 15.
                double x = f.ActualWidth - 190.0;
                double y = f.ActualHeight - 320.0;
                cutilitywpf2D.kreslitext(dc, x, y, this.jmeno, 12, Brushes.Yellow);
                y += 15.0;
                cutilitywpf2D.kreslitext(dc, x, y, base.Hrac.civilizaceget, 11, base.Hrac.Civilizace_barva_get);
                // Trade port and hangar lines are drawn only for the player who owns the station.
                if (this.Idciv == caplikace.Aktualnihrac.index)
                {
                    if (this.TradePort)
                    {
                        y += 15.0;
                        cutilitywpf2D.kreslitext(dc, x, y, "Trade port ", 11, Brushes.Gold);
                    }
                    // The hangar block appears only when the fighter capacity is above zero, and
                    // it shows the count of docked fighters.
                    if (this.kapacitafighter() > 0)
                    {
                        y += 15.0;
                        cutilitywpf2D.kreslitext(dc, x, y, "Hangar ", 11, Brushes.Gold);
                        y += 15.0;
                        cutilitywpf2D.kreslitext(dc, x, y, "Fighter: " + this.pocet(new TypStroje[] { TypStroje.Fighter }), 11, Brushes.Goldenrod);
                    }
                }
            }
        }

        public override void click_and_context()
        {
            base.click_and_context();
            base.contextmenu.Items.Add(this.contextitem("mnextfleet", "Next fleet/space station", caplikace.brushcontext));
            base.contextmenu.Items.Add(this.contextitem("mspacestation", "Spacestation info", caplikace.brushcontext));
            base.contextmenu.Items.Add(new Separator());
            base.contextmenu.Items.Add(this.contextitem("mrename", "Rename", caplikace.brushcontext));
            base.contextmenu.IsOpen = true;
            base.contextmenu.IsOpen = true;
        }

        public override bool click(Vector mousepos)
        {
            return base.click(mousepos);
        }

        protected override void clickcontextitem(object sender, RoutedEventArgs e)
        {
            // Items are matched by Name, so these strings must equal the names given in
            // click_and_context.
            if (((MenuItem) sender).Name == "mnextfleet")
            {
                cfleetpredek novy = null;
                foreach (cfleetpredek unit in caplikace.Aktualnihrac.afleet)
                {
                    // The player's fleet list returns the entry after this station's name, and the
                    // map then centres on it.
                    novy = (cfleetpredek) caplikace.Aktualnihrac.afleet.next(this.jmeno);
                    caplikace.mapa.najdiobjekt(novy);
                }
            }
            if (((MenuItem) sender).Name == "mspacestation")
            {
                Fspacestation f = new Fspacestation(this);
                f.ShowDialog();
            }
            if (((MenuItem) sender).Name == "mrename")
            {
                Frename a = new Frename(this);
                a.ShowDialog();
            }
        }

        public override void doubleclick()
        {
            if (this.Idciv == caplikace.Aktualnihrac.index)
            {
                Fspacestation f = new Fspacestation(this);
                f.ShowDialog();
                // Radar range is recomputed after the dialog closes, so changes made in it take
                // effect on the map.
                base.radarrange();
            }
            else
            {
                MessageBox.Show("No your spacestation!");
            }
        }

        public override void kresli(DrawingContext dc, Vector pos)
        {
            base.kresli(dc, pos);
        }

        public override void kreslifleetscreen(DrawingContext dc, Ffleet f, cfleetplanet fp)
        {
            // The background is stretched over the whole form, and the ship bar sits 30 above
            // listView1, drawn from the ship count and the player's CTECHFLEETSIZE science level.
            dc.DrawImage(caplikace.mapa.obrbackground, new Rect(0.0, 0.0, f.Width, f.Height));
            double x = f.listView1.Margin.Left;
            double y = f.listView1.Margin.Top - 30.0;
            cpanelpas.kreslipasobrzasebou(x, y, dc, 12, caplikace.obrship_g, caplikace.obrship_w, this.pocet(new TypStroje[] { TypStroje.Ship }), caplikace.Aktualnihrac.sciencelevel(caplikace.CTECHFLEETSIZE));
            // volno is the free hangar space; capacity 4 with 6 fighters gives -2, and only such a
            // negative value draws the red fighter bar beside listView1.
            int volno = this.kapacitafighter() - this.pocet(new TypStroje[] { TypStroje.Fighter });
            if (volno < 0)
            {
                cpanelpas.kreslipasobrzasebou(f.listView1.Margin.Left + f.listView1.Width + 2.0, f.listView1.Margin.Top, dc, 5, caplikace.obrshipfighter_r, caplikace.obrshipfighter_r, volno, volno);
            }
            // When the other side is a cfleet, its own capacity bar is drawn next to listView2.
            if (fp is cfleet)
            {
                ((cfleet) fp).kreslifleetscreenkapacita(dc, f.listView2.Margin.Left, (f.listView2.Margin.Left - (5.0 * caplikace.obrshipfighter_r.Width)) - 2.0, f.listView2.Margin.Top);
            }
        }

        public void kreslispacestationscreen(Fspacestation f)
        {
            if (this.TradePort)
            {
                // The trade value is read before prepoctisuroviny(false), which refreshes resource
                // amounts without running a turn step; the stores are then bound to MU_sklad and
                // the credit figure is rendered into imageobr.
                int trade = this.Trade;
                this.prepoctisuroviny(false);
                f.mU_sklad1.nacti(this);
                crendertarget renderTarget = new crendertarget(f.imageobr.Width, f.imageobr.Height);
                using (DrawingContext context = renderTarget.dvisual.RenderOpen())
                {
                    cutilitywpf2D.kresliobrscislem(context, caplikace.obrcredit, f.ltrade.Margin.Left + f.ltrade.Width, f.ltrade.Margin.Top + 4.0, trade.ToString());
                }
                renderTarget.render(f.imageobr);
            }
        }

        /// <summary>
        /// veplne starts at the capacity. On a turn each resource's tah receives the space left
        /// and returns what remains, so resources earlier in the list fill storage first.
        /// </summary>
        private void prepoctisuroviny(bool tah)
        {
            // Capacity is recomputed first, so veplne starts from the current hull's storage.
            this.skladspoctikapacitu();
            int veplne = base.skladkapacita;
            foreach (csurovina surovina in base.asurovina)
            {
                // prepocitej(0, 0) runs for every resource, even when no turn step follows.
                surovina.prepocitej(0, 0);
                if (tah)
                {
                    veplne = surovina.tah(veplne);
                }
            }
        }

        /// <summary>
        /// Only the Sklad of the first Spacestation-class ship counts; with no such ship the
        /// capacity stays 0.
        /// </summary>
        private void skladspoctikapacitu()
        {
            base.skladkapacita = 0;
            foreach (cship ship in base.aship)
            {
                if (ship.druh.trida.Spacestation)
                {
                    base.skladkapacita = ship.druh.Sklad;
                    return;
                }
            }
        }

        public override bool tah()
        {
            base.tah();
            // The turn step runs only for human owners and only when Tah_konecroku is set; the
            // base turn always runs first.
            if (this.Human && caplikace.Tah_konecroku)
            {
                this.prepoctisuroviny(true);
            }
            return true;
        }

        /// <summary>
        /// A station that is not a trade port reports 0 trade; otherwise the base value is used.
        /// </summary>
        public int Trade
        {
            get
            {
                if (this.TradePort)
                {
                    return base.Trade;
                }
                return 0;
            }
        }

        /// <summary>
        /// Only the first Spacestation-class ship is consulted; with none the result is false.
        /// </summary>
        public bool TradePort
        {
            get
            {
                bool port = false;
                foreach (cship ship in base.aship)
                {
                    if (ship.druh.trida.Spacestation)
                    {
                        port = ship.druh.TradePort;
                        break;
                    }
                }
                return port;
            }
        }
    }
}
