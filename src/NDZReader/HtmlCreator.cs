/*
 * Turns a zipped book into HTML fragments for the reader. initBook empties the tmp and tmp2
 * folders under the startup path and unzips the book into tmp. getDirList then lists and sorts
 * those files, keeps them in filename_list, and links each chapter by its index. getCap reads one
 * chapter by that index, unzipping it into tmp2 first unless it is plain .txt, and formatCap
 * renders the text as paragraphs. getDirList must therefore run before getCap, which returns false
 * while the list is empty.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace NDZReader
{
    class HtmlCreator
    {
        private string[] filename_list = null;
        private string bookfile;
        /// <summary>
        /// initBook resets these to absolute paths under the startup folder, and getCap depends on
        /// TMP_DIR2 having been set there.
        /// </summary>
        static string TMP_DIR = "tmp/";
        static string TMP_DIR2 = "tmp2/";
        public int current_cap = 0;
        public int cap_count = 0;
        public HtmlCreator()
        {
        }
       public void initBook(string bookfile){
           this.bookfile = bookfile;
           TMP_DIR = Application.StartupPath + "/tmp/";
           TMP_DIR2 = Application.StartupPath + "/tmp2/";
           CreateClearDir(TMP_DIR);
           CreateClearDir(TMP_DIR2);
           //删除文件，创建temp目录
           
           string err="";

           //解压压缩包..
           bool bret=Zip.UnZipFile(bookfile, TMP_DIR, out err);
           if (!bret) MessageBox.Show(err);
       }

       public string getHistory()
       {
           string html = "<ul>";
           History h = new History();
           for (int i = 0; i < h.Count(); i++)
           {
               string fn=h.getHistory(i); 
               html += "<li><a href='list.html?f=" + h.getHistory(i) + "'>" + fn + "</a>";
           }
           html+="</ul>";
           return html;
       }
       public string getDirList()
       {
           string html = "<ul>";
           string tp_path=Application.StartupPath+"/tmp/";
          filename_list = Directory.GetFiles(tp_path);
          // Sorting by ordinal, case-insensitive name fixes the chapter order, so each link's id
          // matches the index that getCap reads.
          Array.Sort(filename_list, StringComparer.OrdinalIgnoreCase);
          cap_count = filename_list.Length;
          if (filename_list == null || filename_list.Length == 0) return "没有章节";
           
          for (int i = 0; i < filename_list.Length; i++)
          {
              string fn = filename_list[i];
              string title = getTitleByFileName(fn);
              html += "<li><a href='cap.html?id=" + i + "'>" + title + "</li>";
          }
          html += "</ul>"; 
           return html;
       }
       private string getTitleByFileName(string fn){
           FileInfo fi=new FileInfo(fn);
           string tit = fi.Name;
           // The name is cut at the first dot, so "01.intro.txt" becomes "01".
           int idx = tit.IndexOf('.');
           if (idx < 0) return tit;
           tit = tit.Substring(0, idx);
           return tit;
       }
       public bool getCap(int id,out string captitle, out string cap){
           if (filename_list == null || id >=  filename_list.Length){
               captitle = ""; cap = ""; return false;
           }
           
           current_cap = id;
           
           string fn = filename_list[id];
           captitle = this.getTitleByFileName(fn);
           if (fn.EndsWith(".txt")){
               cap=File.ReadAllText(fn);
           }else{
               string err = "";
               bool bret = Zip.UnZipFile(fn, TMP_DIR2, out err);
               if (!bret) MessageBox.Show(err);
               // The inner archive must hold a text file named after the chapter; for example,
               // chapter 03.zip is read as tmp2/03.txt.
               cap = File.ReadAllText(TMP_DIR2 + captitle + ".txt");
           }
           cap = formatCap(cap);
           return true;
       }

       public void CreateClearDir(string dirname)
       {
           if (!Directory.Exists(dirname))
               Directory.CreateDirectory(dirname);
           else
           {
               Directory.Delete(dirname, true);
               Directory.CreateDirectory(dirname);
           }
       }

       public string formatCap(string cap)
       {
           cap = cap.Replace("\r\n", "\n");
           cap = cap.Replace("\r", "\n");
           string[] p = cap.Split('\n');
           cap = "";
           foreach (string line in p)
           {
               // The & is escaped before < and > so that the new entities are not escaped a second
               // time.
               cap += "<p>" + line.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</p>\n";
           }
           // This runs after wrapping, so only spaces in the text change: "a b\r\nc" gives
           // "<p>a&nbsp;b</p>\n<p>c</p>\n".
           cap = cap.Replace(" ", "&nbsp;");
           return cap;
       }
    }
}
