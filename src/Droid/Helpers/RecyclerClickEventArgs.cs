using System;
using Android.Views;

namespace SPAJMobile.Droid.Helpers
{
    /// <summary>
    /// The row view that was tapped and its position in the adapter.
    /// </summary>
    public class RecyclerClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }
}
