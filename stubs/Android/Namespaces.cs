// Part of the stand-in for Xamarin.Android: namespaces the app's `using` lines name and nothing
// here uses; each holds an internal placeholder so that it exists.

namespace Android.Annotation { internal static class Placeholder { } }
namespace Android.Database.Sqlite { internal static class Placeholder { } }
namespace Android.Graphics { internal static class Placeholder { } }
namespace Android.Graphics.Drawables { internal static class Placeholder { } }
namespace Android.Icu.Text { internal static class Placeholder { } }
namespace Android.Locations { internal static class Placeholder { } }
namespace Android.Net.Wifi { internal static class Placeholder { } }
namespace Android.Provider { internal static class Placeholder { } }
namespace Android.Runtime { internal static class Placeholder { } }
namespace Android.Speech { internal static class Placeholder { } }
namespace Android.Support.Design.Widget { internal static class Placeholder { } }
namespace Android.Support.DrawerLayout.Widget { internal static class Placeholder { } }
namespace Android.Support.V13.App { internal static class Placeholder { } }
namespace Android.Support.V4.Content { internal static class Placeholder { } }
namespace Android.Support.V4.Graphics.Drawable { internal static class Placeholder { } }
namespace Android.Support.V4.View { internal static class Placeholder { } }
namespace Android.Support.V4.Widget { internal static class Placeholder { } }
namespace Android.Telephony { internal static class Placeholder { } }
namespace Android.Text.Method { internal static class Placeholder { } }
namespace Android.Text.Style { internal static class Placeholder { } }
namespace Android.Views.Animations { internal static class Placeholder { } }
namespace Android.Views.InputMethods { internal static class Placeholder { } }
namespace Android.Webkit { internal static class Placeholder { } }
