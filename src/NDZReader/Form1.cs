/*
 * Hosts the reader in a WebBrowser and serves its pages from memory. Links clicked in the browser
 * are caught in Navigating, turned into HTML by getPage through the shared HtmlCreator, and shown
 * as DocumentText. The open menu saves the chosen file to the history before it loads that book's
 * chapter list.
 */
using System;
using System.Windows.Forms;
namespace NDZReader
{
    public partial class Form1 : Form
    {
        private HtmlCreator hc = new HtmlCreator();
        public Form1()
        {
            InitializeComponent();
            webBrowser1.DocumentText = hc.getHistory();
        }

        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            History h = new History();
            h.addHistory(openFileDialog1.FileName);
            h.save();
            webBrowser1.DocumentText = getPage("list.html?f=" + openFileDialog1.FileName);
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // A null result lets the navigation go ahead, which is how about:blank from setting
            // DocumentText gets through; any page getPage can build is cancelled and shown in its
            // place.
            string html = getPage(e.Url.ToString());
            if (html == null) return;
            e.Cancel = true;
            webBrowser1.DocumentText = html;
        }

        internal string getPage(string url)
        {
            // This test must come before the bare list.html test, which would also match and skip
            // loading the book.
            int idx = url.IndexOf("list.html?f=");
            if (idx >= 0)
            {
                hc.initBook(url.Substring(idx + "list.html?f=".Length));
                return hc.getDirList();
            }
            if (url.IndexOf("list.html") >= 0) return hc.getDirList();
            idx = url.IndexOf("cap.html?id=");
            if (idx < 0) return null;
            string title, cap;
            if (!hc.getCap(int.Parse(url.Substring(idx + "cap.html?id=".Length)), out title, out cap)) return null;
            string html = "<h1>" + title + "</h1>" + cap;
            // With current_cap 0 and cap_count 3, no previous link is added and the next link
            // points to id 1.
            if (hc.current_cap > 0) html += "<a href='cap.html?id=" + (hc.current_cap - 1) + "'>上一章</a> ";
            html += "<a href='list.html'>目录</a>";
            if (hc.current_cap + 1 < hc.cap_count) html += " <a href='cap.html?id=" + (hc.current_cap + 1) + "'>下一章</a>";
            return html;
        }
    }
}
