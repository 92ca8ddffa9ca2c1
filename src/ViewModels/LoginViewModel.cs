using System;
using System.Threading.Tasks;
using SPAJMobile.Models;

namespace SPAJMobile.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        public BindingIdStaterKit BindingIdStarterKit { get; set; }

        public LoginViewModel()
        {
            
        }

        /// <summary>
        /// Returns at once if a call is already running, so overlapping taps start one lookup only.
        /// </summary>
        public async Task LoggingIn(string kodeAkses)
        {
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // On any exception BindingIdStarterKit is cleared, so callers see a failed lookup
                // as no starter kit found.
                BindingIdStarterKit = await LoginDataStore.GetItemAsync(kodeAkses);
            }
            catch (Exception)
            {
                BindingIdStarterKit = null;
            }
            finally
            {
                // Cleared in finally so a failed lookup still allows the next attempt.
                IsBusy = false;
            }
        }
    }
}
