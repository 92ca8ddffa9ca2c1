// Part of the stand-in for Xamarin.Android: Android.App, activities and dialogs.

using System;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        private View content;

        internal Action ResultTarget { get; set; }

        internal bool Finishing { get; set; }

        internal View Content => content;

        public bool IsFinishing => Finishing;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStop()
        {
        }

        internal void Create()
        {
            // The stub always passes null as savedInstanceState, whereas Android gives a recreated
            // activity its saved bundle.
            OnCreate(null);
        }

        internal void Stop()
        {
            OnStop();
        }

        public void SetContentView(int layoutResID)
        {
            content = Layouts.Inflate(this, layoutResID);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return content?.FindViewById<T>(id);
        }

        public void RunOnUiThread(Action action)
        {
            Device.RunOnUiThread(action);
        }

        /// <summary>
        /// With no launched device this does nothing, whereas Android would start the activity.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            Device.Current?.Start(intent, null);
        }

        public void Finish()
        {
            Device.Current?.Finish(this);
        }
    }

    internal sealed class DialogButton
    {
        public string Text;
        public EventHandler<DialogClickEventArgs> Handler;
    }

    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context)
        {
            Owner = context;
        }

        internal Context Owner { get; }

        internal string Title { get; set; }

        internal string Message { get; set; }

        internal DialogButton Positive { get; set; }

        internal DialogButton Negative { get; set; }

        internal bool Cancelable { get; private set; } = true;

        public void Show()
        {
            Device.Current?.ShowDialog(this);
        }

        public void Dismiss()
        {
            Device.Current?.DismissDialog(this);
        }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        /// <summary>
        /// The body is empty, so touching outside never cancels a dialog here; on Android this flag
        /// decides that.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        /// <summary>
        /// A press of one of its buttons: the app's handler runs, then the dialog goes.
        /// </summary>
        internal void Press(DialogButton button)
        {
            try
            {
                button.Handler?.Invoke(this, new DialogClickEventArgs());
            }
            finally
            {
                Dismiss();
            }
        }
    }

    /// <summary>
    /// What an AlertDialog builder collects.
    /// </summary>
    internal sealed class AlertParams
    {
        public Context Context;
        public string Title;
        public string Message;
        public DialogButton Positive;
        public DialogButton Negative;

        public AlertDialog Apply(AlertDialog dialog)
        {
            dialog.Title = Title;
            dialog.Message = Message;
            dialog.Positive = Positive;
            dialog.Negative = Negative;
            return dialog;
        }

        public static DialogButton Button(string text, EventHandler<DialogClickEventArgs> handler)
        {
            return new DialogButton { Text = text, Handler = handler };
        }
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertParams p;

            public Builder(Context context)
            {
                p = new AlertParams { Context = context };
            }

            public Builder SetTitle(string title)
            {
                p.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                p.Message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                p.Positive = AlertParams.Button(text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                p.Negative = AlertParams.Button(text, handler);
                return this;
            }

            /// <summary>
            /// The layout is ignored and no view is added, whereas Android's builder shows that
            /// layout inside the dialog.
            /// </summary>
            public Builder SetView(int layoutResId)
            {
                return this;
            }

            public AlertDialog Create()
            {
                return p.Apply(new AlertDialog(p.Context));
            }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            Positive = AlertParams.Button("OK", (sender, e) => callBack?.Invoke(this, new DateSetEventArgs(Date)));
            Negative = AlertParams.Button("Cancel", null);
        }

        internal DateTime Date { get; set; }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            public DateTime Date { get; }
        }
    }
}
