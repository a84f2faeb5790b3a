/*
 * Scrolls a cimage left by 0.1 per tick. Once it has moved entirely past the left edge, it wraps
 * back to x = delka.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace server5
    {
    public class crotaceimg:cimage
        {
        double delka;
        public crotaceimg(Vector v, string soubor,int lupa,double delka):base(v,soubor,lupa)
            {
            this.delka = delka;
            }

        public void tick()
            {
          
            obr.Margin = new Thickness(obr.Margin.Left - 0.1, obr.Margin.Top, 0, 0);
            // For example, with Width 100 and delka 800, once Left drops below -100 the image
            // jumps to Left 800.
            if (obr.Margin.Left<-obr.Width)
                obr.Margin=new Thickness(delka,obr.Margin.Top,0,0);
           
            }
        }
    }
