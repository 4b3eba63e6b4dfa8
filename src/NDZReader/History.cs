/*
 * Keeps a list of history strings that persists in history.data beside the executable, stored as
 * one text separated by '$'. The constructor loads it, addHistory only appends in memory, and
 * nothing reaches disk until save is called.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
namespace NDZReader
{
    class History
    {
        private int history_count = 0;
        private ArrayList h_arr = null;
        private string save_file = Application.StartupPath + "/history.data";
        public History(){
            if (File.Exists(save_file)){
                string tmp=File.ReadAllText(save_file);
                if (tmp != null) {
                    string[] p = tmp.Split('$');
                    h_arr = new ArrayList(p);
                }
            }
        }

        public string getHistory(int id)
        {
            // Out-of-range ids return null rather than throwing, including any id when nothing was
            // loaded.
            if (id < 0 || id >= this.Count()) return null;
            return (string)h_arr[id];
        }

        public int Count()
        {
            if (h_arr == null) return 0;
            return h_arr.Count;
        }

        public void addHistory(string val)
        {
            if (h_arr == null) h_arr = new ArrayList();
            h_arr.Add(val);
        }

        public void save(){
            if (h_arr == null) return;
            string d="";
            for (int i = 0; i < h_arr.Count; i++)
            {
                d += "$" + h_arr[i];
            }
            // Writing is skipped when only a lone '$' or nothing was built; entries a,b build
            // "$a$b" and write "a$b".
            if (d.Length > 1)
                File.WriteAllText(save_file, d.Substring(1));
        }
    }
}
