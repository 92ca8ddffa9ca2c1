// Part of the stand-in for Xamarin.Android: Android.Widget and Android.Text.

using System;
using Android.Content;
using Android.StandIn;
using Android.Text;
using Android.Views;

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        private string text = "";

        public TextView(Context context) : base(context)
        {
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Setting a different text raises TextChanged at once.
        /// </summary>
        public string Text
        {
            get => text;
            set
            {
                string old = text;
                text = value ?? "";
                // Setting an equal text raises nothing here, unlike Android, whose SetText
                // notifies text-change listeners even when the text stays the same.
                if (old != text)
                {
                    TextChanged?.Invoke(this, new TextChangedEventArgs());
                }
            }
        }

        internal override string ScreenText => text;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class CompoundButton : Button
    {
        private bool isChecked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>
        /// Setting a different value raises CheckedChange at once.
        /// </summary>
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs());
                }
            }
        }

        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }
    }

    public interface ISpinnerAdapter
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    /// <summary>
    /// Holds the selection. ItemSelected is posted after the current message, once for each change
    /// of the selected position; a new adapter with items selects position 0.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        private ISpinnerAdapter adapter;
        private int selected = -1;
        private int notified = -1;
        private bool pending;

        protected AdapterView(Context context) : base(context)
        {
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public int Count => adapter?.Count ?? 0;

        public Java.Lang.Object SelectedItem => selected >= 0 && selected < Count ? adapter.GetItem(selected) : null;

        public int SelectedItemPosition => selected;

        internal ISpinnerAdapter AdapterCore
        {
            get => adapter;
            set
            {
                adapter = value;
                notified = -1;
                selected = Count > 0 ? 0 : -1;
                Schedule();
            }
        }

        public void SetSelection(int position)
        {
            if (position >= 0 && position < Count && position != selected)
            {
                selected = position;
                Schedule();
            }
        }

        private void Schedule()
        {
            if (pending)
            {
                return;
            }
            pending = true;
            Device.Post(() =>
            {
                pending = false;
                if (selected != notified)
                {
                    notified = selected;
                    if (selected >= 0)
                    {
                        ItemSelected?.Invoke(this, new ItemSelectedEventArgs());
                    }
                }
            });
        }

        internal override string ScreenText => SelectedItem?.ToString() ?? "";

        public class ItemSelectedEventArgs : EventArgs
        {
        }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get => AdapterCore;
            set => AdapterCore = value;
        }
    }

    public enum ToastLength
    {
        Long = 1
    }

    public sealed class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Context and duration are ignored, and unlike Android nothing is drawn: Show only hands
        /// the text to the current device, if there is one.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            Device.Current?.AddToast(text);
        }
    }
}
