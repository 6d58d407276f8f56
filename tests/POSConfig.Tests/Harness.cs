/*
 * Shared test helpers: Reset rebuilds the databases with db/setup.sh and clears CNN's static
 * state; Sh, Sql and Lite run the shell, mysql and sqlite3 command-line tools; Run puts UI work on
 * its own STA thread, and Answer, called inside that work, deals with each message box or dialog
 * the work opens. CNN's fields, the working directory and the databases are shared, so the
 * assembly attribute runs tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace POSConfig.Tests
{
    /// <summary>Fresh databases, the program's folder as working directory, and UI helpers.</summary>
    static class Harness
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Set once, when the class is first used; finding it also puts the stubs folder at the
        /// front of PATH, so commands started by name are looked up there first.
        /// </summary>
        public static readonly string Root = FindRoot();

        private static string FindRoot()
        {
            // Walks up from the output folder until db/setup.sh appears; TrimEnd is needed because
            // BaseDirectory ends in a slash, and GetDirectoryName of such a path gives back the
            // same folder.
            string root = Dir;
            while (!File.Exists(Path.Combine(root, "db", "setup.sh"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
            return root;
        }

        public static void Reset()
        {
            Sh("sh \"" + Path.Combine(Root, "db", "setup.sh") + "\" --reset \"" + Dir + "\"");
            // Relative names such as Config.db then resolve inside the output folder.
            Directory.SetCurrentDirectory(Dir);
            // Mono's file dialogs open in the folder saved in ~/.mono/mwf_config; one that is gone stops them with a message box.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", Dir });
            // CNN's tables and user fields are static, so they are replaced here to stop state
            // from leaking from one test into the next.
            CNN.DTconfig = new DataTable();
            CNN.DtLang = new DataTable();
            CNN.printertb = new DataTable();
            CNN.Printpre = new DataTable();
            CNN.OrderTypeTB = new DataTable();
            CNN.spMethodTB = new DataTable();
            CNN.UserName = "jalnoto";
            CNN.ECRSN = "";
            Messages.Clear();
        }

        public static string Sh(string command)
        {
            // The command goes to sh -c inside single quotes, with each quote in it written as
            // '\'' (close, escaped quote, reopen), so it's becomes 'it'\''s'.
            Process p = Process.Start(new ProcessStartInfo("sh", "-c '" + command.Replace("'", "'\\''") + "'")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            // A non-zero exit fails the test, with the command and its combined output as the
            // message.
            Assert.True(p.ExitCode == 0, command + ": " + output);
            return output;
        }

        /// <summary>Starts a stand-in server from stubs/ (python3) and waits for its port; the caller kills it.</summary>
        public static Process Stub(string script, string arguments, int port)
        {
            Process p = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", script) + "\" " + arguments + " " + port) { UseShellExecute = false });
            // Tries up to 100 times, 100 ms apart (about ten seconds), and returns the process
            // whether or not the port ever answered.
            for (int i = 0; i < 100; i++)
            {
                try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); break; }
                catch (System.Net.Sockets.SocketException) { Thread.Sleep(100); }
            }
            return p;
        }

        public static string Sql(string sql, string db = "jalnotodb")
        {
            // -N drops the header line, so results are rows separated by newlines with
            // tab-separated columns, which is the form the tests compare against.
            return Sh("mysql -uroot -N -e \"" + sql.Replace("\"", "\\\"") + "\" " + db).Trim();
        }

        /// <summary>MariaDB connections the program holds open once its pool has closed the idle ones.</summary>
        public static int Connections()
        {
            // Clearing the pools closes the program's idle pooled connections, the pause gives the
            // server time to drop them, and the query's own connection is left out of the count.
            MySql.Data.MySqlClient.MySqlConnection.ClearAllPools();
            Thread.Sleep(500);
            return int.Parse(Sql("select count(*) from information_schema.processlist where id <> connection_id() and user in ('root', 'jalnoto', 'posuser')"));
        }

        public static string Lite(string file, string sql)
        {
            return Sh("sqlite3 \"" + Path.Combine(Dir, file) + "\" \"" + sql.Replace("\"", "\\\"") + "\"").Trim();
        }

        /// <summary>Runs UI work on its own thread; a dialog still open after the timeout fails the test.</summary>
        public static void Run(Action action, int seconds = 60)
        {
            Exception error = null;
            // WinForms needs an STA thread; an exception is caught there and rethrown on the test
            // thread, and the thread is a background one so that a hung dialog cannot keep the
            // process alive.
            Thread t = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            if (!t.Join(seconds * 1000))
                throw new TimeoutException("UI did not finish in time, open: "
                    + string.Join(" | ", Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => MessageText(f) ?? f.Text)));
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>The main window as Program starts it, logged in when a password is given.</summary>
        public static POSConfig Start(string password = null)
        {
            POSConfig form = new POSConfig();
            form.Show();
            // DoEvents lets the window handle its load and show messages before the test touches
            // it.
            Application.DoEvents();
            if (password != null)
            {
                Find<TextBox>(form, "textBox2").Text = password;
                Click(form, "button6");
            }
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static void Click(Control parent, string name)
        {
            Button button = Find<Button>(parent, name);
            // Waits up to 50 × 100 ms (about five seconds), pumping messages, for the button to
            // become visible and enabled, and fails if it never does.
            for (int i = 0; i < 50 && !(button.Visible && button.Enabled); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(button.Visible && button.Enabled, name + " is not clickable");
            button.PerformClick();
            Application.DoEvents();
        }

        /// <summary>Types a path into a file dialog and presses its Open or Save button.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            List<Control> all = new List<Control>();
            Stack<Control> todo = new Stack<Control>(new Control[] { dialog });
            // Collects every control of the dialog, depth first; the file name box is the first
            // editable (DropDown) combo box.
            while (todo.Count > 0) { Control c = todo.Pop(); all.Add(c); foreach (Control k in c.Controls) todo.Push(k); }
            all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        /// <summary>Chooses a folder in a folder dialog and presses OK.</summary>
        public static void ChooseFolder(Form dialog, string path)
        {
            // Mono's folder dialog form keeps its FolderBrowserDialog in a private owner field.
            object owner = dialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            ((FolderBrowserDialog)owner).SelectedPath = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
        }

        private static string MessageText(Form f)
        {
            // Only Mono's message box form has the msgbox_text field, so a null result marks any
            // other form.
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? null : (string)text.GetValue(f);
        }

        /// <summary>
        /// Answers each dialog that opens while the work runs: a message box gets the next of the given
        /// answers (OK when none is left) and its text goes to Messages; another form is handed to onForm.
        /// </summary>
        public static void Answer(Action work, Action<Form> onForm = null, params string[] answers)
        {
            Queue<string> queue = new Queue<string>(answers);
            HashSet<Form> seen = new HashSet<Form>();
            Exception error = null;
            // Forms already open are marked as seen, so the main window is never answered or
            // closed.
            foreach (Form f in Application.OpenForms) seen.Add(f);
            // A WinForms timer ticks on this thread's message loop, which a modal dialog keeps
            // running, so the handler runs while the work is blocked in ShowDialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !seen.Contains(f) && !f.InvokeRequired).ToList();
                List<Form> boxes = open.Where(f => MessageText(f) != null).ToList();
                foreach (Form f in boxes)
                {
                    seen.Add(f);
                    Messages.Add(MessageText(f));
                    // Once onForm has failed, boxes are answered No so that the work winds down;
                    // otherwise the next queued answer or OK is used. Button text is compared with
                    // & removed, and a box without that button is closed.
                    string answer = error != null ? "No" : queue.Count > 0 ? queue.Dequeue() : "OK";
                    Button button = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                    if (button != null) button.PerformClick(); else f.Close();
                }
                // Other forms wait while any message box is open, so a box raised by a dialog is
                // answered first; they stay unseen and are tried again on a later tick.
                if (boxes.Count > 0 || Application.OpenForms.Cast<Form>().Any(f => f.Visible && !f.InvokeRequired && MessageText(f) != null)) return;
                foreach (Form f in open)
                {
                    seen.Add(f);
                    try
                    {
                        if (onForm != null) onForm(f); else f.Close();
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure is kept; the form is closed so that the work can
                        // go on, and the failure is rethrown after the work returns.
                        error = error ?? ex;
                        f.Close();
                    }
                }
            };
            timer.Start();
            try { work(); } finally { timer.Stop(); timer.Dispose(); }
            if (error != null) throw new Exception(error.Message, error);
        }
    }
}
