// Part of the stand-in for Xamarin.Android: reads the app's layout XML (embedded as
// "layout/<name>.xml") and its Resource class, and makes the views.

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
    /// <summary>
    /// Builds a view tree from an app's embedded layout XML, standing in for LayoutInflater. The
    /// Resource class that has a nested Layout type is found by reflection, first in the context's
    /// assembly and then in the current device's app assembly. Its Id and Layout int constants are
    /// cached once per assembly, and an assembly with no such class is cached as null. Inflate maps
    /// the layout id to its name and opens layout/&lt;name&gt;.xml, and Make creates each element's
    /// view with the context, gives it its id and, for a TextView, its text, and then adds the
    /// children recursively. Unlike Android's inflater, no other attribute is applied.
    /// </summary>
    internal static class Layouts
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly ConcurrentDictionary<Assembly, Resources> Cache = new ConcurrentDictionary<Assembly, Resources>();

        /// <summary>
        /// The constants of one app's Resource.Id and Resource.Layout.
        /// </summary>
        internal sealed class Resources
        {
            public Assembly Assembly;
            public Dictionary<string, int> Ids = new Dictionary<string, int>();
            public Dictionary<int, string> LayoutNames = new Dictionary<int, string>();
        }

        public static Resources For(Context context)
        {
            Resources found = context == null ? null : Of(context.GetType().Assembly);
            return found ?? Of(Device.Current?.AppAssembly)
                ?? throw new InvalidOperationException("no Resource class with Layout and Id found");
        }

        public static Resources Of(Assembly assembly)
        {
            if (assembly == null)
            {
                return null;
            }
            return Cache.GetOrAdd(assembly, a =>
            {
                Type type = a.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
                if (type == null)
                {
                    return null;
                }
                var res = new Resources { Assembly = a };
                foreach (FieldInfo f in Constants(type.GetNestedType("Id")))
                {
                    res.Ids[f.Name] = (int)f.GetValue(null);
                }
                foreach (FieldInfo f in Constants(type.GetNestedType("Layout")))
                {
                    res.LayoutNames.TryAdd((int)f.GetValue(null), f.Name);
                }
                return res;
            });
        }

        private static IEnumerable<FieldInfo> Constants(Type type)
        {
            return type == null ? Enumerable.Empty<FieldInfo>()
                : type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int));
        }

        public static View Inflate(Context context, int layoutId)
        {
            Resources res = For(context);
            if (!res.LayoutNames.TryGetValue(layoutId, out string name))
            {
                throw new InvalidOperationException($"no layout with id {layoutId} in Resource.Layout");
            }
            using Stream stream = res.Assembly.GetManifestResourceStream("layout/" + name + ".xml")
                ?? throw new InvalidOperationException($"layout/{name}.xml is not embedded in {res.Assembly.GetName().Name}");
            return Make(context, res, XDocument.Load(stream).Root);
        }

        private static View Make(Context context, Resources res, XElement element)
        {
            Type type = ViewType(element.Name.LocalName);
            var view = (View)Activator.CreateInstance(type, context);
            string id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
            {
                string name = id.Substring(id.IndexOf('/') + 1);
                if (!res.Ids.TryGetValue(name, out int value))
                {
                    throw new InvalidOperationException($"no Resource.Id.{name} for {id}");
                }
                view.Id = value;
                view.IdName = name;
            }
            if (view is TextView text)
            {
                text.Text = (string)element.Attribute(AndroidNs + "text");
            }
            foreach (XElement child in element.Elements())
            {
                if (view is not ViewGroup group)
                {
                    throw new InvalidOperationException($"<{element.Name.LocalName}> cannot hold views");
                }
                group.AddView(Make(context, res, child));
            }
            return view;
        }

        /// <summary>
        /// A plain tag names an Android.Widget or Android.Views type; a dotted Java name maps by
        /// capitalising its package segments.
        /// </summary>
        private static Type ViewType(string tag)
        {
            Assembly own = typeof(View).Assembly;
            Type type;
            if (tag.Contains('.'))
            {
                string name = string.Join(".", tag.Split('.').Select(s => char.ToUpperInvariant(s[0]) + s.Substring(1)));
                type = own.GetType(name);
            }
            else
            {
                type = own.GetType("Android.Widget." + tag) ?? own.GetType("Android.Views." + tag);
            }
            if (type == null || !typeof(View).IsAssignableFrom(type))
            {
                throw new InvalidOperationException($"no view class for <{tag}>");
            }
            return type;
        }
    }
}
