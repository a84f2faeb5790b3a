/*
 * Static WPF drawing helpers: loading bitmaps from the obr folder, changing image opacity,
 * converting a BitmapSource to a BitmapImage, drawing text in Tahoma, building a three-stop
 * gradient brush and building a closed polygon geometry from a list of points.
 */
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Collections;
using System.Windows.Controls;
using System.IO;
using System.Globalization;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using WMPLib;

namespace nutilitywpf2D
{
    public class cutilitywpf2D
    {
        public static BitmapImage nactibitmapimage(string soubor)
        {
            BitmapImage loadedBitmap;
            // The path is relative to the current working directory. CacheOption OnLoad reads the
            // whole image during EndInit, which is why the stream can be closed before the image
            // is returned.
            FileStream loadFile = new FileStream("obr/" + soubor, FileMode.Open, FileAccess.Read);
            loadedBitmap = new BitmapImage();
            loadedBitmap.BeginInit();
            loadedBitmap.StreamSource = loadFile;
            loadedBitmap.CacheOption = BitmapCacheOption.OnLoad;
            loadedBitmap.EndInit();
            loadFile.Close();
            return loadedBitmap;
        }
        /// <summary>
        /// The image is converted to Bgra32, so the stride is width × 4 bytes. Every pixel whose
        /// alpha is above zero gets the given alpha, and fully transparent pixels stay transparent.
        /// With alpha 128, pixels with alpha 255 and alpha 1 both end up at 128. Color bytes are
        /// not changed.
        /// </summary>
        public static BitmapSource imagealpha(BitmapSource source, byte alpha)
        {
            if (source.Format != PixelFormats.Bgra32)
                source = new FormatConvertedBitmap(source, PixelFormats.Bgra32, null, 0);

            int width = source.PixelWidth;
            int height = source.PixelHeight;
            int stride = source.PixelWidth * (source.Format.BitsPerPixel / 8);

            byte[] pixels = new byte[height * stride];

            source.CopyPixels(pixels, stride, 0);

            WriteableBitmap bitmap = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgra32, null);

            for (int i = 0; i < height * stride; i += 4)
            {
                if (pixels[i + 3] > 0) pixels[i + 3] = alpha;
            }

            bitmap.WritePixels(new Int32Rect(0, 0, source.PixelWidth, source.PixelHeight), pixels, stride, 0);
            return bitmap;
        }
        public static BitmapImage convertbmpsourcetobmpimg(BitmapSource bitmapsource)
        {

            // The image goes through an in-memory BMP encoding. OnLoad is required because the
            // stream is disposed when the using block ends.
            using (MemoryStream outStream = new MemoryStream())
            {
                BitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bitmapsource));
                enc.Save(outStream);
                outStream.Position = 0;

                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = outStream;
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.EndInit();
                return bitmap;
            }
        }
        public static void kreslitext(DrawingContext dc, double x, double y, string ljmeno, int velikost, Brush barva)
        {
            // The font size is in device-independent units, and the text is formatted with the
            // current culture.
            FormattedText text = new FormattedText(
             ljmeno.ToString(),
             CultureInfo.CurrentCulture,
             FlowDirection.LeftToRight,
             new Typeface("Tahoma"),
             velikost,
             barva);
            dc.DrawText(text, new Point(x, y));
        }
        public static void kreslitextbold(DrawingContext dc, double x, double y, string ljmeno, int velikost, Brush barva)
        {
            FormattedText text = new FormattedText(
             ljmeno.ToString(),
             CultureInfo.CurrentCulture,
             FlowDirection.LeftToRight,
             new Typeface("Tahoma"),
             velikost,
             barva);
            text.SetFontWeight(FontWeights.Bold); 
            dc.DrawText(text, new Point(x, y));
        }
       
        public static void kresliobrscislem(DrawingContext dc, BitmapImage obr,double x,double y,string ljmeno)
        {
            dc.DrawImage(obr,new Rect(x,y,obr.Width,obr.Height));
            // The label is drawn in size 12 white, 5 px to the right of the image and 2 px lower.
            kreslitext(dc, x+obr.Width + 5, y+2, ljmeno,12,Brushes.White);
        }

        public static LinearGradientBrush lingradbrushhorthreecolor(System.Windows.Media.Color a,System.Windows.Media.Color b,System.Windows.Media.Color c)
        {
            LinearGradientBrush linGrBrush = new LinearGradientBrush();
            linGrBrush.StartPoint = new Point(0.0, 0.0);
            // Start (0,0) and end (0,1) make the gradient run top to bottom: a at the top, b in
            // the middle, c at the bottom.
            linGrBrush.EndPoint = new Point(0.0, 1.0);
            linGrBrush.GradientStops.Add(new GradientStop(a, 0.0));
            linGrBrush.GradientStops.Add(new GradientStop(b, 0.5));
            linGrBrush.GradientStops.Add(new GradientStop(c, 1.0));

            return linGrBrush;
        }

        /// <summary>
        /// The first point begins a filled, closed figure, and the remaining points are added as
        /// one polyline. Each element of abod is cast to Point, so the list must hold only Point
        /// values.
        /// </summary>
        public static StreamGeometry geometrystream(ArrayList abod)
        {
            StreamGeometry myGeometry;
            myGeometry = new StreamGeometry();
            PointCollection body = new PointCollection();
            bool prvni = true;
            using (StreamGeometryContext ctx = myGeometry.Open())
            {    

                    foreach (Point a in abod)
                    {
                        if (prvni)
                        {
                            ctx.BeginFigure(((Point)(abod[0])), true /* is filled */, true /* is closed */);
                            prvni = false;
                        }
                        else
                        {
                            body.Add(a);
                        }
                    }
                    ctx.PolyLineTo(body, true, true);
            }
            return myGeometry;
        }
    }
}
