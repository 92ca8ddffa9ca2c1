using System;
using Android.Support.V7.Widget;

namespace SPAJMobile.Droid.Helpers
{
    /// <summary>
    /// A RecyclerView adapter whose view holders report taps on their rows through OnClick and
    /// OnLongClick, raised as ItemClick and ItemLongClick.
    /// </summary>
    public abstract class BaseRecycleViewAdapter : RecyclerView.Adapter
    {
        public event EventHandler<RecyclerClickEventArgs> ItemClick;
        public event EventHandler<RecyclerClickEventArgs> ItemLongClick;

        protected void OnClick(RecyclerClickEventArgs args)
        {
            ItemClick?.Invoke(this, args);
        }

        protected void OnLongClick(RecyclerClickEventArgs args)
        {
            ItemLongClick?.Invoke(this, args);
        }
    }
}
