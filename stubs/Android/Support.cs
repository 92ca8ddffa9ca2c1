// Part of the stand-in for Xamarin.Android: the Android Support libraries (V4 fragments, V7
// AppCompat, Toolbar and RecyclerView).

using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class FragmentActivity : Activity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this);
        }

        public FragmentManager SupportFragmentManager { get; }
    }

    public class Fragment : Java.Lang.Object
    {
        public Context Context => Activity;

        public FragmentActivity Activity { get; internal set; }

        public Bundle Arguments { get; set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public void StartActivity(Intent intent)
        {
            Activity.StartActivity(intent);
        }

        /// <summary>
        /// The result comes back to this fragment, not to its activity: RESULT_CANCELED (0) and no
        /// data, as nothing here sets a result.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Device.Current?.Start(intent, () => OnActivityResult(requestCode, 0, null));
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity activity;

        internal FragmentManager(FragmentActivity activity)
        {
            this.activity = activity;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        /// <summary>
        /// Puts the fragment into its container: OnCreate, OnCreateView, and the view is added.
        /// </summary>
        internal void Put(int containerViewId, Fragment fragment)
        {
            ViewGroup container = activity.FindViewById<ViewGroup>(containerViewId)
                ?? throw new InvalidOperationException($"No view found for id {containerViewId} for fragment {fragment.GetType().Name}");
            fragment.Activity = activity;
            fragment.OnCreate(null);
            View root = fragment.OnCreateView(LayoutInflater.From(activity), container, null);
            if (root != null)
            {
                container.AddView(root);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> steps = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            steps.Add(() => manager.Put(containerViewId, fragment));
            return this;
        }

        /// <summary>
        /// Runs the steps at once and returns 0. Android schedules a commit asynchronously, returns
        /// a negative number when the transaction is not on the back stack, and throws if Commit is
        /// called twice, whereas here a second call replays every step.
        /// </summary>
        public int Commit()
        {
            foreach (Action step in steps)
            {
                step();
            }
            return 0;
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
    }

    public class AlertDialog
    {
        public class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context) : base(context)
            {
            }
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public string Title { get; set; }

        internal override string ScreenText => Title ?? "";
    }

    /// <summary>
    /// Binds every item through its adapter when the adapter is set and on NotifyDataSetChanged;
    /// each item's view is a child, its holders are reused by position.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        private readonly List<ViewHolder> holders = new List<ViewHolder>();
        private Adapter adapter;

        public RecyclerView(Context context) : base(context)
        {
        }

        internal IReadOnlyList<ViewHolder> Rows => holders;

        /// <summary>
        /// The layout manager is ignored here, while Android uses it to measure and place the
        /// items.
        /// </summary>
        public void SetLayoutManager(LayoutManager layout)
        {
        }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.Views.Remove(this);
            holders.Clear();
            this.adapter = adapter;
            adapter?.Views.Add(this);
            Bind();
        }

        /// <summary>
        /// Binds every item immediately, whereas Android binds only the visible items, and only
        /// when it lays them out.
        /// </summary>
        internal void Bind()
        {
            int count = adapter?.ItemCount ?? 0;
            while (holders.Count > count)
            {
                holders[holders.Count - 1].AdapterPosition = -1;
                holders.RemoveAt(holders.Count - 1);
            }
            for (int i = 0; i < count; i++)
            {
                if (i == holders.Count)
                {
                    holders.Add(adapter.OnCreateViewHolder(this, 0));
                }
                holders[i].AdapterPosition = i;
                adapter.OnBindViewHolder(holders[i], i);
            }
            RemoveAllViews();
            foreach (ViewHolder holder in holders)
            {
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal List<RecyclerView> Views { get; } = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged()
            {
                foreach (RecyclerView view in Views.ToArray())
                {
                    view.Bind();
                }
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }

            public int AdapterPosition { get; internal set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }
}
