/*
 * Declares the state behind a large data-entry form shown as an Android support-library fragment.
 * That state includes references to its text fields, labels, dropdown spinners, check boxes,
 * layout sections and images, plus integer counters and boolean flags. A static factory creates
 * the fragment with an empty argument bundle, and the empty BecameVisible method meets the
 * IFragmentVisible contract. Three ShowAlert overloads all end in the four-argument version, which
 * builds a modal dialog that only its OK button can close and that can open a URI when OK is
 * pressed. HideLoadingDialog dismisses the shared loading dialog field when it is set, and
 * OnCreate defers entirely to the base fragment.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.OS;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Plugin.Connectivity;
using static Android.Views.View;
using Android.Widget;
using System.Net.Http;
using System;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Shared HTTP client field. It has no initializer, so it holds null until some code
        /// assigns it.
        /// </summary>
        private HttpClient client;
        /// <summary>
        /// Adapter field of the PenerimaManfaatAdapter type. Like the other reference fields here,
        /// it starts as null.
        /// </summary>
        private PenerimaManfaatAdapter adapter;
        /// <summary>
        /// Loading dialog shared with HideLoadingDialog. That method checks it for null before
        /// dismissing, so leaving this field unset is allowed.
        /// </summary>
        private Dialog loadingDialog;
        /// <summary>
        /// The view fields from here on are plain references with no initializer. They stay null
        /// until assigned, so any method that reads one must run after that assignment.
        /// </summary>
        private EditText tglLahirPemegangPolis;
        private EditText txtTglLahirTertanggung;
        private Button btnTambahPenerima;
        private EditText txtKodeAkses;
        private EditText txtKodeAgen;
        private EditText txtNamaAgen;
        private EditText txtNoLisensiAgen;
        private EditText txtPolisNama;
        private EditText txtPolisTmptLahir;
        private EditText txtTglLahir;
        private EditText txtPolisAlamat;
        private EditText txtPolisAlamatRT;
        private EditText txtPolisAlamatRW;
        private EditText txtPolisAlamatKodepos;
        /// <summary>
        /// The only widget exposed as a public auto-property. Other classes can read this EditText,
        /// but the private setter means only this class can replace it.
        /// </summary>
        public EditText txtBulanHamil { get; private set; }
        private EditText txtPolisAlamatKorespondensi;
        private EditText txtPolisNoIdentitas;
        private EditText txtPolisTinggiBadan;
        private EditText txtPolisBeratBadan;
        private EditText txtPolisNoHP;
        private EditText txtPolisEmail;
        private EditText txtPernyataanSakit;
        private EditText txtNilaiPremi;
        private EditText txtTotalSetoranAwal;
        private EditText txtAlamatKirimPolis;
        private EditText txtKelurahanKirimPolis;
        private EditText txtKecamatanKirimPolis;
        private EditText txtKabupatenKirimPolis;
        private EditText txtPropinsiKirimPolis;
        private EditText txtKodeposKirimPolis;
        private EditText txtUP;
        private EditText txtTelpKirimPolis;
        private EditText txtNamaKirim;
        private EditText txtEmailKirim;
        private EditText txtRTKirim;
        private EditText txtRWKirim;
        private EditText txtPertanyaan3_16;
        private EditText txtPertanyaan3_17;
        private EditText txtkonfEmailPemegangPolis;
        private EditText txtnamaLengkapTertanggung;
        private EditText txttempatLahirTertanggung;
        private EditText txtalamatSesuaiKtpTertanggung;
        private EditText txtrtTertanggung;
        private EditText txtrwTertanggung;
        private EditText txtkodePosTertanggung;
        private EditText txtTertanggungAlamatKorespondensi;
        private EditText txtrtKorespondensiTertanggung;
        private EditText txtrwKorespondensiTertanggung;
        private EditText txtnikTertanggung;
        private EditText txtnoHpTertanggung;
        private EditText txtemailTertanggung;
        private EditText txtkonfEmailTertanggung;
        private EditText txttinggiBdnTertanggung;
        private EditText txtberatBdnTertanggung;
        private EditText txtKodeposKorespondensiTertanggung;
        private EditText txtProvinsiKorespondensiPemegangPolis;
        private EditText txtKabupatenKorespondensiPemegangPolis;
        private EditText txtKecamatanKorespondensiPemegangPolis;
        private EditText txtKelurahanKorespondensiPemegangPolis;
        private EditText txtProvinsiKorespondensiTertanggung;
        private EditText txtKabupatenKorespondensiTertanggung;
        private EditText txtKecamatanKorespondensiTertanggung;
        private EditText txtKelurahanKorespondensiTertanggung;
        private EditText txtProvinsiTertanggung;
        private EditText txtKabupatenTertanggung;
        private EditText txtKecamatanTertanggung;
        private EditText txtKelurahanTertanggung;
        private EditText txtnoSpaj;
        private EditText txtno_va_bca_mandiri_bri;
        private EditText txtjenisKelaminTertanggung;
        private EditText txtagamaTertanggung;
        private EditText txtidentitasTertanggung;
        private EditText txtpengirimanPolisTertanggung;
        private EditText txtpekerjaanTertanggung;
        private EditText txtjabatanTertanggung;
        private EditText txtpenghasilanPerThnTertanggung;
        private EditText txtsumberPenghasilanTertanggung;
        private EditText txtJenisKelaminPemegangPolis;
        private EditText txtAgamaPemegangPolis;
        private EditText txtHubunganTertanggung;
        private EditText txtProvinsiPemegangPolis;
        private EditText txtKabkotPemegangPolis;
        private EditText txtKecamatanPemegangPolis;
        private EditText txtKelurahanPemegangPolis;
        private EditText txtIdentitasPemegangPolis;
        private EditText txtPengirimanPolisPemegangPolis;
        private EditText txtPekerjaanPemegangPolis;
        private EditText txtJabatanPemegangPolis;
        private EditText txtPenghasilanPerThnPemegangPolis;
        private EditText txtSumberPenghasilanPemegangPolis;
        private EditText txtJenisPertanggunganPokok;
        private EditText txtUangPremi;
        private EditText txtPertanyaan22;
        private EditText txtCaraBayar;
        private EditText txtFrekuensiPembayaranPremi;
        private EditText txtPembayaranSetoranAwal;
        private EditText txtIuranPesertaDasar;
        private EditText txtIuranPesertaTopUp;
        private EditText txtPenyakitLainnya;
        private EditText txtmasaPembayaranPremi;
        /// <summary>
        /// TextView labels, kept apart from the EditText fields because they display text rather
        /// than take input.
        /// </summary>
        private TextView lblIuranPesertaDasar;
        private TextView lblIuranPesertaTopUp;
        private TextView lblalokasiDanaInvestasiDipilih;
        /// <summary>
        /// Spinner fields hold dropdown selections. They follow the same null-until-assigned rule
        /// as the text fields.
        /// </summary>
        private Spinner cboPembayaranSetoranAwal;
        private Spinner cboPembayaranSetoranAwalBaru;
        private Spinner cboAlamatLancar;
        private Spinner cboAlamatAgen;
        /// <summary>
        /// LinearLayout fields refer to whole groups of child views rather than single inputs, so
        /// one reference covers every view inside its group.
        /// </summary>
        private LinearLayout Alamatkirim;
        private LinearLayout Kelurahankirim;
        private LinearLayout Kecamatankirim;
        private LinearLayout Kabupatenkirim;
        private LinearLayout Propinsikirim;
        private LinearLayout Kodeposkirim;
        private LinearLayout UPkirim;
        private LinearLayout TelpKirimPolis;
        private LinearLayout AlamatLancar;
        private LinearLayout AlamatAgen;
        private LinearLayout polisPekerjaan;
        private LinearLayout tertanggungPekerjaan;
        private LinearLayout polisJabatan;
        private LinearLayout tertanggungJabatan;
        private LinearLayout showPeriode;
        private EditText txtPolisAlamatKorespondensiKodepos;
        private EditText txtPolisAlamatKorespondensiRT;
        private EditText txtMasaPertanggungan;
        private EditText txtUangPertanggungan;
        private EditText txtPolisPekerjaan;
        private EditText txtTertanggungPekerjaan;
        private EditText txtTertanggungJabatan;
        private EditText txtPolisJabatan;
        private EditText txtPolisSumberPenghasilan;
        private EditText txtTertanggungSumberPenghasilan;
        private EditText txtHubunganCalonPolis;
        private EditText txtPolisAlamatKorespondensiRW;
        private Spinner cboAgama;
        private Spinner cboJenisKelamin;
        private Spinner cboPolisPropinsi;
        private Spinner cboPolisKabupaten;
        private Spinner cboPolisKecamatan;
        private Spinner cboPolisKelurahan;
        private Spinner cboIdentitas;
        private Spinner cboPengirimanPolisPemegangPolis;
        private Spinner cboPolisPekerjaan;
        private Spinner cboPolisJabatan;
        private Spinner cboPolisPenghasilan;
        private Spinner cboSumberPenghasilanPemegangPolis;
        private Spinner cboPolisKorespondensiPropinsi;
        private Spinner cboPolisKorespondensiKabupaten;
        private Spinner cboPolisKorespondensiKecamatan;
        private Spinner cboPolisKorespondensiKelurahan;
        private Spinner cboAgamaTertanggung;
        private Spinner cboJenisKelaminTertanggung;
        private Spinner cboTertanggungKorespondensiPropinsi;
        private Spinner cboIdentitasTertanggung;
        private Spinner cboPengirimanPolisTertanggung;
        private Spinner cboTertanggungPekerjaan;
        private Spinner cboTertanggungJabatan;
        private Spinner cboTertanggungPenghasilan;
        private Spinner cboSumberPenghasilanTertanggung;
        private Spinner cboHubunganTertanggung;
        private Spinner cboTertanggungPropinsi;
        private Spinner cboTertanggungKabupaten;
        private Spinner cboTertanggungKecamatan;
        private Spinner cboTertanggungKelurahan;
        private Spinner cboTertanggungKorespondensiKabupaten;
        private Spinner cboTertanggungKorespondensiKecamatan;
        private Spinner cboTertanggungKorespondensiKelurahan;
        private Spinner cboJenisPertanggungan;
        private Spinner cboPremi;
        private Spinner cboFrekuensiPremi;
        private Spinner cboAlokasiInvestasi;
        private Spinner cboCaraPembayaran;
        /// <summary>
        /// Check boxes for yes/no choices. Their state is read and set through the CheckBox
        /// checked-state API, and like the other view fields they start as null.
        /// </summary>
        private CheckBox chkPolisSamaTertanggung;
        private CheckBox chkPolisAlamatSamaKoresponden;
        private CheckBox chkTertanggungAlamatSamaKoresponden;
        private CheckBox chkSetujuSyaratKetentuan;
        private Spinner cboAlamatPengirimanPolis;
        private Spinner cboPertanyaan1;
        private Spinner cboPertanyaan2;
        private Spinner cboPertanyaan3;
        private Spinner cboPertanyaan3_1;
        private Spinner cboPertanyaan3_2;
        private Spinner cboPertanyaan3_3;
        private Spinner cboPertanyaan3_4;
        private Spinner cboPertanyaan3_5;
        private Spinner cboPertanyaan3_6;
        private Spinner cboPertanyaan3_7;
        private Spinner cboPertanyaan3_8;
        private Spinner cboPertanyaan3_9;
        private Spinner cboPertanyaan3_10;
        private Spinner cboPertanyaan3_11;
        private Spinner cboPertanyaan3_12;
        private Spinner cboPertanyaan3_13;
        private Spinner cboPertanyaan3_14;
        private Spinner cboPertanyaan3_15;
        private Spinner cboPertanyaan3_16;
        private Spinner cboPertanyaan3_17;
        private Spinner cboPertanyaan4;
        private Spinner cboPertanyaan5;
        private Spinner cboPertanyaan6;
        private Spinner cbometodepenawaranspaj;
        /// <summary>
        /// More TextView labels. Unlike the EditText fields above, the user does not type into
        /// them.
        /// </summary>
        private TextView Txtpertanggunganyangdiminta;
        private TextView Txtjenispertanggunganpokok;
        private TextView Txt_uang_pertanggungan;
        private TextView Txt_masa_pertanggungan;
        private TextView Txt_syarat_4;
        private TextView Txt_data_pribadi_calon_tertanggung;
        private TextView Txt_hubungan_antara_cpp;
        private TextView Txt_yang_ditunjuk_manfaat_asuransi;
        private TextView Txt_syarat_5;
        private CheckBox ChkAlamatKoresPemegangPolisSamaDenganKTP;
        private CheckBox ChkCalonPemegangPolisSamaDenganCalonTertanggung;
        private TextView Txt_premi;
        private TextView Txt_frek_pembayaran_premi;
        private TextView Txt_masa_pembayaran_premi;
        private TextView Txt_cara_pembayaran_premi;
        private TextView Txt_periode_premi;
        private TextView Txt_syarat_3;
        private TextView Txt_apakah_permohonan_menutup;
        private TextView Txt_syarat_1;
        private TextView Txt_syarat_2;
        private LinearLayout lLayoutAkadJudul;
        private LinearLayout lLayoutAkadsub;
        private LinearLayout lLayoutAkadsub1;
        private LinearLayout lLayoutAkadsub2;
        private LinearLayout lLayoutAkadsub3;
        private LinearLayout lLayoutAkadsub4;
        private LinearLayout lLayoutAkadsub5;
        private LinearLayout lLayoutAkadsub6;
        private LinearLayout lLayoutAkadsub7;
        private LinearLayout lLayoutAkadsub8;
        private LinearLayout lLayoutAkadsub8a;
        private LinearLayout lLayoutAkadsub8b;
        private LinearLayout lLayoutAkadsub8c;
        private LinearLayout lLayoutAkadsub9;
        private LinearLayout lLayoutAkadsub10;
        private LinearLayout lLayoutAkadsub11;
        private LinearLayout lLayoutAkadsub12;
        private LinearLayout lLayoutAkadsub13;
        private LinearLayout lLayoutAkadsub14;
        private LinearLayout lLayoutAkadsub15;
        private LinearLayout lLayoutPernyataandankuasa1;
        private LinearLayout lLayoutPernyataandankuasa2;
        private LinearLayout lLayoutPernyataandankuasa3;
        private LinearLayout lLayoutPernyataandankuasa4;
        private LinearLayout lLayoutPernyataandankuasa;
        private LinearLayout lLayoutPersetujuanCarlisya1;
        private LinearLayout lLayoutPersetujuanCarlisya2;
        private LinearLayout lLayoutPersetujuanCarlisya3;
        private LinearLayout lLayoutPersetujuanCarlisya4;
        private LinearLayout lLayoutPersetujuanCarlisya5;
        private LinearLayout lLayoutPersetujuanCarlisya6;
        private LinearLayout lLayoutPersetujuanCarlisya7;
        private LinearLayout lLayoutPersetujuanCarlisya8;
        private LinearLayout lLayoutPersetujuanCarlisya9;
        private LinearLayout lLayoutPersetujuanCarlisya91;
        private LinearLayout lLayoutPersetujuanCarlisya92;
        private LinearLayout lLayoutPersetujuanCarlisya10;
        private LinearLayout lLayoutPersetujuanCarlisya11;
        private LinearLayout lLayoutPersetujuanCarlisya12;
        private LinearLayout lLayoutPersetujuanCarlisya13;
        /// <summary>
        /// Image views; like every other view field in the class, they start as null.
        /// </summary>
        private ImageView img_alokasi_sekaligus;
        private ImageView img_alokasi_reguler;
        private ImageView img_alokasi_topup;
        private TextView txt_akad_4;
        private TextView txt_akad_5;
        private TextView txt_akad_6;
        private TextView txt_persetujuan5;
        private TextView txt_persetujuan6;
        private LinearLayout lLayoutAkadsub6istikmal;
        private LinearLayout lLayoutAkadsub7istikmal;
        private LinearLayout lLayoutAkadsub8istikmal;
        private LinearLayout lLayoutAkadsub9istikmal;
        private LinearLayout lLayoutAkadsub10istikmal;
        private LinearLayout lLayoutAkadsub11istikmal;
        private LinearLayout lLayoutAkadsub12istikmal;
        private LinearLayout lLayoutAkadsub13istikmal;
        private LinearLayout lLayoutAkadsub14istikmal;
        private LinearLayout lLayoutAkadsub15istikmal;
        private LinearLayout lLayoutAkadsub16istikmal;

        /// <summary>
        /// Counters start at zero. relationphbaru and presisi are private, while stat, warning and
        /// the three presisi_re fields just below are public, so any class holding this fragment
        /// can read and change them.
        /// </summary>
        private int relationphbaru = 0;
        private int presisi = 0;
        public int stat = 0;
        public int warning = 0;
        public int presisi_re = 0;
        public int presisi_re_re = 0;
        public int presisi_re_re_re = 0;
        /// <summary>
        /// Boolean flag with no initializer, so it starts as false until set.
        /// </summary>
        private bool IsCopyFrom3I;
        /// <summary>
        /// String array field that stays null until assigned, so any code reading it before then
        /// must expect null.
        /// </summary>
        private string[] ArrayKabupaten;
        /// <summary>
        /// RecyclerView reference, null until assigned like the other view fields.
        /// </summary>
        private RecyclerView rvPenerimaManfaat;
        /// <summary>
        /// Private flags that default to false; only this class can change them.
        /// </summary>
        private bool IsFormReady;
        private bool IsRequest;

        /// <summary>
        /// Private counter set to zero explicitly. The two public fields below get the int default
        /// of zero without an initializer, so all three start at the same value.
        /// </summary>
        private int status_pending = 0;
        public int key_poliskirim_polis;
        public int jml_adapter_sb_penghasilan_pp;

        /// <summary>
        /// Creates the fragment through its parameterless constructor and attaches an empty Bundle.
        /// This keeps Arguments non-null from the start, so values can be put into it before the
        /// fragment is shown. Construction stays parameterless because Android recreates fragments
        /// through that constructor.
        /// </summary>
        public static FormSpajFragment NewInstance()
        {
            return new FormSpajFragment
            { Arguments = new Bundle() };
        }

        /// <summary>
        /// Required by IFragmentVisible. The body is empty, so calling it has no effect on the
        /// form.
        /// </summary>
        public void BecameVisible()
        {
            //No Implementation
        }

        /// <summary>
        /// Builds and shows a modal alert, and the other two overloads call this one. When openUri
        /// is true, pressing OK starts an activity for uri; when it is false, OK only closes the
        /// dialog.
        /// </summary>
        private void ShowAlert(string title, string msg, bool openUri, string uri)
        {
            // The builder is tied to the hosting Activity, so this must be called while the
            // fragment is attached to one.
            Android.Support.V7.App.AlertDialog.Builder alert = new Android.Support.V7.App.AlertDialog.Builder(Activity);
            alert.SetTitle(title);
            alert.SetMessage(msg);
            // This lambda runs when OK is pressed. The check inside decides whether anything
            // happens besides the dialog closing.
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (openUri)
                {
                    // ActionView with a parsed Uri lets Android choose an installed app that can
                    // handle it, for example a browser for an http address.
                    Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
                    // NewTask starts the opened activity in its own task.
                    intent.AddFlags(ActivityFlags.NewTask);
                    StartActivity(intent);
                }
            });


            // The dialog is created from the builder first, because the cancel settings below are
            // set on the Dialog object, not on the builder.
            Dialog dialog = alert.Create();
            // Both calls are needed. The first stops taps outside the dialog from closing it, and
            // the second also blocks the back button, so only OK dismisses the alert.
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetCancelable(false);
            dialog.Show();
        }

        /// <summary>
        /// Plain message alert. It passes openUri as false, so the uri argument is never read.
        /// </summary>
        private void ShowAlert(string title, string msg)
        {
            ShowAlert(title, msg, false, "");
        }

        /// <summary>
        /// Forwards openUri unchanged but supplies no address of its own, passing the same literal
        /// uri argument as the two-argument overload.
        /// </summary>
        private void ShowAlert(string title, string msg, bool openUri)
        {
            ShowAlert(title, msg, openUri, "");
        }

        /// <summary>
        /// Dismisses the fragment's loading dialog, if one is showing.
        /// </summary>
        private void HideLoadingDialog()
        {
            // The null check makes calling this harmless when no loading dialog was ever created.
            // The field is not cleared afterwards, so it still refers to the dismissed dialog and
            // a later call dismisses that same dialog again.
            if (loadingDialog != null)
            {
                loadingDialog.Dismiss();
            }
        }

        /// <summary>
        /// Adds nothing to the base lifecycle step; savedInstanceState is only passed on.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
