using System.Threading.Tasks;
using SPAJMobile.Models;

namespace SPAJMobile.Services
{
    /// <summary>
    /// Offline store: it knows no access code, so every lookup answers the failure shape.
    /// </summary>
    public class MockDataStore : IDataStore<BindingIdStaterKit>
    {
        public Task<BindingIdStaterKit> GetItemAsync(string id)
        {
            return Task.FromResult(new BindingIdStaterKit() { STATUS = 0 });
        }
    }
}
