/*
 * Three fleet classes are stacked here, each extending the one before. cfleetpredek keeps ship
 * upkeep, fighter hangar limits, transfers between fleets and a simple proximity combat.
 * cfleetpredekadv adds a movement target and a speed. cfleet adds the map context menu,
 * colonization, building and upgrading space stations, computer-player target choice and per-turn
 * movement. All three share the inherited aship list. cil and cilobjekt are the current target,
 * and mousedown suspends movement while a drag is in progress. Each turn, tah picks a target,
 * moves the fleet, merges it into a reached friendly fleet and repairs or trims ships.
 */
using System;
using System.Windows;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Media;
using nutilitywpf2D;
using System.Collections.Generic;
namespace server5 {
	[Serializable]
	public class cfleetpredek : cfleetplanet {

		public cfleetpredek(int index, double x, double y, string jmeno, cdruhfleetplanet druh)
			: base(index, x, y, jmeno, druh) {

			}


		/// <summary>
		/// Sums Cenaprovozget over every ship's kind, so an empty fleet costs 0 and ships costing 3
		/// and 5 give 8.
		/// </summary>
		public int cenaprovozlodi() {
			int cena = 0;
			for (int w = 0; w < aship.Count; w++) {
				cship ship = (cship)aship[w];
				cena += ship.druh.Cenaprovozget;
			}
			return cena;
		}
		/// <summary>
		/// Adds the hangar value of every ship, fighters included, to give how many fighters the
		/// fleet can carry.
		/// </summary>
		protected int kapacitafighter() {
			int a = 0;
			for (int w = 0; w < aship.Count; w++) {
				cshipdruh o = ((cship)aship[w]).druh;
				a += o.hangar;
			}
			return a;
		}
		public virtual bool kapacitakontrola() { //false zruseni flotilu
			cship shipdeletekap = null;
			bool zruseni = true;
			// Each pass removes the first Fighter-class ship in list order, so the fighter count
			// drops until it fits the hangar total. For example, hangar 4 and 6 fighters removes
			// two fighters and returns false.
			while (kapacitafighter() < pocet(TypStroje.Fighter)) {
				shipdeletekap = null;
				foreach (cship c in aship) if (c.druh.trida.Fighter) { zruseni = false; shipdeletekap = c; break; }
				aship.Remove(shipdeletekap);
			}
			radarrange(); //je treba volat po aship.Remove
			return zruseni;
		}
		/// <summary>
		/// Does nothing at this level; cfleet overrides it to draw the fleet management screen.
		/// </summary>
		public virtual void kreslifleetscreen(DrawingContext dc, Ffleet f, cfleetplanet fp) { }

		public override Typerroraddship transfership(cfleetplanet fleetpuv, cship ship) {
			// addship is virtual, so cfleet's ship limit and space station checks decide here. The
			// ship leaves the source fleet only when it is accepted, so a refused ship stays where
			// it was.
			Typerroraddship rt = this.addship(ship);
			if (rt == Typerroraddship.OK) {
				fleetpuv.aship.Remove(ship);
				radarrange();
			}
			else {
				// The limit quoted is the current player's science level for CTECHFLEETSIZE, which
				// is the same value cfleet.addship compares against.
				if (rt == Typerroraddship.Maxfleet) MessageBox.Show("Vaše technologická úroveň v oblasti navigace neumožňuje sestavit flotilu větší než " + caplikace.Aktualnihrac.sciencelevel(caplikace.CTECHFLEETSIZE) + " lodí!, Orientujte se na výzkum \'Fleet navigation\'.", "Hlášení!");
				if (rt == Typerroraddship.Spacestationfleet) MessageBox.Show("Do vesmirné stanice lze umístit pouze stíhačky.", "Hlášení!");
				if (rt == Typerroraddship.Spacestationnomove) MessageBox.Show("Vesmírnou stanici nelze přemísťovat!", "Hlášení!");
			}
			return rt;

		}


		protected override void radarrange() {
			// Radar becomes the largest radar of any ship on board, and 0 for an empty fleet,
			// before the base class processes it.
			radar = 0;
			foreach (cship c in aship) if (c.druh.radar > radar) radar = c.druh.radar;
			base.radarrange();
		}

