// Stand-in for ZipStorer, a small zip library that isn't served: the members the forms call,
// handing the work on to the framework's ZipArchive.
using System.Collections.Generic;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        public enum Compression : ushort { Store = 0, Deflate = 8 }

        public class ZipFileEntry
        {
            public string FilenameInZip;
            internal ZipArchiveEntry Entry;
        }

        readonly ZipArchive archive;

        ZipStorer(ZipArchive archive) { this.archive = archive; }

        /// <summary>
        /// The comment is ignored here. ZipStorer writes it into the archive.
        /// </summary>
        public static ZipStorer Create(string filename, string comment)
        {
            return new ZipStorer(new ZipArchive(new FileStream(filename, FileMode.Create, FileAccess.ReadWrite), ZipArchiveMode.Create));
        }

        /// <summary>
        /// The archive is always opened for reading only, so ReadWrite access gives no way to add
        /// files. ZipStorer allows appending in that case.
        /// </summary>
        public static ZipStorer Open(string filename, FileAccess access)
        {
            return new ZipStorer(new ZipArchive(new FileStream(filename, FileMode.Open, access), ZipArchiveMode.Read));
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> entries = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in archive.Entries)
                entries.Add(new ZipFileEntry { FilenameInZip = entry.FullName, Entry = entry });
            return entries;
        }

        public bool ExtractFile(ZipFileEntry entry, string filename)
        {
            if (entry.FilenameInZip.EndsWith("/"))
                return false;
            string folder = Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            using (Stream source = entry.Entry.Open())
            using (Stream target = File.Create(filename))
                source.CopyTo(target);
            return true;
        }

        public void AddFile(Compression method, string pathname, string filenameInZip, string comment)
        {
            ZipArchiveEntry entry = archive.CreateEntry(filenameInZip.Replace('\\', '/').TrimStart('/'),
                method == Compression.Store ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
            using (Stream source = File.OpenRead(pathname))
            using (Stream target = entry.Open())
                source.CopyTo(target);
        }

        public void Close() { archive.Dispose(); }

        public void Dispose() { Close(); }
    }
}
