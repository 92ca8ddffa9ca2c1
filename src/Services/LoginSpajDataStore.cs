using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SPAJMobile.Models;

namespace SPAJMobile.Services
{
    /// <summary>
    /// Asks the SPAJ API for the starter kit of an access code.
    /// </summary>
    public class LoginSpajDataStore : IDataStore<BindingIdStaterKit>
    {
        public async Task<BindingIdStaterKit> GetItemAsync(string id)
        {
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(App.ApiUrl + "/");

            string result = await client.GetStringAsync("api/user/LoginKodeAkses?kode=" + id);

            return JsonConvert.DeserializeObject<BindingIdStaterKit>(result);
        }
    }
}
