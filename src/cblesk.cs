/*
 * Flashes a cimage on a Grid from a repeating tick counter, playing a sound when the image first
 * appears.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Media;

namespace server5
    {
    public class cblesk:cimage
        {
        int casovani = 0;
        /// <summary>
        /// Static, so every cblesk instance shares one player loaded from this relative path.
        /// </summary>
        static SoundPlayer blesksound=new SoundPlayer(@"sound\blesk.wav");

        public cblesk(Vector v, string soubor, int lupa):base(v,soubor,lupa)
            {
            
            }

        /// <summary>
        /// Each call advances casovani by one. With start 50 and interval 210, the image shows on
        /// ticks 50 to 64 and 70 to 74, and the sound plays only on tick 50. Once casovani would
        /// pass 260 it wraps to 0, giving a 261-tick cycle.
        /// </summary>
        public void tick(Grid grid,int start,int interval)
            {
            if (casovani==start)
                {
                grid.Children.Add(obr);
                blesksound.Play();
                }
            if (casovani==start+15)
                grid.Children.Remove(obr);
            
            if (casovani ==start+20)
                grid.Children.Add(obr);

            if (casovani==start+25)
                grid.Children.Remove(obr);

            casovani++;
            if (casovani>start+interval)
                casovani = 0;
            }
        }


    }