		public cfleetplanet split(cship ship) {
			// The new fleet is created by caplikace.Aktualnihrac 10 units right and down of this
			// one. If the transfer is refused, an empty fleet is returned.
			cfleetplanet f = (cfleetplanet)caplikace.Aktualnihrac.newfleet(position.X + 10, position.Y + 10);
			f.transfership(this, ship);
			return f;
		}
		public override bool tah() {
			base.tah();
			// Only Human fleets start combat here. For each non-Traders player other than the
			// owner, only the first of its fleets within 25 units is fought, so each turn brings
			// at most one combat per player.
			if (Human) {
				foreach (chrac hrac in caplikace.ahrac) {
					if (hrac.civilizaceget != "Traders") {
						if ((hrac.index != Idciv)) {
							foreach (cfleetpredek of in hrac.afleet) if (vzdalenost(of) <= 25) { combat(of); break; }
						}
					}
				}

			}
			// Returns true whatever base.tah returned.
			return true;
		}
	}


	[Serializable]
	public class cfleetpredekadv : cfleetpredek {


		/// <summary>
		/// The point the fleet moves toward; it equals position when the fleet is idle.
		/// </summary>
		protected System.Windows.Vector cil;
		/// <summary>
		/// An object being followed; cfleet.tah re-reads its centre each turn and drops it once it
		/// is not Visible.
		/// </summary>
		protected cfleetplanet cilobjekt = null;
		protected cdruhfleet druh;

		public cfleetpredekadv(int index, double x, double y, string jmeno, cdruhfleet druh, chrac hrac)
			: base(index, x, y, jmeno, druh) {
				this.druh = druh;
				// Starting with cil at the fleet's own position keeps a new fleet still.
				cil = position;
				this.hrac = hrac;

			}

		public virtual void nacticil(cfleetplanet o) {
			// Targeting itself leaves cilobjekt unchanged but still sets cil to its own position,
			// which stops the fleet.
			if (this != o) cilobjekt = o;
			cil = o.position;

		}

		protected int speed() {
			int s = 0;
			s = 10000;
			// The slowest Ship-class ship sets the speed, so speeds 4 and 7 give 4. A fleet
			// without Ship-class ships keeps the starting value 10000.
			foreach (cship c in aship) if (c.druh.trida.Ship) if (c.druh.Speed < s) s = c.druh.Speed;
			return s;
		}
	}

	[Serializable]
	public class cfleet : cfleetpredekadv {

		/// <summary>
		/// These are cached computer-player targets; nearestplanethabitable and nearestplanethuman
		/// re-check them on every call.
		/// </summary>
		private cplanet cilplanetcolonize = null, cilplanethuman = null;
		/// <summary>
		/// Set when a Human fleet is clicked. While it is true, tah does not move the fleet, and
		/// nacticil(Vector, bool) accepts drag targets.
		/// </summary>
		private bool mousedown = false;
		private delegate cship druhlode(cship s);

		public cfleet(int index, double x, double y, string jmeno, cdruhfleet druh, chrac hrac)
			: base(index, x, y, jmeno, druh, hrac) {
				this.druh = druh;
				cil = position;

			}




		public override Typerroraddship addship(cship pship) {
			// Space stations are refused outright. Ship-class ships count against the limit: with
			// a level of 5 and 5 ships aboard, the answer is Maxfleet. Other kinds are always
			// accepted here and are trimmed later by kapacitakontrola.
			if (! pship.druh.trida.Spacestation) {
				if (pship.druh.trida.Ship) {
					if ((pocet(TypStroje.Ship)) < caplikace.Aktualnihrac.sciencelevel(caplikace.CTECHFLEETSIZE)) {
						base.addship(pship);
						radarrange();
						return Typerroraddship.OK;
					}
					else return Typerroraddship.Maxfleet;
				}
				else {
					base.addship(pship);
					return Typerroraddship.OK;
				}
			}
			else return Typerroraddship.Spacestationnomove;


		}

