// Stand-in for PdfiumViewer (Windows only, not served): a PDF document whose pages render to images.
using System.Drawing;

namespace PdfiumViewer
{
    /// <summary>
    /// A loaded PDF document.
    /// </summary>
    public class PdfDocument : IDisposable
    {
        public static PdfDocument Load(string path)
        {
            throw new NotImplementedException();
        }

        public IList<SizeF> PageSizes { get; } = new List<SizeF>();

        public Image Render(int page, float dpiX, float dpiY, bool forPrinting)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
        }
    }
}
