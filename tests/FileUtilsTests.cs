/*
 * xUnit tests that fix FileUtils behaviour for path splitting, relative paths, byte-level encoding
 * detection, encoding lookup by name, saving and reading text, and wildcard file and folder
 * listings. Each test instance gets its own temporary folder. The constructor creates it and
 * Dispose deletes it recursively, so tests that write files never see each other's output.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using brirevo;
using Xunit;

public class FileUtilsTests : IDisposable {
    /// <summary>
    /// The Guid in N format keeps the folder name unique for every instance, and xUnit makes a new
    /// instance for each test.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "produire-" + Guid.NewGuid().ToString("N"));

    public FileUtilsTests() { Directory.CreateDirectory(dir); }
    public void Dispose() { Directory.Delete(dir, true); }

    [Fact]
    public void PathParts() {
        // A separator is added only when it is missing, so "/a/" stays as it is.
        Assert.Equal("/a/", FileUtils.YenSuffix("/a"));
        Assert.Equal("/a/", FileUtils.YenSuffix("/a/"));
        Assert.Equal("/a/", FileUtils.OnlyDirectory("/a/b.txt"));
        // A bare file name has no folder part and gives an empty string rather than null.
        Assert.Equal("", FileUtils.OnlyDirectory("b.txt"));
        Assert.Equal("b", FileUtils.OnlyLabel("/a/b.txt"));
        // Only the last segment is split, so the dot in the folder name a.b is not taken as an
        // extension dot.
        Assert.Equal("c", FileUtils.OnlyLabel("/a.b/c"));
        // The extension comes back without its dot and with its case kept.
        Assert.Equal("TXT", FileUtils.OnlyExtension("シナリオ.TXT"));
        Assert.Equal("", FileUtils.OnlyExtension("README"));
        Assert.Equal("b.txt", FileUtils.OnlyFileName("/a/b.txt"));
        // Folders compare without regard to case. From C:\A\b\ to c:\a\C.txt the shared part is
        // C:\A\, so the result is one step up plus the target name, spelt as the target gives it.
        Assert.Equal(@"..\C.txt", FileUtils.FindSame(@"C:\A\b\", @"c:\a\C.txt"));
        // A relative target that shares nothing with the base is returned as given.
        Assert.Equal("x.txt", FileUtils.FindSame("/a", "x.txt"));
        // Matching goes by whole folder names, not characters: abc and abd share "ab" but only C:\
        // is common, which gives one ".." step.
        Assert.Equal(@"..\abd.txt", FileUtils.FindSame(@"C:\abc\", @"C:\abd.txt"));
        // A base without a trailing separator still counts as a folder.
        Assert.Equal("x.txt", FileUtils.FindSame("/a", "/a/x.txt"));
        // Spaces inside double quotes are skipped, so the first space outside them in "a b" c is
        // at index 5.
        Assert.Equal(5, FileUtils.IndexOfSpace("\"a b\" c"));
        Assert.Equal(-1, FileUtils.IndexOfSpace("abc"));
    }

    /// <summary>
    /// Encodes the text in the given code page, so detection is tried on real bytes of that
    /// encoding.
    /// </summary>
    static byte[] Bytes(int codePage, string text) { return Encoding.GetEncoding(codePage).GetBytes(text); }

    [Fact]
    public void DetectEncodingTellsEncodingsApart() {
        // A UTF-8 byte order mark decides 65001, and FF FE gives UTF-16 little-endian, code page
        // 1200.
        Assert.Equal(65001, FileUtils.DetectEncoding(new byte[] { 0xef, 0xbb, 0xbf, 0x41 }).CodePage);
        Assert.Equal(1200, FileUtils.DetectEncoding(new byte[] { 0xff, 0xfe, 0x41, 0 }).CodePage);
        // Without a mark, the same three-character text must be told apart as ISO-2022-JP (50220),
        // Shift_JIS (932), EUC-JP (51932) and UTF-8 (65001).
        Assert.Equal(50220, FileUtils.DetectEncoding(Bytes(50220, "日本語")).CodePage);
        Assert.Equal(932, FileUtils.DetectEncoding(Bytes(932, "日本語")).CodePage);
        Assert.Equal(51932, FileUtils.DetectEncoding(Bytes(51932, "日本語")).CodePage);
        Assert.Equal(65001, FileUtils.DetectEncoding(Bytes(65001, "日本語")).CodePage);
        // Pure 7-bit text gives Encoding.Default rather than a Japanese encoding.
        Assert.Equal(Encoding.Default, FileUtils.DetectEncoding(Encoding.ASCII.GetBytes("plain")));
        // An escape byte followed by 0x80 is expected to give Encoding.ASCII, neither null nor
        // Default.
        Assert.Equal(Encoding.ASCII, FileUtils.DetectEncoding(new byte[] { 0x1b, 0x80 }));
    }

    [Fact]
    public void DetectEncodingRejectsBinary() {
        // A DEL byte among ASCII letters makes the data count as binary, and so does a trailing
        // 0xff.
        Assert.Null(FileUtils.DetectEncoding(new byte[] { 0x41, 0x7f, 0x42 }));
        Assert.Null(FileUtils.DetectEncoding(new byte[] { 0x41, 0xff }));
        string path = Path.Combine(dir, "bin.dat");
        File.WriteAllBytes(path, new byte[] { 0x41, 0x7f });
        Encoding detected;
        // For such a file OpenText returns null and also sets the out encoding to null.
        Assert.Null(FileUtils.OpenText(path, out detected));
        Assert.Null(detected);
    }

    [Fact]
    public void GetEncodingByName() {
        Assert.Equal(65001, FileUtils.GetEncoding("UTF-8").CodePage);
        // utf8n means UTF-8 with an empty preamble, so saved text gets no byte order mark.
        Assert.Empty(FileUtils.GetEncoding("utf8n").GetPreamble());
        Assert.Equal(1200, FileUtils.GetEncoding("unicode").CodePage);
        Assert.Equal(932, FileUtils.GetEncoding("シフトJIS").CodePage);
        // A null name falls back to code page 932.
        Assert.Equal(932, FileUtils.GetEncoding(null).CodePage);
        Assert.Equal(51932, FileUtils.GetEncoding("euc").CodePage);
        Assert.Equal(50220, FileUtils.GetEncoding("jis").CodePage);
        // Standard names outside the short aliases also resolve.
        Assert.Equal(1252, FileUtils.GetEncoding("windows-1252").CodePage);
        // Unknown names throw ApplicationException.
        Assert.Throws<ApplicationException>(() => FileUtils.GetEncoding("no-such-encoding"));
    }

    [Fact]
    public void SaveAndOpenText() {
        string path = Path.Combine(dir, "t.txt");
        FileUtils.SaveText("日本語の文章", path, "euc-jp", false);
        // The last argument appends, adding です after the first text in the same encoding.
        FileUtils.SaveText("です", path, "euc-jp", true);
        Encoding detected;
        // Detection recognises the appended EUC-JP file as 51932.
        Assert.Equal("日本語の文章です", FileUtils.OpenText(path, out detected));
        Assert.Equal(51932, detected.CodePage);
        Assert.Equal("日本語の文章です", FileUtils.OpenText(path));
        Assert.Equal("日本語の文章です", FileUtils.OpenText(path, FileUtils.GetEncoding("euc")));
        // Size counts bytes: eight characters at two bytes each in EUC-JP give 16.
        Assert.Equal(16, FileUtils.Size(path));

        FileUtils.SaveText("abc", path, Encoding.UTF8, false);
        Assert.Equal("abc", FileUtils.OpenText(path, Encoding.UTF8));
        // Without an encoding, SaveText writes in Encoding.Default, which is what the next line
        // reads back with.
        FileUtils.SaveText("plain", path);
        Assert.Equal("plain", File.ReadAllText(path, Encoding.Default));
        // ToBytes reads the whole stream into an array.
        Assert.Equal(Encoding.ASCII.GetBytes("plain"), FileUtils.ToBytes(new MemoryStream(Encoding.ASCII.GetBytes("plain"))));
    }

    /// <summary>
    /// Builds two top-level files, two files in sub and the empty folder sub/deep. d.txte is there
    /// to show that a *.txt pattern leaves out the longer extension.
    /// </summary>
    void Tree() {
        Directory.CreateDirectory(Path.Combine(dir, "sub", "deep"));
        File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
        File.WriteAllText(Path.Combine(dir, "b.log"), "b");
        File.WriteAllText(Path.Combine(dir, "sub", "c.txt"), "c");
        File.WriteAllText(Path.Combine(dir, "sub", "d.txte"), "d");
    }

    /// <summary>
    /// Ordinal sorting makes the assertions independent of the order the file system lists entries
    /// in.
    /// </summary>
    static string[] Sorted(string[] list) { return list.OrderBy(s => s, StringComparer.Ordinal).ToArray(); }

    [Fact]
    public void Listings() {
        Tree();
        string root = dir + "/";
        // A plain folder path lists only the top-level files, leaving out those in sub.
        Assert.Equal(new[] { "a.txt", "b.log" }, Sorted(FileUtils.GetFileList(dir, FileFolderListResult.NameOnly)));
        Assert.Equal(new[] { "a.txt" }, FileUtils.GetFileList(root + "*.txt", FileFolderListResult.NameOnly));
        Assert.Equal(new[] { "a.txt", "b.log" }, Sorted(FileUtils.GetFileList(root + "*", FileFolderListResult.NameOnly)));
        // Full paths are the folder part of the pattern, as given, plus the name.
        Assert.Equal(new[] { root + "a.txt" }, FileUtils.GetFileList(root + "*.txt", FileFolderListResult.FullPath));
        // Recursive names are relative to the start folder and joined with a backslash.
        Assert.Equal(new[] { "a.txt", "b.log", @"sub\c.txt", @"sub\d.txte" }, Sorted(FileUtils.GetFileListAll(dir, FileFolderListResult.NameOnly)));
        Assert.Equal(new[] { "a.txt", @"sub\c.txt" }, Sorted(FileUtils.GetFileListAll(root + "*.txt", FileFolderListResult.NameOnly)));
        Assert.Equal(new[] { root + "a.txt", root + "sub/c.txt" }, Sorted(FileUtils.GetFileListAll(root + "*.txt", FileFolderListResult.FullPath)));
        Assert.Equal(new[] { "sub" }, FileUtils.GetDirectoryList(dir, FileFolderListResult.NameOnly));
        Assert.Equal(new[] { "sub" }, FileUtils.GetDirectoryList(root + "s*", FileFolderListResult.NameOnly));
        // A pattern that matches nothing gives an empty array, not null.
        Assert.Empty(FileUtils.GetDirectoryList(root + "x*", FileFolderListResult.NameOnly));
        // Folder full paths end in a backslash even though the rest of the path uses /.
        Assert.Equal(new[] { root + @"sub\" }, FileUtils.GetDirectoryList(dir, FileFolderListResult.FullPath));
        // These lists are compared unsorted, so the parent must come before its child.
        Assert.Equal(new[] { "sub", @"sub\deep" }, FileUtils.GetDirectoryListAll(dir, FileFolderListResult.NameOnly));
        Assert.Equal(new[] { root + @"sub\", root + @"sub/deep\" }, FileUtils.GetDirectoryListAll(dir, FileFolderListResult.FullPath));
        // sub\deep is left out because its name deep does not match s*.
        Assert.Equal(new[] { "sub" }, FileUtils.GetDirectoryListAll(root + "s*", FileFolderListResult.NameOnly));
        // An empty path gives an empty list instead of throwing.
        Assert.Empty(FileUtils.GetFileList("", FileFolderListResult.NameOnly));
    }

    [Fact]
    public void SystemPlaces() {
        // The temp place matches Path.GetTempPath, trailing separator included.
        Assert.Equal(Path.GetTempPath(), FileUtils.GetSpecialPath(FileUtils.SpecialPaths.Temp));
        Assert.False(FileUtils.IsSystemPath(Path.Combine(dir, "x.txt")));
        Assert.False(FileUtils.IsSystemPath(Path.Combine(dir, "*.txt")));
        // A path with a null character gives false rather than an exception.
        Assert.False(FileUtils.IsSystemPath("bad\0path"));
    }
}
