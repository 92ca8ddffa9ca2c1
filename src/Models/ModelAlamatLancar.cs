/*
 * Address record tagged by a LANCAR string, with ADDRESS1, ADDRESS2, KECAMATAN, KELURAHAN,
 * KODEPOS, KOTA_KAB and STATE fields.
 */
namespace SPAJMobile.Models
{
    public class ModelAlamatLancar
    {
        public string ADDRESS1 { get; set; }
        public string ADDRESS2 { get; set; }
        public string KECAMATAN { get; set; }
        public string KELURAHAN { get; set; }
        public string KODEPOS { get; set; }
        public string KOTA_KAB { get; set; }
        public string LANCAR { get; set; }
        public string STATE { get; set; }
    }
}