		private void nacticil(System.Windows.Vector cilpos) {
			cilobjekt = null;
			// A point inside the rectangle spanned by the fleet's position and its image size is
			// ignored, so clicking on the fleet itself keeps the old target.
			if (!utility.inobdelnikoblast(cilpos.X, cilpos.Y, position.X, position.Y, position.X + druh.Obr.Width, position.Y + druh.Obr.Height))
				cil = cilpos;


		}
		/// <summary>
		/// Returns true only while a drag is active. When up is set, the release point becomes the
		/// final target and the drag ends.
		/// </summary>
		public bool nacticil(System.Windows.Vector cilpos, bool up) {
			bool rt = false;
			if (mousedown) {
				nacticil(cilpos);
				rt = true;
			}
			if (up) mousedown = false;
			return rt;
		}

		public override void nacticil(cfleetplanet o) {
			// Also ends any drag on this fleet and on a target fleet, so neither keeps holding
			// still.
			mousedown = false;
			if (this != o) cilobjekt = o;
			cil = o.position;
			if (o is cfleet) ((cfleet)o).mousedown = false;
		}

		/// <summary>
		/// When the followed object is a Human cfleet closer than 25 units, all ships move into it.
		/// The method then reports whether position exactly equals cil.
		/// </summary>
		public bool cilok() {
			//chytra logika pokud cil je flotila - pripoj
			if (cilobjekt != null) {
				if (cilobjekt is cfleet) if (cilobjekt.Human) {
					if (vzdalenost(cilobjekt) < 25) {
						// The target is cleared before the ships move, so a refusal, whose message
						// lets the clock tick on, is not tried again.
						cfleet cilfleet = (cfleet)cilobjekt;
						cilobjekt = null;
						while (aship.Count > 0) {
							bool presunuto = false;
							// Only the first ship is taken and the loop is left before
							// transfership changes aship, so the list is never modified during
							// enumeration. The first refusal, such as reaching the ship limit,
							// leaves the rest of the ships in this fleet.
							foreach (cship c in this.aship) {
								presunuto = cilfleet.transfership(this, c) == Typerroraddship.OK;
								break;
							}
							if (!presunuto) break;
						}
						// Drops fighters and ground units that the merged fleet cannot carry.
						cilfleet.kapacitakontrola();
					}
				}
			}
			//konec chytre logiky
			if (position == cil) {
				return true;
			}
			return false;
		}

		public override bool click(System.Windows.Vector mousepos) {
			bool rt = base.click(mousepos);
			// Only Human fleets start a drag on click.
			if (rt) if (Human) mousedown = true;
			return rt;
		}

