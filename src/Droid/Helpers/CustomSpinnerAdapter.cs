using Android.Content;
using Android.Views;
using Android.Widget;

namespace SPAJMobile.Droid.Helpers
{
    /// <summary>
    /// A spinner adapter over a list of labels, each shown in the given item layout (a TextView).
    /// The tag is not used.
    /// </summary>
    public class CustomSpinnerAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly int layoutId;
        private readonly string[] items;

        public CustomSpinnerAdapter(Context context, int layoutId, string[] items, string tag)
        {
            this.context = context;
            this.layoutId = layoutId;
            this.items = items;
        }

        public override int Count => items.Length;

        public override Java.Lang.Object GetItem(int position)
        {
            return new Java.Lang.String(items[position]);
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = (TextView)(convertView ?? LayoutInflater.From(context).Inflate(layoutId, parent, false));
            view.Text = items[position];
            return view;
        }
    }
}
