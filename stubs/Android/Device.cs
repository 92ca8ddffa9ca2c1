// Part of the stand-in for Xamarin.Android: the device, the phone's screen and touch. It runs the
// UI thread, keeps the activities, dialogs and toasts, and takes one command a line.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
    /// <summary>
    /// An open dialog as the screen shows it.
    /// </summary>
    public sealed record OpenDialog(string Message, bool IsDatePicker);

    public sealed class Device : IDisposable
    {
        private static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(30);

        private readonly Looper looper;
        private readonly List<Activity> activities = new List<Activity>();
        private readonly List<Dialog> dialogs = new List<Dialog>();
        private readonly List<string> toasts = new List<string>();
        private readonly List<string> viewed = new List<string>();
        private readonly List<string> unreported = new List<string>();
        private int toastsOnScreen;

        private Device(Assembly app)
        {
            AppAssembly = app;
            looper = new Looper(Report) { Device = this };
        }

        private static Device latest;

        /// <summary>
        /// The device whose UI thread this is, else the one launched last.
        /// </summary>
        internal static Device Current => Looper.OfThisThread?.Device ?? latest;

        internal Assembly AppAssembly { get; }

        public Activity Foreground => activities.LastOrDefault();

        public IReadOnlyList<OpenDialog> Dialogs => Shown.Select(d => new OpenDialog(d.Message ?? "", d is DatePickerDialog)).ToArray();

        /// <summary>
        /// The open dialogs of the foreground activity, the top one last.
        /// </summary>
        private List<Dialog> Shown => dialogs.Where(d => d.Owner == Foreground || d.Owner is not Activity).ToList();

        /// <summary>
        /// The URIs of the ACTION_VIEW intents the app started.
        /// </summary>
        public IReadOnlyList<string> ViewedUris => viewed.ToArray();

        /// <summary>
        /// Starts the UI thread, creates the launcher activity, runs its OnCreate and waits until
        /// the device is idle.
        /// </summary>
        public static Device Launch(Type activityType)
        {
            var device = new Device(activityType.Assembly);
            latest = device;
            device.looper.Post(() => device.Open(activityType, null));
            if (!device.looper.WaitIdle(IdleTimeout))
            {
                device.Unreported("not idle after 30 s: " + device.looper.Busy());
            }
            return device;
        }

        /// <summary>
        /// Runs one command, then the UI queue until idle; the output ends in `ok` or `error: why`.
        /// </summary>
        public string Run(string commandLine)
        {
            string line = (commandLine ?? "").Trim();
            var output = new StringBuilder();
            string failure = null;
            if (line.Length > 0 && !line.StartsWith("#"))
            {
                using var done = new ManualResetEventSlim();
                looper.Post(() =>
                {
                    try
                    {
                        failure = Execute(line, output);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                if (!done.Wait(IdleTimeout) || !looper.WaitIdle(IdleTimeout))
                {
                    failure ??= "not idle after 30 s: " + looper.Busy();
                }
            }
            lock (unreported)
            {
                foreach (string why in unreported)
                {
                    output.Append("error: ").AppendLine(why);
                }
                if (failure == null && unreported.Count == 0)
                {
                    output.AppendLine("ok");
                }
                unreported.Clear();
            }
            if (failure != null)
            {
                output.Append("error: ").AppendLine(failure);
            }
            return output.ToString().TrimEnd('\n', '\r');
        }

        /// <summary>
        /// One command a line until `quit` or the end of the input; lines starting with # are
        /// skipped.
        /// </summary>
        public void Serve(TextReader input, TextWriter output)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                output.WriteLine(Run(line));
                output.Flush();
                if (line == "quit")
                {
                    break;
                }
            }
        }

        public T OnUi<T>(Func<T> f)
        {
            T result = default;
            ExceptionDispatchInfo error = null;
            using var done = new ManualResetEventSlim();
            looper.Post(() =>
            {
                try
                {
                    result = f();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                finally
                {
                    done.Set();
                }
            });
            if (!done.Wait(IdleTimeout) || !looper.WaitIdle(IdleTimeout))
            {
                throw new TimeoutException("not idle after 30 s: " + looper.Busy());
            }
            error?.Throw();
            return result;
        }

        public void OnUi(Func<Task> f)
        {
            Task task = OnUi<Task>(f);
            if (task != null && task.IsFaulted)
            {
                ExceptionDispatchInfo.Capture(task.Exception.InnerException).Throw();
            }
        }

        public void OnUi(Action a)
        {
            OnUi<object>(() =>
            {
                a();
                return null;
            });
        }

        public void Dispose()
        {
            looper.Stop();
            Interlocked.CompareExchange(ref latest, null, this);
        }

        internal static void Post(Action action)
        {
            if (Current == null)
            {
                action();
            }
            else
            {
                Current.looper.Post(action);
            }
        }

        /// <summary>
        /// Code already on the UI thread runs at once and other threads post to it, as on Android.
        /// Without a launched device, the action runs on the caller's thread.
        /// </summary>
        internal static void RunOnUiThread(Action action)
        {
            if (Current == null || Current.looper.IsOnThread)
            {
                action();
            }
            else
            {
                Current.looper.Post(action);
            }
        }

        internal void AddToast(string text)
        {
            lock (toasts)
            {
                toasts.Add(text);
            }
        }

        internal void ShowDialog(Dialog dialog)
        {
            if (!dialogs.Contains(dialog))
            {
                dialogs.Add(dialog);
            }
        }

        internal void DismissDialog(Dialog dialog)
        {
            dialogs.Remove(dialog);
        }

        /// <summary>
        /// An explicit intent opens its activity after the current message; an ACTION_VIEW intent
        /// is only recorded.
        /// </summary>
        internal void Start(Intent intent, Action resultTarget)
        {
            // Android would open an app to view the URI; the stub only records it in ViewedUris.
            if (intent.Component == null)
            {
                viewed.Add(intent.Data?.ToString());
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(intent.Component))
            {
                // Android throws ActivityNotFoundException for a class it cannot start, including
                // one missing from the manifest. The stub throws InvalidOperationException and
                // checks only that the type derives from Activity.
                throw new InvalidOperationException($"Unable to find explicit activity class {intent.Component.FullName}");
            }
            looper.Post(() => Open(intent.Component, resultTarget));
        }

        private void Open(Type type, Action resultTarget)
        {
            // Only OnCreate runs, with a null bundle. Android would also run OnStart and OnResume,
            // and would pause and stop the activity underneath, which gets no call here.
            var activity = (Activity)Activator.CreateInstance(type);
            activity.ResultTarget = resultTarget;
            activities.Add(activity);
            activity.Create();
        }

        /// <summary>
        /// After the current message: OnStop, back to the caller, and the result to whoever asked.
        /// </summary>
        internal void Finish(Activity activity)
        {
            if (activity.Finishing)
            {
                return;
            }
            activity.Finishing = true;
            looper.Post(() =>
            {
                dialogs.RemoveAll(d => d.Owner == activity);
                activities.Remove(activity);
                // Only OnStop runs here; Android would also call OnPause before it and OnDestroy
                // after it.
                activity.Stop();
                activity.ResultTarget?.Invoke();
            });
        }

        private void Report(Exception e)
        {
            while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
            {
                e = e.InnerException;
            }
            Console.Error.WriteLine(e);
            lock (unreported)
            {
                unreported.Add($"{e.GetType().FullName}: {e.Message}");
            }
        }

        private void Unreported(string why)
        {
            lock (unreported)
            {
                unreported.Add(why);
            }
        }

        private string Execute(string line, StringBuilder output)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string arg = words.Length > 1 ? words[1] : null;
            Dialog top = Shown.LastOrDefault();
            try
            {
                switch (words[0])
                {
                    case "screen":
                        Screen(output);
                        return null;
                    case "quit":
                        return null;
                    case "back":
                        if (top != null)
                        {
                            if (top.Cancelable)
                            {
                                top.Dismiss();
                            }
                        }
                        else if (Foreground != null)
                        {
                            Foreground.Finish();
                        }
                        return null;
                    case "ok":
                    case "cancel":
                        DialogButton button = words[0] == "ok" ? top?.Positive : top?.Negative;
                        if (top == null || button == null)
                        {
                            return top == null ? "no dialog is open" : $"the dialog has no {words[0]} button";
                        }
                        top.Press(button);
                        return null;
                    case "date":
                        if (top is not DatePickerDialog picker)
                        {
                            return "no date picker is open";
                        }
                        if (!DateTime.TryParseExact(arg, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                        {
                            return "usage: date <yyyy-mm-dd>";
                        }
                        picker.Date = date;
                        picker.Press(picker.Positive);
                        return null;
                }
                if (arg == null)
                {
                    return $"usage: {words[0]} <id>";
                }
                if (top != null)
                {
                    return "a dialog is open";
                }
                int row = -1;
                if (words[0] == "click" && words.Length > 2 && !int.TryParse(words[2], out row))
                {
                    return "usage: click <id> [<row>]";
                }
                View view = FindShown(Foreground?.Content, arg, row, false);
                if (view == null)
                {
                    return Foreground == null ? "no activity" : row >= 0 ? $"no {arg} in row {row}" : $"no view {arg} on the screen";
                }
                // A tap on a disabled view is reported as an error here, whereas Android silently
                // ignores it.
                if (!view.Enabled)
                {
                    return $"{arg} is disabled";
                }
                switch (words[0])
                {
                    case "type":
                        if (view is not EditText edit)
                        {
                            return $"{arg} is not an EditText";
                        }
                        int start = line.IndexOf(arg, line.IndexOf(' ')) + arg.Length;
                        edit.Text = start < line.Length ? line.Substring(start + 1) : "";
                        return null;
                    case "pick":
                        if (view is not Spinner spinner)
                        {
                            return $"{arg} is not a Spinner";
                        }
                        if (words.Length < 3 || !int.TryParse(words[2], out int position) || position < 0 || position >= spinner.Count)
                        {
                            return $"position must be 0 to {spinner.Count - 1}";
                        }
                        spinner.SetSelection(position);
                        return null;
                    case "check":
                    case "uncheck":
                        if (view is not CompoundButton box)
                        {
                            return $"{arg} is not a check box";
                        }
                        if (box.Checked != (words[0] == "check"))
                        {
                            box.Tap();
                        }
                        return null;
                    case "click":
                        view.Tap();
                        return null;
                    default:
                        return $"unknown command {words[0]}";
                }
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        /// <summary>
        /// The first shown view of that id name, outside RecyclerView rows, or in the given row.
        /// </summary>
        private View FindShown(View view, string name, int row, bool inRow)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return null;
            }
            if ((row < 0 || inRow) && view.IdName == name)
            {
                return view;
            }
            if (view is RecyclerView list)
            {
                return row >= 0 && row < list.Rows.Count ? FindShown(list.Rows[row].ItemView, name, row, true) : null;
            }
            if (view is ViewGroup group)
            {
                foreach (View child in group.Children)
                {
                    View found = FindShown(child, name, row, inRow);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        private void Screen(StringBuilder output)
        {
            output.AppendLine(Foreground?.GetType().Name ?? "(no activity)");
            if (Foreground != null)
            {
                Describe(Foreground.Content, "", output);
            }
            foreach (Dialog d in Shown)
            {
                if (d is DatePickerDialog)
                {
                    output.AppendLine("datepicker");
                    continue;
                }
                output.Append($"dialog {Quote(d.Title)} {Quote(d.Message)}");
                foreach (DialogButton b in new[] { d.Positive, d.Negative }.Where(b => b != null))
                {
                    output.Append($" [{b.Text}]");
                }
                output.AppendLine();
            }
            lock (toasts)
            {
                // Each toast is listed by the first screen command after it appears and never
                // again, rather than staying up for a set time as on Android.
                foreach (string text in toasts.Skip(toastsOnScreen))
                {
                    output.AppendLine("toast " + Quote(text));
                }
                toastsOnScreen = toasts.Count;
            }
        }

        private void Describe(View view, string row, StringBuilder output)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return;
            }
            string name = view.IdName;
            if (name != null)
            {
                Type type = view.GetType();
                while (type.Assembly != typeof(View).Assembly)
                {
                    type = type.BaseType;
                }
                output.Append($"{name}{row} {type.Name} ");
                if (view is AdapterView spinner)
                {
                    output.Append(spinner.SelectedItemPosition).Append(' ');
                }
                output.Append(Quote(view.ScreenText));
                if (view is CompoundButton box && box.Checked)
                {
                    output.Append(" checked");
                }
                if (!view.Enabled)
                {
                    output.Append(" disabled");
                }
                output.AppendLine();
            }
            if (view is RecyclerView list)
            {
                for (int i = 0; i < list.Rows.Count; i++)
                {
                    Describe(list.Rows[i].ItemView, $"[{i}]", output);
                }
            }
            else if (view is ViewGroup group)
            {
                foreach (View child in group.Children)
                {
                    Describe(child, row, output);
                }
            }
        }

        private static string Quote(string text)
        {
            return "\"" + (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
        }
    }
}