		/// <summary>
		/// Entries are added in a fixed order. A LimeGreen brush marks an action that is possible
		/// right now, and the default brush marks one that is not.
		/// </summary>
		public override void click_and_context() {
			base.click_and_context();
			mousedown = false;
			contextmenu.Items.Add(contextitem("mnextfleet", "Next fleet/space station", caplikace.brushcontext));
			contextmenu.Items.Add(contextitem("mfleetmanagement", "Fleet magamenet", caplikace.brushcontext));
			contextmenu.Items.Add(contextitem("mstop", "Stop", caplikace.brushcontext));
			contextmenu.Items.Add(new System.Windows.Controls.Separator());
			if ((nearfleetfriendly() != null) || (nearplanetfriendly() != null)) contextmenu.Items.Add(contextitem("mtransfer", "Transfer ships/units", Brushes.LimeGreen)); else contextmenu.Items.Add(contextitem("mtransfer", "Transfer ships/units", caplikace.brushcontext));
			if (colonyinfleet() != null) {
				// colonyshipnearlanet already requires nearplanethabitable to be non-null, so the
				// planet name is read safely.
				if (colonyshipnearlanet() != null) contextmenu.Items.Add(contextitem("mcolonize", "Colonize " + nearplanethabitable().jmeno, Brushes.LimeGreen)); else contextmenu.Items.Add(contextitem("mcolonize", "Colonize", caplikace.brushcontext));
			}
			if (constructorinfleet() != null) {
				if (constructionstationrange() >= caplikace.CRANGESPACESTATIONMIN) contextmenu.Items.Add(contextitem("mstationconstruct", "Construct spacestation", Brushes.LimeGreen)); else contextmenu.Items.Add(contextitem("mstationconstruct", "Construct spacestation", caplikace.brushcontext));
				if (constructionupgradeinrange() != null) contextmenu.Items.Add(contextitem("mstationupgrade", "Upgrade spacestation " + constructionupgradeinrange().jmeno, Brushes.LimeGreen)); else contextmenu.Items.Add(contextitem("mstationupgrade", "Upgrade spacestation", caplikace.brushcontext));

			}
			// More than the five fixed entries means a colonize or construction entry was added, so
			// a separator is placed before Rename.
			if (contextmenu.Items.Count > 5) contextmenu.Items.Add(new System.Windows.Controls.Separator());
			contextmenu.Items.Add(contextitem("mrename", "Rename", caplikace.brushcontext));
			contextmenu.IsOpen = true;
		}
		protected override void clickcontextitem(object sender, System.Windows.RoutedEventArgs e) {
			// Menu items are told apart by the Name given to them in click_and_context.
			if (((System.Windows.Controls.MenuItem)sender).Name == "mcolonize") {
				this.colonizewithreport();
			}
			if (((System.Windows.Controls.MenuItem)sender).Name == "mnextfleet") {
				cfleetpredek c = null;
				// For every fleet of the current player, this asks afleet.next for the fleet
				// following this fleet's name and centres the map on it.
				foreach (cfleetpredek d in caplikace.Aktualnihrac.afleet) {
					c = (cfleetpredek)caplikace.Aktualnihrac.afleet.next(jmeno);
					caplikace.mapa.najdiobjekt(c);

				}
			}
			if (((System.Windows.Controls.MenuItem)sender).Name == "mfleetmanagement") {
				Ffleet fl = new Ffleet(this);
				fl.ShowDialog();
			}
			if (((System.Windows.Controls.MenuItem)sender).Name == "mstop") {
				// Clearing both the followed object and the target point makes the fleet stop next
				// turn.
				cilobjekt = null;
				cil = position;
				caplikace.mapa.kresli();
			}
			if (((System.Windows.Controls.MenuItem)sender).Name == "mstationconstruct") {
				double r = this.constructspacestation();
				// A positive result is the distance to the nearest blocking object, shown with two
				// decimals; 0 means the station was built or there was no constructor aboard.
				if (r > 0) czprava.showform("Konstrukce vesmirné stanice", "Podle stále uznávané koloniální konvence nelze  stavět kosmické stanice blízko jiných objektů jako jsou hvězdy, planety, měsíce či jiné kosmické stanice. Musíte se s konstruční lodí vzdálit nejméně o " + 100 + " kAU od zmiňovaných objektů. \r\nSoučasná vzdálenost od nejbližšího objektu  je " + r.ToString("##0.00") + " kAU.");
				else caplikace.mapa.kresli();
			}
			if (((System.Windows.Controls.MenuItem)sender).Name == "mstationupgrade") {
				cspacestation r = this.constructionupgradeinrangewithreport();
			}
			if (((System.Windows.Controls.MenuItem)sender).Name == "mtransfer") {
				Ffleet fl = new Ffleet(this);
				fl.ShowDialog();
			}
			if (((System.Windows.Controls.MenuItem)sender).Name == "mrename") {
				Frename f0 = new Frename(this);
				f0.ShowDialog();
			}

		}

		public void clicktextblock() {
			// All three checks run in order, so a single click can colonize and also build or
			// upgrade.
			if (this.colonyshipnearlanet() != null) this.colonizewithreport();
			if (this.constructorinfleet() != null) { this.constructspacestation(); caplikace.mapa.kresli(); }
			if (this.constructionupgradeinrange() != null) this.constructionupgradeinrangewithreport();
		}

		/// <summary>
		/// Returns the first ship whose kind can colonize, or null.
		/// </summary>
		cship colonyinfleet() {
			cship c = null;
			foreach (cship ship in aship) {
				if (ship.druh.colony) {
					c = ship;
					break;
				}
			}

			return c;
		}
		/// <summary>
		/// Returns the first ship whose kind is a constructor, or null.
		/// </summary>
		cship constructorinfleet() {
			cship c = null;
			foreach (cship ship in aship) {
				if (ship.druh.constructor) {
					c = ship;
					break;
				}
			}

			return c;
		}
		double constructionstationrange() {
			// Takes the smaller of the map's nearest-object distance and the distance to each of
			// the owner's own space stations.
			double d = caplikace.mapa.rangenearestobjekt(this);
			foreach (cfleetpredek c in Hrac.afleet) if (c is cspacestation) if (c.vzdalenost(this) < d) d = c.vzdalenost(this);
			return d;


		}

