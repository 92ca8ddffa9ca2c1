// Part of the stand-in for Xamarin.Android: Android.Content.

using System;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public abstract void StartActivity(Intent intent);
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    /// <summary>
    /// Either explicit (an activity class to start) or an action with a data URI.
    /// </summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }

        public Android.Net.Uri Data { get; }

        public ActivityFlags Flags { get; private set; }

        internal Type Component { get; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public override string ToString()
        {
            return Component != null ? $"Intent {{ cmp={Component.Name} }}" : $"Intent {{ act={Action} dat={Data} }}";
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    internal static class Placeholder
    {
    }
}

namespace Android.Content.Res
{
    internal static class Placeholder
    {
    }
}
