using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeCODPro.Tests
{
    /// <summary>
    /// Base of the tests that drive the program's forms: each test runs in its own empty working
    /// directory (the program reads and writes its stores there) with the settings at their
    /// defaults, and answers the modal dialogs the program opens through Modal.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        readonly string oldDir = Environment.CurrentDirectory;
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "pecodtest-" + Guid.NewGuid().ToString("N"));
        protected readonly Modal Modal = new Modal();

        protected AppTest()
        {
            // The simulated analyser (one per process) reads this when first used: runs take about a second.
            if (Environment.GetEnvironmentVariable("PECOD_SIM_SPEED") == null) Environment.SetEnvironmentVariable("PECOD_SIM_SPEED", "4");
            Directory.CreateDirectory(Path.Combine(Dir, "Reports"));
            // Mono's file dialogs warn (a message box) when the desktop folder is missing
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Desktop"));
            // reports go next to the executable, as in the program's own folder
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(mainWindow).Assembly.Location), "Reports"));
            Environment.CurrentDirectory = Dir;
            Properties.Settings.Default.Reset();
            Modal.Start();
        }

        /// <summary>Opens the main window as Program.Main does and waits until it has loaded.</summary>
        protected mainWindow StartMainWindow()
        {
            var window = new mainWindow();
            window.Show();
            Ui.Pump(() => window.Visible, 5000);
            Ui.Pump(() => false, 300);
            return window;
        }

        public virtual void Dispose()
        {
            Modal.Stop();
            Modal.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // the simulated analyser outlives the window: free its one port for the next test
                try { if (f is mainWindow w && w.PECOD.SP != null) w.PECOD.SP.Close(); } catch (Exception) { }
                try { f.Dispose(); } catch (Exception) { }
            }
            // Windows of earlier tests are gone: drop their e-mail status subscriptions.
            typeof(Emailer).GetField("emailStatus", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            Environment.CurrentDirectory = oldDir;
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }
    }

    public static class Ui
    {
        /// <summary>Runs the message loop until the condition holds; false when time ran out.</summary>
        public static bool Pump(Func<bool> until, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until()) return true;
                Thread.Sleep(10);
            }
            Application.DoEvents();
            return until();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            Control[] found = root.Controls.Find(name, true);
            Assert.True(found.Length > 0, "control " + name + " not found");
            return (T)found[0];
        }

        /// <summary>Shows the tab pages that hold the control (a hidden button ignores PerformClick).</summary>
        public static T Show<T>(T control) where T : Control
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                if (c is TabPage page && page.Parent is TabControl tabs) tabs.SelectedTab = page;
            }
            Application.DoEvents();
            return control;
        }

        public static void Click(Control root, string name)
        {
            Show(Find<Button>(root, name)).PerformClick();
            Application.DoEvents();
        }

        /// <summary>A menu item of any menu strip of the form, by name.</summary>
        public static ToolStripMenuItem Menu(Control root, string name)
        {
            IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
                items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? Items(m.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
            ToolStripMenuItem item = All(root).OfType<MenuStrip>().SelectMany(m => Items(m.Items)).OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Name == name);
            Assert.True(item != null, "menu item " + name + " not found");
            return item;
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }
    }

    /// <summary>
    /// Answers the modal windows the program opens while a test runs: a background timer looks for
    /// new forms and posts the answer to each form's own thread (its modal loop runs it, whatever
    /// thread the test runs on). File dialogs get the next queued path typed in and confirmed;
    /// message boxes are recorded and answered with the queued button text (default: the first of
    /// OK/Yes); a queued handler may take any other form.
    /// </summary>
    public class Modal
    {
        readonly System.Threading.Timer timer;
        readonly object gate = new object();
        readonly HashSet<Form> seen = new HashSet<Form>(), pending = new HashSet<Form>();
        volatile bool running;
        public readonly Queue<string> Paths = new Queue<string>();
        public readonly Queue<string> Answers = new Queue<string>();
        public readonly List<string> Messages = new List<string>();
        public Func<Form, bool> Handler;

        public Modal() { timer = new System.Threading.Timer(_ => Look()); }
        public void Start() { foreach (Form f in Application.OpenForms) seen.Add(f); running = true; timer.Change(100, 100); }
        public void Stop() { running = false; timer.Change(Timeout.Infinite, Timeout.Infinite); }
        public void Dispose() { timer.Dispose(); }
        /// <summary>Forms that existed before this point are left alone.</summary>
        public void Ignore(Form form) { lock (gate) seen.Add(form); }

        void Look()
        {
            Form[] forms;
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); } catch (Exception) { return; }
            // Mono keeps one form per file/folder dialog object: a hidden one may be shown again.
            lock (gate) seen.RemoveWhere(f => !f.Visible && f.GetType().FullName.StartsWith("System.Windows.Forms"));
            foreach (Form f in forms)
            {
                lock (gate)
                {
                    if (seen.Contains(f) || pending.Contains(f) || !f.Visible) continue;
                    pending.Add(f);
                }
                try
                {
                    f.BeginInvoke(new Action(() =>
                    {
                        try { if (running && f.Visible) Answer(f); }
                        finally { lock (gate) pending.Remove(f); }
                    }));
                }
                catch (Exception) { lock (gate) pending.Remove(f); }
            }
        }

        void Answer(Form f)
        {
            // marked first: a handler that opens a nested modal window is not asked again meanwhile
            lock (gate) seen.Add(f);
            if (Handler != null && Handler(f)) return;
            lock (gate) seen.Remove(f);
            string type = f.GetType().FullName;
            var buttons = Ui.All(f).OfType<Button>().Where(b => b.Visible).ToList();
            if (type.StartsWith("System.Windows.Forms") && type.Contains("MessageBox"))
            {
                lock (gate) seen.Add(f);
                // Mono draws the message text itself; it is kept in a private field.
                var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Messages.Add(f.Text + ": " + text?.GetValue(f));
                string want = Answers.Count > 0 ? Answers.Dequeue() : null;
                Button b = buttons.FirstOrDefault(x => want != null && x.Text.Replace("&", "") == want)
                    ?? buttons.FirstOrDefault(x => x.Text.Replace("&", "") == "OK" || x.Text.Replace("&", "") == "Yes")
                    ?? buttons.FirstOrDefault();
                if (b != null) b.PerformClick(); else f.Close();
            }
            else if (type.StartsWith("System.Windows.Forms") && Paths.Count > 0)
            {
                // Mono's file dialog: type the path into its file name box and confirm.
                lock (gate) seen.Add(f);
                ComboBox name = Ui.All(f).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle != ComboBoxStyle.DropDownList);
                name.Text = Paths.Dequeue();
                buttons.First(x => x.Text.Replace("&", "") == "Open" || x.Text.Replace("&", "") == "Save").PerformClick();
            }
        }
    }
}
