// Stands in for the A* Pathfinding Project's bundled copy of DotNetZip (Pathfinding.Ionic.Zip), handing on to the DotNetZip package.
using System.IO;
using System.Text;

namespace Pathfinding.Ionic.Zip
{
    public class ZipInputStream
    {
        readonly global::Ionic.Zip.ZipInputStream s;

        // DotNetZip reads entry names as IBM437, a code page .NET has only through this provider.
        static ZipInputStream() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

        public ZipInputStream(Stream stream) { s = new global::Ionic.Zip.ZipInputStream(stream); }

        public bool CanRead { get { return s.CanRead; } }
        public long Length { get { return s.Length; } }

        /// <summary>The next entry, its data then read by Read; null after the last.</summary>
        public ZipEntry GetNextEntry()
        {
            global::Ionic.Zip.ZipEntry e = s.GetNextEntry();
            return e == null ? null : new ZipEntry { FileName = e.FileName };
        }

        public int Read(byte[] buffer, int offset, int count) { return s.Read(buffer, offset, count); }

        public void Close() { s.Close(); }
    }

    public class ZipEntry
    {
        public string FileName { get; internal set; }
    }
}
