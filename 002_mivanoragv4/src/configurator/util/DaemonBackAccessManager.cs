using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Runs gateway work off the UI thread. startProcessWaitForm runs a job behind the
    /// ProcessingMessage form and then calls an optional follow-up on the UI thread;
    /// addQueueControlNoRepeat hands single edits to a background queue that runs them one at a
    /// time, in order, without waiting.
    /// </summary>
    public static class DaemonBackAccessManager
    {
        public delegate void SimpleHandler();

        public delegate void SimpleParameterHandler(object p1, int p2, int p3, int p4);

        #region wait form

        public static void startProcessWaitForm(ProcessingMessage.ProcessHandler work)
        {
            runWaitForm(work, null, null, null, null);
        }

        public static void startProcessWaitForm(ProcessingMessage.ProcessHandler work, SimpleHandler onDone)
        {
            runWaitForm(work, onDone, null, null, null);
        }

        public static void startProcessWaitForm(ProcessingMessage.ProcessHandler work, SimpleHandler onDone,
            object p1)
        {
            runWaitForm(work, onDone, p1, null, null);
        }

        public static void startProcessWaitForm(ProcessingMessage.ProcessHandler work, object p1, object p2)
        {
            runWaitForm(work, null, p1, p2, null);
        }

        public static void startProcessWaitForm(ProcessingMessage.ProcessHandler work, object p1, object p2,
            object p3)
        {
            runWaitForm(work, null, p1, p2, p3);
        }

        public static void startProcessWaitForm(ProcessingMessage.ProcessHandler work, SimpleHandler onDone,
            object p1, object p2, object p3)
        {
            runWaitForm(work, onDone, p1, p2, p3);
        }

        /// <summary>
        /// Shows the wait form until work has returned on its worker thread (p1..p3 become
        /// pm.Parameter1..3), then calls onDone on the UI thread, also after a cancel. Returns
        /// only when both are done. A call from another thread is moved to the UI thread first.
        /// </summary>
        private static void runWaitForm(ProcessingMessage.ProcessHandler work, SimpleHandler onDone,
            object p1, object p2, object p3)
        {
            Form ui = findUIForm();
            if (ui != null && ui.InvokeRequired)
            {
                ui.Invoke(new Action(() => runWaitForm(work, onDone, p1, p2, p3)));
                return;
            }

            using (ProcessingMessage pm = new ProcessingMessage(work))
            {
                pm.Parameter1 = p1;
                pm.Parameter2 = p2;
                pm.Parameter3 = p3;
                // Its own loop rather than ShowDialog: under Mono a form that the job closes while a
                // modal form is over it stays open, and jobs close their dialog (SelectGatewayForm).
                bool closed = false;
                pm.FormClosed += (s, e) => closed = true;
                pm.TopMost = true;
                pm.Show();
                while (!closed)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            if (onDone != null) onDone();
        }

        private static Form findUIForm()
        {
            try
            {
                FormCollection forms = Application.OpenForms;
                for (int i = 0; i < forms.Count; i++)
                {
                    if (forms[i] != null && forms[i].IsHandleCreated && !forms[i].IsDisposed)
                        return forms[i];
                }
            }
            catch (InvalidOperationException)
            {
                // The collection changed while it was read; run on the calling thread.
            }
            return null;
        }

        #endregion

        #region background queues

        /// <summary>
        /// One queued call. It is equal to another when the handler and all arguments are the same.
        /// </summary>
        private class QueuedControl
        {
            public SimpleParameterHandler Handler;
            public object P1;
            public int P2;
            public int P3;
            public int P4;

            public bool sameAs(QueuedControl o)
            {
                return Equals(Handler, o.Handler) && Equals(P1, o.P1)
                    && P2 == o.P2 && P3 == o.P3 && P4 == o.P4;
            }
        }

        /// <summary>
        /// Pending calls of one queue and the thread that works them off.
        /// </summary>
        private class ControlQueue
        {
            public readonly LinkedList<QueuedControl> Pending = new LinkedList<QueuedControl>();
            public Thread Worker;
        }

        private static readonly Dictionary<int, ControlQueue> queues = new Dictionary<int, ControlQueue>();

        /// <summary>
        /// Queues handler(p1, p2, p3, p4) on background queue number queue (callers use 0) and
        /// returns at once. The calls of one queue run one at a time in the order queued. A call
        /// equal to one still waiting in that queue is dropped: the handlers read the current
        /// values of their target when they run, so the waiting call already covers it.
        /// </summary>
        public static void addQueueControlNoRepeat(SimpleParameterHandler handler, int queue, object p1,
            int p2, int p3 = 0, int p4 = 0)
        {
            if (handler == null) return;
            QueuedControl item = new QueuedControl { Handler = handler, P1 = p1, P2 = p2, P3 = p3, P4 = p4 };
            lock (queues)
            {
                ControlQueue q;
                if (!queues.TryGetValue(queue, out q))
                {
                    q = new ControlQueue();
                    queues[queue] = q;
                }
                foreach (QueuedControl waiting in q.Pending)
                {
                    if (waiting.sameAs(item)) return;
                }
                q.Pending.AddLast(item);
                if (q.Worker == null)
                {
                    q.Worker = new Thread(() => workQueue(q));
                    q.Worker.IsBackground = true;
                    q.Worker.Name = "DaemonBackAccessQueue" + queue;
                    q.Worker.Start();
                }
            }
        }

        /// <summary>
        /// Runs the queue until it is empty, then ends; the next call queued starts a new worker.
        /// A failing call is logged and does not stop the ones after it.
        /// </summary>
        private static void workQueue(ControlQueue q)
        {
            while (true)
            {
                QueuedControl item;
                lock (queues)
                {
                    if (q.Pending.Count == 0)
                    {
                        q.Worker = null;
                        return;
                    }
                    item = q.Pending.First.Value;
                    q.Pending.RemoveFirst();
                }
                try
                {
                    item.Handler(item.P1, item.P2, item.P3, item.P4);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("DaemonBackAccessManager: queued control failed: " + ex);
                }
            }
        }

        #endregion
    }
}
