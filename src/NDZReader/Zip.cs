/*
 * Extracts a zip archive into a folder with SharpZipLib, streaming each entry to disk. Failures
 * are reported through err and a false result instead of exceptions, and files written before a
 * failure stay in place.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
namespace NDZReader
{
    class Zip
    {
        public static bool UnZipFile(string zipFilePath, string unZipDir, out string err)
        {
            err = "";
            if (zipFilePath == string.Empty)
            {
                err = "压缩文件不能为空！";
                return false;
            }
            if (!File.Exists(zipFilePath))
            {
                err = "压缩文件不存在！";
                return false;
            }
            //解压文件夹为空时默认与压缩文件同一级目录下，跟压缩文件同名的文件夹
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            // A trailing separator lets entry names be appended directly and makes the containment
            // check below compare whole folder names.
            if (!unZipDir.EndsWith(Path.DirectorySeparatorChar.ToString())) unZipDir += Path.DirectorySeparatorChar;
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            try
            {
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
                {
                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        string directoryName = Path.GetDirectoryName(theEntry.Name);
                        string fileName = Path.GetFileName(theEntry.Name);
                        // Any entry whose resolved path falls outside the target folder, such as
                        // one using "..", aborts the whole extraction through the catch below.
                        if (!Path.GetFullPath(unZipDir + theEntry.Name).StartsWith(Path.GetFullPath(unZipDir)))
                            throw new IOException("压缩文件中的路径不在解压目录内：" + theEntry.Name);
                        if (directoryName.Length > 0)
                        {
                            Directory.CreateDirectory(unZipDir + directoryName);
                        }
                        // Entries with no file name are pure directory entries, which the step
                        // above has already handled.
                        if (fileName != String.Empty)
                        {
                            using (FileStream streamWriter = File.Create(unZipDir + theEntry.Name))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    // Read returns 0 at the end of the current entry, not the
                                    // whole archive, and that ends this copy loop.
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                        streamWriter.Write(data, 0, size);
                                    else
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This covers I/O errors, bad archives and the path check above alike, and gives
                // the caller only the message.
                err = ex.Message;
                return false;
            }
            return true;
        }
    }
}
