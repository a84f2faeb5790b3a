/*
 * Runs a trade fleet that shuttles one resource kind between a loading point, nakladka, and an
 * unloading point, vykladka. konstruktor sets the route at creation and in changetrade, which also
 * empties the hold, and points the fleet at the loading point. Each tah moves the fleet toward cil
 * at its first ship's speed, loads near the loading point, then unloads near the unloading point
 * and heads back. After round 30 a random pirate attack can strip its ships. The info panel shows
 * the route and cargo to the owner of the unloading point, and the context menu opens Ftrade_new
 * or disbands the fleet.
 */
namespace server5
{
    using nutilitywpf2D;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    [Serializable]
    public class cfleettrade : cfleetpredekadv
    {
        private cfleetplanet nakladka;
        private csurovinadruh surovinadruh;
        /// <summary>
        /// Cargo in the hold; loading sets it, and unloading or a route change resets it to 0.
        /// </summary>
        public int pocetsurovin = 0;
        /// <summary>
        /// Amount asked from the loading point on each visit.
        /// </summary>
        public int pocetsurovinplan;
        private cfleetplanet vykladka;

        public cfleettrade(int index, double x, double y, string jmeno, cdruhfleet druh, chrac hrac, cfleetplanet nakladka, cfleetplanet vykladka, csurovinadruh surovinadruh, int pocetsurovinplan) : base(index, x, y, jmeno, druh, hrac)
        {
            this.konstruktor(nakladka, vykladka, surovinadruh, pocetsurovinplan);
            // Trade fleets are visible from creation, once the route is set.
            this.Visible = true;
        }

        public override void aktualniobjekt(DrawingContext dc, Vector pos, Fhlavni f)
        {
            if (this.Visible)
            {
                double x = f.ActualWidth - 190.0;
                double y = f.ActualHeight - 320.0;
                cutilitywpf2D.kreslitext(dc, x, y, this.jmeno, 12, Brushes.Yellow);
                y += 15.0;
                cutilitywpf2D.kreslitext(dc, x, y, "Traders Guild", 11, base.Hrac.Civilizace_barva_get);
                // Route and cargo lines are shown to the player who owns the unloading point,
                // which is checked instead of the fleet's owner.
                if (this.vykladka.Hrac.index == caplikace.Aktualnihrac.index)
                {
                    y = (y + 15.0) + 2.0;
                    cutilitywpf2D.kreslitext(dc, x, y, "Trade route : " + this.nakladka.jmeno + " - " + this.vykladka.jmeno, 10, Brushes.White);
                    y = (y + 15.0) - 2.0;
                    if (this.pocetsurovin > 0)
                    {
                        cutilitywpf2D.kreslitext(dc, x, y, "Cargo (" + this.surovinadruh.jmeno + ") : " + this.pocetsurovin, 10, Brushes.Goldenrod);
                    }
                    else
                    {
                        cutilitywpf2D.kreslitext(dc, x, y, "Cargo (" + this.surovinadruh.jmeno + ") : empty", 10, Brushes.Goldenrod);
                    }
                }
            }
        }

        public override void click_and_context()
        {
            base.click_and_context();
            base.contextmenu.Items.Add(this.contextitem("mnewtraderoute", "New trade route", caplikace.brushcontext));
            base.contextmenu.Items.Add(this.contextitem("mdisband", "Disband", caplikace.brushcontext));
            base.contextmenu.IsOpen = true;
        }

        protected override void clickcontextitem(object sender, RoutedEventArgs e)
        {
            if (((MenuItem) sender).Name == "mnewtraderoute")
            {
                Ftrade_new f = new Ftrade_new(this, this.nakladka, this.vykladka, this.surovinadruh, this.pocetsurovinplan);
                f.ShowDialog();
            }
            if (((MenuItem) sender).Name == "mdisband")
            {
                // Ships are cleared before atradefleet removes the fleet.
                base.aship.Clear();
                base.Hrac.atradefleet.fleetcontrolsesmazanim(this);
            }
        }

        public void changetrade(cfleetplanet nakladka, cfleetplanet vykladka, csurovinadruh surovinadruh, int pocetsurovinplan)
        {
            // Cargo from the old route is dropped before the new route is set.
            this.pocetsurovin = 0;
            this.konstruktor(nakladka, vykladka, surovinadruh, pocetsurovinplan);
        }

