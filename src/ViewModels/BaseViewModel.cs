/*
 * View-model base. Each read of LoginDataStore gets a newly built store from ServiceLocator, or
 * null.
 */
using SPAJMobile.Models;
using SPAJMobile.Services;

namespace SPAJMobile.ViewModels
{
    public class BaseViewModel
    {
        public IDataStore<BindingIdStaterKit> LoginDataStore => ServiceLocator.Instance.Get<IDataStore<BindingIdStaterKit>>();

        public bool IsBusy { get; set; }
    }
}
