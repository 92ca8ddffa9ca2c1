/*
 * Wires the application form's widgets to their handlers, seeds a new application record with
 * default values, and checks the two birth-date fields. AttachEvent subscribes handlers to the
 * spinners, checkboxes and text fields and then raises IsFormReady. If the shared
 * App.CurrentTableDaftar has neither NAMA nor POLISNAMA, it fills the record with empty, zero or
 * false values, today's dates and the current user's agent code and name. In both cases it stores
 * a JSON snapshot of the record in App.TableDaftarOld. The terms checkbox handler copies its state
 * into SETUJU_SPAJ. The two date methods parse the field text and reject future dates with an
 * alert, a restored value and warning set to 1; otherwise they store the date as "yyyy/MM/dd
 * HH:mm:ss".
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using AlertDialog = Android.App.AlertDialog;
using Fragment = Android.Support.V4.App.Fragment;
using LinearLayout = Android.Widget.LinearLayout;
using Log = Android.Util.Log;
using TextChangedEventArgs = Android.Text.TextChangedEventArgs;
using System.Globalization;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Fragment, IFragmentVisible
    {
        /// <summary>
        /// Every widget field used here must already be assigned, because subscribing to an event
        /// on a null reference throws NullReferenceException. A second call subscribes each handler
        /// again, so each event would then run its handler twice.
        /// </summary>
        private void AttachEvent()
        {
            // The spinners and checkboxes in this group have their own handlers; the text fields
            // further down mostly share UpdateData.
            cboPertanyaan3.ItemSelected += CboPertanyaan3_ItemSelected;
            cboPolisPekerjaan.ItemSelected += CboPolisPekerjaan_ItemSelected;
            cboPolisJabatan.ItemSelected += CboPolisJabatan_ItemSelected;
            cboTertanggungPekerjaan.ItemSelected += CboTertanggungPekerjaan_ItemSelected;
            cboTertanggungJabatan.ItemSelected += CboTertanggungJabatan_ItemSelected;
            chkPolisSamaTertanggung.CheckedChange += ChkPolisSamaTertanggung_CheckedChange;
            chkPolisAlamatSamaKoresponden.CheckedChange += ChkPolisAlamatSamaKoresponden_CheckedChange;
            chkTertanggungAlamatSamaKoresponden.CheckedChange += ChkTertanggungAlamatSamaKoresponden_CheckedChange;
            txtPolisAlamatKorespondensi.TextChanged += TxtPolisAlamatKorespondensi_TextChanged;
            chkSetujuSyaratKetentuan.CheckedChange += ChkSetujuSyaratKetentuan_CheckedChange;

            cboPengirimanPolisPemegangPolis.ItemSelected += CboPengirimanPolisPemegangPolis_ItemSelected;
            txtPolisAlamatKorespondensiKodepos.TextChanged += TxtPolisAlamatKorespondensiKodepos_TextChanged;
            txtPolisAlamatKorespondensiRT.TextChanged += TxtPolisAlamatKorespondensiRT_TextChanged;
            txtPolisAlamatKorespondensiRW.TextChanged += TxtPolisAlamatKorespondensiRW_TextChanged;
            // UpdateData is attached to both TextChanged and ItemSelected events. It therefore
            // runs on every keystroke in these address fields and on every selection in the region
            // spinners.
            txtPolisAlamat.TextChanged += UpdateData;
            txtPolisAlamatRT.TextChanged += UpdateData;
            txtPolisAlamatRW.TextChanged += UpdateData;
            cboPolisKelurahan.ItemSelected += UpdateData;
            cboPolisKecamatan.ItemSelected += UpdateData;
            cboPolisKabupaten.ItemSelected += UpdateData;
            txtPolisAlamatKodepos.TextChanged += UpdateData;

            // The personal-data fields also feed UpdateData. The two income spinners below have
            // their own handlers instead.
            txtPolisNama.TextChanged += UpdateData;
            txtPolisTmptLahir.TextChanged += UpdateData;
            cboJenisKelamin.ItemSelected += UpdateData;
            cboAgama.ItemSelected += UpdateData;
            txtPolisTinggiBadan.TextChanged += UpdateData;
            txtPolisBeratBadan.TextChanged += UpdateData;
            cboPolisPenghasilan.ItemSelected += CboPolisPenghasilan_ItemSelected;
            cboTertanggungPenghasilan.ItemSelected += CboTertanggungPenghasilan_ItemSelected;

            // IsFormReady is set only after every subscription above is in place, and before the
            // default values are seeded below.
            IsFormReady = true;

            // A record whose NAMA and POLISNAMA are both null or empty counts as a new record and
            // gets defaults. If either one is filled, the record is kept exactly as loaded and
            // only the snapshot is taken.
            if (string.IsNullOrEmpty(App.CurrentTableDaftar.NAMA) && string.IsNullOrEmpty(App.CurrentTableDaftar.POLISNAMA))
            {
                // Strings default to "", numbers to 0 and flags to false. The few exceptions are
                // the investment allocation, DATA_SAMADENGANMEMBER, the date fields and the agent
                // fields.
                App.CurrentTableDaftar.NAMA = "";
                App.CurrentTableDaftar.TEMPATLAHIR = "";
                App.CurrentTableDaftar.JK = 0;
                App.CurrentTableDaftar.AGAMA = 0;

                App.CurrentTableDaftar.ALAMAT = "";
                App.CurrentTableDaftar.NOHP = "";
                App.CurrentTableDaftar.EMAIL = "";
                App.CurrentTableDaftar.EMAIL_KONFIRM = "";

                App.CurrentTableDaftar.ALAMAT_KABUPATEN = "";
                App.CurrentTableDaftar.ALAMAT_KECAMATAN = "";
                App.CurrentTableDaftar.ALAMAT_KELURAHAN = "";
                App.CurrentTableDaftar.ALAMAT_KODEPOS = "";
                App.CurrentTableDaftar.ALAMAT_RT = "";
                App.CurrentTableDaftar.ALAMAT_RW = "";
                App.CurrentTableDaftar.AGAMA_CODE = "";
                App.CurrentTableDaftar.AHLIWARIS = "";
                App.CurrentTableDaftar.ALAMATKIRIMPOLIS = "";
                App.CurrentTableDaftar.ALAMAT_KABUPATEN_CODE = "";
                App.CurrentTableDaftar.ALAMAT_KECAMATAN_CODE = "";
                App.CurrentTableDaftar.ALAMAT_KELURAHAN_CODE = "";
                App.CurrentTableDaftar.ALAMAT_PROPINSI_CODE = "";
                App.CurrentTableDaftar.ALAMAT_PROPINSI = "";
                // This is the only non-zero numeric default. The int 5 and the code "L5" are set
                // as a pair, so change them together.
                App.CurrentTableDaftar.ALOKASIINVESTASI = 5;
                App.CurrentTableDaftar.ALOKASIINVESTASI_CODE = "L5";
                App.CurrentTableDaftar.BANK = "";
                App.CurrentTableDaftar.BANK_CODE = "";
                App.CurrentTableDaftar.BINARY_AKTE_LAHIR = "";
                App.CurrentTableDaftar.BINARY_AKTE_LAHIR_URL = "";
                App.CurrentTableDaftar.BINARY_DOKUMEN_FORM = "";
                App.CurrentTableDaftar.BINARY_DOKUMEN_FORM_URL = "";
                App.CurrentTableDaftar.BINARY_DOKUMEN_LAIN = "";
                App.CurrentTableDaftar.BINARY_DOKUMEN_LAIN_URL = "";
                App.CurrentTableDaftar.BINARY_KK_TERTANGGUNG = "";
                App.CurrentTableDaftar.BINARY_KK_TERTANGGUNG_URL = "";
                App.CurrentTableDaftar.BINARY_KTP = "";
                App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG = "";
                App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG_URL = "";
                App.CurrentTableDaftar.BINARY_KTP_POLIS = "";
                App.CurrentTableDaftar.BINARY_KTP_POLIS_URL = "";
                App.CurrentTableDaftar.BINARY_KTP_URL = "";
                App.CurrentTableDaftar.BINARY_NPWP = "";
                App.CurrentTableDaftar.BINARY_NPWP_URL = "";
                App.CurrentTableDaftar.BINARY_PERSETUJUAN = "";
                App.CurrentTableDaftar.BINARY_PERSETUJUAN_URL = "";
                App.CurrentTableDaftar.BINARY_TABUNGAN = "";
                App.CurrentTableDaftar.BINARY_TABUNGAN_URL = "";
                App.CurrentTableDaftar.BINARY_TRANSFER_PREMI = "";
                App.CurrentTableDaftar.BINARY_TRANSFER_PREMI_URL = "";
                App.CurrentTableDaftar.CARABAYARPREMI = 0;
                App.CurrentTableDaftar.CARABAYARPREMI_CODE = "";

                App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP = false;
                // Of all the flags seeded here, this is the only one that starts as true.
                App.CurrentTableDaftar.DATA_SAMADENGANMEMBER = true;
                App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP = false;

                // EMAIL and EMAIL_KONFIRM were already set above to the same "" value, so this
                // repeat leaves the result unchanged. Change both places if the default changes.
                App.CurrentTableDaftar.EMAIL = "";
                App.CurrentTableDaftar.EMAIL_KONFIRM = "";
                App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM = "";
                App.CurrentTableDaftar.FREKUENSIPREMI = 0;
                App.CurrentTableDaftar.FREKUENSIPREMI_CODE = "";
                App.CurrentTableDaftar.HUBUNGAN = "";
                App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_CODE = "";
                App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_INT = 0;
                App.CurrentTableDaftar.HUBUNGAN_INT = 0;
                App.CurrentTableDaftar.HUB_CALONPOLIS = "";
                App.CurrentTableDaftar.IDENTITAS = 0;

                App.CurrentTableDaftar.JENISPERTANGGUNGAN = "";
                App.CurrentTableDaftar.JUMLAHTANGGUNG = 0;
                App.CurrentTableDaftar.KABUPATENKIRIMPOLIS = "";
                App.CurrentTableDaftar.KECAMATANKIRIMPOLIS = "";
                App.CurrentTableDaftar.KELURAHANKIRIMPOLIS = "";
                App.CurrentTableDaftar.KODEPOSKIRIMPOLIS = "";
                App.CurrentTableDaftar.KODELEADER = "";
                App.CurrentTableDaftar.KODEREFERENSI = "";
                App.CurrentTableDaftar.MASAPERTANGGUNGAN = 0;
                App.CurrentTableDaftar.MASAPREMI = "";
                App.CurrentTableDaftar.NAMALEADER = "";
                App.CurrentTableDaftar.NAMANPWP = "";
                App.CurrentTableDaftar.NAMAREFERENSI = "";
                App.CurrentTableDaftar.NAMAREKENING = "";
                App.CurrentTableDaftar.NILAIPREMI = "";
                App.CurrentTableDaftar.NOKTP = "";
                App.CurrentTableDaftar.NOREK = "";
                App.CurrentTableDaftar.NPWP = "";
                App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = 0;

                App.CurrentTableDaftar.PERTANYAAN1 = false;
                App.CurrentTableDaftar.PERTANYAAN1_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN2 = false;
                App.CurrentTableDaftar.PERTANYAAN2_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3 = false;
                App.CurrentTableDaftar.PERTANYAAN3_1 = false;
                App.CurrentTableDaftar.PERTANYAAN3_10 = false;
                App.CurrentTableDaftar.PERTANYAAN3_10_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_11 = false;
                App.CurrentTableDaftar.PERTANYAAN3_11_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_12 = false;
                App.CurrentTableDaftar.PERTANYAAN3_12_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_13 = false;
                App.CurrentTableDaftar.PERTANYAAN3_13_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_14 = false;
                App.CurrentTableDaftar.PERTANYAAN3_14_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_15 = false;
                App.CurrentTableDaftar.PERTANYAAN3_15_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_16 = false;
                App.CurrentTableDaftar.PERTANYAAN3_16_NEW = 0;
                // The "_TEXT" fields of question 3_16 take numbers, while those of 3_17 just below
                // take strings. Keep the literal types matched to each field.
                App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT = 0;
                App.CurrentTableDaftar.PERTANYAAN3_16_TEXT = 0;
                App.CurrentTableDaftar.PERTANYAAN3_17 = false;
                App.CurrentTableDaftar.PERTANYAAN3_17_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_17_NEW_TEXT = "";
                App.CurrentTableDaftar.PERTANYAAN3_17_TEXT = "";
                App.CurrentTableDaftar.PERTANYAAN3_1_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_2 = false;
                App.CurrentTableDaftar.PERTANYAAN3_2_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_3 = false;
                App.CurrentTableDaftar.PERTANYAAN3_3_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_4 = false;
                App.CurrentTableDaftar.PERTANYAAN3_4_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_5 = false;
                App.CurrentTableDaftar.PERTANYAAN3_5_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_6 = false;
                App.CurrentTableDaftar.PERTANYAAN3_6_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_7 = false;
                App.CurrentTableDaftar.PERTANYAAN3_7_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_8 = false;
                App.CurrentTableDaftar.PERTANYAAN3_8_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_9 = false;
                App.CurrentTableDaftar.PERTANYAAN3_9_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN4 = false;
                App.CurrentTableDaftar.PERTANYAAN4_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN5 = false;
                App.CurrentTableDaftar.PERTANYAAN5_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN6 = false;
                App.CurrentTableDaftar.PERTANYAAN6_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN7_TEXT = "";
                App.CurrentTableDaftar.PERTANYAAN_NEW = 0;
                App.CurrentTableDaftar.PINBB = "";

                App.CurrentTableDaftar.POLISAGAMA = 0;
                App.CurrentTableDaftar.POLISAGAMA_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT = "";
                App.CurrentTableDaftar.POLISALAMATLANCARPENGIRIMAN = 0;
                App.CurrentTableDaftar.POLISALAMATPENGIRIMAN = 0;
                App.CurrentTableDaftar.POLISALAMAT_KABUPATEN = "";
                App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KECAMATAN = "";
                App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KELURAHAN = "";
                App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KODEPOS = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW = "";
                App.CurrentTableDaftar.POLISALAMAT_PROPINSI = "";
                App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_RT = "";
                App.CurrentTableDaftar.POLISALAMAT_RW = "";
                App.CurrentTableDaftar.POLISBERATBADAN = 0;
                App.CurrentTableDaftar.POLISEMAIL = "";
                App.CurrentTableDaftar.POLISIDENTITAS = 0;
                App.CurrentTableDaftar.POLISIDENTITAS_CODE = "";
                App.CurrentTableDaftar.POLISJABATAN = 0;
                App.CurrentTableDaftar.POLISJABATANTEXT = "";
                App.CurrentTableDaftar.POLISJK = 0;
                App.CurrentTableDaftar.POLISJK_CODE = "";
                App.CurrentTableDaftar.POLISKIRIM_POLIS = 0;
                App.CurrentTableDaftar.POLISNAMA = "";
                App.CurrentTableDaftar.POLISNOHP = "";
                App.CurrentTableDaftar.POLISNOIDENTITAS = "";
                App.CurrentTableDaftar.POLISNPWP = "";
                App.CurrentTableDaftar.POLISPEKERJAAN = 0;
                App.CurrentTableDaftar.POLISPEKERJAANTEXT = "";
                App.CurrentTableDaftar.POLISPENDIDIKAN = "";
                App.CurrentTableDaftar.POLISPENDIDIKAN_INT = 0;
                App.CurrentTableDaftar.POLISPENGHASILAN = 0;
                App.CurrentTableDaftar.POLISPENGHASILAN_CODE = "";
                App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG = false;
                App.CurrentTableDaftar.POLISSTATUS_KAWIN = 0;
                App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN = 0;
                App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT = "";
                App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE = "";
                App.CurrentTableDaftar.POLISTERTANGGUNG = false;
                // The birth dates are seeded with DateTime.Now.ToString(), which uses the device's
                // current culture format. TxtTglLahir_DateChanged later reads POLISTGLLAHIR back
                // with Convert.ToDateTime, which also uses the current culture. The round trip
                // therefore depends on the culture staying the same between the two steps.
                App.CurrentTableDaftar.POLISTGLLAHIR = DateTime.Now.ToString();
                App.CurrentTableDaftar.POLISTINGGIBADAN = 0;
                App.CurrentTableDaftar.POLISTMPTLAHIR = "";
                App.CurrentTableDaftar.PREMI = 0;
                App.CurrentTableDaftar.RTKIRIMPOLIS = "";
                App.CurrentTableDaftar.RWKIRIMPOLIS = "";

                App.CurrentTableDaftar.SETUJU = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_1 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_2 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_3 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_4 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_5 = false;
                App.CurrentTableDaftar.SETUJU_SPAJ = false;

                App.CurrentTableDaftar.STATUSPAJAK = 0;
                App.CurrentTableDaftar.TEMPATLAHIR = "";
                App.CurrentTableDaftar.TERTANGGUNGAGAMA = 0;
                App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KODEPOS = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSI = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKODEPOS = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRT = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRW = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_RT = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_RW = "";
                App.CurrentTableDaftar.TERTANGGUNGBERATBADAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGEMAIL = "";
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 0;
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGJABATAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = "";
                App.CurrentTableDaftar.TERTANGGUNGJK = 0;
                App.CurrentTableDaftar.TERTANGGUNGJK_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS = 0;
                App.CurrentTableDaftar.TERTANGGUNGNAMA = "";
                App.CurrentTableDaftar.TERTANGGUNGNOHP = "";
                App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS = "";
                App.CurrentTableDaftar.TERTANGGUNGNPWP = "";
                App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = "";
                App.CurrentTableDaftar.TERTANGGUNGPENDIDIKAN = "";
                App.CurrentTableDaftar.TERTANGGUNGPENDIDIKAN_INT = 0;
                App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGSTATUS_KAWIN = 0;
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT = "";
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE = "";
                // Seeded in the same culture-dependent form as POLISTGLLAHIR.
                // TxtTglLahirTertanggung_DateChanged reads it back with Convert.ToDateTime when it
                // rejects a future date.
                App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR = DateTime.Now.ToString();
                App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR = "";
                App.CurrentTableDaftar.TGLEDIT = "";
                // TGLINPUT holds a DateTime value, while the other date fields here hold strings.
                App.CurrentTableDaftar.TGLINPUT = DateTime.Now;
                App.CurrentTableDaftar.TGLLAHIR = DateTime.Now.ToString();
                App.CurrentTableDaftar.TGLPENGAJUAN = DateTime.Now.ToString();
                App.CurrentTableDaftar.TGLREVIEW = "";
                App.CurrentTableDaftar.TGLSUBMITAAJI = "";
                App.CurrentTableDaftar.TGLSUBMITUNDERWRITING = "";
                App.CurrentTableDaftar.TOKEN_UPDATE = "";
                App.CurrentTableDaftar.TOTALSETORANAWAL = "";
                App.CurrentTableDaftar.UANGPERTANGGUNGAN = "";

                // The new record takes the logged-in user's agent code and name, so
                // App.CurrentUser must be set before this runs.
                App.CurrentTableDaftar.KODEAGEN = App.CurrentUser.KODE_AGEN_AAJI;
                App.CurrentTableDaftar.NAMAAGEN = App.CurrentUser.NAMA_AGEN_AAJI;

                // These repeat the earlier assignments of POLISALAMATPENGIRIMAN and
                // POLISALAMATLANCARPENGIRIMAN with the same 0, so the result does not depend on
                // which assignment runs last.
                App.CurrentTableDaftar.POLISALAMATPENGIRIMAN = 0;
                App.CurrentTableDaftar.POLISALAMATAGENPENGIRIMAN = 0;
                App.CurrentTableDaftar.POLISALAMATLANCARPENGIRIMAN = 0;
                App.CurrentTableDaftar.PROPINSIKIRIMPOLIS = "";
                App.CurrentTableDaftar.NAMAKIRIMPOLIS = "";
                App.CurrentTableDaftar.EMAILKIRIMPOLIS = "";
                App.CurrentTableDaftar.UPKIRIMPOLIS = "";
                App.CurrentTableDaftar.TELPKIRIMPOLIS = "";

                App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT = 0;

                App.CurrentTableDaftar.SETUJU_LAMPIRAN_GAIN_1 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_GAIN_2 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_GAIN_3 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_CARLISYA = false;

                App.CurrentTableDaftar.KUESIONER_1 = 0;
                App.CurrentTableDaftar.KUESIONER_2 = 0;
                App.CurrentTableDaftar.KUESIONER_3 = 0;
                App.CurrentTableDaftar.KUESIONER_4 = 0;
                App.CurrentTableDaftar.KUESIONER_5 = 0;
                App.CurrentTableDaftar.KUESIONER_6 = 0;
                App.CurrentTableDaftar.KUESIONER_7 = 0;
                App.CurrentTableDaftar.KUESIONER_8 = 0;
                App.CurrentTableDaftar.KUESIONER_9 = 0;

                App.CurrentTableDaftar.SETUJU_KUESIONER = false;

                // The snapshot is taken after seeding, so App.TableDaftarOld holds the defaulted
                // record rather than the empty one.
                App.TableDaftarOld = JsonConvert.SerializeObject(App.CurrentTableDaftar);
            }
            else
            {
                // For a record that already has a name, the snapshot holds its loaded values
                // unchanged.
                App.TableDaftarOld = JsonConvert.SerializeObject(App.CurrentTableDaftar);
            }
        }

        /// <summary>
        /// This event handler only forwards to the parameterless method below, so the same update
        /// can run without event arguments.
        /// </summary>
        private void ChkSetujuSyaratKetentuan_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            chkSetujuSyaratKetentuan_CheckedChange();
        }

        /// <summary>
        /// This reads the checkbox's current Checked state rather than an event argument, so any
        /// call brings SETUJU_SPAJ back in step with the box.
        /// </summary>
        private void chkSetujuSyaratKetentuan_CheckedChange()
        {
            App.CurrentTableDaftar.SETUJU_SPAJ = chkSetujuSyaratKetentuan.Checked;
        }

        /// <summary>
        /// The text is parsed with the current culture. A future date is rejected: the field is
        /// restored and UpdatePolisDanTertanggung is skipped. An accepted date is stored in
        /// POLISTGLLAHIR and then UpdatePolisDanTertanggung is awaited.
        /// </summary>
        private async Task TxtTglLahir_DateChanged()
        {
            bool accepted = true;
            // The initial DateTime.Now is never used, because TryParse always overwrites tanggal,
            // with DateTime.MinValue when parsing fails.
            DateTime tanggal = DateTime.Now;

            // Empty text or text that does not parse as a date is left as it is and not stored.
            if (!DateTime.TryParse(txtTglLahir.Text,out tanggal))
            {
                return;
            }

            // A date parsed without a time is at midnight, so it compares against the current date
            // and time. For example, today's date at 00:00 is not greater than now and is
            // accepted, while tomorrow's date at 00:00 is rejected.
            if (tanggal > DateTime.Now)
            {
                ShowAlert("Pendaftaran", "Tanggal Lahir Pemegang Polis harus lebih kecil dari tanggal sekarang", false, "");

                // The stored value may be either the seeded DateTime.Now.ToString() text or a date
                // saved earlier in the "yyyy/MM/dd HH:mm:ss" form. Convert.ToDateTime reads it
                // with the current culture.
                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISTGLLAHIR))
                {
                    // The invariant culture writes English month names, so 15 March 1990 is shown
                    // as "15 March 1990" whatever the device language.
                    txtTglLahir.Text = Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR).ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
                }
                else
                {
                    txtTglLahir.Text = DateTime.Now.ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
                }

                // warning is a field shared across the fragment; this method sets it to 1 but
                // never clears it back.
                warning = 1;
                // Clearing accepted stops a rejected date from reaching UpdatePolisDanTertanggung.
                accepted = false;

            }
            else
            {
                // This re-reads the same text with the same current culture as TryParse did, so it
                // gives the same value as tanggal. In a custom format "/" is the culture's date
                // separator. With "/" that turns 15 March 1990 into "1990/03/15 00:00:00".
                App.CurrentTableDaftar.POLISTGLLAHIR = Convert.ToDateTime(txtTglLahir.Text).ToString("yyyy/MM/dd HH:mm:ss");
            }

            // The call is awaited, so the task returned by this method finishes only after
            // UpdatePolisDanTertanggung does.
            if (accepted)
            {
                await UpdatePolisDanTertanggung();
            }

        }

        /// <summary>
        /// The handler is async void because the event delegate returns void. It awaits the task so
        /// the birth-date check runs on each text change.
        /// </summary>
        private async void TxtTglLahirTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            await TxtTglLahirTertanggung_DateChanged();
        }

        /// <summary>
        /// The insured's twin of TxtTglLahir_DateChanged, without its call to
        /// UpdatePolisDanTertanggung, which itself calls this. Text that does not parse as a date
        /// is left as it is and not stored.
        /// </summary>
        private async Task TxtTglLahirTertanggung_DateChanged()
        {
            // The method contains no await, so it runs to completion synchronously and returns an
            // already finished task.
            DateTime tanggal;
            if (!DateTime.TryParse(txtTglLahirTertanggung.Text, out tanggal)) return;

            // The same midnight rule applies here: today's date is accepted, and any later day is
            // rejected.
            if (tanggal > DateTime.Now)
            {
                ShowAlert("Pendaftaran", "Tanggal Lahir Tertanggung harus lebih kecil dari tanggal sekarang", false, "");
                // The previous stored value is restored in the "dd MMMM yyyy" display form, or
                // today's date if nothing was stored. The stored field itself is left unchanged.
                txtTglLahirTertanggung.Text = (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR) ? DateTime.Now
                    : Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR)).ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
                // The return skips the assignment below, so a rejected date never reaches
                // TERTANGGUNGTGLLAHIR.
                warning = 1;
                return;
            }

            // This formats the parsed tanggal directly instead of converting the text a second
            // time. The "/" separators again follow the current culture.
            App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR = tanggal.ToString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
