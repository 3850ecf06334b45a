// Stand-in for PdfiumViewer (Windows only, not served): a PDF document whose pages render to
// System.Drawing images. PDFtoImage (PDFium and SkiaSharp) reads and renders the pages.
using System.Drawing;
using PDFtoImage;

namespace PdfiumViewer
{
    /// <summary>
    /// A loaded PDF document.
    /// </summary>
    public class PdfDocument : IDisposable
    {
        private byte[] _pdf;

        private PdfDocument(byte[] pdf)
        {
            _pdf = pdf;
            PageSizes = Conversion.GetPageSizes(pdf).ToList();
        }

        /// <summary>
        /// Reads the PDF file; a file that is missing or not a PDF throws.
        /// </summary>
        public static PdfDocument Load(string path)
        {
            return new PdfDocument(File.ReadAllBytes(path));
        }

        /// <summary>
        /// Size of each page in points (1/72 inch).
        /// </summary>
        public IList<SizeF> PageSizes { get; }

        /// <summary>
        /// Renders a page (counted from 0) to a bitmap with one pixel per point of the page, which
        /// carries dpiX and dpiY as its resolution. The page content is the same for printing.
        /// </summary>
        public Image Render(int page, float dpiX, float dpiY, bool forPrinting)
        {
            SizeF size = PageSizes[page];
            using var png = new MemoryStream();
            Conversion.SavePng(png, _pdf, page, options: new RenderOptions(Width: (int)size.Width, Height: (int)size.Height));
            png.Position = 0;
            using Image rendered = Image.FromStream(png);
            var bitmap = new Bitmap(rendered);
            bitmap.SetResolution(dpiX, dpiY);
            return bitmap;
        }

        public void Dispose()
        {
            _pdf = Array.Empty<byte>();
        }
    }
}
