namespace SPAJMobile.Data
{
    /// <summary>
    /// The fixed option lists of the form's spinners. The form stores and restores answers as
    /// item positions, so an item must not move.
    /// </summary>
    public class DataCollection
    {
        // Same order as the RELIGION list App.GetDataMaster puts in place of the server's.
        public static string[] arrayAgama = { "Pilih : ", "Islam", "Katolik", "Protestan", "Budha", "Hindu", "Konghutju", "Lainnya" };

        // Same order as the GENDER list App.GetDataMaster puts in place of the server's.
        public static string[] arrayJenisKelamin = { "Pilih : ", "Laki-Laki", "Wanita" };

        public static string[] arrayIdentitas = { "Pilih : ", "Kartu Tanda Penduduk", "Surat Ijin Mengemudi", "Paspor", "Kartu Ijin Tinggal Terbatas", "Lain-Lain" };

        // Position 1 is the only choice Asuransi Istikmal and Proteksi 8 allow.
        public static string[] arrayPengirimanPolis = { "Pilih : ", "E-Polis (Email)", "Polis Cetak" };

        // The region lists hold only the prompt: their items come from the API.
        public static string[] arrayProvinsi = { "Pilih : " };

        public static string[] arrayKabKot = { "Pilih : " };

        public static string[] arrayKecamatan = { "Pilih : " };

        public static string[] arrayKelurahan = { "Pilih : " };

        public static string[] arrayPekerjaan = { "Pilih : ", "Karyawan Swasta", "Pegawai Negeri Sipil", "TNI/POLRI", "Wiraswasta", "Profesional", "Ibu Rumah Tangga", "Pelajar/Mahasiswa", "Pensiunan", "LAIN-LAIN" };

        public static string[] arrayJabatan = { "Pilih : ", "Pemilik", "Direktur", "Manajer", "Supervisor", "Staf", "LAIN-LAIN" };

        public static string[] arrayPenghasilan = { "Pilih : ", "s.d. Rp. 50 Juta", "> Rp. 50 Juta - Rp. 100 Juta", "> Rp. 100 Juta - Rp. 250 Juta", "> Rp. 250 Juta - Rp. 500 Juta", "> Rp. 500 Juta" };

        public static string[] arrayHubungan = { "Pilih : ", "Diri Sendiri", "Suami", "Istri", "Anak", "Ayah", "Ibu", "Saudara Kandung", "Kakek", "Nenek", "Cucu", "Lainnya" };

        // Position 0 and every position after 3 run the Carlinkpro branch.
        public static string[] arrayPertanggunanPokok = { "Pilih : ", "Gain Protection", "Asuransi Istikmal", "Proteksi 8", "Carlinkpro" };

        // The premium lists start with the amounts; the prompt comes last, as position 3 means "not chosen".
        public static string[] arrayPremi = { "Rp. 350.000", "Rp. 700.000", "Rp. 1.000.000", "Pilih : " };

        public static string[] arrayPremiGain = { "Rp. 350.000", "Rp. 700.000", "Rp. 1.000.000", "Pilih : " };

        public static string[] arrayPremiAsuransiTstikmal = { "Rp. 350.000", "Rp. 500.000", "Rp. 700.000", "Rp. 1.000.000", "Rp. 2.000.000", "Pilih : " };

        // Position 1 pays one month up front; position 2 shows the 12 to 60 month period.
        public static string[] arrayFrekPembayaran = { "Pilih : ", "Bulanan", "Tahunan" };

        public static string[] arrayFrekPembayaranLanraria = { "Pilih : ", "Bulanan", "Tahunan" };

        public static string[] arrayFrekPembayaranIstikmal = { "Pilih : ", "Bulanan", "Tahunan" };

        public static string[] arrayFrekPembayaranCarlinkpro = { "Pilih : ", "Bulanan", "Tahunan" };

        // Position 5 matches the allocation the other products store (5, code "L5").
        public static string[] arrayAlokasiDana = { "Pilih : ", "100% Pasar Uang", "100% Pendapatan Tetap", "100% Saham", "50% Pendapatan Tetap - 50% Saham", "100% Syariah Berimbang" };

        public static string[] arrayCaraPembayaran = { "Pilih : ", "Transfer", "Auto Debit" };

        public static string[] arrayAlamatPengirimanPolis = { "Pilih : ", "Alamat Agen", "Alamat Kantor Lancar", "Alamat Korespondensi Pemegang Polis" };

        public static string[] arrayYaTidak = { "Pilih : ", "Ya", "Tidak" };

        // Position n is n * 12 months.
        public static string[] arrayPembayaranSetoranAwal = { "Pilih : ", "12 Bulan", "24 Bulan", "36 Bulan", "48 Bulan", "60 Bulan" };

        public static string[] arrayMetodePenawaranSPAJ = { "Pilih : ", "Tatap Muka", "Tatap Muka dengan Rekaman Online" };
    }
}
