// Part of the stand-in for Xamarin.Android: Android.Content.

using System;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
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
            Data = uri;
        }

        public Android.Net.Uri Data { get; }

        internal Type Component { get; }

        public Intent AddFlags(ActivityFlags flags)
        {
            return this;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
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
