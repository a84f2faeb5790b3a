/*
 * Models one cell of the battle map: an 80x40 diamond at position, with an occupied flag, an
 * optional building and a field kind used for drawing. Edge constants computed once in the
 * constructor drive the click hit test, while the neighbour tests compare cell positions directly.
 */
using System;
using System.Windows.Media;
using System.Windows;
using nutilitywpf2D;

namespace server5
{
    [Serializable]
    public class cpolebattle : cgmapobject
    {
        /// <summary>
        /// Cell size in pixels; CWIDTH also serves as the distance limit in sousednipole.
        /// </summary>
        public const int CWIDTH = 80;
        public const int CHEIGHT = 40;
        /// <summary>
        /// Occupied flag, set and cleared by the battle groups that stand on the cell.
        /// </summary>
        public bool obsazeno;
        cdruhstavba stavba = null;
        public cdruhstavba Stavba
        {
            get { return stavba; }
            set { stavba = value; }
        }
        /// <summary>
        /// Edge constants computed from position in primka during construction only.
        /// </summary>
        private double primkacA;
        private double primkacB;
        private double primkacC;
        private double primkacD;
        public cdruhpole druh;
        public cpolebattle(int index, string jmeno, long x, long y, cdruhpole druh)
            : base(index, x, y, jmeno, druh)
        {
            this.druh = druh;
            primka();
            obsazeno = false;
        }
        /// <summary>
        /// The edges run between the corners (X+40,Y), (X+80,Y+20), (X+40,Y+40) and (X,Y+20); A and
        /// B have slope -1/2 and C and D +1/2, so click checks y+0.5x against A and B and y-0.5x
        /// against C and D.
        /// </summary>
        private void primka()
        {
            utility.primka(position.X, position.Y + 20, position.X + 40, position.Y, out primkacA);
            utility.primka(position.X + 40, position.Y + 40, position.X + 80, position.Y + 20, out primkacB);
            utility.primka(position.X + 40, position.Y, position.X + 80, position.Y + 20, out primkacC);
            utility.primka(position.X, position.Y + 20, position.X + 40, position.Y + 40, out primkacD);
        }
        /// <summary>
        /// Counts a cell as a neighbour when |dx|+|dy| is at most 80: the diagonal cell at
        /// (+40,+20) gives 60, the cell at (+80,0) gives exactly 80 and passes, the one at
        /// (+80,+20) gives 100 and fails.
        /// </summary>
        public bool sousednipole(cpolebattle spole)
        {
            bool o = false;
            if ((new Vector(0,position.Y) - new Vector(0, spole.position.Y)).Length+(new Vector(position.X,0) - new Vector(spole.position.X,0)).Length <= CWIDTH)
                if ((new Vector(0, position.Y) - new Vector(0, spole.position.Y)).Length <= CWIDTH) o = true;
            return o;
        }
        /// <summary>
        /// Only the four diagonal cells offset exactly 40 across and 20 up or down count, the cells
        /// sharing a diamond edge.
        /// </summary>
        public bool sousednipole4(cpolebattle spole)
        {
            bool o = false;

            if (position.X == spole.position.X - 40 && position.Y == spole.position.Y - 20)
            {
                o = true;
            }
            if (position.X == spole.position.X - 40 && position.Y == spole.position.Y + 20)
            {
                o = true;
            }
            if (position.X == spole.position.X + 40 && position.Y == spole.position.Y - 20)
            {
                o = true;
            }
            if (position.X == spole.position.X + 40 && position.Y == spole.position.Y + 20)
            {
                o = true;
            }
            return o;
            }
        public override void kresli(DrawingContext dc)
        {
            if (druh != null)
            {
                druh.kresli(dc, position);
            }
        }
        /// <summary>
        /// Overlay images are drawn at the cell's top-left corner at their own size.
        /// </summary>
        public void kresli_oznacene(DrawingContext dc)
        {
            dc.DrawImage(cmapabattle.obrsourcepoleoznacene, new Rect(position.X, position.Y, cmapabattle.obrsourcepoleoznacene.Width, cmapabattle.obrsourcepoleoznacene.Height));
        }
        public void kresli_dostupne(DrawingContext dc)
        {
            dc.DrawImage(cmapabattle.obrsourcepoledostupne_light, new Rect(position.X, position.Y, cmapabattle.obrsourcepoledostupne_light.Width, cmapabattle.obrsourcepoledostupne_light.Height));
        }
        public void kresli_obsazene(DrawingContext dc)
        {
            dc.DrawImage(cmapabattle.obrsourcepoleobsazene, new Rect(position.X, position.Y, cmapabattle.obrsourcepoleobsazene.Width, cmapabattle.obrsourcepoleobsazene.Height));
        }
        public void kresli_iamtarget(DrawingContext dc)
        {
            dc.DrawImage(cmapabattle.obrsourcepoleiamtarget, new Rect(position.X, position.Y, cmapabattle.obrsourcepoleiamtarget.Width, cmapabattle.obrsourcepoleiamtarget.Height));
        }
        /// <summary>
        /// A point is inside when y+0.5x lies between the A and B edge values and y-0.5x between C
        /// and D, edges included. For a cell at (0,0) those bounds are 20..60 and -20..20, and the
        /// centre (40,20) gives 40 and 0.
        /// </summary>
        public override bool click(Vector mousepos)
        {
            if (mousepos.Y + 0.5 * mousepos.X >= primkacA && mousepos.Y + 0.5 * mousepos.X <= primkacB &&
                mousepos.Y - 0.5 * mousepos.X >= primkacC && mousepos.Y - 0.5 * mousepos.X <= primkacD)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
