/*
 * Tests ZipTool's unpacking against archives built in memory. Each entry holds the text "text of "
 * followed by its own name, so Read can check every extracted file. Each test works in its own
 * temporary folder, which Dispose deletes.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

public class ZipToolTests : Scene
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "ziptool-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// A null password writes entries without encryption. A name ending in "/", such as "cfg/",
    /// becomes a folder entry with no text.
    /// </summary>
    static byte[] Zip(string password, params string[] names)
    {
        var bytes = new MemoryStream();
        using (var zip = new ZipOutputStream(bytes) { Password = password })
            foreach (var name in names)
            {
                zip.PutNextEntry(new ZipEntry(name));
                var text = Encoding.UTF8.GetBytes("text of " + name);
                zip.Write(text, 0, text.Length);
            }
        // Disposing the zip stream at the end of the using block finishes the archive, so the
        // bytes are read only after it.
        return bytes.ToArray();
    }

    public override void Dispose()
    {
        base.Dispose();
        // Only runs the delete when a test created the folder; failing tests may never have
        // created it.
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    string Read(string name) => File.ReadAllText(Path.Combine(dir, name));

    [Fact]
    public void UnpacksEachFileOfTheZipBytes()
    {
        Assert.True(ZipTool.UnpakeZip(dir, Zip(null, "a.txt", "cfg/", "cfg/b.json", "x/y/c.txt")));
        Assert.Equal("text of a.txt", Read("a.txt"));
        Assert.Equal("text of cfg/b.json", Read("cfg/b.json"));
        Assert.Equal("text of x/y/c.txt", Read("x/y/c.txt"));
    }

    [Fact]
    public void PasswordMustMatch()
    {
        var zip = Zip("secret", "a.txt");
        Assert.False(ZipTool.UnpakeZip(dir, zip, "wrong"));
        Assert.Contains("[Error] Unpack ZIP error:", Log);
        Assert.True(ZipTool.UnpakeZip(dir, zip, "secret"));
        Assert.Equal("text of a.txt", Read("a.txt"));
    }

    [Fact]
    public void EntriesLeavingTheFolderAreSkipped()
    {
        Assert.True(ZipTool.UnpakeZip(dir, Zip(null, "../escaped.txt", "a.txt")));
        Assert.Contains("[Error] Unpack ZIP skip entry outside target folder:../escaped.txt", Log);
        // "../escaped.txt" resolves beside the test folder, not inside it, so this checks nothing
        // was written outside.
        Assert.False(File.Exists(Path.Combine(dir, "../escaped.txt")));
        Assert.Equal("text of a.txt", Read("a.txt"));
    }

    [Fact]
    public void BytesThatAreNotAZipFail()
    {
        // Bytes that are not a zip archive make UnpakeZip log the error and return false, with no
        // exception reaching the test.
        Assert.False(ZipTool.UnpakeZip(dir, Encoding.UTF8.GetBytes("this is not a zip file at all")));
        Assert.Contains("[Error] Unpack ZIP error:", Log);
    }

    [Fact]
    public void UnpackFilesMakesSubfoldersAndSkipsEscapes()
    {
        Directory.CreateDirectory(dir);
        var file = Path.Combine(dir, "pack.zip");
        File.WriteAllBytes(file, Zip(null, "cfg/a.txt", "../../escaped.txt", "b.txt"));
        // The target folder "out" does not exist yet; UnpackFiles must create it and the cfg
        // subfolder.
        var target = Path.Combine(dir, "out") + Path.DirectorySeparatorChar;

        ZipTool.UnpackFiles(file, target);

        Assert.Equal("text of cfg/a.txt", Read("out/cfg/a.txt"));
        Assert.Equal("text of b.txt", Read("out/b.txt"));
        Assert.Contains("skip entry outside target folder:../../escaped.txt", Log);
        // A missing archive path surfaces as FileNotFoundException rather than a logged error.
        Assert.Throws<FileNotFoundException>(() => ZipTool.UnpackFiles(Path.Combine(dir, "missing.zip"), target));
    }
}
