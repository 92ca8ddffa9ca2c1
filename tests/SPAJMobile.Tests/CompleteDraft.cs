/*
 * Puts a full set of sample answers into a TableDaftar, for a policyholder who is also the insured
 * and whose correspondence address repeats the KTP address. Most choice fields get both the number
 * the form keeps and the matching text or code, so the draft reads the same whichever of the pair
 * a caller checks. Nothing is saved here: the caller owns the object and decides whether and when
 * to store it.
 */
using System;

namespace SPAJMobile.Tests
{
    static class CompleteDraft
    {
        public static void Fill(SPAJMobile.Utils.Tables.TableDaftar d)
        {
            // Calon pemegang polis
            d.POLISNAMA = "BUDI SANTOSO";
            d.POLISTMPTLAHIR = "JAKARTA";
            // Stored as text in the layout the form uses for picked dates, so this gives
            // "1990/05/17 00:00:00", the same shape FormTests reads back from the draft.
            d.POLISTGLLAHIR = new DateTime(1990, 5, 17).ToString("yyyy/MM/dd HH:mm:ss");
            d.POLISJK = 0;
            d.POLISJK_CODE = "M";
            d.POLISAGAMA = 1;
            d.POLISAGAMA_CODE = "I";
            d.POLISIDENTITAS = 1;
            d.POLISIDENTITAS_CODE = "KTP";
            d.POLISNOIDENTITAS = "3171011705900001";
            // The identity number goes into both POLISNOIDENTITAS and NOKTP, so the two fields
            // hold equal values.
            d.NOKTP = "3171011705900001";
            d.POLISNOHP = "081234567890";
            d.POLISEMAIL = "budi@example.com";
            // The confirmation address repeats the email exactly, as a confirmation field expects.
            d.EMAIL_POLIS_KONFIRM = "budi@example.com";
            d.POLISPENGHASILAN = 2;
            d.POLISPENGHASILAN_CODE = "2";
            d.POLISSUMBER_PENGHASILAN = 1;
            d.POLISSUMBER_PENGHASILAN_CODE = "GAJ";
            d.POLISPEKERJAAN = 1;
            d.POLISPEKERJAANTEXT = "KARYAWAN SWASTA";
            d.POLISJABATAN = 1;
            d.POLISJABATANTEXT = "STAF";
            d.POLISTINGGIBADAN = 170;
            d.POLISBERATBADAN = 65;

            // Alamat sesuai KTP
            d.POLISALAMAT = "JL. TEBET RAYA NO. 1";
            d.POLISALAMAT_RT = "001";
            d.POLISALAMAT_RW = "002";
            d.POLISALAMAT_KODEPOS = "12810";
            d.POLISALAMAT_PROPINSI = "DKI JAKARTA";
            d.POLISALAMAT_PROPINSI_CODE = "31";
            d.POLISALAMAT_KABUPATEN = "KOTA JAKARTA SELATAN";
            d.POLISALAMAT_KABUPATEN_CODE = "3171";
            d.POLISALAMAT_KECAMATAN = "TEBET";
            d.POLISALAMAT_KECAMATAN_CODE = "317101";
            d.POLISALAMAT_KELURAHAN = "TEBET BARAT";
            d.POLISALAMAT_KELURAHAN_CODE = "3171011001";

            // Alamat korespondensi sama dengan KTP
            d.DATA_POLISKORESPONDENSISAMADENGANKTP = true;
            // The correspondence fields are written out as copies of the KTP address even though
            // the flag above marks them the same, so the draft holds both sets of values whatever
            // code reads them.
            d.POLISALAMAT_KORESPONDENSI = "JL. TEBET RAYA NO. 1";
            d.POLISALAMAT_KORESPONDENSIRT = "001";
            d.POLISALAMAT_KORESPONDENSIRW = "002";
            d.POLISALAMAT_KORESPONDENSIKODEPOS = "12810";
            d.POLISALAMAT_KORESPONDENSIPROPINSI = "DKI JAKARTA";
            d.POLISALAMAT_KORESPONDENSIPROPINSI_CODE = "31";
            d.POLISALAMAT_KORESPONDENSIKABUPATEN = "KOTA JAKARTA SELATAN";
            d.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE = "3171";
            d.POLISALAMAT_KORESPONDENSIKECAMATAN = "TEBET";
            d.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE = "317101";
            d.POLISALAMAT_KORESPONDENSIKELURAHAN = "TEBET BARAT";
            d.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE = "3171011001";

            // Tertanggung: pemegang polis sendiri
            d.POLISSAMADENGANTERTANGGUNG = true;
            // FormTests shows the form copying the policyholder's data to the insured when its box
            // is checked; here only the relation and the occupation are set for the insured.
            d.HUBUNGAN_CALONPOLIS_INT = 10;
            d.HUBUNGAN_CALONPOLIS_CODE = "21";
            d.TERTANGGUNGPEKERJAAN = 1;
            d.TERTANGGUNGPEKERJAANTEXT = "KARYAWAN SWASTA";
            d.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP = true;

            // Produk dan premi
            d.METODEPENAWARANSPAJ = 1;
            d.JENISPERTANGGUNGAN = "Gain Protection";
            // The text and the index are set as a pair: Gain Protection goes with 2, the same pair
            // FormTests expects after picking it on the form.
            d.JENISPERTANGGUNGAN_INT = 2;
            d.PREMI = 0;
            // The amount is text with a single "Rp. " prefix and dot thousands separators, the
            // shape the form stores premiums and totals in.
            d.NILAIPREMI = "Rp. 350.000";
            d.MASAPREMI = "5";
            d.CARABAYARPREMI = 1;
            d.CARABAYARPREMI_CODE = "TRF";

            // Pertanyaan kesehatan: semua Tidak
            d.PERTANYAAN1_NEW = 2;
            d.PERTANYAAN2_NEW = 2;
            d.PERTANYAAN3_NEW = 2;
            d.PERTANYAAN4_NEW = 2;
            d.PERTANYAAN5_NEW = 2;
            d.PERTANYAAN6_NEW = 2;

            // Dokumen
            d.DATA_SAMADENGANMEMBER = true;
            d.BINARY_KTP_POLIS_URL = "ktp-polis.jpg";

            // Pengiriman polis dan persetujuan
            d.POLISALAMATPENGIRIMAN = 3;
            d.SETUJU_SPAJ = true;
        }
    }
}
