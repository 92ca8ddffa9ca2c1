using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SPAJMobile.Droid.Helpers
{
    /// <summary>
    /// Asks the SPAJ API for api/{service}/{action}?{query} on App.ApiUrl and returns the reply
    /// deserialised to the given type, or null when the server cannot be reached.
    /// </summary>
    public class HttpRequest
    {
        public enum RESTServices { User }

        public enum METHOD { GET }

        public async Task<object> RequestJSONObject(RESTServices service, METHOD method, string action, string query, Type type)
        {
            using (var client = new HttpClient { BaseAddress = new Uri(App.ApiUrl + "/") })
            {
                try
                {
                    string response = await client.GetStringAsync("api/" + service.ToString().ToLower() + "/" + action + "?" + query);
                    return JsonConvert.DeserializeObject(response, type);
                }
                catch (HttpRequestException)
                {
                    return null;
                }
            }
        }
    }
}
