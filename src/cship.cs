/*
 * Represents one ship of a player, built or still under construction. It extends the build
 * progress of cstavbapredek with a design (cshipdruh), accumulated damage and the owning player's
 * index. hit and znicena raise damage and repair lowers it. The read-only properties derive capped
 * damage, damage percentage, remaining hull and damage-scaled attack from druh.damagemax. The
 * owner is looked up through caplikace on each access, because only its index is stored.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace server5
{
    /// <summary>
    /// třída lodi
    /// </summary>
    [Serializable]
    public class cship : cstavbapredek
    {
        /// <summary>
        /// The design. It is also passed to the base constructor, so the inherited druh and this
        /// field point to the same object and share its Narocnost.
        /// </summary>
        public cshipdruh druh;
        /// <summary>
        /// Raw damage can exceed druh.damagemax after hit; the read properties go through
        /// Damage_get, which caps it.
        /// </summary>
        protected int damage = 0;
        /// <summary>
        /// Index of the owning player, resolved by caplikace.hrac each time Hrac is read.
        /// </summary>
        private int idciv;

        public int Damage_get
        {
            get
            {
                if (damage > druh.damagemax) return druh.damagemax;
                else
                    return damage;
            }
        }

        public double Damageprocenta_get
        {
            get
            {
                // The division is done in integers before the result becomes a double: damage 7 of
                // max 20 gives 700 / 20 = 35, and 5 of 30 gives 16, not 16.67.
                return 100 * Damage_get / druh.damagemax;
            }
        }

        public int DamageOKhull
        {
            get
            {
                return druh.damagemax - Damage_get;
            }
        }

        public bool Znicena_get
        {
            get
            {
                // Reading this property has a side effect: a destroyed ship's damage is clamped
                // down to damagemax.
                if (damage >= druh.damagemax)
                {
                    damage = druh.damagemax;
                    return true;
                }
                else
                    return false;
            }
        }

        public chrac Hrac
        {
            get
            {
                return caplikace.hrac(idciv);
            }
        }

        public int Attack_get
        {
            get
            {
                // Attack falls linearly with lost hull, using integer division: Attack 10,
                // damagemax 20 and damage 5 give 10 * 15 / 20 = 7.
                return Convert.ToInt32(Convert.ToDecimal(druh.Attack * (druh.damagemax - Damage_get) / druh.damagemax));
            }
        }







        public cship(chrac hrac, cshipdruh druh)
            : base(druh)
        {
            // Setting stav to the full cost makes the ship complete at creation, so Hotovo is
            // already true.
            stav = druh.Narocnost;
            // The player hands out the index. The name is the design name followed by the index
            // with no space, unlike addindexjmeno, which inserts one.
            index = hrac.shipindex_create();
            this.druh = druh;
            damage = 0;
            idciv = hrac.index;
            jmeno = druh.jmeno + index.ToString();
        }

        public cship(chrac hrac, cshipdruh druh, int stav)
            : base(druh)
        {
            // This overload starts with a given build progress, for a ship that is still being
            // built.
            this.stav = stav;
            index = hrac.shipindex_create();
            this.druh = druh;
            this.stav = stav;
            damage = 0;
            idciv = hrac.index;
            jmeno = druh.jmeno + index.ToString();
        }


        /// <summary>
        /// loď byla zničena
        /// </summary>
        /// <returns></returns>
        public bool znicena(int damage)
        {
            // Sets damage to an absolute value instead of adding to it, then reports destruction
            // through Znicena_get, which also clamps.
            this.damage = damage;
            return Znicena_get;
        }


        /// <summary>
        /// zasáhnutí
        /// </summary>
        public bool hit(int sila)
        {

            // Damage accumulates without a cap here; the return value becomes true once it reaches
            // damagemax.
            damage += sila;
            if (damage >= druh.damagemax) return true;
            return false;
        }

        /// <summary>
        /// oprava damage
        /// </summary>
        /// <param name="shipyard"></param>
        public void repair(bool shipyard)
        {
            // druh.repair returns a negative amount, so adding it reduces damage, floored at 0.
            damage += druh.repair(shipyard);
            if (damage < 0) damage = 0;
        }

        /// <summary>
        /// void addindexjmeno(int index)
        /// </summary>
        /// <param name="index"></param>

        public void addindexjmeno(int index)
        {
            this.index = index;
            jmeno = druh.jmeno + " " + index.ToString();
        }

        /// <summary>
        /// void kreslidamage(DrawingContext dc, int x, int y, int delka)
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="delka"></param>

        public void kreslidamage(DrawingContext dc, int x, int y, int delka)
        {
        }

        /// <summary>
        /// void kresli_info(DrawingContext dc, Point p, Size s, int produkce)
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="p"></param>
        /// <param name="s"></param>
        /// <param name="produkce"></param>
        public void kresli_info(DrawingContext dc, System.Windows.Point p, System.Windows.Size s, int produkce)
        {
            // Translucent overlay that shades the unfinished part of the preview image.
            SolidColorBrush alphabrush = new SolidColorBrush(Color.FromArgb(70, 104, 74, 140));

            dc.DrawImage(druh.trida.obrnahled, new Rect(p, s));

            if (Stavvystavbyproc < 100)
            {
                // The shaded band covers the top of the image in proportion to the work left: at
                // 40 % complete it spans 60 % of s.Height.
                dc.DrawRectangle(alphabrush, null, new Rect(p, new Size(s.Width, s.Height * (100 - Stavvystavbyproc) / 100)));

                // turns comes from cstavbapredek and rounds the remaining work up to whole turns
                // at the given production.
                nutilitywpf2D.cutilitywpf2D.kreslitext(dc, p.X + 20, p.Y - 14 + s.Height / 2, "Complete " + Stavvystavbyproc + " %    " + turns(produkce) + " Turns", 12, Brushes.White);
            }
        }
    }
}
