/*
 * Wraps a WPF Image loaded from a bitmap file. The image is pinned to the top-left of its
 * container, so the margin's left and top act as its x and y position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Media;

namespace server5
    {
    public class cimage
        {
        public Image obr = new Image();

        public cimage(Vector v,string soubor,int lupa)
            {
            obr.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            obr.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            obr.Margin = new Thickness(v.X,v.Y ,0,0);
            obr.Source =nutilitywpf2D.cutilitywpf2D.nactibitmapimage(soubor);
            // lupa is a percentage of the source size. For example, a bitmap 200 wide with lupa 40
            // gives a Width of 80.
            obr.Width=obr.Source.Width*lupa/100;
            obr.Height = obr.Source.Height * lupa / 100;
            obr.Stretch = Stretch.UniformToFill;
            }
        }
    }