		cspacestation constructionupgradeinrangewithreport() {
			cspacestation r = this.constructionupgradeinrange();
			if (r == null) caplikace.zprava(caplikace.CZPRAVAUPGRADESTATION);
			else {
				// The turn clock is stopped while the modal upgrade dialog is open and restarted
				// afterwards.
				caplikace.tahspeedstop();
				Fspacestation fplan = new Fspacestation(this);
				fplan.ShowDialog();
				caplikace.tahspeedstart();
			}
			return r;
		}

		public cspacestation constructionupgradeinrange() {
			cspacestation ss = null;
			if (constructorinfleet() != null) {
				// Only the first of the owner's stations closer than 25 units is returned, and
				// only when a constructor is aboard.
				foreach (cfleetpredek c in Hrac.afleet) if (c is cspacestation) if (c.vzdalenost(this) < 25) { ss = (cspacestation)c; break; }
			}
			return ss;


		}

		cship colonyshipnearlanet() {
			cship ship = null;
			ship = colonyinfleet();
			if (ship != null) {
				cplanet p = nearplanethabitable();
				// A colony ship counts only if a colonizable planet lies within 35 units.
				if (p == null) ship = null;

			}
			return ship;

		}
		cplanet colonize() {
			cplanet p = null;
			cship colonyship = colonyshipnearlanet();
			if (colonyship != null) {
				p = nearplanethabitable();
				// The colony ship is used up. kapacitakontrola then trims fighters and ground
				// units, because the removed ship may have provided hangar or transport capacity.
				aship.Remove(colonyship);
				colonyship = null;
				p.colonize(this.hrac);
				this.kapacitakontrola();
				if (this.Human) this.hrac.afleet.fleetcontrolsesmazanim(this);


			}
			return p;
		}
		cplanet colonizewithreport() {
			cplanet p = this.colonize();
			if (p != null) {
				// Radar detection is rerun after a new colony is founded; on failure the colonize
				// help message is shown instead.
				caplikace.mapa.radardetect();
				p.showform();
			}
			else caplikace.zprava(caplikace.CZPRAVACOLONIZEHELP);
			return p;

		}

		double constructspacestation() {
			double r = constructionstationrange();
			if (r >= caplikace.CRANGESPACESTATIONMIN) {
				// Within the allowed range the result becomes 0. A shorter distance is returned
				// unchanged so the caller can report it.
				r = 0;
				cship constructorship = constructorinfleet();
				if (constructorship != null) {
					aship.Remove(constructorship);
					constructorship = null;
					this.Hrac.newspacestation(this.position);
					this.kapacitakontrola();
					if (this.Human) this.hrac.afleet.fleetcontrolsesmazanim(this);
				}
			}
			return r;
		}


