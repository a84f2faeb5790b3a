using System;
using System.Collections;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using nutilitywpf2D;

namespace server5
{
    /// <summary>
    /// předek grafického objektu
    /// </summary>
    [Serializable]
    public class cgmapobject : cbase
    {
        /// <summary>
        /// kontextové menu
        /// </summary>
        [NonSerialized]
        protected cmujcontextmenu contextmenu;

        /// <summary>
        /// pozice levého horního rohu
        /// </summary>
        public Vector position = new Vector();

        /// <summary>
        /// pozice středu
        /// </summary>
        public System.Windows.Vector Positioncenter_get
        {
            get
            {
                // Centre uses the image of the type, so it follows that image's size.
                return new System.Windows.Vector(position.X + i.Obr.Width / 2, position.Y + i.Obr.Height / 2);
            }
        }

        /// <summary>
        /// informace
        /// </summary>
        protected cdruh i;

        /// <summary>
        /// Shared by all map objects; the path is relative to the working directory.
        /// </summary>
        private static SoundPlayer clickobject = new SoundPlayer("sound\\clickobject.wav");

        /// <summary>
        /// grafický objekt
        /// </summary>
        /// <param name="index"></param>
        /// <param name="jmeno"></param>
        /// <param name="druh"></param>
        public cgmapobject(int index, string jmeno, cdruh druh)
            : base(index, jmeno)
        {
            i = druh;
            OnDeserialization(this);
        }

        /// <summary>
        /// grafický objekt
        /// </summary>
        /// <param name="index"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="jmeno"></param>
        /// <param name="druh"></param>
        public cgmapobject(int index, double x, double y, string jmeno, cdruh druh)
            : base(index, jmeno)
        {
            position = new Vector(x, y);
            i = druh;
            OnDeserialization(this);
        }

        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);

            // The context menu is not serialized, so it is rebuilt here after loading and at
            // construction.
            contextmenu = new cmujcontextmenu();
        }

        /// <summary>
        /// vypočítá relativní pozici vůči bodu
        /// </summary>
        /// <param name="dpos"></param>
        /// <returns></returns>
        protected Vector relativeposition(Vector dpos)
        {
            return position - dpos;
        }

        /// <summary>
        /// vypočítá relativní pozici středu objektu vůči bodu
        /// </summary>
        /// <param name="dpos"></param>
        /// <returns></returns>
        public Vector relativepositioncenter(Vector dpos)
        {
            return Positioncenter_get - dpos;
        }

        /// <summary>
        /// kresli(DrawingContext dc)
        /// </summary>
        /// <param name="dc"></param>
        public virtual void kresli(DrawingContext dc)
        {
        }

        /// <summary>
        /// kresli(DrawingContext dc, Vector pos)
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="pos"></param>
        public virtual void kresli(System.Windows.Media.DrawingContext dc, Vector pos)
        {
        }

        /// <summary>
        /// virtual void kresli(DrawingContext dc, double x, double y)
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public virtual void kresli(System.Windows.Media.DrawingContext dc, double x, double y)
        {
        }

        /// <summary>
        /// Informace o aktuálním objektu
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="pos"></param>
        /// <param name="f"></param>
        public virtual void aktualniobjekt(DrawingContext dc, Vector pos, Fhlavni f)
        {
            i.aktualniobjekt(dc, relativeposition(pos));
        }

        /// <summary>
        /// tests whether x is clicked
        /// </summary>
        /// <returns></returns>
        public virtual bool click(Vector mousepos)
        {
            bool success = false;
            // The hit box is the image rectangle widened by 3 pixels on each side; the edges are
            // excluded.
            if ((position.X - 3 < mousepos.X) && (mousepos.X < position.X + i.Obr.Width + 3) && (position.Y - 3 < mousepos.Y) && (mousepos.Y < position.Y + i.Obr.Height + 3))
            {
                success = true;
            }

            return success;
        }

        /// <summary>
        /// tests whether the object is clicked and plays the sound
        /// </summary>
        /// <returns></returns>
        public virtual bool clicksound(Vector mousepos)
        {
            bool success = click(mousepos);
            if (success)
            {
                clickobject.Play();
            }
            return success;
        }

        /// <summary>
        /// when right-click mouse is pressed, contextmenu shows its content
        /// </summary>
        public virtual void click_and_context()
        {
            if (contextmenu != null)
            {
                // Items are cleared and none are added here, so the base menu always closes;
                // overrides must add items for it to open.
                contextmenu.Items.Clear();
                contextmenu.Width = 300;
                contextmenu.Background = caplikace.brushcontextback;
                if (contextmenu.Items.Count == 0)
                    contextmenu.IsOpen = false;
                else
                    contextmenu.IsOpen = true;
            }
        }

        /// <summary>
        /// new item of the menu
        /// </summary>
        protected System.Windows.Controls.MenuItem contextitem(string name, string text, SolidColorBrush brush)
        {
            MenuItem result = cmujcontextmenu.contextitem(name, text, brush);
            // Every item calls the same handler, which must tell items apart by sender.
            result.Click += new RoutedEventHandler(clickcontextitem);
            return result;
        }

        protected virtual void clickcontextitem(Object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// vzdálenost objektu
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public double vzdalenost(cgmapobject o)
        {
            Vector v;
            v = new Vector();
            // Measures between top-left corners, not centres.
            v = position - o.position;
            return v.Length;
        }

        public double vzdalenost(double x, double y)
        {
            Vector v;
            v = new Vector();
            v = position - new Vector(x, y);
            return v.Length;
        }

        /// <summary>
        /// vrací objekt v dosahu, null pokud nic není
        /// </summary>
        /// <param name="kolekce"></param>
        /// <returns></returns>
        public cgmapobject blizkyobjekt(IEnumerable kolekce, int range)
        {
            cgmapobject bo = null;
            // Returns the first object within range in collection order, not the nearest; the
            // object itself is skipped.
            foreach (cgmapobject o in kolekce)
                if (this != o)
                    if (o.vzdalenost(this) <= range)
                    {
                        bo = o;
                        break;
                    }
            return bo;
        }
    }
}
