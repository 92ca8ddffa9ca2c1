/*
 * Asynchronous lookup of one item of type T by string id.
 */
using System.Threading.Tasks;

namespace SPAJMobile.Services
{
    public interface IDataStore<T>
    {
        Task<T> GetItemAsync(string id);
    }
}
