using System;

namespace server5
{
    /// <summary>
    /// informace o stavbě prostředí
    /// </summary>
    [Serializable]
    public class cstavbapredek : cbase
    {
        /// <summary>
        /// druh stavby
        /// </summary>
        public cdruhstavbapredek druh;
        protected int stav = 0;


        public int Stavvystavbyproc
        {
            get
            {
                // Integer percentage; effort 0 throws DivideByZeroException.
                return 100 * stav / druh.Narocnost;
            }
        }

        public int CenaHurryBuilding
        {
            get
            {
                // Rush cost is 100 credits per remaining effort point, e.g. 30 left costs 3000.
                return 100 * (druh.Narocnost - stav);
            }
        }

        public bool Hotovo
        {
            get
            {
                if (stav >= druh.Narocnost)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// cstavbapredek
        /// </summary>
        public cstavbapredek()
            : base()
        {
        }

        public void hurry(chrac hrac)
        {
            // The credit check and deduction are one call; if it fails, progress stays unchanged.
            if (!hrac.kredit_odecti(CenaHurryBuilding))
                czprava.showform("Credit", "Not enough money to hurry the " + druh.jmeno);
            else
            {
                stav = druh.Narocnost;
            }
        }

        /// <summary>
        /// cstavbapredek(int index, string jmeno)
        /// </summary>
        /// <param name="index"></param>
        /// <param name="jmeno"></param>
        public cstavbapredek(int index, string jmeno)
            : base(index, jmeno)
        {
        }

        /// <summary>
        /// cstavbapredek(cdruhstavbapredek druh)
        /// </summary>
        /// <param name="druh"></param>
        public cstavbapredek(cdruhstavbapredek druh)
            : base()
        {
            this.druh = druh;
        }

        /// <summary>
        /// cstavbapredek(int index, cdruhstavbapredek druh)
        /// </summary>
        /// <param name="index"></param>
        /// <param name="druh"></param>
        public cstavbapredek(int index, cdruhstavbapredek druh)
            : base()
        {
            this.index = index;
            this.druh = druh;
        }

        /// <summary>
        /// int turns(int produkce)
        /// </summary>
        /// <param name="produkce"></param>
        /// <returns></returns>
        public int turns(int produkce)
        {
            // Rounds up, e.g. 30 left at 10 gives 3 and 31 left gives 4.
            return (druh.Narocnost - stav + produkce - 1) / produkce;
        }

        /// <summary>
        /// cstavbapredek tah(int produkce)
        /// </summary>
        /// <returns></returns>
        public virtual cstavbapredek tah(int produkce)
        {
            cstavbapredek hotovestavbapredek = null;

            // Returns this only on the turn the build completes; later calls return null and add
            // no more progress.
            if (!Hotovo)
            {
                stav += produkce;
                if (Hotovo)
                {
                    return this;
                }
            }
            return hotovestavbapredek;

        }
    }
}
