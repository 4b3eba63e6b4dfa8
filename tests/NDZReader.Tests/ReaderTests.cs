/*
 * Tests the reader end to end by writing .ndz books as zip files to the temp folder. It opens them
 * through Form1.getPage and checks the HTML it builds, the saved history, and how Zip.UnZipFile
 * refuses bad archives.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using NDZReader;
using Xunit;

public class ReaderTests
{
    /// <summary>
    /// Arguments come in name and content pairs. Byte[] content is stored as is and strings as
    /// UTF-8, so passing in another zip result nests an archive.
    /// </summary>
    static byte[] zip(params object[] entries)
    {
        MemoryStream ms = new MemoryStream();
        using (ZipOutputStream zs = new ZipOutputStream(ms))
        {
            for (int i = 0; i < entries.Length; i += 2)
            {
                zs.PutNextEntry(new ZipEntry((string)entries[i]) { IsUnicodeText = true });
                byte[] data = entries[i + 1] as byte[] ?? Encoding.UTF8.GetBytes((string)entries[i + 1]);
                zs.Write(data, 0, data.Length);
            }
        }
        // The array is read after the using block so the closed zip stream has written its central
        // directory.
        return ms.ToArray();
    }

    static string makeBook(string name)
    {
        string path = Path.Combine(Path.GetTempPath(), name);
        // Entries are stored out of order, with chapter 03 inside a nested zip, so the expected
        // list shows that the reader sorts the names and unpacks inner archives.
        File.WriteAllBytes(path, zip("03 相逢.zip", zip("03 相逢.txt", "终于相逢"),
            "01 开始.txt", "故事<b>开始</b>", "02 路上.txt", "走 在 路上\r\n第二行"));
        return path;
    }

    [Fact]
    public void openBookListsChaptersInOrder()
    {
        string list = new Form1().getPage("about:list.html?f=" + makeBook("open.ndz"));
        Assert.Equal("<ul><li><a href='cap.html?id=0'>01 开始</li><li><a href='cap.html?id=1'>02 路上</li>"
            + "<li><a href='cap.html?id=2'>03 相逢</li></ul>", list);
    }

    [Fact]
    public void readChapters()
    {
        Form1 form = new Form1();
        string list = form.getPage("about:list.html?f=" + makeBook("read.ndz"));
        string first = form.getPage("about:cap.html?id=0");
        // Markup in a chapter comes out escaped, spaces become &nbsp; and each CRLF-separated line
        // becomes its own paragraph.
        Assert.Contains("<h1>01 开始</h1><p>故事&lt;b&gt;开始&lt;/b&gt;</p>", first);
        Assert.Contains("cap.html?id=1'>下一章", first);
        Assert.DoesNotContain("上一章", first);
        Assert.Contains("<p>走&nbsp;在&nbsp;路上</p>\n<p>第二行</p>", form.getPage("about:cap.html?id=1"));
        string last = form.getPage("about:cap.html?id=2");
        Assert.Contains("<h1>03 相逢</h1><p>终于相逢</p>", last);
        Assert.Contains("cap.html?id=1'>上一章", last);
        Assert.DoesNotContain("下一章", last);
        Assert.Equal(list, form.getPage("about:list.html"));
        // Id 3 is past the three chapters and about:blank matches no page, so both give null.
        Assert.Null(form.getPage("about:cap.html?id=3"));
        Assert.Null(form.getPage("about:blank"));
    }

    [Fact]
    public void historyKeepsBooksInOrder()
    {
        // The history file is removed first so the counts start from an empty history, whatever
        // earlier runs saved.
        File.Delete(Application.StartupPath + "/history.data");
        History h = new History();
        h.addHistory("/books/a.ndz");
        h.addHistory("/books/b.ndz");
        h.save();
        History read = new History();
        Assert.Equal(2, read.Count());
        Assert.Equal("/books/a.ndz", read.getHistory(0));
        Assert.Equal("/books/b.ndz", read.getHistory(1));
        string html = new HtmlCreator().getHistory();
        Assert.Contains("<a href='list.html?f=/books/a.ndz'>", html);
        Assert.Contains("<a href='list.html?f=/books/b.ndz'>", html);
    }

    [Fact]
    public void badBookIsRefused()
    {
        string err;
        string dir = Path.Combine(Path.GetTempPath(), "bad/");
        Assert.False(Zip.UnZipFile("", dir, out err));
        Assert.Equal("压缩文件不能为空！", err);
        Assert.False(Zip.UnZipFile(Path.Combine(Path.GetTempPath(), "missing.ndz"), dir, out err));
        Assert.Equal("压缩文件不存在！", err);
        string notZip = Path.Combine(Path.GetTempPath(), "notzip.ndz");
        File.WriteAllText(notZip, "这不是压缩包");
        Assert.False(Zip.UnZipFile(notZip, dir, out err));
        Assert.NotEqual("", err);
        string slip = Path.Combine(Path.GetTempPath(), "slip.ndz");
        File.WriteAllBytes(slip, zip("../escaped.txt", "目录外"));
        // Removing any leftover escaped.txt keeps the existence check below from finding a file
        // from an earlier run.
        File.Delete(Path.Combine(Path.GetTempPath(), "escaped.txt"));
        Assert.False(Zip.UnZipFile(slip, dir, out err));
        Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "escaped.txt")));
    }
}
