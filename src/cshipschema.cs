/*
 * Draws a schematic side view of a ship at an offset. It draws a filled hull outline with the nose
 * at the left, engine lines for each speed point, armour lines along the hull edges for each
 * armour module, and a mount with a firing line for each weapon module. kresli first refreshes the
 * static hull points, speed, scaled attack range and module list through nactipoprepocitani.
 * kresliweapon reads that static attack range, so it only gives the right length after this
 * refresh.
 */
using System.Windows.Media;
using System.Windows;

using System.Windows.Media.Effects;

using nutilitywpf2D;
using SD=System.Drawing;
using SDI = System.Drawing.Imaging;
#pragma warning disable 1591
namespace server5 {
    public class cshipschema : cbase {
        static Pen penblue1 =
        new Pen(new SolidColorBrush(Color.FromArgb(255, 0, 140, 250)), 1);
        static Pen pengreen1 =
        new Pen(new SolidColorBrush(Color.FromArgb(255, 70, 140, 70)), 1);

        static Pen pengreen2 =
        new Pen(new SolidColorBrush(Color.FromArgb(255, 70, 140, 70)), 3);

        static Pen pensed2 =
        new Pen(new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)), 2);
        static Pen penblack2 =
        new Pen(new SolidColorBrush(Color.FromArgb(255, 78, 78, 78)), 2);

        static mujarraylist apoint;
        static mujarraylist amodul;

        static Point[] armourup = { new Point(11, 85), new Point(340, 5) };

        static Point[] armourdown = { new Point(11, 95), new Point(340, 175) };

        static Point[] aengineup = { new Point(412, 45), new Point(412, 70) };
        static Point[] aenginedown = { new Point(412, 140), new Point(412, 115) };

        static Point[] aweap = { new Point(115, 75), new Point(70, 90), new Point(115, 105) };
        private enum PolohaZbrane { Up, Down, Vpred };

        static int speed, attack_range;

        static cshipschema() {
            apoint = new mujarraylist();
            amodul = new mujarraylist();
        }
        private static void nactipoprepocitani( int  speed,int attack_range,mujarraylist  amodul) {

           
               
                    // Eight points with the first repeated at the end, so the outline closes at
                    // the nose.
                    apoint.Clear();
                       apoint.Add(new Point(1, 90));
                     apoint.Add(new Point(370, 0));
                    apoint.Add(new Point(380, 20));
                          apoint.Add(new Point(410, 20));
                    apoint.Add(new Point(410, 160));
                   apoint.Add(new Point(380, 160));
                    apoint.Add(new Point(370, 180));
                    apoint.Add(new Point(1, 90));


       

            

                // Integer result. An input of 100 gives 0, and inputs between 1 and 99 can give a
                // negative value that shortens the firing lines; 0 or less gives 0.
                if (attack_range > 0) cshipschema.attack_range = (attack_range - 100) / caplikace.rangebonus;
            else cshipschema.attack_range = 0;
         cshipschema.speed = speed;
               
           
         cshipschema.amodul = amodul;

            
            
        
        }
        /// <summary>
        /// Centres a 10 by 10 square on (x, y) and draws the firing line from that centre: down to
        /// y + 15 + attack_range, up to y - 15 - attack_range, or forward (to the left) to x - 17 -
        /// attack_range.
        /// </summary>
        private static void kresliweapon(DrawingContext dc, double x, double y, PolohaZbrane p) {
            x -= 5;
            y -= 5;
            dc.DrawRectangle(null, pensed2, new Rect(x, y, 10, 10));
            if (p == PolohaZbrane.Down)
                dc.DrawLine(penblack2, new Point(x + 5, y+5), new Point(x + 5,y + 20 + attack_range));
            if (p == PolohaZbrane.Up)
                dc.DrawLine(penblack2, new Point(x +5, y + 5), new Point(x + 5, y - 10 - attack_range));
            if (p == PolohaZbrane.Vpred)
                dc.DrawLine(penblack2, new Point(x + 5,y + 5), new Point(x -2- 10 - attack_range, y +5));
        }
        public static void kresli(DrawingContext dc, double x, double y,int speed,int attack_range, mujarraylist amodul) {
            
            nactipoprepocitani(speed, attack_range, amodul);

       
            // Only the hull uses the translation; the later lines add x and y to each point by
            // hand.
            dc.PushTransform(new TranslateTransform(x, y));
            dc.DrawGeometry(Brushes.LightGreen , pengreen2, nutilitywpf2D.cutilitywpf2D.geometrystream(apoint));
            dc.Pop();
            int delkaarmour = 0;
            int numeweapon = 0;
            int armourcount = 0;
            int armourcount2 = 0;
            cmodul m;
            
            // Counted first because an odd weapon count sends the first weapon to the nose.
            foreach (object  v in amodul) {
                m = (cmodul)v;
                if (m.jmeno == caplikace.CMODULWEAPON)
                    numeweapon++;

            }
            // Draws one blue line per engine for each speed point, 2 pixels apart, capped at 20.
            // Speed 5 draws them at offsets 0 to 8.
            for (int i = 0; i < speed; i++) {
                if (i < 20) {
                    int ipom = i * 2;
                    dc.DrawLine(penblue1, new Point(aengineup[0].X + x + ipom, aengineup[0].Y + y), new Point(aengineup[1].X + x + ipom, aengineup[1].Y + y));
                    dc.DrawLine(penblue1, new Point(aenginedown[0].X + x + ipom, aenginedown[0].Y + y), new Point(aenginedown[1].X + x + ipom, aenginedown[1].Y + y));
                }
            }

            foreach (object v in amodul) {
                m = (cmodul)v;
                if (m.jmeno == caplikace.CMODULARMOUR) {

                    dc.DrawLine(pengreen1, new Point(armourup[0].X + x, armourup[0].Y + y - delkaarmour), new Point(armourup[1].X + x, armourup[1].Y + y - delkaarmour));
                    dc.DrawLine(pengreen1, new Point(armourdown[0].X + x, armourdown[0].Y + y + delkaarmour), new Point(armourdown[1].X + x, armourdown[1].Y + y + delkaarmour));
                    if (delkaarmour < 14) delkaarmour++;
                }

                if (m.jmeno == caplikace.CMODULWEAPON) {
                    // With 2 weapons, the first goes up at x 115, the second down at 115, and
                    // armourcount becomes 1. With 3, the first goes to the nose and sets
                    // armourcount to 1, then the second goes down and the third up, both at 135.
                    // armourcount2 counts every weapon, so the parity test flips when the count is
                    // odd.
                    if (numeweapon % 2 > 0 && armourcount == 0) {
                        kresliweapon(dc, aweap[1].X + x, aweap[1].Y + y, PolohaZbrane.Vpred);
                        armourcount++;
                    }
                    else {
                        if (armourcount2 % 2 == 0)
                            kresliweapon(dc, aweap[0].X + x + armourcount * 20, aweap[0].Y + y, PolohaZbrane.Up);
                        else
                            kresliweapon(dc, aweap[2].X + x + armourcount * 20, aweap[2].Y + y, PolohaZbrane.Down);
                        if (numeweapon % 2 > 0)
                        {
                            if (armourcount2 % 2 == 0)
                                armourcount++;
                        }
                        else{
                            if (armourcount2 % 2 != 0)
                                armourcount++;
                        }
                    }
                    armourcount2++;
                    
                    
                }
            }

        }
    }
}