        public override void doubleclick()
        {
            Ftrade_new f = new Ftrade_new(this, this.nakladka, this.vykladka, this.surovinadruh, this.pocetsurovinplan);
            f.ShowDialog();
        }

        private void konstruktor(cfleetplanet nakladka, cfleetplanet vykladka, csurovinadruh surovinadruh, int pocetsurovinplan)
        {
            this.nakladka = nakladka;
            this.vykladka = vykladka;
            // The target is set to the loading point, so every new route starts by heading there.
            this.nacticil(nakladka);
            this.surovinadruh = surovinadruh;
            this.pocetsurovinplan = pocetsurovinplan;
        }

        /// <summary>
        /// Returns true when planstat is a cplanet or a cspacestation whose Index matches either
        /// end of the route; any other type gives false.
        /// </summary>
        public bool nakladkavykladka(cfleetplanet planstat)
        {
            bool konec = false;
            if (planstat is cplanet)
            {
                if (this.nakladka.Index == planstat.Index)
                {
                    konec = true;
                }
                if (this.vykladka.Index == planstat.Index)
                {
                    konec = true;
                }
            }
            if (planstat is cspacestation)
            {
                if (this.nakladka.Index == planstat.Index)
                {
                    konec = true;
                }
                if (this.vykladka.Index == planstat.Index)
                {
                    konec = true;
                }
            }
            return konec;
        }

        public override void kresli(DrawingContext dc, Vector pos)
        {
            if (this.Visible)
            {
                base.druh.kresli(dc, this.jmeno, this.relativeposition(pos), base.rotacex);
            }
        }

        public override bool tah()
        {
            base.tah();
            // The fleet moves only while it has ships, at the speed of aship[0].
            if (base.aship.Count > 0)
            {
                utility.pohyb(ref base.position, base.cil, ((cship) base.aship[0]).druh.Speed);
            }
            // Within 25 units of the loading point, while still heading there, the fleet turns
            // around and takes whatever nakladkanalod hands over, which can be less than planned;
            // so it loads once per visit.
            if ((base.vzdalenost(this.nakladka) < 25.0) && (base.cilobjekt != this.vykladka))
            {
                this.nacticil(this.vykladka);
                this.pocetsurovin = 0;
                this.pocetsurovin = this.nakladka.nakladkanalod(this.pocetsurovinplan, this.surovinadruh);
            }
            // Within 25 units of the unloading point the target flips back to the loading point,
            // and any cargo is handed to vykladkazlode; an empty hold only turns around.
            if (base.vzdalenost(this.vykladka) < 25.0)
            {
                this.nacticil(this.nakladka);
                if (this.pocetsurovin > 0)
                {
                    this.vykladka.vykladkazlode(this.pocetsurovin, this.surovinadruh);
                    this.pocetsurovin = 0;
                }
            }
            // After round 30, a fleet that passes radartestmimodosahu is attacked when (Tahrok +
            // index) is divisible by 4 and Random.Next(1, 10), which yields 1 to 9, gives 7. For
            // example, Tahrok 31 with index 1 gives 32, which qualifies. A pirate fleet then
            // appears 13 right of and 13 above the fleet's position, the trade fleet's ships are
            // cleared and a report is added.
            if (caplikace.Tahrok > 30)
            {
                if (base.radartestmimodosahu() && ((caplikace.Tahrok + base.index) % 4 == 0) && (new Random().Next(1, 10) == 7))
                {
                    cfleet fleet = ((chrac) caplikace.ahrac.najdi("Pirates")).newfleet(base.position.X + 25.0 - 12.0, (base.position.Y - 25.0) + 12.0, new cship[0]);
                    fleet.addship(((chrac) caplikace.ahrac.najdi("Pirates")).shipnew("Acula"));
                    fleet.Visible = true;
                    base.aship.Clear();
                    caplikace.reportadd("Pirates activity", null, "Trade ship was attacked by pirates");
                }
            }
            return true;
        }

        public int TradeHodnota
        {
            get
            {
                // Route value is the distance divided by 10, rounded by Convert.ToInt32 to the
                // nearest even number on halves: 125 gives 12 and 135 gives 14.
                return Convert.ToInt32(this.nakladka.vzdalenost(this.vykladka) / 10.0);
            }
        }
    }
}
