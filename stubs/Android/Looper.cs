// Part of the stand-in for Xamarin.Android: the UI thread (main looper) with its message queue and
// SynchronizationContext, and the count of async work the UI thread is waiting for.

using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Threading;

namespace Android.StandIn
{
    /// <summary>
    /// One thread that runs posted messages one at a time. It is idle when no message is queued or
    /// running, no async void method started on it is unfinished, and no await begun on it waits
    /// for its task.
    /// </summary>
    internal sealed class Looper : SynchronizationContext
    {
        /// <summary>
        /// Runs posted actions one at a time on a background thread named main, which uses this
        /// looper as its SynchronizationContext, and tracks when that thread is idle. Every change
        /// to the queue, the running flag, the async void operation count or the awaited task
        /// counts happens under gate. Most of these changes pulse gate, so WaitIdle wakes and
        /// checks again. AwaitTracker listens to task events: a TaskWaitBegin raised on a looper
        /// thread with the chosen behavior counts that task id on that looper. A TaskWaitEnd raised
        /// on any thread is offered to every registered looper, and a looper lowers its count only
        /// if it holds that id. Stop ends the loop at its next check and unregisters the looper.
        /// </summary>
        [ThreadStatic]
        private static Looper onThread;

        private readonly object gate = new object();
        private readonly Queue<Action> queue = new Queue<Action>();
        private readonly Dictionary<int, int> awaited = new Dictionary<int, int>();
        private readonly Action<Exception> report;
        private readonly Thread thread;
        private int operations;
        private bool running;
        private bool stopped;

        public Looper(Action<Exception> report)
        {
            this.report = report;
            AwaitTracker.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public static Looper OfThisThread => onThread;

        public Device Device { get; init; }

        public bool IsOnThread => onThread == this;

        public void Post(Action action)
        {
            lock (gate)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Post(() => d(state));
        }

        public override void OperationStarted()
        {
            lock (gate)
            {
                operations++;
            }
        }

        public override void OperationCompleted()
        {
            lock (gate)
            {
                operations--;
                Monitor.PulseAll(gate);
            }
        }

        internal void AwaitBegun(int taskId)
        {
            lock (gate)
            {
                awaited.TryGetValue(taskId, out int n);
                awaited[taskId] = n + 1;
            }
        }

        internal void AwaitEnded(int taskId)
        {
            lock (gate)
            {
                if (awaited.TryGetValue(taskId, out int n))
                {
                    if (n > 1)
                    {
                        awaited[taskId] = n - 1;
                    }
                    else
                    {
                        awaited.Remove(taskId);
                    }
                    Monitor.PulseAll(gate);
                }
            }
        }

        private bool IsIdle => queue.Count == 0 && !running && operations <= 0 && awaited.Count == 0;

        /// <summary>
        /// Waits until the looper is idle, and stays so for a short settling time; false after the
        /// timeout.
        /// </summary>
        public bool WaitIdle(TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            lock (gate)
            {
                while (true)
                {
                    while (!IsIdle && !stopped)
                    {
                        TimeSpan left = end - DateTime.UtcNow;
                        if (left <= TimeSpan.Zero)
                        {
                            return false;
                        }
                        Monitor.Wait(gate, left);
                    }
                    // Work handed to the thread pool without an await may post back soon after.
                    Monitor.Wait(gate, 25);
                    if (IsIdle || stopped)
                    {
                        return true;
                    }
                }
            }
        }

        public string Busy()
        {
            lock (gate)
            {
                return $"{queue.Count} queued, {operations} async void running, {awaited.Count} awaits pending";
            }
        }

        public void Stop()
        {
            lock (gate)
            {
                stopped = true;
                Monitor.PulseAll(gate);
            }
            AwaitTracker.Stop(this);
        }

        private void Loop()
        {
            onThread = this;
            SetSynchronizationContext(this);
            AwaitTracker.Add(this);
            while (true)
            {
                Action action;
                lock (gate)
                {
                    while (queue.Count == 0 && !stopped)
                    {
                        Monitor.Wait(gate);
                    }
                    if (stopped)
                    {
                        return;
                    }
                    action = queue.Dequeue();
                    running = true;
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    report(e);
                }
                finally
                {
                    lock (gate)
                    {
                        running = false;
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Listens to the runtime's task events: an await that begins on a UI thread counts as running
    /// until its continuation starts.
    /// </summary>
    internal sealed class AwaitTracker : EventListener
    {
        private static readonly object Sync = new object();
        private static readonly List<Looper> Loopers = new List<Looper>();
        private static AwaitTracker instance;

        public static void Start()
        {
            lock (Sync)
            {
                instance ??= new AwaitTracker();
            }
        }

        public static void Add(Looper looper)
        {
            lock (Sync)
            {
                Loopers.Add(looper);
            }
        }

        public static void Stop(Looper looper)
        {
            lock (Sync)
            {
                Loopers.Remove(looper);
            }
        }

        protected override void OnEventSourceCreated(EventSource source)
        {
            if (source.Name == "System.Threading.Tasks.TplEventSource")
            {
                // Keywords TaskTransfer | Tasks; TaskWaitEnd is verbose.
                EnableEvents(source, EventLevel.Verbose, (EventKeywords)3);
            }
        }

        protected override void OnEventWritten(EventWrittenEventArgs e)
        {
            if (e.EventName == "TaskWaitBegin")
            {
                Looper looper = Looper.OfThisThread;
                if (looper != null && Convert.ToInt32(e.Payload[e.PayloadNames.IndexOf("Behavior")]) == 2)
                {
                    looper.AwaitBegun(Convert.ToInt32(e.Payload[e.PayloadNames.IndexOf("TaskID")]));
                }
            }
            else if (e.EventName == "TaskWaitEnd")
            {
                int id = Convert.ToInt32(e.Payload[e.PayloadNames.IndexOf("TaskID")]);
                Looper[] all;
                lock (Sync)
                {
                    all = Loopers.ToArray();
                }
                foreach (Looper looper in all)
                {
                    looper.AwaitEnded(id);
                }
            }
        }
    }
}
