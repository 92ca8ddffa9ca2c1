// Part of the stand-in for Xamarin.Android: Android.Views, views as plain objects in a tree.

using System;
using System.Collections.Generic;
using Android.Content;
using Android.StandIn;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        internal MotionEvent(MotionEventActions action)
        {
            Action = action;
        }

        public MotionEventActions Action { get; }
    }

    public interface IViewParent
    {
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class View : Java.Lang.Object
    {
        private IOnTouchListener touchListener;

        public View(Context context)
        {
            Context = context;
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public event EventHandler Click;

        /// <summary>
        /// The device has no long press, so nothing raises it.
        /// </summary>
        public event EventHandler LongClick
        {
            add { }
            remove { }
        }

        public Context Context { get; }

        public int Id { get; set; }

        public IViewParent Parent { get; internal set; }

        public bool Enabled { get; set; } = true;

        public ViewStates Visibility { get; set; }

        /// <summary>
        /// The id's name from the layout, for the device.
        /// </summary>
        internal string IdName { get; set; }

        public T FindViewById<T>(int id) where T : View
        {
            return Find(id) as T;
        }

        internal virtual View Find(int id)
        {
            return Id == id && id != 0 ? this : null;
        }

        public void SetOnTouchListener(IOnTouchListener l)
        {
            touchListener = l;
        }

        /// <summary>
        /// A tap: the touch listener sees it first, then the view is clicked.
        /// </summary>
        internal void Tap()
        {
            if (touchListener != null && (touchListener.OnTouch(this, new MotionEvent(MotionEventActions.Down)) |
                touchListener.OnTouch(this, new MotionEvent(MotionEventActions.Up))))
            {
                return;
            }
            PerformClick();
        }

        internal virtual void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The text shown for this view on the device's screen.
        /// </summary>
        internal virtual string ScreenText => "";
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        internal IReadOnlyList<View> Children => children;

        /// <summary>
        /// Empty here, unlike Android, where the group records the request and passes it up to its
        /// own parent.
        /// </summary>
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        internal void AddView(View child)
        {
            // Adds without checking for an existing parent, unlike Android, which throws when the
            // child already has one; here the child's Parent is simply repointed.
            children.Add(child);
            child.Parent = this;
        }

        internal void RemoveAllViews()
        {
            foreach (View child in children)
            {
                child.Parent = null;
            }
            children.Clear();
        }

        internal override View Find(int id)
        {
            View found = base.Find(id);
            for (int i = 0; found == null && i < children.Count; i++)
            {
                found = children[i].Find(id);
            }
            return found;
        }
    }

    public sealed class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        private LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view = Layouts.Inflate(context, resource);
            if (attachToRoot && root != null)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }
    }
}