		cfleetpredek nearestfleethuman() {
			cfleetpredek f = null;
			double d;
			// A fleet carrying tanks or infantry never hunts fleets. Otherwise the nearest Human
			// fleet of any player wins, with 1E8 as the starting distance.
			if (pocet(TypStroje.Tank, TypStroje.Infantry) == 0) {

				d = 100000000;
				foreach (chrac h in caplikace.ahrac) {
					foreach (cfleetpredek c in h.afleet) if (c.Human) if (this.vzdalenost(c) < d) { d = this.vzdalenost(c); f = c; }
				}
			}
			return f;


		}
		public cplanet nearplanetfriendly() {
			cplanet p = null;

			// Returns the first owned planet within 35 units in list order, not the nearest one.
			foreach (cplanet c in caplikace.mapa.aplanet) if (c.Idciv == this.Idciv) if (vzdalenost(c) < 35) { p = c; break; }

			return p;
		}
		/// <summary>
		/// True when any planet with the same Idciv lies closer than 25 units.
		/// </summary>
		bool nearplanetshipyard() {
			bool b = false;
			foreach (cplanet c in caplikace.mapa.aplanet) if (Idciv == c.Idciv) {
				if (vzdalenost(c) < 25)
					b = true;
			}
			return b;
		}
		public cplanet nearestplanethumanbase() {
			cplanet p = null;
			double dis = 1E+8f;

			// Returns the nearest Human planet, or null if there is none.
			foreach (cplanet c in caplikace.mapa.aplanet) if (c.Human) if (vzdalenost(c) < dis) { dis = vzdalenost(c); p = c; }

			return p;
		}
		cplanet nearestplanethuman() {
			// The cached target is dropped once the planet is no longer Human or the fleet has no
			// ground units. A new one is searched only while ground units are aboard.
			if (cilplanethuman != null) if (!cilplanethuman.Human) { cilplanethuman = null; }
			if (cilplanethuman != null) if (pocet(TypStroje.Tank, TypStroje.Infantry) == 0) cilplanethuman = null;
			if (cilplanethuman == null) if (pocet(TypStroje.Tank, TypStroje.Infantry) > 0) {
				cilplanethuman = nearestplanethumanbase();

			}
			return cilplanethuman;

			}
		
		cplanet nearestplanethabitable() {
			// A cached planet is kept until colonizetest fails. A new nearest one is searched only
			// while a colony ship is aboard.
			if (cilplanetcolonize != null) if (!cilplanetcolonize.colonizetest()) cilplanetcolonize = null;
			if (cilplanetcolonize == null) if (colonyinfleet() != null) {
				double dis = 1E+8f;

				foreach (cplanet c in caplikace.mapa.aplanet) {
					 if (c.colonizetest()) if (vzdalenost(c) < dis) { dis = vzdalenost(c); cilplanetcolonize = c; }
				}


			}
			return cilplanetcolonize;

			}
		cplanet nearplanethabitable() {
			cplanet p = null;

			// Unlike nearestplanethabitable, this returns the first colonizable planet within 35
			// units inclusive, which is the range colonization needs.
			foreach (cplanet c in caplikace.mapa.aplanet) if (c.colonizetest()) if (vzdalenost(c) <= 35) { p = c; break; }

			return p;
		}
		public cplanet nearplanet() {
			cplanet p = null;

			foreach (cplanet c in caplikace.mapa.aplanet) if (vzdalenost(c) <= 35) { p = c; break; }

			return p;
		}
		public override bool tah() {

			cplanet p;
			bool rt = base.tah();
			if (!Human) {
				// Computer-player priority is a colonizable planet first. colonize() is tried
				// every turn but succeeds only within 35 units. Otherwise, non-Traders head for a
				// Human planet when they carry ground units, or else for the nearest Human fleet.
				p = nearestplanethabitable();
				if (p != null) {

					cil = p.position;

					colonize();
				}
				else if (Hrac.civilizaceget != "Traders") {
					p = nearestplanethuman();
					cfleetpredek fp;
					if (p != null) {
						cil = p.position;
					}
					else {
						fp = nearestfleethuman();
						if (fp != null)
							cil = fp.position;
					}
				}
			}
			if (Hrac.civilizaceget != "Traders") {
				if (pocet(TypStroje.Tank, TypStroje.Infantry) > 0) {
					foreach (cplanet c in caplikace.mapa.aplanet) {
						// Unowned planets have Idciv -1 and are skipped; ground combat hits every
						// foreign planet within 25 units.
						if (c.Idciv > -1) if (Idciv != c.Idciv) {
							if (vzdalenost(c) <= 25) c.combatplanet(this);
						}
					}
				}

			}
			if (cilobjekt != null) {
				if (!cilobjekt.Visible) {
					cilobjekt = null;
					cil = position;
				}
				if (cilobjekt != null) {
					// Following an object tracks its centre position, not its corner position.
					cil = cilobjekt.Positioncenter_get;
				}
			}
			if (!mousedown) {
				// Movement is held while the player is still dragging a target.
				utility.pohyb(ref position, cil, speed());
			}
			// The result is not used; the call matters for the merge into a reached friendly
			// fleet.
			cilok();
			// Repairs depend on the result of base.tah.
			if (rt) {
				if (Human) {
					// The outer loop only requires a non-empty fleet. Its first pass repairs every
					// ship when an owned planet is near, then stops.
					foreach (cship s in aship) {
						if (nearplanetshipyard()) {
							foreach (cship c in aship) c.repair(true);
							break;
						}

					}
				}
			}
			if (Human) {
				if (caplikace.Tahrok == 30) {
					foreach (cship s in aship) {
						// On turn 30, each Human fleet loses its first Battlestar-class ship and
						// shows the story report. The break exits the enumeration right after
						// Remove.
						if (s.druh.trida.jmeno == "Battlestar") {
							aship.Remove(s);
							Freport f0 = new Freport(server5.TypZprava.Pribeh_battlestar_lost, new cbase[0]);
							f0.ShowDialog();
							break;
						}
					}
				}
			}

			return true;
		}



