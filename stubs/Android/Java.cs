// Part of the stand-in for Xamarin.Android: the Java.* types and namespaces the app names.

namespace Java.Lang
{
    /// <summary>
    /// Base of the wrapped Java objects; here a plain .NET object.
    /// </summary>
    public class Object
    {
    }

    public sealed class String : Object
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value ?? "";
        }

        public override string ToString()
        {
            return value;
        }
    }
}

namespace Java.IO
{
    internal static class Placeholder
    {
    }
}

namespace Java.Net
{
    internal static class Placeholder
    {
    }
}

namespace Java.Security
{
    internal static class Placeholder
    {
    }
}

namespace Java.Text
{
    internal static class Placeholder
    {
    }
}

namespace Java.Util
{
    internal static class Placeholder
    {
    }
}
