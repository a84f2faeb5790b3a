/*
 * Represents one diamond-shaped map tile of an isometric grid. Its position pos is the top-left
 * corner of an 80×40 bounding box. The tile draws itself through its tile kind and can report
 * whether a mouse point lies inside the diamond. It can decide whether another tile is adjacent,
 * and when a building type is being placed it marks the tile as available or occupied. It also
 * lists the building kinds whose stavbaok accepts this tile. Stavba holds the building kind that
 * currently covers the tile; cpolestavba sets and clears it.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media;
using nutilitywpf2D;

namespace server5
{
    [Serializable]
    public class cpole : cstavbapredek
    {
        private cdruhstavba stavba = null;
        public cdruhstavba Stavba { get { return stavba; } set { stavba = value; } }
        /// <summary>
        /// Top-left corner of the tile's bounding box; all drawing and hit-testing offsets are
        /// measured from here.
        /// </summary>
        public Vector pos = new Vector();
        public int roadcon = 0;
        private double primkacA;
        private double primkacB;
        private double primkacC;
        private double primkacD;
        /// <summary>
        /// Bounding box size of the diamond; the offsets used in primka and the neighbour tests
        /// (40, 20, 80) are halves and multiples of these.
        /// </summary>
        public const int CWIDTH= 80;
        public const int CHEIGHT= 40;

        public cdruhpole druh;


        public cpole(int index, int x, int y)
        {
            this.index = index;
            pos = new Vector(x, y);
            druh = null;

            primka();
        }

        public cpole(int index, int x, int y, cdruhpole druh)
        {
            this.index = index;
            pos = new Vector(x, y);
            this.druh = druh;

            primka();
        }

        /// <summary>
        /// Stores one constant for each diamond edge. For a tile at (0,0) the corners are (0,20),
        /// (40,0), (80,20) and (40,40). Edges A and B have slope −1/2 and C and D have slope +1/2,
        /// so click compares y+0.5x against A and B, and y−0.5x against C and D.
        /// </summary>
        private void primka()
        {
            // kresleni okraju pole zednou protilehlou hranou sousedniho pole
            utility.primka(pos.X, pos.Y + 20, pos.X + 40, pos.Y, out primkacA);
            utility.primka(pos.X + 40, pos.Y + 40, pos.X + 80, pos.Y + 20, out primkacB);

            // kresleni okraju pole druhou protilehlou hranou sousedniho pole
            utility.primka(pos.X + 40, pos.Y, pos.X + 80, pos.Y + 20, out primkacC);
            utility.primka(pos.X, pos.Y + 20, pos.X + 40, pos.Y + 40, out primkacD);
        }

        /// <summary>
        /// Accepts when the vertical plus horizontal distance is at most 80. For example, (+40,+20)
        /// gives 60 and (+80,0) gives 80, so both count. The tile itself, at distance 0, also
        /// counts as adjacent.
        /// </summary>
        public bool sousednipole(cpole spole)
        {
            bool sousedni = false;


            if ((new Vector(0, pos.Y) - new Vector(0, spole.pos.Y)).Length + (new Vector(pos.X, 0) - new Vector(spole.pos.X, 0)).Length <= 80)
                if ((new Vector(0, pos.Y) - new Vector(0, spole.pos.Y)).Length <= 80)
                    sousedni = true;

            return sousedni;
        }

        /// <summary>
        /// Only the four tiles that share an edge with this diamond match, at offsets (±40, ±20);
        /// the tile itself never does.
        /// </summary>
        public bool sousednipole4(cpole spole)
        {
            bool sousedni = false;
            if (pos.X == spole.pos.X - 40 && pos.Y == spole.pos.Y - 20) sousedni = true;
            if (pos.X == spole.pos.X - 40 && pos.Y == spole.pos.Y + 20) sousedni = true;
            if (pos.X == spole.pos.X + 40 && pos.Y == spole.pos.Y - 20) sousedni = true;
            if (pos.X == spole.pos.X + 40 && pos.Y == spole.pos.Y + 20) sousedni = true;


            return sousedni;
        }


        public virtual void kresli(DrawingContext dc)
        {
            if (druh != null)
            {

                druh.kresli(dc, pos);
            }
        }

        /// <summary>
        /// Used while placing a building of kind lstavba. The tile is shown as available and
        /// returns true only when it has a kind, carries no building, and matches the building's
        /// tile type. For mining buildings (tezba &gt; 0) the tile must also have a resource kind.
        /// Every other case draws it as occupied and returns false.
        /// </summary>
        public bool kresli_inverze(DrawingContext g, cdruhstavba lstavba)
        {
            if (druh != null)
            {
                if (stavba==null && druh.typpole==lstavba.typpole)
                {
                    if (lstavba.tezba > 0)
                    {
                        if (druh.Surovinadruh != null)
                        {
                            kresli_oznacene(g);
                            return true;
                        }
                        else
                        {
                            kresli_obsazene(g);
                            return false;
                        }
                    }

                    else
                    {
                        kresli_oznacene(g);
                        return true;
                    }
                }
                else
                {
                    kresli_obsazene(g);
                    return false;
                }
            }
            else
            {
                kresli_obsazene(g);
                return false;
            }
        }

        public void kresli_oznacene(DrawingContext dc)
        {
            dc.DrawImage(caplikace.obrsourcepoledostupne, new Rect(pos.X, pos.Y, caplikace.obrsourcepoledostupne.Width, caplikace.obrsourcepoledostupne.Height));
        }

        public void kresli_dostupne(DrawingContext dc)
        {
            dc.DrawImage(caplikace.obrsourcepoledostupne_light, new Rect(pos.X, pos.Y, caplikace.obrsourcepoledostupne_light.Width, caplikace.obrsourcepoledostupne_light.Height));
        }

        public void kresli_obsazene(DrawingContext dc)
        {
            dc.DrawImage(caplikace.obrsourcepoleobsazene, new Rect(pos.X, pos.Y, caplikace.obrsourcepoleobsazene.Width, caplikace.obrsourcepoleobsazene.Height));
        }


        public bool click(Vector mousepos)
        {
            // True when the point lies between both pairs of parallel edges, which is inside the
            // diamond; points on an edge count as inside.
            if ((mousepos.Y + 0.5 * mousepos.X >= primkacA) && (mousepos.Y + 0.5 * mousepos.X <= primkacB) && (mousepos.Y - 0.5 * mousepos.X >= primkacC) && (mousepos.Y - 0.5 * mousepos.X <= primkacD))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual void info(DrawingContext dc)
        {

        }

        /// <summary>
        /// A tile without a kind yields an empty list, because the null check sits inside the loop.
        /// Each accepted kind is returned as a cbase holding its index and name.
        /// </summary>
        public virtual ArrayList listforbuilding(cplanet lplaneta)
        {
            ArrayList listforbuilding = new ArrayList();
            foreach (cdruhstavba sdruh in caplikace.adruhstavba)
                if (druh!=null)
                if (sdruh.stavbaok(this, lplaneta))
                {
                    listforbuilding.Add(new cbase(sdruh.index, sdruh.jmeno));
                }

            return listforbuilding;

        }
    }
}
