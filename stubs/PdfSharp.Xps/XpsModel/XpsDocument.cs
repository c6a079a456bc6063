// Stand-in for PdfSharp.Xps's XpsDocument (no registry serves PdfSharp.Xps): an opened XPS file.
using System.IO;

namespace PdfSharp.Xps.XpsModel
{
    public class XpsDocument
    {
        private XpsDocument(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public static XpsDocument Open(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("XPS file not found.", path);
            }
            return new XpsDocument(path);
        }

        public void Close()
        {
        }
    }
}
