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
                // On any exception BindingIdStarterKit keeps its previous value, so callers cannot
                // tell a failure from an unchanged result.
                BindingIdStarterKit = await LoginDataStore.GetItemAsync(kodeAkses);
            }
            catch (Exception)
            {
                
            }
            finally
            {
                // Cleared in finally so a failed lookup still allows the next attempt.
                IsBusy = false;
            }
        }
    }
}