		public override void doubleclick() {
			// Only the current player's fleets open the management dialog.
			if (Idciv == caplikace.Aktualnihrac.index) {
				this.mousedown = false;
				Ffleet fl = new Ffleet(this);
				fl.ShowDialog();
			}
			else MessageBox.Show("No your fleet!");
		}



		bool existencespaceships() {
			bool b = false;
			foreach (cship c in aship) {
				cshipdruh cd = c.druh;
				// If no Ship or Fighter kind is aboard, every ship, ground units included, is
				// cleared, and false is returned.
				if (cd.typstroje(TypStroje.Ship, TypStroje.Fighter, default(TypStroje))) {
					b = true; break;
				}

			}
			if (!b) aship.Clear();
			return b;


		}
		/// <summary>
		/// Adds the transport value of every ship to give how many tanks and infantry the fleet can
		/// carry.
		/// </summary>
		int kapacitaground() {
			int a = 0;
			for (int w = 0; w < aship.Count; w++) {
				cshipdruh o = ((cship)aship[w]).druh;
				a += o.transport;
			}
			return a;
		}
		public override bool kapacitakontrola() { //false zruseni flotilu
			cship shipdeletekap = null;
			bool zruseni = true;
			// Fighters are trimmed first by the base method, whose result is ignored, so the
			// returned flag reflects only ground units removed here.
			base.kapacitakontrola();
			while (kapacitaground() < pocet(TypStroje.Tank, TypStroje.Infantry)) {
				shipdeletekap = null;
				foreach (cship c in aship) if (c.druh.trida.Ground) { zruseni = false; shipdeletekap = c; break; }
				aship.Remove(shipdeletekap);
			}
			radarrange(); //je treba volat po aship.Remove
			return zruseni;
		}



		public override void aktualniobjekt(DrawingContext dc, System.Windows.Vector pos, Fhlavni f) {
			base.aktualniobjekt(dc, pos, f);
			if (Visible) {
				// The panel is drawn at a fixed offset from the window's bottom-right corner. Unit
				// counts and the action text appear only for the current player's fleets.
				double x = f.ActualWidth - 190, y = f.ActualHeight - 320;
				cutilitywpf2D.kreslitext(dc, x, y, jmeno, 12, Brushes.Yellow);
				y += 15;
				cutilitywpf2D.kreslitext(dc, x, y, Hrac.civilizaceget, 11, Hrac.Civilizace_barva_get);
				if (this.Idciv == caplikace.Aktualnihrac.index) {
					y += 15;
					cutilitywpf2D.kreslitext(dc, x, y, "Ship: " + pocet(TypStroje.Ship), 11, Brushes.Goldenrod);
					cutilitywpf2D.kreslitext(dc, x + 45, y, "Fighter: " + pocet(TypStroje.Fighter), 11, Brushes.Goldenrod);
					cutilitywpf2D.kreslitext(dc, x + 110, y, "Gr. unit: " + pocet(TypStrojeObec.Ground), 11, Brushes.Goldenrod);
					// The action text shows one choice, in priority order: colonize, then build a
					// station, then upgrade one.
					f.textBcolonize.Margin = new Thickness(x, y + 15, 0, 0);
					bool z = false;
					if (this.colonyshipnearlanet() != null) {
						f.textBcolonize.Visibility = System.Windows.Visibility.Visible;
						f.textBcolonize.Text = "Colonize " + this.nearplanethabitable().jmeno;
						z = true;
					}
					else f.textBcolonize.Visibility = System.Windows.Visibility.Hidden;
					if (!z) if (this.constructorinfleet() != null) {
						if (this.constructionstationrange() >= caplikace.CRANGESPACESTATIONMIN) {
							f.textBcolonize.Visibility = System.Windows.Visibility.Visible;
							f.textBcolonize.Text = "Construct spacestation";
							z = true;
						}
						else f.textBcolonize.Visibility = System.Windows.Visibility.Hidden;
						if (!z) if (this.constructionupgradeinrange() != null) {
							f.textBcolonize.Visibility = System.Windows.Visibility.Visible;
							f.textBcolonize.Text = "Upgrade spacestation " + this.constructionupgradeinrange().jmeno;
						}
						else f.textBcolonize.Visibility = System.Windows.Visibility.Hidden;

					}


				}
			}


		}


