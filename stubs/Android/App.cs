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

        public string Theme { get; set; }

        public string Icon { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    public class Activity : Context
    {
        private View content;

        internal Action<int, Result, Intent> ResultTarget { get; set; }

        internal int RequestCode { get; set; } = -1;

        internal Result ResultCode { get; private set; }

        internal Intent ResultData { get; private set; }

        internal bool Finishing { get; set; }

        internal View Content => content;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        internal void Create()
        {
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

        public override void StartActivity(Intent intent)
        {
            Device.Current?.Start(intent, null, -1);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Device.Current?.Start(intent, OnActivityResult, requestCode);
        }

        public void SetResult(Result resultCode)
        {
            SetResult(resultCode, null);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public void Finish()
        {
            Device.Current?.Finish(this);
        }
    }

    internal sealed class DialogButton
    {
        public string Text;
        public int Which;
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

        internal View Content { get; set; }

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
                button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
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
        public int ViewLayout;

        public T Apply<T>(T dialog) where T : Dialog
        {
            dialog.Title = Title;
            dialog.Message = Message;
            dialog.Positive = Positive;
            dialog.Negative = Negative;
            if (ViewLayout != 0)
            {
                dialog.Content = Layouts.Inflate(Context, ViewLayout);
            }
            return dialog;
        }

        public static DialogButton Button(string text, int which, EventHandler<DialogClickEventArgs> handler)
        {
            return new DialogButton { Text = text, Which = which, Handler = handler };
        }
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            internal readonly AlertParams p;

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
                p.Positive = AlertParams.Button(text, -1, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                p.Negative = AlertParams.Button(text, -2, handler);
                return this;
            }

            public Builder SetView(int layoutResId)
            {
                p.ViewLayout = layoutResId;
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
            Positive = AlertParams.Button("OK", -1, (sender, e) =>
                callBack?.Invoke(this, new DateSetEventArgs(Date.Year, Date.Month - 1, Date.Day)));
            Negative = AlertParams.Button("Cancel", -2, null);
        }

        internal DateTime Date { get; set; }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public int Year { get; }

            public int MonthOfYear { get; }

            public int DayOfMonth { get; }

            public DateTime Date => new DateTime(Year, MonthOfYear + 1, DayOfMonth);
        }
    }
}
