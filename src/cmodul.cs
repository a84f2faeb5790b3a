/*
 * Installed station module at a given level, whose costs, bonus and image come from a shared
 * module type looked up by name in caplikace.amodules. Storage and trade-port modules also own a
 * csklad store whose size depends on the bonus. Other modules have no store, so odpocetzasoba
 * returns the amount unchanged and kresli draws only the image.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Ink;
using System.Windows.Controls;
using nutilitywpf2D;


namespace server5
{
    [Serializable()]
    public class cmodul : cbase
    {
        private int level;

        public int Level
        {
            get { return level; }
        }

        
        private cmoduldruh druh;

        public int Cenacelkem_get
        {
            // Scales with level + 1: a base of 50 at level 2 gives 150.
            get { return druh.cenacelkem * (Level + 1); }
        }

        public int Cenaprovoz_get
        {
            // Adds level + 1 instead of multiplying: a base of 5 at level 2 gives 8.
            get { return (druh.cenaprovoz + (Level + 1)); }
        }

        public int Bonus
        {
            get { return druh.bonuscalc(Level); }
        }

        public BitmapImage Obr
        {
            get { return druh.Obr; }
        }

        private csklad sklad =null;

        public cmodul(int index,string jmeno,int level ) : base (index,jmeno)
        {
            // The name must already exist in amodules, because the result is dereferenced on the
            // next lines.
            druh = (cmoduldruh)caplikace.amodules.najdi(jmeno);
            this.level = level;
            // Level is assigned before this point, so Bonus here reflects this module's level.
            if (druh.jmeno == caplikace.CMODULSTORAGE) sklad = new csklad(10,10,Bonus,TypSklad.Big);
            if (druh.jmeno == caplikace.CMODULTRADEPORT) sklad = new csklad(10, 10, Bonus, TypSklad.Small);
        }

        public int odpocetzasoba(int zasoba)
        {
            if (sklad != null) return sklad.odpocet(zasoba); else return zasoba;
        }

        public void kresli(DrawingContext dc, double lx,double ly)
        {
            dc.DrawImage(druh.Obr, new Rect(lx,ly,druh.Obr.Width,druh.Obr.Height));
            if (sklad != null)
            {
                // The storage store is drawn at the image's left edge and the trade-port store 15
                // units to the right, both one unit above.
                if (druh.jmeno == caplikace.CMODULSTORAGE) sklad.kresli(dc, lx, ly-1);
                if (druh.jmeno == caplikace.CMODULTRADEPORT) sklad.kresli(dc, lx+15, ly-1);
            }
        }

    }


   
}