		public override void kresli(DrawingContext dc, System.Windows.Vector pos) {
			base.kresli(dc, pos);
			if (Human) {
				// Human fleets that are moving get a line from their centre to the target.
				if (position != cil) dc.DrawLine(caplikace.penwhite, (Point)this.relativepositioncenter(pos), (Point)(cil - pos));
			}
		}

		public override void kreslifleetscreen(DrawingContext dc, Ffleet f, cfleetplanet fp) {
			// The planet-surface backdrop is used when any planet lies within 35 units.
			if (this.nearplanet() != null) dc.DrawImage(caplikace.obrnadpovrchemplanety, new Rect(0, 0, f.Width, f.Height));
			else dc.DrawImage(caplikace.mapa.obrbackground, new Rect(0, 0, f.Width, f.Height));
			kreslifleetscreenkapacita(dc, f.listView1.Margin.Left, f.listView1.Margin.Left + f.listView1.Width + 2, f.listView1.Margin.Top);
			// The other fleet's overflow icons are drawn to the left of listView2, five
			// fighter-icon widths back.
			if (fp is cfleet) {
				((cfleet)fp).kreslifleetscreenkapacita(dc, f.listView2.Margin.Left, f.listView2.Margin.Left - 5 * caplikace.obrshipfighter_r.Width - 2, f.listView2.Margin.Top);
			}
		}

		public void kreslifleetscreenkapacita(DrawingContext dc, double lvx1, double lvx2, double lvy) {
			int s = 0;
			double shift = 0;
			double x = lvx1, y = lvy - 30;
			// The ship bar compares the Ship-class count against the current player's fleet-size
			// level.
			cpanelpas.kreslipasobrzasebou(x, y, dc, 12, caplikace.obrship_g, caplikace.obrship_w, pocet(TypStroje.Ship), caplikace.Aktualnihrac.sciencelevel(caplikace.CTECHFLEETSIZE));
			// A negative s means more fighters than hangar space; for example, hangar 3 and 5
			// fighters give s = -2. shift then moves the ground row below the fighter row.
			s = (this.kapacitafighter() - this.pocet(TypStroje.Fighter));
			if (s < 0) {
				cpanelpas.kreslipasobrzasebou(lvx2, lvy, dc, 5, caplikace.obrshipfighter_r, caplikace.obrshipfighter_r, s, s);
				shift = caplikace.obrshipfighter_r.Height + 1;
			}

			s = (this.kapacitaground() - this.pocet(TypStroje.Infantry, TypStroje.Tank));
			if (s < 0) cpanelpas.kreslipasobrzasebou(lvx2, lvy + shift, dc, 5, caplikace.obrshiptank_r, caplikace.obrshiptank_r, s, s);
		}
		public void upgradespacestation(string modul, int level) {
			// The module goes onto the first station in range, and the constructor ship is used
			// up.
			cspacestation c = this.constructionupgradeinrange();
			if (c != null) {
				c.addmodul(modul, level);
				cship constructorship = constructorinfleet();
				aship.Remove(constructorship);
				if (this.Human) this.hrac.afleet.fleetcontrolsesmazanim(this);
			}
			else {
				MessageBox.Show("Error -stanice nenalezena");
			}

		}
	}
}
