using Android.Support.V7.App;

namespace SPAJMobile.Droid
{
    /// <summary>
    /// The base of the app's activities.
    /// </summary>
    public class BaseActivity : AppCompatActivity
    {
    }
}
