// Part of the stand-in for Xamarin.Android: Android.OS, Android.Net, Android.Util and the other
// namespaces the app's `using` lines name.

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            System.Diagnostics.Debug.WriteLine(msg, tag);
            return 0;
        }
    }
}
