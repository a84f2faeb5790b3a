// Stand-in for Windows Media Player's COM interop (WMPLib), which can't be had here.
// It holds only the members that nutilitywpf2D.cprehravac calls, and plays through WPF's MediaPlayer.
using System;
using System.Windows.Media;

namespace WMPLib
{
    public enum WMPPlayState { wmppsStopped = 1 }

    public delegate void WindowsMediaPlayerPlayStateChange(int NewState);

    public class WindowsMediaPlayerControls
    {
        private readonly MediaPlayer player;

        public WindowsMediaPlayerControls(MediaPlayer player)
        {
            this.player = player;
        }

        public void play()
        {
            player.Play();
        }

        public void pause()
        {
            player.Pause();
        }
    }

    public class WindowsMediaPlayer
    {
        private readonly MediaPlayer player = new MediaPlayer();
        private string url = "";

        public WindowsMediaPlayer()
        {
            controls = new WindowsMediaPlayerControls(player);
            // At the end of a track the player stops and goes back to the start, as a stopped player does.
            player.MediaEnded += (sender, e) =>
            {
                player.Stop();
                if (PlayStateChange != null)
                    PlayStateChange((int)WMPPlayState.wmppsStopped);
            };
        }

        public event WindowsMediaPlayerPlayStateChange PlayStateChange;

        public WindowsMediaPlayerControls controls { get; private set; }

        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                player.Open(new Uri(System.IO.Path.GetFullPath(value)));
            }
        }
    }
}
