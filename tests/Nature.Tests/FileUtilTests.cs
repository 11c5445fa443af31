/*
 * Checks FileUtil inside a temp folder unique to each test instance, which Dispose deletes
 * afterwards. Saving creates missing folders and round-trips bytes, and reading a missing file
 * gives null. Saving with override false keeps the old file but still reports true. The two newest
 * files are found by write time, sizes get the right unit, and the text encoding comes from a byte
 * order mark or the content.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Nature.Common;
using Xunit;

namespace Nature.Tests
{
    public class FileUtilTests : IDisposable
    {
        /// <summary>
        /// The folder is only named here, not created; some tests depend on it not existing yet.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "nature-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SaveFile_creates_the_folder_and_ReadFile_returns_the_bytes()
        {
            byte[] data = new byte[3000];
            // A fixed seed gives the same 3000 bytes on every run.
            new Random(7).NextBytes(data);
            string file = Path.Combine(dir, "a", "b.bin");

            Assert.True(FileUtil.SaveFile(file, data));
            Assert.Equal(data, FileUtil.ReadFile(file));
            Assert.Null(FileUtil.ReadFile(Path.Combine(dir, "missing.bin")));
        }

        [Fact]
        public void SaveFile_without_override_keeps_the_existing_file()
        {
            string file = Path.Combine(dir, "keep.txt");
            FileUtil.SaveFile(file, new byte[] { 1 });

            // With override false the call still returns true, yet the content must stay { 1 }.
            Assert.True(FileUtil.SaveFile(file, new byte[] { 2, 3 }, false));
            Assert.Equal(new byte[] { 1 }, FileUtil.ReadFile(file));
        }

        [Fact]
        public void GetSnapshotFiles_returns_the_two_newest_files()
        {
            string url1, url2;
            // The folder does not exist yet, and the first path must come back empty.
            FileUtil.GetSnapshotFiles(dir, out url1, out url2);
            Assert.Equal("", url1);

            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "1.jpg", "2.jpg", "3.jpg" })
            {
                File.WriteAllText(Path.Combine(dir, name), name);
                // Writes are spaced more than a second apart, so their write times stay distinct
                // on file systems that keep one-second resolution.
                Thread.Sleep(1100);
            }
            FileUtil.GetSnapshotFiles(dir, out url1, out url2);

            // The expected paths join folder and name with "/", not Path.Combine.
            Assert.Equal(dir + "/3.jpg", url1);
            Assert.Equal(dir + "/2.jpg", url2);
        }

        [Fact]
        public void FormateFileSize_picks_the_unit()
        {
            Assert.Equal("512 Byte", FileUtil.FormateFileSize(512));
            // 1536 bytes is 1.5 KB; the expectation is formatted in the current culture, so its
            // decimal separator matches.
            Assert.Equal(string.Format("{0:0.##} KB", 1.5), FileUtil.FormateFileSize(1536));
            Assert.Equal("5 MB", FileUtil.FormateFileSize(5L * 1024 * 1024));
            Assert.Equal("3 GB", FileUtil.FormateFileSize(3L * 1024 * 1024 * 1024));
        }

        [Fact]
        public void GetFileEncoding_reads_the_byte_order_mark()
        {
            Directory.CreateDirectory(dir);
            Assert.Equal(Encoding.UTF8, EncodingOf(new byte[] { 0xEF, 0xBB, 0xBF, 0x41 }));
            Assert.Equal(Encoding.Unicode, EncodingOf(new byte[] { 0xFF, 0xFE, 0x41, 0x00 }));
            Assert.Equal(Encoding.BigEndianUnicode, EncodingOf(new byte[] { 0xFE, 0xFF, 0x00, 0x41 }));
            Assert.ThrowsAny<Exception>(() => FileUtil.GetFileEncoding(Path.Combine(dir, "missing.txt")));
        }

        [Fact]
        public void GetFileEncoding_checks_a_file_without_a_mark_from_its_first_byte()
        {
            Directory.CreateDirectory(dir);
            Assert.Equal(Encoding.UTF8, EncodingOf(Encoding.UTF8.GetBytes("abcd中文")));
            Assert.Equal(Encoding.Default, EncodingOf(new byte[0]));
            // An empty file and a lone 0xF0 byte, which starts a four-byte UTF-8 sequence that is
            // not there, must both give Encoding.Default.
            Assert.Equal(Encoding.Default, EncodingOf(new byte[] { 0xF0 }));
        }

        private Encoding EncodingOf(byte[] bytes)
        {
            // Each call gets its own file name, so several checks in one test do not overwrite
            // each other.
            string file = Path.Combine(dir, Guid.NewGuid() + ".txt");
            File.WriteAllBytes(file, bytes);
            return FileUtil.GetFileEncoding(file);
        }
    }
}
