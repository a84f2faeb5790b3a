/*
 * Stores and draws one building's stock, with capacity kapacita and current content zasoba.
 * odpocet sets the content from an offered amount and returns the overflow, and kresli draws the
 * content as stacked box images in a small 2×3 or big 4×6 isometric grid. The three images are
 * static, so all stores share them.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using nutilitywpf2D;

namespace server5
{
    [Serializable]
    public class csklad
    {
        private double startx;
        private double starty;
        private TypSklad typskladu;

        private static BitmapImage obrsklad = new BitmapImage(new Uri("pack://application:,,,/Images/sklad_obsah.png", UriKind.RelativeOrAbsolute));
        private static BitmapImage obrsklad_vrstva = new BitmapImage(new Uri("pack://application:,,,/Images/sklad_vrstva.png", UriKind.RelativeOrAbsolute));
        private static BitmapImage obrsklad_vrstva_big = new BitmapImage(new Uri("pack://application:,,,/Images/sklad_vrstva_big.png", UriKind.RelativeOrAbsolute));
        public int kapacita;
        private int zasoba = 0;

        public csklad(double startx, double starty, int kapacita, TypSklad typskladu)
        {
            this.startx = startx;
            this.starty = starty;
            this.kapacita = kapacita;
            this.typskladu = typskladu;
        }

        /// <summary>
        /// Fills up to capacity and returns the overflow. With a capacity of 12, offering 15 stores
        /// 12 and returns 3, while offering 8 stores 8 and returns 0.
        /// </summary>
        public int odpocet(int lzasoba)
        {
            int vratit = lzasoba;
            if (lzasoba >= kapacita)
            {
                zasoba = kapacita;
                vratit = vratit - kapacita;
            }
            else
            {
                zasoba = lzasoba;
                vratit = vratit - lzasoba;
            }

            return vratit;
        }

        /// <summary>
        /// Moves the stored origin before drawing, so later calls to kresli(dc) also use the new
        /// position.
        /// </summary>
        public void kresli(DrawingContext dc, double x, double y)
        {
            startx = x;
            starty = y;
            kresli(dc);
        }

        public void kresli(DrawingContext dc)
        {
            int radek = 0;
            int sloupec = 0;
            int pocet = 0;
            double lstartx = startx;
            double lstarty = starty;

            if (typskladu == TypSklad.Small) { lstarty = starty + 1; radek = 2; sloupec = 3; }
            if (typskladu == TypSklad.Big) { lstartx = startx + 20; lstarty = starty + 2; radek = 4; sloupec = 6; }

            // At half capacity or more, with a capacity above 6, a layer image stands for half the
            // capacity and only the remainder is drawn as boxes. For example, a small store with a
            // capacity of 12 and a content of 9 draws the layer plus 3 boxes.
            if (kapacita > 6)
                if (zasoba >= (kapacita / 2))
                {
                    if (typskladu == TypSklad.Small) { dc.DrawImage(obrsklad_vrstva, new Rect(startx - 10, starty, obrsklad_vrstva.Width, obrsklad_vrstva.Height)); radek = 2; sloupec = 3; lstartx = startx - 2; lstarty = starty - 4; }
                    if (typskladu == TypSklad.Big) { dc.DrawImage(obrsklad_vrstva_big, new Rect(startx, starty, obrsklad_vrstva_big.Width, obrsklad_vrstva_big.Height)); radek = 4; sloupec = 6; lstartx = startx + 22; lstarty = starty-2; }

                    pocet = pocet + kapacita / 2;
                }

            // Stops once pocet reaches zasoba. Each column step moves a box by (−4,+2) and each
            // row step by (+6,+3), giving the isometric stack.
            for (int i = 0; i < radek; i++) for (int j = 0; j < sloupec; j++)
                    if (pocet < zasoba)
                    {
                        dc.DrawImage(obrsklad, new Rect(lstartx - (j - i) * 4 + i * 2, lstarty + (i + j) * 2 + i, obrsklad.Width, obrsklad.Height));
                        pocet++;
                    }
        }
    }

}
