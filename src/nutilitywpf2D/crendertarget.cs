/*
 * Holds a DrawingVisual that callers draw into, and rasterizes it at 96 DPI in Pbgra32 to a new
 * bitmap of the stored pixel size on each call. The bitmap is either returned or assigned to an
 * Image's Source. Convert.ToInt32 rounds half to even, so 10.5 becomes 10 pixels.
 */
using System;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Media.Effects;

namespace nutilitywpf2D
{
	public class crendertarget
	{
        public int width, height;
		public DrawingVisual dvisual = new DrawingVisual();

        public crendertarget(double width, double height)
        {
            this.width = Convert.ToInt32(width);
            this.height = Convert.ToInt32(height);
        }
        public RenderTargetBitmap render()
        {
            RenderTargetBitmap bm = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bm.Render(dvisual);
            return bm;
        }
        public void render(Image img)
        {
            RenderTargetBitmap bm = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bm.Render(dvisual);
            img.Source = bm;
        }
	}
}
