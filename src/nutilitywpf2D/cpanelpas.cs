/*
 * Draws bar graphics into a DrawingContext by repeating an icon along a horizontal strip, one icon
 * per unit of a value. The spacing is scaled so that max units span the given length. Overloads
 * add a background rectangle, draw two bars side by side, put a number in front of the bar, scale
 * the icons, or lay out filled and empty icons in rows. The single-bar methods return the x of the
 * last icon drawn, or 0 when none is drawn.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;

namespace nutilitywpf2D
{
    public class cpanelpas
    {
        /// <summary>
        /// Worked example: delka 100, icon width 20, max 45 gives krok = (100 - 10) / 45 = 2, and
        /// hodnota 3 draws icons at p.X, p.X+2 and p.X+4, returning p.X+4. If max exceeds delka,
        /// both values are divided by 10: max 250 becomes 25, and hodnota 23 becomes 2.3, which the
        /// loop draws as 3 icons. When max is 0 or less, the spacing stays at 10.
        /// </summary>
        public static double kreslipas(Point p, double delka, SolidColorBrush brush, DrawingContext dc, BitmapImage obr, double hodnota, double max)
        {
            double x = 0;

            if (max > delka)
            {
                max /= 10;
                hodnota /= 10;
            }

            double krok = 10;
            if (max > 0)
            {
                krok = (delka - obr.Width / 2) / max;
            }
            

            // The background is the full length and 4 px taller than the icon, and icons are drawn
            // 2 px lower, which leaves a 2 px margin above and below.
            dc.DrawRectangle(brush,null,new Rect(p.X,p.Y,delka,obr.Height + 4));
            for (double i = 0; i < hodnota; i++)
            {
                x = p.X + i * krok;
                dc.DrawImage(obr, new Rect(p.X + i * krok, p.Y + 2, obr.Width, obr.Height));
            }
            return x;

        }
        public static void kreslidvapasy(Point p, double delka1, double delka2, SolidColorBrush brush1,SolidColorBrush brush2, DrawingContext dc, BitmapImage obr1, BitmapImage obr2, double hodnota1, double hodnota2, double max)
        {
            kreslipas(p, delka1, brush1, dc, obr1, hodnota1, max);
            // The second bar starts where the first one ends and uses the same max, but it is
            // spaced over its own length.
            kreslipas(new Point(p.X + delka1, p.Y), delka2, brush2, dc, obr2, hodnota2, max);
        }
        /// <summary>
        /// Same scaling and spacing as the overload above, without the background rectangle.
        /// </summary>
        public static double kreslipas(double x, double y, double delka, DrawingContext dc, BitmapImage obr, double hodnota, double max)
        {
            double xc = 0;

            if (max > delka)
            {
                max /= 10;
                hodnota /= 10;
            }

            double krok = 10;
            if (max > 0)
            {
                krok = (delka - obr.Width / 2) / max;
            }

            for (double i = 0; i < hodnota; i++)
            {
                xc = x + i * krok;
                dc.DrawImage(obr, new Rect(x + i * krok, y + 2, obr.Width, obr.Height));
            }
            return xc;

        }
        public static void kreslipasscislem(double x, double y, double delka, DrawingContext dc, BitmapImage obr, double hodnota, double max)
        {
            cutilitywpf2D.kreslitext(dc, x, y+3,hodnota.ToString(), 14, Brushes.White);
            // The bar is shifted right by 11 px per character of the number. For example, 125
            // shifts it by 33 px.
            kreslipas(x + hodnota.ToString().Trim().Length * 11, y, delka, dc, obr, hodnota, max);
        }
        public static double kreslipas(double x, double y, double delka, DrawingContext dc, BitmapImage obr , double hodnota, double max,double procenta)
        {
            double xc = 0;
            
            // This overload does not divide by 10 and does not check max, so the caller must pass
            // a positive max. Icon width and height are scaled by procenta percent (50 draws them
            // at half size), but the spacing still uses the full width.
            double krok = (delka-obr.Width/2)/max ;
            
            for (double i = 0; i < hodnota; i++)
            {
            dc.DrawImage(obr, new Rect(x + i * krok, y+2, obr.Width*procenta/ 100 , obr.Height*procenta/100));
                xc = x + i * krok;
            }
            return xc;
        }

        /// <summary>
        /// Draws max icons in total in rows of maxnaradek: the first hodnota icons use obr and the
        /// rest use obrmax, with signs dropped. For example, max 7, hodnota 3 and maxnaradek 5 give
        /// three obr and two obrmax icons in the first row, then two obrmax in the second. Columns
        /// step by obr.Width and rows by obr.Height. A maxnaradek of 0 throws DivideByZeroException
        /// when max is above zero.
        /// </summary>
        public static void kreslipasobrzasebou(double x, double y, DrawingContext dc,int maxnaradek, BitmapImage obr,BitmapImage obrmax,double hodnota,double max)
        {
            double vyska = obr.Height;
            hodnota=Math.Abs(hodnota);
            max=Math.Abs(max);
            int pos_x=0;

            for (int i = 0; i < max; i++)
            {
                if (hodnota>0)
                {
                    dc.DrawImage(obr, new Rect(x + pos_x * obr.Width, y, obr.Width, vyska));
                    hodnota--;
                }
                else
                    dc.DrawImage(obrmax, new Rect(x + pos_x * obr.Width, y, obr.Width, vyska));

                pos_x++;

                if ((i+1) % maxnaradek == 0)
                {
                    y += vyska;
                    pos_x = 0;
                }
            }
        }

		//stare poddune funkce
	
		public static double kreslipas(double x,double y, double delka, DrawingContext g, BitmapImage obr,double hodnota,double max,Color barva)
		{
             return 0;
		}
		public static double kreslipas(double x, double y, double delka, DrawingContext g, BitmapImage obr, double hodnota, double max, Color barva,double procenta)
		{
            return 0;
		}

        public static  void kreslipaswithmax(double x, double y, double delka, DrawingContext g,BitmapImage obr,double hodnota,double max,double max2,Color barva)
		{
		}


    }
}
