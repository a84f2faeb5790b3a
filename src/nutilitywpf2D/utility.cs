/*
 * Static helpers for game geometry and small system tasks: testing whether a point is in a
 * rectangle or an ellipse, stepping a position toward a target, computing a line's slope and
 * intercept or a distance, creating a directory, finding a control by name, playing a wav file and
 * opening a web address.
 */
using System;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Media;
using System.Windows.Controls;

namespace nutilitywpf2D
{
	public class utility
	{
        static public bool inobdelnikoblast(double objektx, double objekty, double ax, double ay, double bx, double by)
        {
            double pom;
            // The corners are swapped into order, so any two opposite corners work. The
            // comparisons are strict, so a point on an edge counts as outside.
            if (bx < ax)
            {
                pom = bx;
                bx = ax;
                ax = pom;
            }
            if (by < ay)
            {
                pom = by;
                by = ay;
                ay = pom;
            }

            if ((ax < objektx) && (objektx < bx) && (ay < objekty) && (objekty < by))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Each axis moves delta toward the target and is clamped so it cannot overshoot. For
        /// example, x 0 toward cx 7 with delta 5 gives 5, then 7. Because of the clamp, at most one
        /// of the two checks per axis takes effect.
        /// </summary>
        public static void pohyb(ref long x, ref long y, long cx, long cy,int delta)
        {
            if (x < cx)
            {
                x = x + delta;
                if (x > cx)
                    x = cx;
            }

            if (y < cy)
            {
                y = y + delta;
                if (y > cy)
                    y = cy;
            }

            if (x > cx)
            {
                x = x - delta;
                if (x < cx)
                    x = cx;
            }
            if (y > cy)
            {
                y = y - delta;
                if (y < cy)
                    y = cy;
            }
        }
        /// <summary>
        /// Vector is a struct, so it is passed by ref for the change to reach the caller.
        /// </summary>
        public static void pohyb(ref Vector position, Vector cil,int delta)
        {
            if (position.X < cil.X)
            {
                position.X = position.X + delta;
                if (position.X > cil.X)
                    position.X = cil.X;
            }

            if (position.Y < cil.Y)
            {
                position.Y = position.Y + delta;
                if (position.Y > cil.Y)
                    position.Y = cil.Y;
            }

            if (position.X > cil.X)
            {
                position.X = position.X - delta;
                if (position.X < cil.X)
                    position.X = cil.X;
            }
            if (position.Y > cil.Y)
            {
                position.Y = position.Y - delta;
                if (position.Y < cil.Y)
                    position.Y = cil.Y;
            }
        }
        /// <summary>
        /// Returns the slope (by-ay)/(bx-ax) and sets b to the y-intercept. For example, (0,1) and
        /// (2,5) give slope 2 and b = 1. When ax equals bx the double division does not throw; the
        /// results are infinity or NaN.
        /// </summary>
        public static double primka(double ax, double ay, double bx, double by, out double b)
        {
            double a = bx - ax;
            double c = by - ay;
            double d = c / a;
            b = ay - ax * c / a;
            return d;
        }
        //delka primky z bodu A do bodu B (v pixelech)
		public static double delka(Point a,Point b)
		{
			return delka(a.X,a.Y,b.X,b.Y);
		}
        public static double delka(double ax, double ay, double bx, double by)
        {
            return Math.Sqrt(Math.Pow(bx - ax, 2) + Math.Pow(by - ay, 2));
        }
        /// <summary>
        /// The ellipse is centred on pointA, with x radius rangeA and y radius rangeA*koef, and
        /// points on the boundary count as inside. For example, rangeA 10 and koef 0.5 put an
        /// offset of (0,5) at exactly 1, which returns true.
        /// </summary>
        public static bool inelipsa(Point pointA, double rangeA, Point pointB,double koef)
        {
            double Xradius = rangeA;
            double Yradius = rangeA*koef;

            if ((Math.Pow(pointB.X - pointA.X, 2) / (Xradius * Xradius) + Math.Pow(pointB.Y- pointA.Y, 2) / (Yradius * Yradius)) <= 1)
                return true;
            else
                return false;
        }
        public static void createdirifnoexist(string jmeno)
        {
            if (!Directory.Exists(jmeno)) Directory.CreateDirectory(jmeno);
        }
        /// <summary>
        /// Returns the first child whose Name equals the trimmed jmeno, or null if none matches.
        /// Every child is cast to Control, so a non-Control child throws InvalidCastException.
        /// </summary>
        static public Control najdiobjekt(UIElementCollection kolekce, string jmeno)
        {
            Control o=null;
            foreach (Object a in kolekce)
            {
                if (((Control)a).Name == jmeno.Trim())
                {
                    o=(Control)a;
                    break ;
                }
            }
            return o;
        }
        static public void zvukprehraj(string soubor)
        {
            // ".wav" is appended to the name. SoundPlayer.Play plays asynchronously, so the call
            // returns immediately.
            SoundPlayer zvuk = new SoundPlayer(soubor + ".wav");
            zvuk.Play();
        }
        static public void wwwopen(string adresa)
        {
            adresa = adresa.Replace("www.starmap-game.example", "www.starmap-game.example/cz");
            Process.Start("http://" + adresa);
        }
    }
}
