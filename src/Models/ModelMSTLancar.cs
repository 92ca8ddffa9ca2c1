/*
 * Response envelope that pairs a STATUS and MSG with a DATA list of ModelAlamatLancar entries.
 */
using System.Collections.Generic;

namespace SPAJMobile.Models
{
    public class ModelMSTLancar
    {
        public List<ModelAlamatLancar> DATA { get; set; }
        public string MSG { get; set; }
        public int STATUS { get; set; }
    }
}
