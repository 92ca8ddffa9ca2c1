namespace SPAJMobile.Droid.Fragments
{
    /// <summary>
    /// A page that is told when it is shown.
    /// </summary>
    public interface IFragmentVisible
    {
        void BecameVisible();
    }
}
