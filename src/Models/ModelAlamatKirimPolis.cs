/*
 * Response envelope with a MESSAGE, a STATUS code and a RESULTS list whose entries hold a name,
 * address parts down to KODEPOS, and EMAIL, TELP and UP.
 */
using System.Collections.Generic;

namespace SPAJMobile.Models
{
    public class ModelAlamatKirimPolis
    {
        public string MESSAGE { get; set; }
        /// <summary>
        /// Not initialised here, so it stays null until assigned.
        /// </summary>
        public List<DataAlamatKirimPolis> RESULTS { get; set; }
        public int STATUS { get; set; }
    }

    /// <summary>
    /// One delivery address of the Lancar office or the agent.
    /// </summary>
    public class DataAlamatKirimPolis
    {
        public string NAMA { get; set; }
        public string ALAMAT { get; set; }
        public string PROPINSI { get; set; }
        public string KOTA { get; set; }
        public string KELURAHAN { get; set; }
        public string KECAMATAN { get; set; }
        public string KODEPOS { get; set; }
        public string EMAIL { get; set; }
        public string TELP { get; set; }
        public string UP { get; set; }
    }
}
