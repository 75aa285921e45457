using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using mivanor.agv4.configurator.util;

namespace Tests
{
    /// <summary>
    /// Drives the program's forms: test bodies run on one long-lived UI thread (Run), and a
    /// WinForms timer on that thread answers message boxes (Yes/OK, text kept in Messages),
    /// closes wait forms that hold a report and works the dialogs queued with On, also while
    /// the program sits in a modal loop. After a failing step or a minute it cancels the open
    /// dialogs, so that a broken job fails its test instead of holding the UI thread.
    /// </summary>
    sealed class UiDriver : IDisposable
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly List<Exception> uiErrors = new List<Exception>();

        static UiDriver()
        {
            Thread t = new Thread(() =>
            {
                Application.ThreadException += (s, e) => { lock (uiErrors) uiErrors.Add(e.Exception); };
                foreach (Action a in work.GetConsumingEnumerable()) a();
            }) { IsBackground = true, Name = "UI tests" };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>Runs body with a fresh driver on the UI thread; rethrows its failure or a UI-thread exception.</summary>
        public static void Run(Action<UiDriver> body)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        using (UiDriver d = new UiDriver())
                        {
                            body(d);
                            if (d.error != null) throw d.error;
                            if (d.steps.Count > 0) throw new InvalidOperationException("a dialog step was never reached");
                        }
                    }
                    catch (Exception e) { failure = e; }
                    finally
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                        done.Set();
                    }
                });
                if (!done.Wait(120000)) throw new TimeoutException("the UI thread did not finish");
            }
            lock (uiErrors)
            {
                if (failure == null && uiErrors.Count > 0) failure = uiErrors[0];
                uiErrors.Clear();
            }
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        readonly Queue<Func<Form, bool>> steps = new Queue<Func<Form, bool>>();
        readonly HashSet<Form> answered = new HashSet<Form>();
        readonly DateTime deadline = DateTime.Now.AddSeconds(60);
        Exception error;
        bool busy;

        /// <summary>Texts of the message boxes answered, in order.</summary>
        public readonly List<string> Messages = new List<string>();

        UiDriver()
        {
            timer.Tick += tick;
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        /// <summary>Queues a step for an open form of type T: it is called each tick until it returns true.</summary>
        public void On<T>(Func<T, bool> step) where T : Form
        {
            steps.Enqueue(f => f is T && step((T)f));
        }

        void tick(object sender, EventArgs e)
        {
            if (busy) return;
            busy = true;
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.IsDisposed || !f.Visible) continue;
                    if (f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                    {
                        if (!answered.Add(f)) continue;
                        Messages.Add((string)Field(f, "msgbox_text"));
                        Button b = ((Button[])Field(f, "buttons")).First(x => x != null && (x.Text == "Yes" || x.Text == "OK"));
                        Click(b);
                        return;
                    }
                }
                if (error == null && DateTime.Now > deadline) error = new TimeoutException("the forms did not finish in time");
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.IsDisposed || !f.Visible) continue;
                    if (error != null && f.Modal) f.DialogResult = DialogResult.Cancel;
                    else if (f is ProcessingMessage)
                    {
                        if ((bool)Field(f, "finished")) Click((Control)Field(f, "btnCancel"));
                    }
                    else if (steps.Count > 0 && steps.Peek()(f)) steps.Dequeue();
                }
            }
            catch (Exception ex)
            {
                if (error == null) error = ex;
            }
            finally
            {
                busy = false;
            }
        }

        /// <summary>Pumps messages until done() holds or the time is up; returns done().</summary>
        public static bool Pump(Func<bool> done, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>Clicks as the user does (the control's OnClick), also on controls not on screen.</summary>
        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Clicks c later, from the message loop, so that a modal loop it starts does not block a step.</summary>
        public static void ClickLater(Control c)
        {
            c.BeginInvoke(new Action(() => Click(c)));
        }

        /// <summary>The first node below nodes (depth first) of the tree type, holding obj unless obj is null.</summary>
        public static TreeNode Node(TreeNodeCollection nodes, int type, object obj = null)
        {
            foreach (TreeNode n in nodes)
            {
                var t = (mivanor.agv4.configurator.gateways.DALIGatewayOptionLister)n.Tag;
                if (t.TreeNodeType == type && (obj == null || t.daliObject == obj)) return n;
                TreeNode f = Node(n.Nodes, type, obj);
                if (f != null) return f;
            }
            return null;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }
    }
}
