/*
 * Extracts ZIP archives to a folder, either from a byte array with an optional password or from a
 * file on disk. Both readers walk the entries in order and skip any entry whose full path resolves
 * outside the target folder. They create parent folders as needed and copy each file through a
 * fixed buffer. UnpakeZip reports failure by logging and returning false, while UnpackFiles lets
 * exceptions reach the caller; IsWithin is the shared containment test.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

public class ZipTool
{
    /**
    解压
    unZipPath: 解压后存放的路径
    ZipByte：zip文件数据
    password：解压密码
    */
    public static bool UnpakeZip(string unZipPath, byte[] ZipByte, string password = null)
    {
        bool ret = true;

        FileStream fs = null;
        ZipInputStream zipInputStream = null;
        ZipEntry zipEntry = null;

        if (!Directory.Exists(unZipPath))
        {
            Directory.CreateDirectory(unZipPath);
        }

        // The trailing separator keeps the prefix test from accepting a sibling folder: root
        // /a/out/ does not prefix /a/outX/f, while /a/out would.
        string rootPath = unZipPath;
        if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !rootPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            rootPath += Path.DirectorySeparatorChar;
        }

        try
        {
            zipInputStream = new ZipInputStream(new MemoryStream(ZipByte));

            // A null or empty password means the archive is read without one.
            if (!string.IsNullOrEmpty(password))
            {
                zipInputStream.Password = password;
            }

            while ((zipEntry = zipInputStream.GetNextEntry()) != null)
            {
                if (!string.IsNullOrEmpty(zipEntry.Name))
                {
                    //获取的文件的绝对路径 
                    string fileName = Path.Combine(unZipPath,zipEntry.Name);

                    // Entries such as ../x resolve above the target, so they are logged and
                    // skipped.
                    if (!IsWithin(rootPath, fileName))
                    {
                        Debug.LogError("Unpack ZIP skip entry outside target folder:" + zipEntry.Name);
                        continue;
                    }

                    //在Android中，Path.Combine获取的在该设备上是"//"隔开，需要特别的 替换掉，不然无法获取对应路径 
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        fileName = fileName.Replace('\\', '/');
                    }
                    //如果发现最后一位为"/"，则说明这是文件夹，创建后跳入下次循环
                    if (fileName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(fileName);
                        continue;
                    }
                    // Creates missing parent folders, since an entry can name a file before, or
                    // without, its folder entry.
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    fs = File.Create(fileName);
                    // Each read holds up to 40960 bytes; Read returns 0 at the end of the current
                    // entry, which ends the copy.
                    int size = 2048 * 20;
                    byte[] data = new byte[size];

                    while (true)
                    {
                        size = zipInputStream.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            fs.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Closed per entry, so finally only has to close a file that was open when an
                    // exception hit.
                    fs.Close();
                }
            }

        }
        catch (System.Exception e)
        {
            // Any failure stops extraction and returns false; files already written stay on disk.
            Debug.LogError("Unpack ZIP error:" + e);
            ret = false;
        }
        finally
        {
            if (fs != null)
            {
                fs.Close();
                fs.Dispose();
            }
            if (zipInputStream != null)
            {
                zipInputStream.Close();
                zipInputStream.Dispose();
            }
            if (zipEntry != null)
            {
                zipEntry = null;
            }

            System.GC.Collect();
            System.GC.Collect(1);

        }
        return ret;
    }



    /**
    解压
    file：zip文件绝对路径
    dir: 解压后存放的路径
    */
    public static void UnpackFiles(string file, string dir)
    {
        ZipInputStream zipInputStream = null;
        FileStream fileWriter = null;
        try
        {
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            zipInputStream = new ZipInputStream(File.OpenRead(file));
            ZipEntry zipEntry;
            while ((zipEntry = zipInputStream.GetNextEntry()) != null)
            {
                // Names are appended to dir by concatenation, so dir must end with a separator for
                // entries to land inside it.
                if (!IsWithin(dir, dir + zipEntry.Name))
                {
                    Debug.LogError("Unpack ZIP skip entry outside target folder:" + zipEntry.Name);
                    continue;
                }
                string dirName = Path.GetDirectoryName(zipEntry.Name);
                string fileName = Path.GetFileName(zipEntry.Name);
                // A name ending in / has an empty file name, so directory-only entries just create
                // the folder.
                if (dirName != string.Empty)
                    Directory.CreateDirectory(dir + dirName);

                if (fileName != string.Empty)
                {
                    fileWriter = File.Create(dir + zipEntry.Name);
                    int size = 2048;
                    byte[] data = new byte[size];
                    while (true)
                    {
                        size = zipInputStream.Read(data, 0, data.Length);
                        if (size > 0)
                            fileWriter.Write(data, 0, size);
                        else
                            break;
                    }
                    fileWriter.Close();
                }
            }
            zipInputStream.Close();
        }
        catch (System.Exception)
        {
            // Rethrows with the original stack, and finally still closes both streams.
            throw;
        }
        finally
        {
            if (fileWriter != null)
                fileWriter.Close();
            if (zipInputStream != null)
                zipInputStream.Close();
        }
    }

    private static bool IsWithin(string root, string path)
    {
        // GetFullPath resolves . and .. segments before the ordinal, case-sensitive prefix
        // comparison.
        return Path.GetFullPath(path).StartsWith(Path.GetFullPath(root), System.StringComparison.Ordinal);
    }

}
