using System.Collections.Generic;

namespace SPAJMobile.Models
{
    /// <summary>
    /// Response wrapper whose RESULTS list may be null when the source omits it.
    /// </summary>
    public class ModelAlamatKirimPolis
    {
        public string MESSAGE { get; set; }
        public List<DataAlamatKirimPolis> RESULTS { get; set; }
        public int STATUS { get; set; }
    }
}
