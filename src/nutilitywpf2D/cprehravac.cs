/*
 * Plays background music through the Windows Media Player COM control and keeps it looping by
 * restarting playback whenever the player reports Stopped. An empty or blank file name falls back
 * to hudba.wav inside the adr folder. Any other name goes to the player as given. newsong pauses
 * the player, swaps the URL and plays again.
 */
using System;
using WMPLib;

namespace nutilitywpf2D
{
    public class cprehravac
    {
        WindowsMediaPlayer wmp;

        string puvodni_hudba;
        string adr;

        public cprehravac(string adr, string soubor)
        {
            this.adr = adr;
            puvodni_hudba = "hudba.wav";
            wmp = new WindowsMediaPlayer();
            wmp.PlayStateChange += wmp_PlayStateChange;
            cestakomplet(soubor);
            wmp.controls.play();
        }

       public string URL
        {
            get { return wmp.URL; }
        }
        public string Jmenopisne
        {
            // Returns the text after the last backslash. If the URL has no backslash, LastIndexOf
            // gives -1 and the whole URL is returned.
            get { return wmp.URL.Substring(wmp.URL.LastIndexOf("\\")+1); }
        }

        private void cestakomplet(string soubor)
        {
            // A name made only of whitespace counts as empty. adr is joined to the name directly,
            // so it must end with a path separator. If the fallback file is missing, only a
            // message is shown and the player's URL is left unchanged.
            if (soubor.Trim().Length==0)
            {
                soubor=puvodni_hudba;
                if (System.IO.File.Exists(adr + soubor))
                    wmp.URL = (adr + soubor);
                else
                    System.Windows.MessageBox.Show(adr + soubor + "  nenalezen!");
            }
            else
            {
                wmp.URL = soubor;
            }
        }

        public void newsong(string soubor)
        {
            wmp.controls.pause();
            cestakomplet(soubor);
            wmp.controls.play();
        }

        private void wmp_PlayStateChange(int NewState)
        {
            // Restarting on the Stopped state is what makes the track loop.
            if (NewState == (int)WMPLib.WMPPlayState.wmppsStopped)
            {               
                wmp.controls.play();
            }
        }
    }
}
