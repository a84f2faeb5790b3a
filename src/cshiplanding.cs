/*
 * Animates a cimage in from the right toward a landing point offset (30, 3) from the given vector.
 * Each tick moves it 0.5 left and 0.27 down, grows it toward roughly 60 by 35, and clamps it to
 * landingx and landingy.
 */
using System.Windows;
using System.Windows.Controls;

namespace server5
    {
    public class cshiplanding:cimage
        {
        const double CLANDX = 30;
        const double CLANDY = 3;
        
        public double landingx;
        public double landingy;



        public cshiplanding(Vector v, string soubor,int lupa)
            : base(v, soubor,lupa)
            {
            landingx = v.X + CLANDX;
            landingy = v.Y + CLANDY;
            // The start is 350 to the right of v.X at a fixed top of 350, whatever v.Y is.
            obr.Margin=new Thickness(v.X+350,350,0,0);
            }

        public void tick()
            {
            obr.Margin = new Thickness(obr.Margin.Left - 0.5, obr.Margin.Top + 0.27,0,0);

            // These tests use <=, so the size can end one step past the limit, for example 60.1
            // wide or 35.05 high.
            if (obr.Width<=60)
                obr.Width = obr.Width + 0.1;

            if (obr.Height <= 35)
                obr.Height = obr.Height + 0.05;

            double left = obr.Margin.Left;

            // When x passes landingx, it is held there and top gets an extra 0.3. Any top beyond
            // landingy is then pulled back to landingy, keeping the x already chosen in left.
            if (obr.Margin.Left<landingx)
                { 
                obr.Margin=new Thickness(landingx,obr.Margin.Top+0.3,0,0);
                left = landingx;
                }

            if (obr.Margin.Top>landingy)
                obr.Margin = new Thickness(left, landingy, 0, 0);
 
            
            }
        }
    }
