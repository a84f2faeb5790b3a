/*
 * Models a colony's building map. The constructor lays out a staggered grid of cells and retypes
 * some of them as ground, resource or space cells, while a second list holds the buildings placed
 * on those cells. Placing a building relies on state shared across calls: clickbuttonbuild chooses
 * the kind, mousemove records the cells under the cursor, kresli draws the preview and counts the
 * usable cells, and click builds only when that count equals the kind's cell count. Other members
 * assign citizens to buildings, sum their outputs, demolish buildings the environment no longer
 * supports and advance construction each turn.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using nutilitywpf2D;

namespace server5
{
	/// <summary>
	/// Serializable; after deserialization, OnDeserialization re-links resource cell kinds to the
	/// shared list in caplikace.
	/// </summary>
	[Serializable]
	public class cpolemapa : System.Runtime.Serialization.IDeserializationCallback
	{
		/// <summary>
		/// Ground cell count given to the constructor; it also sizes the space row through
		/// Pocetpolispace_get.
		/// </summary>
		int pocetpoli;
		csurovinadruh surovina;

		int left;
		int top;
		/// <summary>
		/// Credits earned by each citizen left without a building, used both by
		/// vypocetfromspecialist and by the resource-manager drawing.
		/// </summary>
		const int CPLANETPOLECREDITBONUS = 3;

		public int Pocetpoliground_get { get { return pocetpoli; } }
		/// <summary>
		/// Counts occupied buildings whose kind has the Ground field type and ignores every other
		/// type.
		/// </summary>
		public int Pocetpoligroundobsazenych_get
		{
			get
			{
				int i = 0;
				foreach (cpolestavba p in apolestavba)
					if (p.druh.TypPoleObecne == TypPole.Ground)
						if (p.Obsazeno)
							i++;
				return i;
			}
		}

		public int Pocetpoliobsazenych_get
		{
			get
			{
				int i = 0;
				foreach (cpolestavba p in apolestavba)
					if (p.Obsazeno)
						i++;
				return i;
			}
		}
		/// <summary>
		/// One space cell per five ground cells plus one, using integer division: 12 ground cells
		/// give 12/5+1 = 3, and the constructor's inclusive loop then walks 4 positions.
		/// </summary>
		public int Pocetpolispace_get
		{
			get
			{
				return pocetpoli / 5 + 1;
			}
		}

		public int Pocetpolizastavenych_get
		{
			get
			{
				int i = 0;
				foreach (cpolestavba p in apolestavba)
					if (p.Hotovo)
						i++;
				return i;
			}
		}

		/// <summary>
		/// First unfinished building in list order, or null when all are finished; tah likewise
		/// advances only the first unfinished one.
		/// </summary>
		public cpolestavba Rozestavenastavba_get
		{
			get
			{
				cpolestavba ps = null;
				foreach (cpolestavba p in apolestavba)
					if (!p.Hotovo)
					{
						ps = p;
						break;
					}
				return ps;
			}
		}

		/// <summary>
		/// Position of the first cell carrying a centre building, or a zero vector when there is
		/// none.
		/// </summary>
		public Vector Landingvector
		{
			get
			{
				Vector v = new Vector();
				foreach (cpole p in apole)
					if (p.Stavba != null)
						if (p.Stavba.Centrum)
						{
							v = p.pos; break;
						}
				return v;
			}
		}

		/// <summary>
		/// Each flag is true when at least one finished building of that name exists;
		/// Shipyard_Obsazena_get also requires that building to be occupied.
		/// </summary>
		public bool Shipyard_get { get { return budovaok(caplikace.CBUILDSHIPYARD); } }
		public bool Shipyard_Obsazena_get { get { return budovaok_obsazena(caplikace.CBUILDSHIPYARD); } }
		public bool Spaceport_get { get { return budovaok(caplikace.CBUILDSPACEPORT); } }
		public bool Mine_get { get { return budovaok(caplikace.CBUILDMINE); } }
		public bool Palac_get { get { return budovaok(caplikace.CBUILDPALAC); } }

		/// <summary>
		/// Kind currently chosen for placement, or null when nothing is being placed.
		/// clickbuttonbuild sets it, closewindow, a rejected choice or a click with the left button
		/// up clears it, and mousemove, kresli and click read it.
		/// </summary>
		cdruhstavba stavba = null;
		/// <summary>
		/// Number of usable cells under the current preview. Every kresli call recomputes it and
		/// click compares it with the required count, so a click acts on the last drawn frame.
		/// </summary>
		int stavbapocetpoliok = 4;
		mujarraylist apole = new mujarraylist(); //pole,na kterych se stavbu lze postavit
		mujarraylist apolestavba = new mujarraylist(); //pole, na kterych jiz stoji postavena budova
		/// <summary>
		/// Serves as both the left margin and the horizontal step between cells; CPOLEMAPATOP
		/// likewise serves as both the top margin and the row step.
		/// </summary>
		const int CPOLEMAPALEFT = 80;
		const int CPOLEMAPATOP = 20;
		/// <summary>
		/// Index of the last clicked cell, reset to -1 on each left click.
		/// </summary>
		int indexclick = -1;
		/// <summary>
		/// Up to four cell indices under the cursor; mousemove fills them and kresli reads them,
		/// and unused slots hold -1.
		/// </summary>
		int[] aindexclick = new int[4];
		/// <summary>
		/// Lays out 601 cells, 14 per row and 80 px apart. Rows step down 20 px and alternate
		/// between starting at x = 40 and x = 80, so the first row sits at y = 40.
		/// </summary>
		public cpolemapa(int pocetpoli, int surovina_pocet, csurovinadruh surovina)
		{
			int pi = 6;
			this.surovina = surovina;
			this.pocetpoli = pocetpoli;
			left = CPOLEMAPALEFT;
			top = CPOLEMAPATOP;
			int x=0;
			int y=0;
			int j=0;
			y = top;
			for (int i = 0; i <= 600; i++)
			{
				if (i % 14 == 0)
				{
					if (j % 2 == 0) x = left-40; else x = left;
					y = y + CPOLEMAPATOP;
					j = j + 1;
				}
				apole.Add(new cpole(i, x, y));
				x = x + CPOLEMAPALEFT;
			}
			// Ground block: pocetpoli + surovina_pocet + 1 positions in rows of 6, starting at x =
			// 360 or 400 and y = 520. Each position retypes the grid cell with exactly the same
			// coordinates, and a position with no such cell changes nothing.
			j = 0;
			int left1 = left + 320;
			y = top + 480;
			cpole p;
			for (int i = 0; i <= pocetpoli + surovina_pocet; i++)
			{
				if (i % pi== 0)
				{
					if (j % 2 == 0) x = left1 - 40; else x = left1;
					y = y + CPOLEMAPATOP;
					j = j + 1;
				}
				foreach (cpole p1 in apole)
				{
					p = (cpole)p1;
					if (p.pos.X == x && p.pos.Y == y)
					{
						p.druh = caplikace.poleground;
						// Indices up to pocetpoli stay plain ground. With pocetpoli = 10 and
						// surovina_pocet = 3, indices 0–10 are ground and 11–13 take the field
						// kind whose resource name matches surovina.
						if (i > pocetpoli)
							if (surovina != null)
								foreach (cdruhpole dp in caplikace.apolesurovinadruh)
									if (dp.Surovinadruh.jmeno == surovina.jmeno)
									{
										p.druh = dp;
										break;
									}
					}
				}
				x = x + CPOLEMAPALEFT;
			}
			// Space row: a single row at y = 220 that starts at x = 240.
			x = left + 160;
			y = top + 200;
			for (int i = 0; i <= Pocetpolispace_get; i++)
			{
				foreach (cpole p1 in apole)
				{
					p = (cpole)p1;
					if (p.pos.X == x && p.pos.Y == y)
					{
						p.druh = caplikace.polespace;
					}
				}
				x = x + CPOLEMAPALEFT;
			}
		}

		/// <summary>
		/// Gives every cell whose kind has a resource the last entry of caplikace.apolesurovinadruh
		/// named like this map's surovina, so deserialized cells point at the application's list
		/// entries.
		/// </summary>
		public void OnDeserialization(System.Object sender)
		{
			foreach (cpole pole in apole)
				if (pole.druh != null)
					if (pole.druh.Surovinadruh != null)
					{
						foreach (cdruhpole dp in caplikace.apolesurovinadruh)
							if (dp.Surovinadruh.jmeno == surovina.jmeno)
							{
								pole.druh = dp;
							}
					}
		}

		/// <summary>
		/// At a terraform value of 70 or more the water cell gets the water kind. Below 70, one
		/// fish platform is demolished and the water cell's kind is set to null.
		/// </summary>
		public void polewater(int terraform)
		{
			if (terraform >= 70)
				polewater(caplikace.polewater);
			else
			{
				zrusstavbu(caplikace.CBUILDFISHPLATFORM);
				polewater(null);
			}
		}
		/// <summary>
		/// Retypes the single cell at x = 280, y = 440, since the loop runs once. Null leaves the
		/// cell without a kind, so both placement paths skip it.
		/// </summary>
		void polewater(cdruhpole druhpole)
		{
			int d;
			int left1;
			int y;
			d = CPOLEMAPALEFT / 2;
			left1 = left + 160 + d;
			y = top + 420;
			for (int i = 0; i < 1; i++)
			{
				foreach (cpole p in apole)
				{
					if (p.pos.X == left1 && p.pos.Y == y)
					{
						p.druh =druhpole;
					}
				}
				left1 = left1 + CPOLEMAPALEFT;
			}
		}

		/// <summary>
		/// Assigns citizens to finished, occupiable buildings in priority order: the CBUILDPALAC
		/// building first, then food producers, then anything else, stopping at colonysize. The
		/// palace is counted but never checked against the limit; with colonysize 3, a palace and
		/// three food buildings, the palace and two food buildings are occupied.
		/// </summary>
		public void iqobsazenost(int colonysize)
		{
			int i = 0;
			cpolestavba stavba;

            // Every flag is cleared first, so the passes rebuild the assignment from scratch.
			foreach (object o in apolestavba) ((cpolestavba)o).Obsazeno = false;
            //obsazeni na palaci
			foreach (object o in apolestavba)
            {
                stavba = (cpolestavba)o;
                if (stavba.Hotovo_a_lzeobsadit)
                    if (stavba.druh.jmeno == caplikace.CBUILDPALAC) { stavba.Obsazeno = true; i++; }
            }
            //obsazeni na jidle
			foreach (object o in apolestavba)
			{
				stavba = (cpolestavba)o;
				if (stavba.Hotovo_a_lzeobsadit && !stavba.Obsazeno)
				{
					if (stavba.druh.Food_get > 0)
						if (i < colonysize)
						{
							stavba.Obsazeno = true; i++;
						}
				}
			}
            //obsazeni na zbyle kosti
            if (i<colonysize)
                foreach (object o in apolestavba)
                {

                    stavba = (cpolestavba)o;

                    if (stavba.Hotovo_a_lzeobsadit)
                    {
                        if (!stavba.Obsazeno)
                            if (i < colonysize)
                            {
                                stavba.Obsazeno = true; i++;
                            }
                    }
                }
		}
		/// <summary>
		/// Acts only while a kind is selected. It clears the four slots and stores the index of the
		/// first cell under the cursor; for a four-cell kind it replaces the whole array with the
		/// cells returned by cpolestavba.pole4. Returns whether any cell was hit.
		/// </summary>
		public bool mousemove(Vector mousepos,cplanet planeta)
		{
			bool nalezeno = false;
			if (stavba != null)
			{
				for (int i = 0; i < 4; i++)
				{
					aindexclick.SetValue(-1, i);
				}
				foreach (cpole p in apole)
				{
					if (p.click(mousepos))
					{
						aindexclick[0] = p.index;
						nalezeno = true;
						if (stavba.pocetpoli == 4)
							aindexclick = cpolestavba.pole4(p,apole);
						break;
					}
				}
			}
			return nalezeno;
		}
		
		/// <summary>
		/// Selects lstavba for placement. It rejects the choice, clearing the selection and
		/// returning false, when a mining station has no asteroid belt, a hydroponic farm has no
		/// water, or a terraforming kind is outside the habitable zone. Forest and lichen below
		/// their terraform minimum only show a warning; the selection stays and the method returns
		/// true.
		/// </summary>
		public bool clickbuttonbuild(cplanet planeta,
			bool asteroid,
			bool zona_zivota, cdruhstavba lstavba)
		{
			bool test = true;
			stavba = lstavba;
			if (stavba != null)
			{
				if (stavba.jmeno == caplikace.CBUILDMININGSTATION)
				{
					if (!asteroid)
					{
						stavba = null;
						czprava.showform(caplikace.CBUILDMININGSTATION, caplikace.CBUILDMININGSTATION + " může být postavena na orbitu planety s pásmem asteroidů nebo orbitu měsíce, který obíhá kolem planety s pásmem asteroidů.");
						test = false;
					}
				}
				if (stavba != null)
					if (stavba.jmeno == caplikace.CBUILDHYDROPONICFARM)
					{
						if (!planeta.Water)
						{
							stavba = null;
							czprava.showform(caplikace.CBUILDHYDROPONICFARM, "Pro svůj provoz vyžaduje vodu, budˇpovrchovou nebo v ledovcích(např. planety s horskou sněhovou pokrývkou).");
							test = false;
						}
					}
				if (stavba != null)
					if (stavba.terraform > 0)
						if (zona_zivota)
						{
							if (stavba.jmeno == caplikace.CBUILDFOREST)
								if (planeta.Terraform_get < caplikace.CENVIRFOREST)
								{
									System.Windows.MessageBox.Show(caplikace.CJMENOTERRAFORM + " parameter must be at least " + caplikace.CENVIRFOREST + " %");
								}
							if (stavba.jmeno == caplikace.CBUILDLICHEN)
								if (planeta.Terraform_get < caplikace.CENVIRLICHEN)
								{
									System.Windows.MessageBox.Show(caplikace.CJMENOTERRAFORM + " parameter must be at least " + caplikace.CENVIRLICHEN + " %");
								}
						}
						else
						{
							stavba = null;
							System.Windows.MessageBox.Show("Forests and lichens needs planets in habitable zone(tzv. zóna života je taková vzdálenost planety od hvězdy ,která umožňuje vytvoření podmínek pro život.)");
							test = false;
						}
			}
			return test;
		}
		public void closewindow()
		{
			stavba = null;
		}
		/// <summary>
		/// Sends the click to clickresource when the resource-manager box is checked and to click
		/// otherwise; a null IsChecked converts to false. Always returns true, whatever the
		/// handlers did.
		/// </summary>
		public bool clickteren(cplanet planeta, Fplaneta fp, int colonysize,MouseButtonEventArgs e)
		{
			if (System.Convert.ToBoolean(fp.checkresourcemanager.IsChecked))
                clickresource(colonysize,e);
                //manazer zdroju
            else
            {                                
                click(e,planeta);
			}
			return true;
		}
		/// <summary>
		/// With the left button down, a click on a cell does one of two things. If a kind is
		/// selected, it places that kind at stav 0, provided the last drawn preview counted exactly
		/// the needed cells. If nothing is selected, it opens the info dialog for the building
		/// under the cursor and demolishes it when confirmed. Any other button state cancels the
		/// selection and returns true.
		/// </summary>
		bool click(MouseButtonEventArgs e,cplanet planeta)
		{
            bool clicked = false;
			Vector mouse = (Vector)e.GetPosition(null); //mouse pozice

			if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
			{
				indexclick = -1;
                System.Media.SoundPlayer sp;

                //pridani postavene budovy
				foreach (cpole p in apole)
				{
					if (p.click(mouse))
					{
						if (stavba != null)
						{
                            if (stavbapocetpoliok == stavba.pocetpoli)
                            {
                                pridejstavbu(p, stavba, 0);
                                sp = new System.Media.SoundPlayer("sound\\click1.wav");
                                sp.Play();
                                clicked = true;
                            }
							else
								czprava.showform("Build " + stavba.jmeno, "Na tomto místě nelze  zařízení " + stavba.jmeno + " postavit. Vhodné místo se pozná podel toho ,že jsou všechna stavební pole podbarvena zeleným odstínem.");
							// Leaves the loop before the lines below, so with a kind selected the
							// result is true only after a build attempt; pridejstavbu can still
							// return null when the field types differ.
							break;
						}
						else
						{
							if (p.Stavba != null)
							{
                                indexclick = p.index;
                                // The building itself is found by hit-testing apolestavba with the
                                // same position, and only the first match is shown.
                                foreach (cpolestavba pp in apolestavba)
                                    if (pp.click(mouse))
                                    {
                                        Fbuild_info fbuildinfo = new Fbuild_info(pp, planeta);
                                        fbuildinfo.ShowDialog();
                                        if (fbuildinfo.demoliceok())
                                        {
                                            pp.demolice(apole, apolestavba);                                           
                                        }
                                        break;
                                    }
							}
							else
							{
								if (p.druh != null)
								{
								}
							}
						}
						indexclick = p.index;
                        clicked = true;
						break;
					}
				}

				return clicked;
			
			}
			else 
            {
                //stornovani
				stavba = null;
				return true;
			}
		}

		/// <summary>
		/// Lets the first building that accepts the position handle it, passing in the current
		/// occupied count and colonysize.
		/// </summary>
		public void clickresource(int colonysize,MouseButtonEventArgs e)
		{
			Vector v = (Vector)e.GetPosition(null);
			foreach (cpolestavba p in apolestavba)
			{
				if (p.click_resource(v,Pocetpoliobsazenych_get,colonysize))
				{
					break;
				}
			}
		}	

		/// <summary>
		/// Demolishes only the first building of that name in list order; a caller that must remove
		/// all of them repeats the call, as kontrolaenviroment does.
		/// </summary>
		public void zrusstavbu(string jmenostavby)
		{
			int poradi;
			foreach (cpolestavba p in apolestavba)
			{
				if (p.druh.jmeno == jmenostavby)
				{
					poradi = p.index;
					p.demolice(apole, apolestavba);
					break;
				}
			}
		}

		/// <summary>
		/// Creates a building only when the cell has a kind whose field type equals the building's;
		/// otherwise it returns null and adds nothing.
		/// </summary>
		cpolestavba pridejstavbu(cpole pole, cdruhstavba stavba, int stav)
		{
			cpolestavba novastavba=null;
			if (pole.druh != null)
				if (pole.druh.typpole== stavba.typpole)
				{
					novastavba = new cpolestavba(pole.index,
						stavba, stav,apole, surovina);
					apolestavba.Add(novastavba);
					return novastavba;
				}
			return null;
		}

		/// <summary>
		/// Both short overloads place the building at stav 100, where clicking places at stav 0;
		/// this one also uses poradi 0.
		/// </summary>
		public cpolestavba pridejstavbu(string text)
		{
			return pridejstavbu(text, 0);
		}

		public cpolestavba pridejstavbu(string text, int poradi)
		{
			return pridejstavbu(text, poradi, 100);
		}

        /// <summary>
        /// Looks up the kind by name and scans cells in index order, counting only free cells of
        /// the matching field type. A mine takes the first such cell that carries a resource. Any
        /// other kind takes the cell whose count equals poradi, so poradi 2 picks the third free
        /// matching cell. Returns null if no cell qualifies.
        /// </summary>
        public cpolestavba pridejstavbu(string text,int poradi,int stav)
        {
            cpolestavba novastavba = null;

            cdruhstavba l = (cdruhstavba)caplikace.adruhstavba.najdi(text);

            int hledat = 0;
            //najde nejakou stavbu textove
            foreach (cpole p in apole)
            {
                if (p.druh!=null)
                    if (l.typpole==p.druh.typpole)
                        if (p.Stavba == null) 
                        {
                                //tezba na asteroidu musi mit zasobu
                                //hledam do konce protoze se muze stavet vetsi pocet minu
                                if (text==caplikace.CBUILDMINE)
                                {
                                     if (p.druh.Surovinadruh!=null)
                                     {
                                         novastavba = pridejstavbu(p, l, stav);
                                         break;

                                    }
                                }
                                else
                                    if (hledat ==poradi)
                                    {
                                        novastavba = pridejstavbu(p, l, stav);
                                        break;
                                    }

                        hledat = hledat + 1;
                    }  
            }
            return novastavba;
        }

		/// <summary>
		/// Counts finished buildings whose kind is the same object as druhstavba.
		/// </summary>
		public int pocetstaveb(cdruhstavba druhstavba)
		{
			int i = 0;
			foreach (cpolestavba p in apolestavba)
				if (p.Hotovo)
					if (p.druh == druhstavba)
						i = i + 1;
			return i;
		}

		public cpolestavba iqpridejstavbu()
		{
			cpolestavba novastavba=null;
			return novastavba;
		}

		void kreslicestu(DrawingContext g)
		{
		}

		/// <summary>
		/// Draws cells, then buildings. While a kind is selected it also highlights every free cell
		/// of that kind's field type, limited to resource cells for kinds with tezba above zero.
		/// </summary>
		public void kresli(DrawingContext dc)
		{
			cpole p;
			
			foreach (object o in apole)
			{
				p = (cpole)o;
				p.kresli(dc);
			}
			
			foreach (cpolestavba ps in apolestavba)
			{
				ps.kresli(dc,apole);
			}
			if (stavba != null)
			{
				foreach (object o in apole)
				{
					p = (cpole)o;
					if (p.druh!=null)
						if (p.Stavba == null)
							if (p.druh.typpole==stavba.typpole)
							{
								if (stavba.tezba > 0)
								{
									if (p.druh.Surovinadruh != null)
									{
										p.kresli_dostupne(dc);
									}
								}
								else
								{
									p.kresli_dostupne(dc);
								}
							}
				}
			
                // Recounts the usable preview cells. Across the slots from mousemove, the building
                // image is drawn once at the first matching cell, and every cell for which
                // kresli_inverze returns true adds one. click builds only when this count equals
                // stavba.pocetpoli, so a four-cell kind partly over unusable cells is refused.
                stavbapocetpoliok = 0;
                bool pocitej = false; //pro 3x4
                    for (int i = 0; i < 4; i++)
                    {
                        foreach (object o in apole)
                        {
                            p = (cpole)o;
                            if (aindexclick[i] == p.index)
                            {
                            	if (!pocitej) //pro 3x4
                                {
                                	stavba.kresli(dc, p);
                                    pocitej = true;
                                }

                                if (p.kresli_inverze(dc, stavba))
                                   stavbapocetpoliok++;
                            }
                        }
                    }
                }  
		}
		/// <summary>
		/// Draws each building's resource view, then one face icon with a credit bar per unoccupied
		/// citizen, 25 px apart from y = 45. Colonysize 5 with 3 occupied draws icons at 45 and 70;
		/// a negative difference draws none.
		/// </summary>
		public void kresli_resource_manager(DrawingContext dc, int colonysize,
			mujarraylist asurovina)
		{
			foreach (cpolestavba p in apolestavba)
				p.kresliresource(dc, this);
			double x = 230;
			double y = 20;
			double dl = 0;
	        
            cutilitywpf2D.kreslitext(dc, 250, 30, "Free citizens", 12, Brushes.LimeGreen);
			
			for (int i = 0; i < colonysize - Pocetpoliobsazenych_get; i++)
			{
				dl = y + 25 + i * 25;
				dc.DrawImage(caplikace.obrface, new Rect(x, dl, caplikace.obrface.Width, caplikace.obrface.Height));
                cpanelpas.kreslipas(x + 25, dl, 40, dc, caplikace.obrcredit, CPLANETPOLECREDITBONUS, CPLANETPOLECREDITBONUS);
            }
		}

        /// <summary>
        /// Copies each resource's Zasoba_balance and name into a new list.
        /// </summary>
        mujarraylist apocetnacti(mujarraylist asurovina)
		{
			mujarraylist a = new mujarraylist();
			foreach (csurovina l in asurovina)
                a.Add(new cbase(l.Zasoba_balance, l.jmeno));
			return a;
		}
		/// <summary>
		/// Every building receives the same copied list, in list order.
		/// </summary>
		public void testsurovina(mujarraylist asurovina)
		{
			mujarraylist pocetnacti = apocetnacti(asurovina);
			foreach (cpolestavba p in apolestavba)
				p.testsurovina(pocetnacti);
		}

		/// <summary>
		/// Sums the chosen parameter over functional buildings. For Food, the planet's terraform
		/// food bonus is set on each building before its food value is read.
		/// </summary>
		public int vypocet(TypParametru par, cplanet planeta)
		{
			int acc = 0;
            cpolestavba p;
            int lp2;

            foreach (object o in apolestavba)
			{
                p = (cpolestavba)o;
                if (p.Funkcnibudova)
				{
					if (par == TypParametru.Credit)
					{
						acc = acc + p.Credit_get;
					}
					if (par == TypParametru.Food)
					{
						p.Bonusfood_set = planeta.Terraform_food_get;
						acc = acc + p.Food_get;
					}
					if (par == TypParametru.Production)
						acc = acc + p.produkce(this);
					if (par == TypParametru.Sklad)
						acc = acc + p.Sklad_get;
					if (par == TypParametru.Science)
						acc = acc + p.Science_get;
					if (par == TypParametru.Tezba)
					{
						acc = acc + p.Tezba_get;						
					}
					if (par == TypParametru.Terraform)
						acc = acc + p.Terraform_get;
					if (par == TypParametru.Terraform_plus)
						acc = acc + p.Terraform_plus_get;
					if (par == TypParametru.Terraform_minus)
						acc = acc + p.Terraform_minus_get;
				}
			}
			// For storage, the planet's resource total is also passed through each building's
			// odpocetzasoba in turn, each receiving what the previous one returned; the value
			// returned is still the storage sum.
			if (par == TypParametru.Sklad)
			{
				lp2 = planeta.Soucetsurovin;
                foreach (object o in apolestavba)
                {
                    p = (cpolestavba)o;
                    lp2 = p.odpocetzasoba(lp2);
                }
               

            }
			
		    return acc;
		}
		/// <summary>
		/// Three credits per citizen without a building: colonysize 5 with 3 occupied gives 6.
		/// </summary>
		public int vypocetfromspecialist(int colonysize)
		{
            return CPLANETPOLECREDITBONUS * (colonysize - Pocetpoliobsazenych_get);
		}

        /// <summary>
        /// Removes every finished fish platform below terraform 70, forest below 50, lichen below
        /// 30, and hydroponic farm on a planet without water. Returns the category of the last
        /// check that removed something, so losing both fish platforms and forests reports Forest.
        /// </summary>
        public TypBadEnviroment kontrolaenviroment(cplanet planeta)
        {
            TypBadEnviroment akce = TypBadEnviroment.None;
            if (planeta.Terraform_get < 70)
            {
                while (budovaok(caplikace.CBUILDFISHPLATFORM))
                {
                    zrusstavbu(caplikace.CBUILDFISHPLATFORM);
                    akce=TypBadEnviroment.Fishery;
                }
            }

            if (planeta.Terraform_get < 50)
            {
                while (budovaok(caplikace.CBUILDFOREST))
                {
                    zrusstavbu(caplikace.CBUILDFOREST);
                    akce = TypBadEnviroment.Forest;
                }
            }

            if (planeta.Terraform_get < 30)
            {
                while (budovaok(caplikace.CBUILDLICHEN))
                {
                    zrusstavbu(caplikace.CBUILDLICHEN);
                    akce = TypBadEnviroment.Lichens;
                }
            }
            if (!planeta.Water)
                while (budovaok(caplikace.CBUILDHYDROPONICFARM))
                {
                    zrusstavbu(caplikace.CBUILDHYDROPONICFARM);
                    akce=TypBadEnviroment.HydroponicFarm;
                }
            return akce;
        }
		/// <summary>
		/// Returns the Radar_get of the first building whose value is positive; otherwise the last
		/// building's value, or 0 when there are no buildings.
		/// </summary>
		public int radar()
		{
			int radarplus = 0;
			foreach (cpolestavba p in apolestavba)
			{
				radarplus = p.Radar_get;
				if (radarplus > 0)
				{
					break;
				}
			}
			return radarplus;
		}
        bool budovaok_obsazena(string jmeno)
        {
            bool bol = false;
            foreach (cpolestavba p in apolestavba)
            {
                if (p.druh.jmeno == jmeno)
                {
                    if (p.Obsazeno)
                        if (p.Hotovo)
                        {
                            bol = true;
                            break;
                        }
                }
            }
            return bol;
        }
        bool budovaok(string jmeno)
		{
			bool bol=false;
			foreach (cpolestavba p in apolestavba)
			{
				if (p.druh.jmeno == jmeno)
				{
					if (p.Hotovo)
					{
						bol = true;
						break;
					}
				}
			}
			return bol;
		}
		/// <summary>
		/// Sums Cost_get over all buildings, finished or not.
		/// </summary>
		public int cost()
		{
			int i = 0;
			foreach (cpolestavba p in apolestavba)
			{
				i = i + p.Cost_get;
			}
			return i;
		}

        //vrati pocet stavby jedne suroviny,ktera ji spotrebovava
		public int surovina_spotreba(string jmenosur)
		{
			int i = 0;
			foreach (cpolestavba p in apolestavba)
			{
                if (p.Hotovo)
                    if (p.Obsazeno)
                        if (p.druh.Surovinadruh != null)
                            if (p.druh.Surovinadruh.jmeno == jmenosur)
                                i--; //vraci to zaporou hodnotu
			}
			return i;
		}
		
        public void showform_battleground(cplanet p, cfleet fleet)
		{
		}

        /// <summary>
        /// Advances only the first unfinished building with this turn's production. When p.tah
        /// returns non-null, the building is occupied if the finished count does not exceed
        /// colonysize, and the building itself is returned instead of the value p.tah gave.
        /// Finished buildings checked before it switch from CENTRUM01 to CENTRUM02 once colonysize
        /// exceeds 3.
        /// </summary>
        public cstavbapredek tah(cplanet planeta, int produkce, int colonysize)
        {
            cstavbapredek novastavba = null;
            foreach (cpolestavba p in apolestavba)
            {
                if (!p.Hotovo)
                {
                    novastavba = p.tah(produkce);
                    if (novastavba != null)
                    {
                        if (Pocetpolizastavenych_get > colonysize)
                        {
                        }
                        else
                        {
                            p.Obsazeno = true;
                        }
                        novastavba = p;

                    }
                    break;
                }
                //nahrazeni mustru mesta
                if ( colonysize>3)
                    if (p.druh.jmeno == caplikace.CBUILDCENTRUM01)
                        p.Druh = (cdruhstavba)caplikace.adruhstavba.najdi(caplikace.CBUILDCENTRUM02);
            }
            return novastavba;
        }
		/// <summary>
		/// Empties the building list and unlinks every cell's building, leaving the cell kinds
		/// unchanged.
		/// </summary>
		public void destroyall()
		{
           

            apolestavba.Clear();
			foreach (cpole p in apole)
				p.Stavba = null;
		}
	}
}
