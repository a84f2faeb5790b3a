/*
 * Technology definition that also holds research progress. narocnost gives the points needed and
 * grows with level. On each turn, tah adds science to stav, but only while the current player's
 * Iactualscience equals this index. Going past the requirement raises level and resets stav.
 * Procento, pocetkol and infopocetkol turn this progress into a percentage and an estimate of the
 * turns left.
 */
using System;
using System.Xml;

namespace server5
{
 [Serializable()]
    public class ctech : cdruh
    {
        private string bonus_popis;
        public int level=0;
        private int zakladnibonus;
        private int zakladninarocnost;
        private int stav = 0;
        public int levelparametr;
        public int narocnost
        {
            get
            {
                // base × (level + 1) × 1.2, rounded by Convert.ToInt32: base 10 at level 1 gives
                // 24.
                return Convert.ToInt32(zakladninarocnost * (level + 1) * 1.2);
            }
        }
        public int Procento
        {
            get
            {
                if (narocnost > 0)
                {
                    // Truncated integer percentage: stav 12 of 24 gives 50. A requirement of zero
                    // or less returns 0 instead of dividing.
                    int p = (100 * stav) / narocnost;
                    if (p < 0) return 0; else return p;
                }
                else return 0;

            }
        }
        /// <summary>
        /// Linear in level: base 2 with parameter 3 at level 2 gives 8.
        /// </summary>
        public int bonusget { get { return (zakladnibonus + (level * levelparametr)); } }
        public string Bonuspopis_get
        {
            get { return bonus_popis + " " + bonusget.ToString(); }
        }

      

        public ctech(int index, string jmeno,string file, string bonus_popis,string popis, int level,int levelparametr, int zakladnibonus,int zakladninarocnost) : base(index,jmeno,popis,file)
        {
            this.bonus_popis =bonus_popis;
            this.zakladnibonus = zakladnibonus;
            this.level= level;
            this.levelparametr = levelparametr;
            this.zakladninarocnost = zakladninarocnost;
            this.popis = popis;
        }

        public static ctech nactifromxml(int index, XmlNode zaznam)
        {
            string popis = "";
            string bonus_popis = "";
            // Defaults when a child is missing are bonus 1, level parameter 1 and requirement 0.
            // Numeric children go through Convert.ToInt32, so text that is not a number throws.
            int zakladnibonus = 1;
            string jmeno = "";
            string file = "";
            int zakladninarocnost = 0;
            int levelparametr = 1;
            foreach (XmlNode uz in zaznam)
            {
                switch (uz.Name)
                {
                    case "bonus_popis":
                        bonus_popis = uz.InnerText.Trim();
                        break;
                    case "zakladni_bonus":
                        zakladnibonus = Convert.ToInt32(uz.InnerText);
                        break;
                    case "jmeno":
                        jmeno = uz.InnerText.Trim();
                        break;
                        case "soubor":
                        file= uz.InnerText.Trim();
                        break;
                    case "zakladni_narocnost":
                        zakladninarocnost = Convert.ToInt32(uz.InnerText.Trim());
                        break;
                        case "level_parametr":
                         levelparametr = Convert.ToInt32(uz.InnerText.Trim());
                        break;
                    case "popis":
                        popis = uz.InnerText.Trim();
                        break;
                }
            }
            // Every tech loaded from XML starts at level 1, so its first requirement is base × 2 ×
            // 1.2.
            ctech gtech = new ctech(index, jmeno,file, bonus_popis, popis, 1,levelparametr, zakladnibonus,zakladninarocnost);


            return gtech;

        }

        public ctech tah(int sciencetah)
        {

            ctech gtech = null;
            if (caplikace.Aktualnihrac.Iactualscience == index)
            {
                stav += sciencetah;
                // The comparison is strict, so reaching exactly narocnost waits another turn. Any
                // surplus is lost: with 24 needed, stav 20 plus 10 gives 30, level rises and stav
                // becomes 0.
                if (stav > narocnost)
                {
                    level++;
                    stav = 0;
                    // Returns this only on the turn a level is gained and null otherwise, so the
                    // caller can tell when a level is completed.
                    gtech = this;
                }
            }
            return gtech;
        }

        public int pocetkol(int sciencetah)
        {
            // Truncates: 24 needed, 5 done and 4 per turn gives 4. Science of zero or less returns
            // 99999 instead of dividing.
            if (sciencetah>0)
               return ((narocnost - stav) / sciencetah); else return 99999;
        }

        public string infopocetkol(int sciencetah)
        {
            // The level is zero-padded to three digits. The custom format puts a literal space
            // before the last three digits and Trim removes the leading padding, so level 2 with
            // 1234 turns gives "name 002 (1 234)".
            return jmeno+" "+level.ToString().PadLeft(3,'0')+" ("+pocetkol(sciencetah).ToString("### ##0").Trim()+")";
        }


      

      
    }
}
