using System;

namespace server5
{
    /// <summary>
    /// třída základních informací o stavbě
    /// </summary>
    [Serializable]
    public class cdruhstavbapredek : cdruh
    {
        /// <summary>
        /// pracnost
        /// </summary>
        protected int narocnost = 0;

        public int Narocnost
        {
            get
            {
                return narocnost;
            }
        }

        /// <summary>
        /// cdruhstavbapredek()
        /// </summary>
        public cdruhstavbapredek()
            : base()
        {
        }

        /// <summary>
        /// cdruhstavbapredek(int index, string jmeno)
        /// </summary>
        /// <param name="index"></param>
        /// <param name="jmeno"></param>
        public cdruhstavbapredek(int index, string jmeno)
            : base(index, jmeno)
        {
        }

        /// <summary>
        /// cdruhstavbapredek(int index, string jmeno, string popis, string soubor, string soubornahled, int narocnost)
        /// </summary>
        /// <param name="index"></param>
        /// <param name="jmeno"></param>
        /// <param name="popis"></param>
        /// <param name="soubor"></param>
        /// <param name="soubornahled"></param>
        /// <param name="narocnost"></param>
        public cdruhstavbapredek(int index, string jmeno, string popis, string soubor, string soubornahled, int narocnost)
            : base(index, jmeno, popis, soubor, soubornahled)
        {
            this.narocnost = narocnost;
        }

        /// <summary>
        /// int turns(int produkce)
        /// </summary>
        /// <param name="produkce"></param>
        /// <returns></returns>
        public int turns(int produkce)
        {
            // Rounds up: effort 10 at production 3 gives 3 remaining 1, so 4 turns. Production 0
            // throws DivideByZeroException.
            int defence = narocnost / produkce;
            if ((narocnost % produkce) > 0)
                return defence + 1;
            else
                return defence;
        }
    }
}
