/*
 * Scrolling galaxy map. It holds the star and planet collections and their types, loaded from XML,
 * along with a viewport position in map coordinates and the currently selected object. kresli
 * clamps the position, then layers a faded radar image, stars, orbits, planets, every player's
 * fleets, the selection, the minimap and the panel into fhlavni.image_mapa. Mouse handlers
 * hit-test at position plus mouse position. Holding the left button near an edge scrolls the map,
 * and a timer keeps it scrolling while the mouse rests there. cradar draws the corner minimap and
 * turns clicks on it into new viewport positions.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using nutilitywpf2D;
using System.Windows;
using System.Windows.Input;

namespace server5
{
    class cmapa
    {
        /// <summary>
        /// Top-left corner of the visible area in map coordinates; adding mousepos gives the map
        /// point under the cursor.
        /// </summary>
        private Vector position = new Vector(0,0);
        /// <summary>
        /// Assign it through Aktualniobjekt so that the colonize button is hidden on every change.
        /// </summary>
        private cgmapobject aktualniobjekt = null;
        public mujarraylist adruhstar = new mujarraylist();
        public mujarraylistmap astar = new mujarraylistmap();
        public mujarraylist adruhplanet = new mujarraylist();
        public mujarraylistmap aplanet= new mujarraylistmap();
         /// <summary>
         /// When false, kresli skips every player's trade fleets.
         /// </summary>
         public bool showtradefleet=true;
        cradar radarokno;
        /// <summary>
        /// Set from GetPosition(null) by most handlers; doubleclick measures it relative to
        /// image_mapa instead.
        /// </summary>
        private Vector mousepos = new Vector();       
        public const String CSTAR = "/stars";
        public const String CPLANET = "/planets";
        public const String CSTARDRUH = "/stars_druh";
        public const String CPLANETDRUH = "/planets_druh";
        public BitmapImage obrbackground;
        crendertarget rendertarget;
        crendertarget rendertargetradar;
        /// <summary>
        /// Repeats edge scrolling from the stored mousepos, because mouse-move events stop while
        /// the cursor rests near an edge.
        /// </summary>
        System.Windows.Threading.DispatcherTimer timerposunmapy = new System.Windows.Threading.DispatcherTimer();
        Fhlavni fhlavni;
        public cgmapobject Aktualniobjekt
        {
            get { return aktualniobjekt; }
            set
            {
                // Any selection change, including to null, hides textBcolonize. Showing it again
                // is left to other code.
                fhlavni.textBcolonize.Visibility = System.Windows.Visibility.Hidden  ;
                aktualniobjekt = value;
            }
        }
        /// <summary>
        /// Gates mouseposun(e). Setting it to false also stops the timer, so a scroll already in
        /// progress ends immediately.
        /// </summary>
        bool posun=true ;
        public bool Posun
        {
            set {
                posun = value;
                if (!value)
                {
                    timerposunmapy.Stop(); 
                }
            }
        }

        public cmapa(Fhlavni fhlavni)
        {                      
            this.fhlavni = fhlavni;
            radarokno = new cradar(fhlavni.Width, fhlavni.Height, caplikace.CMAPAMAXDELKA, caplikace.CMAPAMAXSIRKA);
            rendertarget = new crendertarget(fhlavni.Width, fhlavni.Height);
            rendertargetradar = new crendertarget(fhlavni.Width, fhlavni.Height);
            obrbackground = cutilitywpf2D.nactibitmapimage("space_obrback.png");
            position = new Vector(0, 0);
            // Goes through the setter, so fhlavni must already be assigned.
            this.Aktualniobjekt = null;
            timerposunmapy.Interval = TimeSpan.FromMilliseconds(14);
            timerposunmapy.Tick += new EventHandler(this.dispatcherTimer_Tick);
        }
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            mouseposun();
        }
        public void nactidata()
        {            
            adruhstar.nactixml(@"xml\stars_druh.xml", CSTARDRUH);
            adruhplanet.nactixml(@"xml\planets_druh.xml", CPLANETDRUH);
            astar.nactixml(@"xml\stars.xml", CSTAR);
            aplanet.nactixml(@"xml\planets.xml", CPLANET);
        }              
        /// <summary>
        /// Called on a resize. It rebuilds both render targets at the new size, resets the map
        /// image's margin and size, re-lays out the minimap and redraws.
        /// </summary>
        public void nactivelikost(double width, double height)
        {
            rendertarget = new crendertarget(width, height);
            rendertargetradar = new crendertarget(width, height);
            fhlavni.image_mapa.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            fhlavni.image_mapa.Width = width;
            fhlavni.image_mapa.Height = height;
            radarokno.nacti(width, height);
            kresli();
        }
        
        /// <summary>
        /// A gray background with planets and the current player's fleets drawn in radar style.
        /// kresli lays this image over the background after fading it with imagealpha.
        /// </summary>
        private RenderTargetBitmap kresliradar()
        {
            using (DrawingContext dc = rendertargetradar.dvisual.RenderOpen())
            {
                dc .DrawRectangle(new SolidColorBrush(Color.FromArgb(255,100,100,100)), null, new Rect(0, 0, rendertarget.width, rendertarget.height));          
                foreach (cplanet p in aplanet)p.kresliradar(dc, position);
                        
                foreach (cfleetpredek f in caplikace.Aktualnihrac.afleet)f.kresliradar(dc,position);
            }
            return rendertargetradar.render();

        }
        public void kresli()
        {
            // Keeps the viewport inside the map. For example, on a map 4000 wide shown in an image
            // 1000 wide, X is held between 0 and 3000. If the image is wider than the map, the
            // upper clamp runs last and leaves X negative.
            if (position.X < 0) position.X = 0;
            if (position.Y < 0) position.Y = 0;
            if (position.X > caplikace.CMAPAMAXDELKA-fhlavni.image_mapa.Width) position.X = (caplikace.CMAPAMAXDELKA-fhlavni.image_mapa.Width);
            if (position.Y > caplikace.CMAPAMAXSIRKA-fhlavni.image_mapa.Height) position.Y = (caplikace.CMAPAMAXSIRKA-fhlavni.image_mapa.Height);
            RenderTargetBitmap img=this.kresliradar();
            BitmapSource alphaimg=cutilitywpf2D.imagealpha(img,50);
            // Drawing order is layering order: each later call paints over the earlier ones.
            using (DrawingContext dc=this.rendertarget.dvisual .RenderOpen())
            {
                dc.DrawImage(obrbackground, new Rect(0, 0, rendertarget.width , rendertarget.height));                
                dc.DrawImage(alphaimg, new Rect(0, 0, rendertarget.width , rendertarget.height));
                astar.kresli(dc, position);
                foreach (cplanet p in aplanet)p.kresliobeznice(dc, position);                
                aplanet.kresli(dc, position);                              
                foreach (chrac h in caplikace.ahrac)
                {
                    h.afleet.kresli(dc, position);
                    if (showtradefleet)h.atradefleet.kresli(dc, position);
                }
                if (aktualniobjekt != null)
                {
                    aktualniobjekt.aktualniobjekt(dc, position, fhlavni);
                }
                // The minimap and the panel are drawn last so that they sit on top of the map.
                radarokno.kresli(dc, position);
                caplikace.kreslipanel(dc, fhlavni);
            }
                rendertarget.render(fhlavni.image_mapa);
        }

        /// <summary>
        /// One edge-scroll step. Within 40 px of an edge the view moves 14 units, and within 20 px
        /// it moves 34. For example, a mouse X of 15 moves X left by 34, while an X of 30 moves it
        /// by 14. Near a corner both axes move. It returns whether anything moved, and kresli
        /// clamps the result.
        /// </summary>
        private bool mouseposun()
        {
            bool sekresli = false;
            Int32 speed = 14;
            if (mousepos.X < 40)
            {
                if (mousepos.X < 20) speed = 34;
                position.X = this.position.X - speed; sekresli = true;

            }            
            // Speed is reset before each axis test, because the previous branch may have raised it
            // to 34.
            speed = 14;
            if (mousepos.X > fhlavni.image_mapa.Width - 40)
            {
                if (mousepos.X > fhlavni.image_mapa.Width - 20) speed = 34; else speed = 14;
                position.X = position.X + speed; sekresli = true;
            }
            speed = 14;
            if (mousepos.Y < 40)
            {
                if (mousepos.Y < 20) speed = 34;
                position.Y = position.Y - speed; sekresli = true;            
            }
            speed = 14;
            if (mousepos.Y > fhlavni.image_mapa.Height - 40)
            {
                if (mousepos.Y > fhlavni.image_mapa.Height - 20) speed = 34; else speed = 14;
                position.Y = position.Y + speed; sekresli = true;
            }
            if (sekresli)kresli();
            return sekresli;
        }
        /// <summary>
        /// When the left button is up at release, sets the selected fleet's target.
        /// </summary>
        public void mouseup(System.Windows.Input.MouseEventArgs e)
        {
            mousepos = (Vector)e.GetPosition(null);
            if (e.LeftButton == MouseButtonState.Released)clickfleetcil();
        }
        /// <summary>
        /// Runs only while posun is true. With the left button held, it first edge-scrolls. If a
        /// cfleet is selected, it then passes the cursor's map point to nacticil with false. It
        /// redraws only when nacticil reports true and the scroll step has not already redrawn, so
        /// the map is never rendered twice.
        /// </summary>
        public bool mouseposun( System.Windows.Input.MouseEventArgs e)
        {            
            bool sekresli = false;
            if (posun)
            {
                    mousepos = (Vector)e.GetPosition(null);
                    if (e.LeftButton == MouseButtonState.Pressed)
                    {
                        sekresli = mouseposun();
                        if (this.aktualniobjekt is cfleet)
                        {
                            if (((cfleet)aktualniobjekt).nacticil(this.position + mousepos,false))
                            {
                                if (!sekresli)
                                {                                   
                                    kresli();
                                }
                            }
                        }                    
                    }
                    // The timer runs only while this call scrolled; releasing the button or
                    // leaving the edge zone stops it.
                    if (sekresli) timerposunmapy.Start();
                    else timerposunmapy.Stop();
            }
            return sekresli;
        }

        /// <summary>
        /// With a cfleet selected, the first fleet found under the cursor across all players ends
        /// the search. A hit on the selected fleet itself, matched by index, is discarded. A fleet
        /// hit becomes the target and the map is redrawn; otherwise the map point is passed to
        /// nacticil with true.
        /// </summary>
        private void clickfleetcil()
        {
            if (this.aktualniobjekt is cfleet)
            {
                cfleetpredek cilprevzit=null;
                foreach (chrac h in caplikace.ahrac)
                {
                    cilprevzit = (cfleetpredek)h.afleet.click(this.position + mousepos);
                    if (cilprevzit != null)
                    {
                        if (cilprevzit.index == this.aktualniobjekt.index) cilprevzit = null;
                        break;
                    }
                }
                if (cilprevzit != null)
                {
                    ((cfleet)aktualniobjekt).nacticil(cilprevzit);
                    kresli();
                }
                else
                {
                    ((cfleet)aktualniobjekt).nacticil(this.position + mousepos, true);
                }
            }
        }

        /// <summary>
        /// Jumps the viewport straight to the given map position; kresli clamps it into range.
        /// </summary>
        public void clickradar(double mx,double my)
        {          
            position = new Vector(mx,my);
            kresli();
        }
        public double rangenearestobjekt(cgmapobject o)
        {
            // Starts at 1000000000, which is also the result when there are no stars or planets.
            double r=1000000000;
            foreach (cstar s in astar)
            {
                if (s.vzdalenost(o) <r ) r = s.vzdalenost(o);
            }
            foreach (cplanet p in aplanet)
            {
                if (p.vzdalenost(o) < r) r = p.vzdalenost(o);
            }
            return r;
        }
        /// <summary>
        /// Selects the object and centers the view on it. The coordinates are rounded with
        /// Convert.ToInt32, and half the window size is subtracted. For example, an object at
        /// (1500, 900) in a 1000×600 window gives a position of (1000, 600). Null clears the
        /// selection. The map is redrawn in both cases.
        /// </summary>
        public void najdiobjekt(cfleetpredek mapobjekt) 
        {
            if (mapobjekt != null) this.Aktualniobjekt = mapobjekt;
            if (mapobjekt != null)
            {

                position.X = Convert.ToInt32(mapobjekt.position.X) - (fhlavni.Width/2);
                position.Y = Convert.ToInt32(mapobjekt.position.Y) - (fhlavni.Height/2);
            }
            else
            {
                this.Aktualniobjekt = null;
            }
            kresli();
        }

        /// <summary>
        /// Makes every planet closer than 70 to the given planet visible. The test is strict, so a
        /// planet exactly 70 away stays as it is.
        /// </summary>
        public void colonizevisible(cplanet planet)
        {
            foreach (cplanet p in aplanet)
                if (planet.vzdalenost(p)<70)
                    p.Visible = true;
            return;
        }

        /// <summary>
        /// Every non-human player's fleet starts each pass hidden. Then each human planet runs
        /// detection on all planets and on non-human fleets, and each of the current player's
        /// fleets does the same. The map is redrawn at the end.
        /// </summary>
        public void radardetect()
        {
            chrac hrac;
            cfleetpredek flp;
            foreach (Object o in caplikace.ahrac)
            {
                hrac = (chrac)o;
                if (!hrac.human)
                {
                    foreach (Object o1 in hrac.afleet)
                    {
                        flp=(cfleetpredek)o1;                       
                        flp.Visible = false ;
                    }
                }
            }
            foreach (cplanet p in aplanet)
            {
                if (p.Human)
                {
                    p.radardetect(aplanet);
                    foreach (Object o in caplikace.ahrac)
                    {
                        hrac = (chrac)o;
                        if (!hrac.human)
                            p.radardetect(hrac.afleet);
                    }
                }
            }
            foreach (Object o in caplikace.Aktualnihrac.afleet )
            {
                flp=(cfleetpredek)o;
                foreach (Object o1 in caplikace.ahrac)
                {
                    hrac = (chrac)o1;
                    if (!hrac.human)
                        flp.radardetect(hrac.afleet);
                }
                flp.radardetect(aplanet);

            }
            kresli();
        }
        /// <summary>
        /// Hit-test order is players (per the comment below), then planets, then stars; the first
        /// non-null result becomes the selection.
        /// </summary>
        private cgmapobject click()
        {            
            this.Aktualniobjekt = null;
            Vector pos = position + mousepos;
            foreach (chrac h in caplikace.ahrac)
            {
                this.Aktualniobjekt = h.click(pos);
                if (this.Aktualniobjekt != null)
                {
                    break;//pokud je fleet nalezen tak kontroluj jen tyto fleety
                }
            }
            if (aktualniobjekt == null) Aktualniobjekt = this.aplanet.clicksound(pos);
            if (aktualniobjekt == null) Aktualniobjekt = this.astar.clicksound(pos);
            kresli();
            return aktualniobjekt;
        }
        public void click(System.Windows.Input.MouseButtonEventArgs e)
        {
            mousepos = (Vector)e.GetPosition(null);
            // A click inside the minimap is handled there and skips map hit-testing.
            if (!radarokno.click(mousepos))
            {
                // A click that hits nothing may start edge scrolling; with a hit, the right button
                // opens click_and_context.
                if (click() == null) this.mouseposun(e);
                else
                {
                    if (e.RightButton == MouseButtonState.Pressed)
                    {
                        aktualniobjekt.click_and_context();
                    }
                }
            }
        }
        public cgmapobject doubleclick(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Measured relative to image_mapa rather than the root used by the other handlers. The
            // hit-test is then rerun and only a cfleetplanet gets doubleclick.
            mousepos = (Vector)e.GetPosition(fhlavni .image_mapa);
            this.Aktualniobjekt = click();
            if (this.aktualniobjekt is cfleetplanet)
            {
                ((cfleetplanet)aktualniobjekt).doubleclick();
                kresli();     
            }
            return aktualniobjekt;
        }

        /// <summary>
        /// Calls destroycolony on every planet.
        /// </summary>
        public void destroyall()
        {
            foreach (cplanet p in aplanet)
                p.destroycolony();                
        }

        /// <summary>
        /// Returns a new list of the planets whose Idciv equals hrac.index, which is empty if none
        /// match.
        /// </summary>
        public mujarraylistmap listplanet(chrac hrac)
        {
            mujarraylistmap app = new mujarraylistmap();
            foreach (cplanet p in this.aplanet)
            {
                if (p.Idciv  == hrac.index)
                {
                    app.Add(p);
                }
            }
            return app;
        }
    }
    [Serializable]
    class cradar
    {
        public const int CWIDTH = 200;
        public const int CHEIGHT = 200;
        /// <summary>
        /// x and y are the minimap's top-left corner in form coordinates; formwidth and formheight
        /// hold the form size.
        /// </summary>
        Double x, y,formwidth,formheight;
        /// <summary>
        /// Map units per minimap pixel, which kresliradarpanel uses when placing stars; for
        /// example, a map 4000 wide gives 20.
        /// </summary>
        Double pomerx,pomery;
        SolidColorBrush brushstin=new SolidColorBrush(Color.FromArgb(140,50,50,70));
        Int64 mapwidth;
        Int64 mapheight;
        Rect rectram = new Rect();
        Rect oknosmall = new Rect();
        public cradar(Double fwidth,Double fheight,Int64 mapwidth,Int64 mapheight)
        {
            this.mapwidth = mapwidth;
            this.mapheight = mapheight;
            nacti(fwidth,fheight );           
        }
        /// <summary>
        /// Recomputes the layout for a new form size. The viewport box is the form size scaled into
        /// the minimap; for example, a 1000-wide form on a 4000-wide map gives a box 50 px wide.
        /// </summary>
        public void nacti(Double fwidth,Double fheight )
        {
            formwidth = fwidth;
            formheight = fheight;
            x = fwidth - cradar.CWIDTH;
            y = fheight - cradar.CHEIGHT;
            rectram = new Rect(x, y, cradar.CWIDTH, CHEIGHT);
            oknosmall = new Rect(x, y, Convert.ToInt32(formwidth * cradar.CWIDTH / mapwidth), Convert.ToInt32(formheight * cradar.CHEIGHT / mapheight));
            pomerx = mapwidth / cradar.CWIDTH;
            pomery = mapheight / cradar.CHEIGHT;
        }
        /// <summary>
        /// Converts a click inside the minimap into the map position that centers the viewport box
        /// on it. For example, with x at 800, a click at 850 and a box 50 wide, (850 - 800 - 25) ×
        /// 4000 / 200 gives 500. Negative results are clamped by kresli.
        /// </summary>
        public bool click(Vector m)
        {
            if (utility.inobdelnikoblast(m.X, m.Y, x, y, x + cradar.CWIDTH, y + cradar.CHEIGHT))    
            {
                Double radarx, radary;
                radarx = m.X - x - (Double)oknosmall.Width / 2;
                radary = m.Y - y - (Double)oknosmall.Height / 2;
                radarx=radarx*mapwidth/cradar.CWIDTH;
                radary=radary*mapheight/cradar.CHEIGHT;                                     
                caplikace.mapa.clickradar(radarx, radary);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Draws the shaded frame and the stars, then rebuilds the viewport box from the current
        /// map position so that click uses its latest size.
        /// </summary>
        public void kresli(DrawingContext dc, Vector positionmap)
        {
                dc.DrawRectangle(brushstin, caplikace.penwhite2, rectram);
                foreach (cstar p in caplikace.mapa.astar)
                {
                    p.kresliradarpanel(dc, x, y, pomerx, pomery);
                }
                oknosmall = new Rect(x + Convert.ToInt32(positionmap.X * cradar.CWIDTH / mapwidth), y + Convert.ToInt32(positionmap.Y * cradar.CHEIGHT / mapheight), Convert.ToInt32(formwidth * cradar.CWIDTH / mapwidth), Convert.ToInt32(formheight * cradar.CHEIGHT / mapheight));
                dc.DrawRectangle(null, caplikace.penwhite, oknosmall);
        }
    }
}
