using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AsDim.Tests
{
    /// <summary>
    /// A temporary database built from the shipped script, as the start builds it; the program's
    /// connection string points at it. Also the main window as the program starts it, and
    /// answering of the modal dialogs a test's action opens.
    /// </summary>
    internal static class TestDatabase
    {
        internal static string Create()
        {
            string path = Path.Combine(Path.GetTempPath(), "AsDimTest_" + Guid.NewGuid().ToString("N") + ".db");
            MainForm.CreateDatabaseIfMissing(path);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(path);
            Utils.AsDimConnString = "Data Source=" + path + ";Version=3;";
            return path;
        }

        /// <summary>A table adapter on the program's current database.</summary>
        internal static T Adapter<T>() where T : AsDimDataSetTableAdapters.TableAdapterBase, new()
        {
            T adapter = new T();
            adapter.Connection.ConnectionString = Utils.AsDimConnString;
            return adapter;
        }

        /// <summary>The first value the query gives on the program's current database.</summary>
        internal static object Scalar(string sql, params object[] args)
        {
            using (SQLiteConnection con = new SQLiteConnection(Utils.AsDimConnString))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i]);
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Starts the main window on a fresh AsDim.db beside the program (the start builds it from
        /// the script) and shows it.
        /// </summary>
        internal static MainForm StartMainForm()
        {
            File.Delete(Path.Combine(Utils.AssemblyDirectory, "AsDim.db"));
            MainForm main = new MainForm();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Runs action while a timer hands every form shown since the start to answer, until answer
        /// returns true for it. answer must not block: it clicks through BeginInvoke, so that a
        /// dialog opened by the click is handed over in turn. A form left open for 30 s, or an
        /// exception in answer, cancels the open forms and fails the test.
        /// </summary>
        internal static void WithDialogs(Action action, Func<Form, bool> answer)
        {
            HashSet<Form> done = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            DateTime timeout = DateTime.Now.AddSeconds(30);
            Exception error = null;
            bool busy = false;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    if (busy)
                        return;
                    busy = true;
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && !done.Contains(x)).ToList())
                    {
                        try
                        {
                            if (error == null && DateTime.Now > timeout)
                                error = new TimeoutException("Dialog not answered: " + f.Text);
                            if (error == null && answer(f))
                                done.Add(f);
                        }
                        catch (Exception ex)
                        {
                            error = error ?? ex;
                        }
                        if (error != null)
                            f.DialogResult = DialogResult.Cancel;
                    }
                    busy = false;
                };
                timer.Start();
                action();
            }
            if (error != null)
                throw new Exception("Dialog handling failed", error);
        }

        /// <summary>
        /// Answers the program's message box (MessageBoxEx) with result (a box with a single
        /// button with that one) and records its text.
        /// </summary>
        internal static bool AnswerMessageBox(Form f, DialogResult result, List<string> texts)
        {
            Label label = f.Controls.OfType<Label>().FirstOrDefault();
            List<Button> buttons = f.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).ToList();
            Button button = buttons.Count == 1 ? buttons[0] : buttons.FirstOrDefault(b => b.DialogResult == result);
            if (f.GetType() != typeof(Form) || label == null || button == null)
                return false;
            texts.Add(label.Text);
            f.BeginInvoke((Action)button.PerformClick);
            return true;
        }

        /// <summary>Runs action, answers every message box it shows with result and returns their texts.</summary>
        internal static List<string> AnswerMessageBoxes(Action action, DialogResult result)
        {
            List<string> texts = new List<string>();
            WithDialogs(action, f => AnswerMessageBox(f, result, texts));
            return texts;
        }

        /// <summary>Clicks the button with this text (a DotNetBar item's button too) inside root.</summary>
        internal static void Click(Control root, string text)
        {
            Button button = Find<Button>(root, b => b.Text == text).SingleOrDefault() ?? throw new ArgumentException("No button " + text);
            button.PerformClick();
        }

        internal static IEnumerable<T> Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t && match(t))
                    yield return t;
                foreach (T inner in Find(c, match))
                    yield return inner;
            }
        }

        /// <summary>A private or protected field of o (declared in its class or a base class).</summary>
        internal static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (fi != null)
                    return (T)fi.GetValue(o);
            }
            throw new ArgumentException("No field " + name);
        }
    }
}
