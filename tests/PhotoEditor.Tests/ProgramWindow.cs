/*
 * Starts the photo program's entry point on a separate STA thread and exposes its main window to
 * tests. Before starting, the constructor points XDG_PICTURES_DIR at a Pictures folder under a
 * fresh temporary directory and clears MainForm.Instance. It then waits until a main window with a
 * handle exists and is visible. Run and Get pass work to that window's thread through
 * Control.Invoke, and WaitFor polls a condition there every 50 ms for up to 20 seconds. Dispose
 * closes the window, waits for the thread, clears MainForm.Instance again and removes the
 * temporary directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Reestr;

namespace PhotoEditor.Tests
{
    /// <summary>
    /// The program started as `PhotoEditor.exe [args]` (its Main, on a thread of its own) with a
    /// private Pictures folder; Run and Get do their work on the window's thread. Dispose closes the
    /// window and clears MainForm.Instance.
    /// </summary>
    public class ProgramWindow : IDisposable
    {
        public MainForm Form;
        private readonly Thread thread;
        private Exception failure;
        private readonly string root;

        public ProgramWindow() : this(new string[0]) { }

        /// <summary>
        /// The program started with the arguments.
        /// </summary>
        public static ProgramWindow Start(params string[] args)
        {
            return new ProgramWindow(args);
        }

        private ProgramWindow(string[] args)
        {
            root = Path.Combine(Path.GetTempPath(), "pe-test-" + Guid.NewGuid().ToString("N"));
            // The variable is set for the whole test process before Main runs, so it affects every
            // program started afterwards.
            Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", Path.Combine(root, "Pictures"));
            // Clearing the instance stops the wait below from taking a window left over from an
            // earlier program.
            MainForm.Instance = null;
            thread = new Thread(delegate ()
            {
                // Any exception from Main is kept in failure, so the waiting thread can report it
                // instead of timing out.
                try { typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args }); }
                catch (Exception e) { failure = e; }
            });
            // Windows Forms needs a single-threaded apartment for its windows and dialogs.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive if the program never exits.
            thread.IsBackground = true;
            thread.Start();
            WaitUntil(delegate
            {
                if (failure != null) throw new InvalidOperationException("the program did not start", failure);
                MainForm f = MainForm.Instance;
                return f != null && f.IsHandleCreated;
            }, "the main window was not created");
            Form = MainForm.Instance;
            WaitFor(delegate { return Form.Visible; });
        }

        public void Run(Action action)
        {
            // Invoke blocks until the action has run on the window's thread, and an exception
            // thrown there is rethrown to the caller.
            Form.Invoke(new MethodInvoker(delegate { action(); }));
        }

        public T Get<T>(Func<T> value)
        {
            T result = default(T);
            Run(delegate { result = value(); });
            return result;
        }

        /// <summary>
        /// Waits up to 20 s until the condition, read on the window's thread, holds.
        /// </summary>
        public void WaitFor(Func<bool> condition)
        {
            // Each poll makes its own Invoke, so the condition always reads the form's state on
            // the form's own thread.
            WaitUntil(delegate { return Get(condition); }, "timed out");
        }

        /// <summary>
        /// The menu item or toolbar button of the main window that carries the tag or the name.
        /// </summary>
        public T Item<T>(string tagOrName) where T : ToolStripItem
        {
            // The tag is compared with Equals, so a non-string tag simply does not match. First
            // throws when no item of type T matches.
            return Get(() => Items(Form).OfType<T>().First(i => tagOrName.Equals(i.Tag) || tagOrName == i.Name));
        }

        private static IEnumerable<ToolStripItem> Items(Control control)
        {
            foreach (Control child in control.Controls)
            {
                ToolStrip strip = child as ToolStrip;
                if (strip != null)
                {
                    // A tool strip's items, and their drop-downs, are listed before the strip's
                    // own child controls are searched.
                    foreach (ToolStripItem item in Items(strip.Items)) yield return item;
                }
                foreach (ToolStripItem item in Items(child)) yield return item;
            }
        }

        /// <summary>
        /// Each item is yielded before the items of its drop-down, so the order is depth first.
        /// </summary>
        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                {
                    foreach (ToolStripItem subItem in Items(dropDown.DropDownItems)) yield return subItem;
                }
            }
        }

        /// <summary>
        /// Returns true once the program's thread has ended within the given time, and false
        /// otherwise.
        /// </summary>
        public bool Ended(int milliseconds)
        {
            return thread.Join(milliseconds);
        }

        private static void WaitUntil(Func<bool> condition, string message)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 20000) throw new TimeoutException(message);
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            if (thread.IsAlive)
            {
                // The window may already be closed or disposed, and these two exceptions from that
                // case are ignored.
                try { Run(delegate { Form.Close(); }); } catch (ObjectDisposedException) { } catch (InvalidOperationException) { }
                // The join is capped at 10 s. A thread still running after that is a background
                // thread, so it does not keep the process alive.
                thread.Join(10000);
            }
            MainForm.Instance = null;
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }
}
