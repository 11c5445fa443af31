/*
 * File helpers that save and read whole byte arrays, find the two newest files in a folder, format
 * byte counts and guess the encoding of a text file. Encoding detection runs as a chain.
 * GetFileEncoding checks a two-byte byte order mark, then passes the same open stream to
 * GetEncodingWithBomUtf8. That method rewinds the stream, checks a three-byte mark, and finally
 * scans all bytes with IsUtf8Bytes, falling back to Encoding.Default. SaveFile prints its errors
 * and returns false, while the other methods catch nothing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Nature.Common
{
    internal class FileInfoComparer : IComparer<FileInfo>
    {
        public int Compare(FileInfo x, FileInfo y)
        {
            // Sorts newest first, because comparing y to x reverses CreationTime order.
            return y.CreationTime.CompareTo(x.CreationTime);
        }
    }

    public class FileUtil
    {
        public static bool SaveFile(string fullName, byte[] data)
        {
            // Overwrites an existing file by default.
            return FileUtil.SaveFile(fullName, data, true);
        }
        public static bool SaveFile(string fullName, byte[] data, bool boverride)
        {
            try
            {
                string dirpath = Path.GetDirectoryName(fullName);
                if (!Directory.Exists(dirpath))
                {
                    // Builds the folder path one segment at a time, split on backslashes, and
                    // creates each missing level; for "D:\a\b" it checks "D:\", then "D:\a\", then
                    // "D:\a\b\".
                    String[] paths = dirpath.Split('\\');
                    string tmp = string.Empty;
                    foreach (var item in paths)
                    {
                        tmp = Path.Combine(tmp, item + Path.DirectorySeparatorChar);
                        if (!Directory.Exists(tmp))
                        {
                            Directory.CreateDirectory(tmp);
                        }
                    }
                }
                // With boverride false, an existing file is left unchanged and the method still
                // returns true.
                if (boverride || !File.Exists(fullName))
                {
                    // FileMode.Create truncates an existing file before writing.
                    FileStream fsw = File.Open(fullName, FileMode.Create);
                    fsw.Write(data, 0, data.Length);
                    fsw.Close();
                }
                return true;
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
                return false;
            }
        }


        public static byte[] ReadFile(String fullName)
        {
            // Stays null, and is returned as null, when the file does not exist.
            byte[] datas = null;
            if (File.Exists(fullName))
            {
                using (FileStream fsr = File.OpenRead(fullName))
                {
                    datas = new byte[fsr.Length];
                    byte[] tmp = new byte[1024];
                    int j = 0;
                    // Chunk j is copied to offset j*1024, and any bytes past the file length are
                    // dropped; for a 2500-byte file, chunks 0 and 1 fill 2048 bytes and chunk 2
                    // adds only its first 452.
                    while (fsr.Read(tmp, 0, tmp.Length) > 0)
                    {
                        for (int i = 0; i < 1024; i++)
                        {
                            if ((j * 1024 + i) < datas.Length)
                                datas[j * 1024 + i] = tmp[i];
                        }
                        j++;
                    }
                    fsr.Close();
                    fsr.Dispose();
                }

            }

            return datas;
        }

        /// <summary>
        /// Returns the paths of the two newest files by creation time, or two empty strings when
        /// the folder is missing or holds fewer than two files.
        /// </summary>
        [Obsolete]
        public static void GetSnapshotFiles(string path, out string imgurl1, out string imgurl2)
        {
            if (!Directory.Exists(path))
            {
                Logger.Log(Logger.LEVEL._ERROR, "FileUtil.GetSnapshotFiles", "路径下还没找到" + path + "还没有快照照片");
                imgurl1 = "";
                imgurl2 = "";
                return;
            }
            DirectoryInfo folder = new DirectoryInfo(path);
            List<FileInfo> lstInfo = new List<FileInfo>(folder.GetFiles());
            if (lstInfo.Count > 1)
            {
                lstInfo.Sort(new FileInfoComparer());
                FileInfo fInfo = lstInfo[0];
                FileInfo tInfo = lstInfo[1];
                // Joins with "/" whatever the platform separator is.
                imgurl1 = path + "/" + fInfo.Name;
                imgurl2 = path + "/" + tInfo.Name;
            }
            else
            {
                imgurl1 = "";
                imgurl2 = "";
            }

        }

        /// <summary>
        /// Picks the largest unit the size reaches and shows at most two decimals, with trailing
        /// zeros dropped: 500 gives "500 Byte", 1536 gives "1.5 KB" and 1048576 gives "1 MB".
        /// </summary>
        public static string FormateFileSize(long size)
        {
            String res = "";
            if (size < 1024)
            {
                res = size.ToString() + " Byte";
            }
            if (size >= 1024 && size < 1024 * 1024)
            {
                res = string.Format("{0:0.##} KB", Convert.ToDouble(size) / 1024);
            }
            else if (size >= 1024 * 1024 && size < (long)1024 * 1024 * 1024)
            {
                res = string.Format("{0:0.##} MB", Convert.ToDouble(size) / (1024 * 1024));
            }
            else if (size >= (long)1024 * 1024 * 1024)
            {
                res = string.Format("{0:0.##} GB", Convert.ToDouble(size) / ((long)1024 * 1024 * 1024));
            }
            return res;
        }


        /// <summary>
        /// 取文件编码
        /// </summary>
        public static Encoding GetFileEncoding(string filename)
        {
            // A missing file throws here, where ReadFile returns null instead.
            if (!(File.Exists(filename)))
            {
                throw new Exception("文件＂" + filename + "＂不存在!");
            }

            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {

                using (BinaryReader br = new BinaryReader(fs))
                {
                    byte[] twoBytes = br.ReadBytes(2);
                    // Files shorter than two bytes fall back to Encoding.Default.
                    if (twoBytes.Length < 2)
                    {
                        return Encoding.Default;
                    }

                    // Only a first byte of 0xEF or higher can start one of the marks checked below
                    // (EF BB, FE FF, FF FE); any other first byte goes straight to the fuller
                    // check.
                    if ((twoBytes[0] >= 0xEF))
                    {

                        if ((twoBytes[0] == 0xEF) && (twoBytes[1] == 0xBB))
                        {

                            return Encoding.UTF8;

                        }
                        else if ((twoBytes[0] == 0xFE) && (twoBytes[1] == 0xFF))
                        {

                            return Encoding.BigEndianUnicode;

                        }

                        else if ((twoBytes[0] == 0xFF) && (twoBytes[1] == 0xFE))
                        {

                            return Encoding.Unicode;

                        }
                        else
                        {
                            // The stream has already moved two bytes forward; the helper sets
                            // Position back to 0 itself.
                            return FileUtil.GetEncodingWithBomUtf8(fs, Encoding.Default);
                        }
                    }
                    else
                    {
                        return FileUtil.GetEncodingWithBomUtf8(fs, Encoding.Default);
                    }


                }

            }
        }

        /// <summary>  
        /// 判断文本编码，尤其是对带有BOM的UTF8格式和不带BOM的UTF8格式的准确判断。  
        /// </summary>  
        private static Encoding GetEncodingWithBomUtf8(Stream fs, Encoding defaultEncoding)
        {
            Encoding targetEncoding = defaultEncoding;

            // Disposing this reader also closes fs, so the stream cannot be used after this method
            // returns.
            using (BinaryReader reader = new BinaryReader(fs))
            {
                int i;
                // Takes the file length as an int so that the whole file can be read in one
                // ReadBytes call.
                int.TryParse(fs.Length.ToString(), out i);
                fs.Position = 0;
                byte[] ss = reader.ReadBytes(4);
                if (ss[0] == 0xfe && ss[1] == 0xff && ss[2] == 0x00)
                {
                    targetEncoding = Encoding.BigEndianUnicode;
                }
                else if (ss[0] == 0xff && ss[1] == 0xfe && ss[2] == 0x41)
                {
                    targetEncoding = Encoding.Unicode;
                }
                else if (ss[0] == 0xef && ss[1] == 0xbb && ss[2] == 0xbf)
                {
                    targetEncoding = Encoding.UTF8;
                }
                else
                {
                    // With no three-byte mark, the whole file is read and counts as UTF-8 only if
                    // every byte sequence in it is valid; otherwise defaultEncoding is kept.
                    fs.Position = 0;
                    ss = reader.ReadBytes(i);
                    if (FileUtil.IsUtf8Bytes(ss))
                    {
                        targetEncoding = Encoding.UTF8;
                    }
                }
                return targetEncoding;
            }
        }


        /// <summary>  
        /// 判断是否是不带 BOM 的 UTF8 格式  
        /// </summary>  
        private static bool IsUtf8Bytes(byte[] data)
        {
            // Works as a small state machine: between characters the counter is 1, and inside a
            // multi-byte character it counts the bytes still due, including the lead byte. Empty
            // input and pure ASCII both return true.
            int charByteCounter = 1;　 //计算当前正分析的字符应还有的字节数  
            for (int i = 0; i < data.Length; i++)
            {
                byte curByte = data[i];
                if (charByteCounter == 1)
                {
                    // Counts the leading 1 bits of a lead byte; for 0xE4 (1110 0100) the shifts
                    // find two more set bits, so the counter becomes 3 and two continuation bytes
                    // must follow.
                    if (curByte >= 0x80)
                    {
                        //判断当前  
                        while (((curByte <<= 1) & 0x80) != 0)
                        {
                            charByteCounter++;
                        }
                        //标记位首位若为非0 则至少以2个1开始 如:110XXXXX...........1111110X　  
                        if (charByteCounter == 1 || charByteCounter > 6)
                        {
                            // A byte of the form 10xxxxxx in lead position leaves the counter at 1
                            // and is rejected, as is a lead byte calling for more than six bytes.
                            return false;
                        }
                    }
                }
                else
                {
                    //若是UTF-8 此时第一位必须为1  
                    if ((curByte & 0xC0) != 0x80)
                    {
                        return false;
                    }
                    // Each valid continuation byte pays off one byte still due, and the counter is
                    // back at 1 once the character is complete.
                    charByteCounter--;
                }
            }
            // Input that ends in the middle of a multi-byte character is rejected.
            if (charByteCounter > 1)
            {
                return false;
            }

            return true;
        }

    }
}
