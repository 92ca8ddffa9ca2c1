/*
 * Builds the insurance application form screen and fills it from the record held in
 * App.CurrentTableDaftar. OnCreateView first sets up an HttpClient on the fragment's client field,
 * then inflates the form layout and binds its text fields, spinners, checkboxes and section
 * layouts to fields of this partial class. Next it attaches list adapters built from
 * DataCollection arrays and moves each spinner to the position stored in the shared record,
 * adjusting the payment spinners by coverage type. Once every view has its adapter and saved
 * selection, it sets IsFormReady and calls Init, InitPenerimaManfaat and the six cari lookups.
 * Last, it disables the fields the user may not edit and writes one flag back to the shared
 * record.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Plugin.Connectivity;
using SPAJMobile.Data;
using SPAJMobile.Droid.Fragments;
using SPAJMobile.Droid.Helpers;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using static Android.App.DatePickerDialog;
using Newtonsoft.Json.Linq;
using Android.Text;
using Android.Text.Method;
using AlertDialog = Android.App.AlertDialog;
using Button = Android.Widget.Button;
using CheckBox = Android.Widget.CheckBox;
using Newtonsoft.Json;
using RecyclerView = Android.Support.V7.Widget.RecyclerView;
using Android.Text.Style;
using SPAJMobile.Utils.Tables;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Runs each time the fragment creates its view, so all binding, adapter and selection work
        /// below happens again whenever the view is rebuilt. The steps run in a fixed order that
        /// must be kept: views are found before adapters are attached, adapters are attached before
        /// SetSelection positions are applied, and the follow-up initialisers run only after all of
        /// that. The method reads App.CurrentTableDaftar throughout and writes to it once near the
        /// end, so the record must be set before this fragment is shown.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The certificate callback returns true only when SslPolicyErrors is None, so a server
            // certificate with any policy error makes the request fail.
            var handler = new HttpClientHandler();
            handler.ServerCertificateCustomValidationCallback = (msg, cert, chain, errors) => { return errors == System.Net.Security.SslPolicyErrors.None; };
            client = new HttpClient(handler);
            // The base address is given a trailing slash because HttpClient joins relative request
            // paths onto it. With the slash, a relative path is appended to the whole of
            // App.ApiUrl. Without it, the last path segment of App.ApiUrl would be replaced by the
            // relative path.
            client.BaseAddress = new Uri(App.ApiUrl + "/");

            // attachToRoot is false because the fragment framework adds the returned view to the
            // container itself; attaching it here as well would add the view twice.
            var view = inflater.Inflate(Resource.Layout.fragment_formspaj, container, false);

            // FindViewById returns null when the id is not in the inflated layout, and the first
            // member access on that field would then throw. txtTglLahir, bound further down, looks
            // up the same id, so both fields refer to this one EditText.
            tglLahirPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtTglLahir);
            // The empty check runs only once, when the view is created, and picks which handler is
            // attached. If the birth date is empty at this point, the picker keeps opening on
            // today even after a date has been stored. A value that is filled at creation is
            // parsed again on every click.
            if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISTGLLAHIR))
            {
                tglLahirPemegangPolis.Click += delegate (object sender, EventArgs e)
                {
                    var date = DateTime.Today;
                    // DatePickerDialog counts months from zero, so the month is reduced by one.
                    // For example, 15 March 2024 opens as year 2024, month 2, day 15. The chosen
                    // date goes to OnDatePemegangPolisSet.
                    var dialog = new DatePickerDialog(this.Context, OnDatePemegangPolisSet, date.Year, date.Month - 1, date.Day);
                    dialog.Show();
                };
            }
            else
            {
                tglLahirPemegangPolis.Click += delegate (object sender, EventArgs e)
                {
                    // Convert.ToDateTime parses the stored text with the current culture. Text it
                    // cannot parse throws a FormatException inside the click handler, so no dialog
                    // appears.
                    var date = Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR);
                    var dialog = new DatePickerDialog(this.Context, OnDatePemegangPolisSet, date.Year, date.Month - 1, date.Day);
                    dialog.Show();
                };
            }

            txtTglLahirTertanggung = view.FindViewById<EditText>(Resource.Id.txtTglLahirTertanggung);
            // Same scheme as the policyholder date, applied to the insured's birth date: today if
            // the stored value is empty, otherwise the stored date. The result is delivered to
            // OnDateTertanggungSet.
            if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR))
            {
                txtTglLahirTertanggung.Click += delegate (object sender, EventArgs e)
                {
                    var date = DateTime.Today;
                    var dialog = new DatePickerDialog(this.Context, OnDateTertanggungSet, date.Year, date.Month - 1, date.Day);
                    dialog.Show();
                };
            }
            else
            {
                txtTglLahirTertanggung.Click += delegate (object sender, EventArgs e)
                {
                    var date = Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR);
                    // The same zero-based month adjustment applies here. For example, a stored 1
                    // January 1990 opens the picker at month 0.
                    var dialog = new DatePickerDialog(this.Context, OnDateTertanggungSet, date.Year, date.Month - 1, date.Day);
                    dialog.Show();
                };
            }
            // These contract and consent text views and the numbered section layouts are only
            // looked up here. Nothing in this method sets their text, visibility or listeners, so
            // whatever uses them relies on these fields being assigned first.
            txt_akad_4 = view.FindViewById<TextView>(Resource.Id.txt_akad_4);
            txt_akad_5 = view.FindViewById<TextView>(Resource.Id.txt_akad_5);

            txt_akad_6 = view.FindViewById<TextView>(Resource.Id.txt_akad_6);

            txt_persetujuan5 = view.FindViewById<TextView>(Resource.Id.txt_persetujuan5);
            txt_persetujuan6 = view.FindViewById<TextView>(Resource.Id.txt_persetujuan6);

            lLayoutAkadsub6istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub6istikmal);
            lLayoutAkadsub7istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub7istikmal);
            lLayoutAkadsub8istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub8istikmal);
            lLayoutAkadsub9istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub9istikmal);
            lLayoutAkadsub10istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub10istikmal);
            lLayoutAkadsub11istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub11istikmal);
            lLayoutAkadsub12istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub12istikmal);
            lLayoutAkadsub13istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub13istikmal);
            lLayoutAkadsub14istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub14istikmal);
            lLayoutAkadsub15istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub15istikmal);
            lLayoutAkadsub16istikmal = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub16istikmal);
            // The access code, application number and virtual account fields bound here are
            // disabled near the end of this method. Their displayed values can therefore change
            // only through code.
            txtnoSpaj = view.FindViewById<EditText>(Resource.Id.txtnoSpaj);
            txtno_va_bca_mandiri_bri = view.FindViewById<EditText>(Resource.Id.txtno_va_bca_mandiri_bri);
            // Only the button reference is stored here. No click handler is attached to it in this
            // method.
            btnTambahPenerima = view.FindViewById<Button>(Resource.Id.btnTambahPenerima);
            txtKodeAkses = view.FindViewById<EditText>(Resource.Id.txtKodeAkses);
            txtKodeAgen = view.FindViewById<EditText>(Resource.Id.txtKodeAgen);
            txtNamaAgen = view.FindViewById<EditText>(Resource.Id.txtNamaAgen);
            txtNoLisensiAgen = view.FindViewById<EditText>(Resource.Id.txtNoLisensiAgen);
            txtPolisNama = view.FindViewById<EditText>(Resource.Id.txtPolisNama);
            txtPolisTmptLahir = view.FindViewById<EditText>(Resource.Id.txtPolisTmptLahir);
            txtTglLahir = view.FindViewById<EditText>(Resource.Id.txtTglLahir);
            txtPolisAlamat = view.FindViewById<EditText>(Resource.Id.txtPolisAlamat);
            txtPolisAlamatRT = view.FindViewById<EditText>(Resource.Id.txtPolisAlamatRT);
            txtPolisAlamatRW = view.FindViewById<EditText>(Resource.Id.txtPolisAlamatRW);
            txtPolisAlamatKodepos = view.FindViewById<EditText>(Resource.Id.txtPolisAlamatKodepos);
            txtPolisNoIdentitas = view.FindViewById<EditText>(Resource.Id.txtPolisNoIdentitas);
            txtPolisTinggiBadan = view.FindViewById<EditText>(Resource.Id.txtPolisTinggiBadan);
            txtPolisBeratBadan = view.FindViewById<EditText>(Resource.Id.txtPolisBeratBadan);
            txtPolisNoHP = view.FindViewById<EditText>(Resource.Id.txtPolisNoHP);
            txtPolisEmail = view.FindViewById<EditText>(Resource.Id.txtPolisEmail);
            txtPernyataanSakit = view.FindViewById<EditText>(Resource.Id.txtPernyataanSakit);
            txtNilaiPremi = view.FindViewById<EditText>(Resource.Id.txtNilaiPremi);
            txtTotalSetoranAwal = view.FindViewById<EditText>(Resource.Id.txtTotalSetoranAwal);
            txtPolisAlamatKorespondensi = view.FindViewById<EditText>(Resource.Id.txtPolisAlamatKorespondensi);
            txtPolisAlamatKorespondensiKodepos = view.FindViewById<EditText>(Resource.Id.txtPolisAlamatKorespondensiKodepos);
            txtPolisAlamatKorespondensiRT = view.FindViewById<EditText>(Resource.Id.txtPolisAlamatKorespondensiRT);
            txtPolisAlamatKorespondensiRW = view.FindViewById<EditText>(Resource.Id.txtPolisAlamatKorespondensiRW);
            // txtPolisAlamatKorespondensiRT is looked up a second time with the same id, so the
            // field ends up referring to the same EditText as before.
            txtPolisAlamatKorespondensiRT = view.FindViewById<EditText>(Resource.Id.txtPolisAlamatKorespondensiRT);

            txtMasaPertanggungan = view.FindViewById<EditText>(Resource.Id.txtMasaPertanggungan);
            txtUangPertanggungan = view.FindViewById<EditText>(Resource.Id.txtUangPertanggungan);

            txtPolisPekerjaan = view.FindViewById<EditText>(Resource.Id.txtPolisPekerjaan);
            txtTertanggungPekerjaan = view.FindViewById<EditText>(Resource.Id.txtTertanggungPekerjaan);
            txtTertanggungJabatan = view.FindViewById<EditText>(Resource.Id.txtTertanggungJabatan);
            txtkonfEmailPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtkonfEmailPemegangPolis);

            txtnamaLengkapTertanggung = view.FindViewById<EditText>(Resource.Id.txtnamaLengkapTertanggung);
            txttempatLahirTertanggung = view.FindViewById<EditText>(Resource.Id.txtTempatLahirTertanggung);
            // txtTglLahirTertanggung is assigned again with the id it already received above. The
            // click handler attached earlier stays on that same view.
            txtTglLahirTertanggung = view.FindViewById<EditText>(Resource.Id.txtTglLahirTertanggung);
            txtalamatSesuaiKtpTertanggung = view.FindViewById<EditText>(Resource.Id.txtalamatSesuaiKtpTertanggung);
            txtrtTertanggung = view.FindViewById<EditText>(Resource.Id.txtrtTertanggung);
            txtrwTertanggung = view.FindViewById<EditText>(Resource.Id.txtrwTertanggung);
            txtkodePosTertanggung = view.FindViewById<EditText>(Resource.Id.txtkodePosTertanggung);
            txtTertanggungAlamatKorespondensi = view.FindViewById<EditText>(Resource.Id.txtTertanggungAlamatKorespondensi);
            txtrtKorespondensiTertanggung = view.FindViewById<EditText>(Resource.Id.txtrtKorespondensiTertanggung);
            txtrwKorespondensiTertanggung = view.FindViewById<EditText>(Resource.Id.txtrwKorespondensiTertanggung);
            txtnikTertanggung = view.FindViewById<EditText>(Resource.Id.txtnikTertanggung);
            txtnoHpTertanggung = view.FindViewById<EditText>(Resource.Id.txtnoHpTertanggung);
            txtemailTertanggung = view.FindViewById<EditText>(Resource.Id.txtemailTertanggung);
            txtkonfEmailTertanggung = view.FindViewById<EditText>(Resource.Id.txtkonfEmailTertanggung);
            txttinggiBdnTertanggung = view.FindViewById<EditText>(Resource.Id.txtTinggiBdnTertanggung);
            txtberatBdnTertanggung = view.FindViewById<EditText>(Resource.Id.txtBeratBdnTertanggung);
            txtKodeposKorespondensiTertanggung = view.FindViewById<EditText>(Resource.Id.txtKodeposKorespondensiTertanggung);
            lblalokasiDanaInvestasiDipilih = view.FindViewById<TextView>(Resource.Id.lblalokasiDanaInvestasiDipilih);
            txtmasaPembayaranPremi = view.FindViewById<EditText>(Resource.Id.txtmasaPembayaranPremi);
            txtJenisKelaminPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtjenisKelaminPemegangPolis);
            txtAgamaPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtagamaPemegangPolis);
            txtHubunganTertanggung = view.FindViewById<EditText>(Resource.Id.txthubunganTertanggung);
            txtProvinsiPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtProvinsiPemegangPolis);
            txtKabkotPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtKabkotPemegangPolis);
            txtKecamatanPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtKecamatanPemegangPolis);
            txtKelurahanPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtKelurahanPemegangPolis);
            txtIdentitasPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtidentitasPemegangPolis);
            txtPengirimanPolisPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtpengirimanPolisPemegangPolis);
            txtPekerjaanPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtpekerjaanPemegangPolis);
            txtJabatanPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtjabatanPemegangPolis);
            txtPenghasilanPerThnPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtpenghasilanPerThnPemegangPolis);
            txtSumberPenghasilanPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtsumberPenghasilanPemegangPolis);
            txtJenisPertanggunganPokok = view.FindViewById<EditText>(Resource.Id.txtJenisPertanggunganPokok);
            txtUangPremi = view.FindViewById<EditText>(Resource.Id.txtUangPremi);
            txtCaraBayar = view.FindViewById<EditText>(Resource.Id.txtCaraBayar);
            txtFrekuensiPembayaranPremi = view.FindViewById<EditText>(Resource.Id.txtFrekuensiPembayaranPremi);
            txtPembayaranSetoranAwal = view.FindViewById<EditText>(Resource.Id.txtPembayaranSetoranAwal);
            txtProvinsiKorespondensiPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtProvinsiKorespondensiPemegangPolis);
            txtKabupatenKorespondensiPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtKabupatenKorespondensiPemegangPolis);
            txtKecamatanKorespondensiPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtKecamatanKorespondensiPemegangPolis);
            txtKelurahanKorespondensiPemegangPolis = view.FindViewById<EditText>(Resource.Id.txtKelurahanKorespondensiPemegangPolis);
            txtProvinsiKorespondensiTertanggung = view.FindViewById<EditText>(Resource.Id.txtProvinsiKorespondensiTertanggung);
            txtKabupatenKorespondensiTertanggung = view.FindViewById<EditText>(Resource.Id.txtKabupatenKorespondensiTertanggung);
            txtKecamatanKorespondensiTertanggung = view.FindViewById<EditText>(Resource.Id.txtKecamatanKorespondensiTertanggung);
            txtKelurahanKorespondensiTertanggung = view.FindViewById<EditText>(Resource.Id.txtKelurahanKorespondensiTertanggung);
            txtProvinsiTertanggung = view.FindViewById<EditText>(Resource.Id.txtProvinsiTertanggung);
            txtKabupatenTertanggung = view.FindViewById<EditText>(Resource.Id.txtKabupatenTertanggung);
            txtKecamatanTertanggung = view.FindViewById<EditText>(Resource.Id.txtKecamatanTertanggung);
            txtKelurahanTertanggung = view.FindViewById<EditText>(Resource.Id.txtKelurahanTertanggung);
            txtBulanHamil = view.FindViewById<EditText>(Resource.Id.txtBulanHamil);
            txtPenyakitLainnya = view.FindViewById<EditText>(Resource.Id.txtPenyakitLainnya);
            txtPolisJabatan = view.FindViewById<EditText>(Resource.Id.txtPolisJabatan);
            txtPolisSumberPenghasilan = view.FindViewById<EditText>(Resource.Id.txtPolisSumberPenghasilan);
            txtTertanggungSumberPenghasilan = view.FindViewById<EditText>(Resource.Id.txtTertanggungSumberPenghasilan);
            txtHubunganCalonPolis = view.FindViewById<EditText>(Resource.Id.txtHubunganCalonPolis);
            // txtNilaiPremi is bound again to the same id as before, so the reference does not
            // change.
            txtNilaiPremi = view.FindViewById<EditText>(Resource.Id.txtNilaiPremi);
            txtAlamatKirimPolis = view.FindViewById<EditText>(Resource.Id.txtAlamatKirimPolis);
            txtKelurahanKirimPolis = view.FindViewById<EditText>(Resource.Id.txtKelurahanKirimPolis);
            txtKecamatanKirimPolis = view.FindViewById<EditText>(Resource.Id.txtKecamatanKirimPolis);
            txtKabupatenKirimPolis = view.FindViewById<EditText>(Resource.Id.txtKabupatenKirimPolis);
            txtPropinsiKirimPolis = view.FindViewById<EditText>(Resource.Id.txtPropinsiKirimPolis);
            txtKodeposKirimPolis = view.FindViewById<EditText>(Resource.Id.txtKodeposKirimPolis);
            txtUP = view.FindViewById<EditText>(Resource.Id.txtUP);
            txtTelpKirimPolis = view.FindViewById<EditText>(Resource.Id.txtTelpKirimPolis);
            txtNamaKirim = view.FindViewById<EditText>(Resource.Id.txtNamaKirim);
            txtEmailKirim = view.FindViewById<EditText>(Resource.Id.txtEmailKirim);
            txtRTKirim = view.FindViewById<EditText>(Resource.Id.txtRTKirim);
            txtRWKirim = view.FindViewById<EditText>(Resource.Id.txtRWKirim);
            txtPertanyaan3_16 = view.FindViewById<EditText>(Resource.Id.txtPertanyaan3_16);
            txtPertanyaan3_17 = view.FindViewById<EditText>(Resource.Id.txtPertanyaan3_17);

            // These LinearLayouts group the delivery-address rows and the job and position rows.
            // Only the containers are stored here; this method sets no visibility on them.
            Alamatkirim = view.FindViewById<LinearLayout>(Resource.Id.Alamatkirim);
            Kelurahankirim = view.FindViewById<LinearLayout>(Resource.Id.Kelurahankirim);
            Kecamatankirim = view.FindViewById<LinearLayout>(Resource.Id.Kecamatankirim);
            Kabupatenkirim = view.FindViewById<LinearLayout>(Resource.Id.Kabupatenkirim);
            Propinsikirim = view.FindViewById<LinearLayout>(Resource.Id.Propinsikirim);
            Kodeposkirim = view.FindViewById<LinearLayout>(Resource.Id.Kodeposkirim);
            UPkirim = view.FindViewById<LinearLayout>(Resource.Id.UPkirim);
            TelpKirimPolis = view.FindViewById<LinearLayout>(Resource.Id.TelpKirimPolis);
            AlamatLancar = view.FindViewById<LinearLayout>(Resource.Id.AlamatLancar);
            AlamatAgen = view.FindViewById<LinearLayout>(Resource.Id.AlamatAgen);

            polisPekerjaan = view.FindViewById<LinearLayout>(Resource.Id.polisPekerjaan);
            tertanggungPekerjaan = view.FindViewById<LinearLayout>(Resource.Id.tertanggungPekerjaan);

            polisJabatan = view.FindViewById<LinearLayout>(Resource.Id.polisJabatan);
            tertanggungJabatan = view.FindViewById<LinearLayout>(Resource.Id.tertanggungJabatan);

            showPeriode = view.FindViewById<LinearLayout>(Resource.Id.showPeriode);


            // The five multi-line text fields (policyholder address, correspondence address, both
            // insured addresses and the illness statement) each get their own new EditTextScroll
            // instance as a touch listener.
            txtPolisAlamat.SetOnTouchListener(new EditTextScroll());
            txtPolisAlamatKorespondensi.SetOnTouchListener(new EditTextScroll());
            txtalamatSesuaiKtpTertanggung.SetOnTouchListener(new EditTextScroll());
            txtTertanggungAlamatKorespondensi.SetOnTouchListener(new EditTextScroll());
            txtPernyataanSakit.SetOnTouchListener(new EditTextScroll());

            // The initial-payment spinner gets its adapter below, before the block that sets its
            // position from PEMBAYARANSETORANAWAL. A selection applied before an adapter is
            // attached would have no items to refer to.
            cboPembayaranSetoranAwal = view.FindViewById<Spinner>(Resource.Id.cboPembayaranSetoranAwal);
            cboPembayaranSetoranAwalBaru = view.FindViewById<Spinner>(Resource.Id.cboPembayaranSetoranAwalBaru);
            cboAlamatLancar = view.FindViewById<Spinner>(Resource.Id.cboAlamatLancar);
            cboAlamatAgen = view.FindViewById<Spinner>(Resource.Id.cboAlamatAgen);
            #region CBO - Constant
            cboAgama = view.FindViewById<Spinner>(Resource.Id.cboAgama);
            cboJenisKelamin = view.FindViewById<Spinner>(Resource.Id.cboJenisKelamin);
            cboPolisPropinsi = view.FindViewById<Spinner>(Resource.Id.cboPolisPropinsi);
            cboPolisKabupaten = view.FindViewById<Spinner>(Resource.Id.cboPolisKabupaten);
            cboPolisKecamatan = view.FindViewById<Spinner>(Resource.Id.cboPolisKecamatan);
            cboPolisKelurahan = view.FindViewById<Spinner>(Resource.Id.cboPolisKelurahan);
            cboIdentitas = view.FindViewById<Spinner>(Resource.Id.cboIdentitas);
            cboPengirimanPolisPemegangPolis = view.FindViewById<Spinner>(Resource.Id.cboPengirimanPolisPemegangPolis);
            cboPolisPekerjaan = view.FindViewById<Spinner>(Resource.Id.cboPolisPekerjaan);
            cboPolisJabatan = view.FindViewById<Spinner>(Resource.Id.cboPolisJabatan);
            cboPolisPenghasilan = view.FindViewById<Spinner>(Resource.Id.cboPolisPenghasilan);
            cboSumberPenghasilanPemegangPolis = view.FindViewById<Spinner>(Resource.Id.cboSumberPenghasilanPemegangPolis);

            cboAgamaTertanggung = view.FindViewById<Spinner>(Resource.Id.cboAgamaTertanggung);
            cboJenisKelaminTertanggung = view.FindViewById<Spinner>(Resource.Id.cboJenisKelaminTertanggung);
            cboIdentitasTertanggung = view.FindViewById<Spinner>(Resource.Id.cboIdentitasTertanggung);
            cboPengirimanPolisTertanggung = view.FindViewById<Spinner>(Resource.Id.cboPengirimanPolisTertanggung);
            cboTertanggungPropinsi = view.FindViewById<Spinner>(Resource.Id.cboTertanggungPropinsi);
            cboTertanggungKabupaten = view.FindViewById<Spinner>(Resource.Id.cboTertanggungKabupaten);
            cboTertanggungKecamatan = view.FindViewById<Spinner>(Resource.Id.cboTertanggungKecamatan);
            cboTertanggungKelurahan = view.FindViewById<Spinner>(Resource.Id.cboTertanggungKelurahan);
            cboTertanggungPekerjaan = view.FindViewById<Spinner>(Resource.Id.cboTertanggungPekerjaan);
            cboTertanggungJabatan = view.FindViewById<Spinner>(Resource.Id.cboTertanggungJabatan);
            cboTertanggungPenghasilan = view.FindViewById<Spinner>(Resource.Id.cboTertanggungPenghasilan);
            cboSumberPenghasilanTertanggung = view.FindViewById<Spinner>(Resource.Id.cboSumberPenghasilanTertanggung);
            cboHubunganTertanggung = view.FindViewById<Spinner>(Resource.Id.cboHubunganTertanggung);
            cboPolisKorespondensiPropinsi = view.FindViewById<Spinner>(Resource.Id.cboPolisKorespondensiPropinsi);
            cboPolisKorespondensiKabupaten = view.FindViewById<Spinner>(Resource.Id.cboPolisKorespondensiKabupaten);
            cboPolisKorespondensiKecamatan = view.FindViewById<Spinner>(Resource.Id.cboPolisKorespondensiKecamatan);
            cboPolisKorespondensiKelurahan = view.FindViewById<Spinner>(Resource.Id.cboPolisKorespondensiKelurahan);
            cboTertanggungKorespondensiPropinsi = view.FindViewById<Spinner>(Resource.Id.cboTertanggungKorespondensiPropinsi);
            cboTertanggungKorespondensiKabupaten = view.FindViewById<Spinner>(Resource.Id.cboTertanggungKorespondensiKabupaten);
            cboTertanggungKorespondensiKecamatan = view.FindViewById<Spinner>(Resource.Id.cboTertanggungKorespondensiKecamatan);
            cboTertanggungKorespondensiKelurahan = view.FindViewById<Spinner>(Resource.Id.cboTertanggungKorespondensiKelurahan);

            cboJenisPertanggungan = view.FindViewById<Spinner>(Resource.Id.cboJenisPertanggungan);
            cboPremi = view.FindViewById<Spinner>(Resource.Id.cboPremi);
            cboFrekuensiPremi = view.FindViewById<Spinner>(Resource.Id.cboFrekuensiPremi);
            cboAlokasiInvestasi = view.FindViewById<Spinner>(Resource.Id.cboAlokasiInvestasi);
            cboCaraPembayaran = view.FindViewById<Spinner>(Resource.Id.cboCaraPembayaran);
            // These four checkboxes are bound by id. Two further fields below,
            // ChkAlamatKoresPemegangPolisSamaDenganKTP and
            // ChkCalonPemegangPolisSamaDenganCalonTertanggung, look up the same two ids, so each
            // pair of fields points at one checkbox.
            chkPolisSamaTertanggung = view.FindViewById<CheckBox>(Resource.Id.chkPolisSamaTertanggung);
            chkPolisAlamatSamaKoresponden = view.FindViewById<CheckBox>(Resource.Id.chkPolisAlamatSamaKoresponden);
            chkTertanggungAlamatSamaKoresponden = view.FindViewById<CheckBox>(Resource.Id.chkTertanggungAlamatSamaKoresponden);
            chkSetujuSyaratKetentuan = view.FindViewById<CheckBox>(Resource.Id.chkSetujuSyaratKetentuan);
            cboAlamatPengirimanPolis = view.FindViewById<Spinner>(Resource.Id.cboAlamatPengirimanPolis);
            cboPertanyaan1 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan1);
            cboPertanyaan2 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan2);
            cboPertanyaan3 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3);
            cboPertanyaan3_1 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_1);
            cboPertanyaan3_2 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_2);
            cboPertanyaan3_3 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_3);
            cboPertanyaan3_4 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_4);
            cboPertanyaan3_5 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_5);
            cboPertanyaan3_6 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_6);
            cboPertanyaan3_7 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_7);
            cboPertanyaan3_8 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_8);
            cboPertanyaan3_9 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_9);
            cboPertanyaan3_10 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_10);
            cboPertanyaan3_11 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_11);
            cboPertanyaan3_12 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_12);
            cboPertanyaan3_13 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_13);
            cboPertanyaan3_14 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_14);
            cboPertanyaan3_15 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_15);
            cboPertanyaan3_16 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_16);
            cboPertanyaan3_17 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan3_17);
            cboPertanyaan4 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan4);
            cboPertanyaan5 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan5);
            cboPertanyaan6 = view.FindViewById<Spinner>(Resource.Id.cboPertanyaan6);

            txtjenisKelaminTertanggung = view.FindViewById<EditText>(Resource.Id.txtjenisKelaminTertanggung);
            txtagamaTertanggung = view.FindViewById<EditText>(Resource.Id.txtagamaTertanggung);

            txtidentitasTertanggung = view.FindViewById<EditText>(Resource.Id.txtidentitasTertanggung);
            txtpengirimanPolisTertanggung = view.FindViewById<EditText>(Resource.Id.txtpengirimanPolisTertanggung);
            txtpekerjaanTertanggung = view.FindViewById<EditText>(Resource.Id.txtpekerjaanTertanggung);
            txtjabatanTertanggung = view.FindViewById<EditText>(Resource.Id.txtjabatanTertanggung);
            txtpenghasilanPerThnTertanggung = view.FindViewById<EditText>(Resource.Id.txtpenghasilanPerThnTertanggung);
            txtsumberPenghasilanTertanggung = view.FindViewById<EditText>(Resource.Id.txtsumberPenghasilanTertanggung);
            // Section headings and question labels for the coverage, personal data and premium
            // parts of the form are bound here. This method only stores the references.
            Txtpertanggunganyangdiminta = view.FindViewById<TextView>(Resource.Id.Txtpertanggunganyangdiminta);
            Txtjenispertanggunganpokok = view.FindViewById<TextView>(Resource.Id.Txtjenispertanggunganpokok);
            Txt_uang_pertanggungan = view.FindViewById<TextView>(Resource.Id.Txt_uang_pertanggungan);
            Txt_masa_pertanggungan = view.FindViewById<TextView>(Resource.Id.Txt_masa_pertanggungan);
            Txt_syarat_4 = view.FindViewById<TextView>(Resource.Id.Txt_syarat_4);
            Txt_data_pribadi_calon_tertanggung = view.FindViewById<TextView>(Resource.Id.Txt_data_pribadi_calon_tertanggung);
            Txt_hubungan_antara_cpp = view.FindViewById<TextView>(Resource.Id.Txt_hubungan_antara_cpp);

            Txt_yang_ditunjuk_manfaat_asuransi = view.FindViewById<TextView>(Resource.Id.Txt_yang_ditunjuk_manfaat_asuransi);
            Txt_syarat_5 = view.FindViewById<TextView>(Resource.Id.Txt_syarat_5);

            // This field uses the chkPolisAlamatSamaKoresponden id, and the next one uses
            // chkPolisSamaTertanggung. They are second references to the checkboxes already bound
            // above, not separate controls.
            ChkAlamatKoresPemegangPolisSamaDenganKTP = view.FindViewById<CheckBox>(Resource.Id.chkPolisAlamatSamaKoresponden);
            ChkCalonPemegangPolisSamaDenganCalonTertanggung = view.FindViewById<CheckBox>(Resource.Id.chkPolisSamaTertanggung);

            Txt_premi = view.FindViewById<TextView>(Resource.Id.Txt_premi);
            Txt_frek_pembayaran_premi = view.FindViewById<TextView>(Resource.Id.Txt_frek_pembayaran_premi);
            Txt_masa_pembayaran_premi = view.FindViewById<TextView>(Resource.Id.Txt_masa_pembayaran_premi);
            Txt_cara_pembayaran_premi = view.FindViewById<TextView>(Resource.Id.Txt_cara_pembayaran_premi);
            Txt_periode_premi = view.FindViewById<TextView>(Resource.Id.Txt_periode_premi);
            Txt_syarat_3 = view.FindViewById<TextView>(Resource.Id.Txt_syarat_3);

            Txt_apakah_permohonan_menutup = view.FindViewById<TextView>(Resource.Id.Txt_apakah_permohonan_menutup);
            Txt_syarat_1 = view.FindViewById<TextView>(Resource.Id.Txt_syarat_1);
            Txt_syarat_2 = view.FindViewById<TextView>(Resource.Id.Txt_syarat_2);

            // The contract section layouts are stored for use outside this method. The
            // lLayoutPersetujuanCarlisya fields further down are bound to layout ids named
            // lLayoutPersetujuanRensazo, so the field names and the layout ids do not match.
            lLayoutAkadJudul = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadJudul);
            lLayoutAkadsub = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub);
            lLayoutAkadsub1 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub1);
            lLayoutAkadsub2 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub2);
            lLayoutAkadsub3 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub3);
            lLayoutAkadsub4 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub4);
            lLayoutAkadsub5 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub5);
            lLayoutAkadsub6 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub6);
            lLayoutAkadsub7 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub7);
            lLayoutAkadsub8 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub8);
            lLayoutAkadsub8a = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub8a);
            lLayoutAkadsub8b = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub8b);
            lLayoutAkadsub8c = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub8c);
            lLayoutAkadsub9 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub9);
            lLayoutAkadsub10 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub10);
            lLayoutAkadsub11 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub11);
            lLayoutAkadsub12 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub12);
            lLayoutAkadsub13 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub13);
            lLayoutAkadsub14 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub14);
            lLayoutAkadsub15 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutAkadsub15);

            lLayoutPernyataandankuasa1 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPernyataandankuasa1);
            lLayoutPernyataandankuasa2 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPernyataandankuasa2);
            lLayoutPernyataandankuasa3 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPernyataandankuasa3);
            lLayoutPernyataandankuasa4 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPernyataandankuasa4);
            lLayoutPernyataandankuasa = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPernyataandankuasa); ;

            lLayoutPersetujuanCarlisya1 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo1);
            lLayoutPersetujuanCarlisya2 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo2);
            lLayoutPersetujuanCarlisya3 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo3);
            lLayoutPersetujuanCarlisya4 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo4);
            lLayoutPersetujuanCarlisya5 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo5);
            lLayoutPersetujuanCarlisya6 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo6);
            lLayoutPersetujuanCarlisya7 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo7);
            lLayoutPersetujuanCarlisya8 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo8);
            lLayoutPersetujuanCarlisya9 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo9);
            lLayoutPersetujuanCarlisya91 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo91);
            lLayoutPersetujuanCarlisya92 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo92);
            lLayoutPersetujuanCarlisya10 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo10);
            lLayoutPersetujuanCarlisya11 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo11);
            lLayoutPersetujuanCarlisya12 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo12);
            lLayoutPersetujuanCarlisya13 = view.FindViewById<LinearLayout>(Resource.Id.lLayoutPersetujuanRensazo13);



            // The three allocation images are only looked up; no image or visibility is set on
            // them here.
            img_alokasi_sekaligus = view.FindViewById<ImageView>(Resource.Id.img_alokasi_sekaligus);
            img_alokasi_reguler = view.FindViewById<ImageView>(Resource.Id.img_alokasi_reguler);
            img_alokasi_topup = view.FindViewById<ImageView>(Resource.Id.img_alokasi_topup);

            //Tabarru
            txtIuranPesertaDasar = view.FindViewById<EditText>(Resource.Id.txtIuranPesertaDasar);
            // The contribution fields and their labels are looked up next to the other fields.
            // Nothing in this method fills them or changes their visibility.
            txtIuranPesertaTopUp = view.FindViewById<EditText>(Resource.Id.txtIuranPesertaTopUp);

            lblIuranPesertaDasar = view.FindViewById<TextView>(Resource.Id.lblIuranPesertaDasar);
            lblIuranPesertaTopUp = view.FindViewById<TextView>(Resource.Id.lblIuranPesertaTopUp);

            #endregion

            #region Set Up Spinner Adapter
            // One adapter is built per list, each time the view is created. The same instance is
            // then given to both the policyholder spinner and the insured spinner, for example
            // adapterAgama for both religion spinners. A change to that adapter's data would show
            // in every spinner that uses it.
            var adapterAgama = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayAgama, "");
            var adapterJenisKelamin = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayJenisKelamin, "");
            var adapterProvinsi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayProvinsi, "");
            var adapterKabKot = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayKabKot, "");
            var adapterKecamatan = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayKecamatan, "");
            var adapterKelurahan = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayKelurahan, "");
            var adapterIdentitas = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayIdentitas, "");
            var adapterPengirimanPolis = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPengirimanPolis, "");
            var adapterPekerjaan = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPekerjaan, "");
            var adapterJabatan = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayJabatan, "");
            var adapterPenghasilan = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPenghasilan, "");
            var adapterHubungan = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayHubungan, "");
            var adapterPertanggunanPokok = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPertanggunanPokok, "");
            var adapterPremi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPremi, "");
            var adapterPremiGain = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPremiGain, "");
            var adapterPremiAsuransiTstikmal = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPremiAsuransiTstikmal, "");
            // Declared without a value so that the branch below assigns it exactly once. Both
            // branches create an adapter, so it is always set before cboFrekuensiPremi uses it.
            CustomSpinnerAdapter adapterFrekPembayaran;
            // The coverage spinner has no adapter yet, so the saved type picks the list: type 2
            // is Gain Protection, position 1 of the coverage spinner.
            if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
            {
                adapterFrekPembayaran = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayFrekPembayaran, "");
            }
            else
            {
                adapterFrekPembayaran = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayFrekPembayaranLanraria, "");
            }
            var adapterAlokasiDana = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayAlokasiDana, "");
            var adapterCaraPembayaran = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayCaraPembayaran, "");
            var adapterPengiriman = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayAlamatPengirimanPolis, "");
            var adapterYaTidak = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayYaTidak, "");
            var adapterPembayaranSetoranAwal = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPembayaranSetoranAwal, "");

            cboPembayaranSetoranAwal.Adapter = adapterPembayaranSetoranAwal;
            // The offer-method spinner is looked up and given its adapter in the same step. Its
            // saved position is applied later, together with the other restored selections.
            cbometodepenawaranspaj = view.FindViewById<Spinner>(Resource.Id.cbometodepenawaranspaj);
            var adaptermetodepenawaranspaj = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayMetodePenawaranSPAJ, "");
            cbometodepenawaranspaj.Adapter = adaptermetodepenawaranspaj;

            // Region lists for the policyholder, the insured and both correspondence addresses all
            // start from the same province, regency, district and village adapters.
            // cboTertanggungKorespondensiPropinsi receives the province adapter twice, which
            // leaves it with the same adapter.
            cboJenisKelamin.Adapter = adapterJenisKelamin;
            cboAgama.Adapter = adapterAgama;
            cboPolisPropinsi.Adapter = adapterProvinsi;
            cboPolisKabupaten.Adapter = adapterKabKot;
            cboPolisKecamatan.Adapter = adapterKecamatan;
            cboPolisKelurahan.Adapter = adapterKelurahan;
            cboIdentitas.Adapter = adapterIdentitas;
            cboPengirimanPolisPemegangPolis.Adapter = adapterPengirimanPolis;
            cboPolisPekerjaan.Adapter = adapterPekerjaan;
            cboPolisJabatan.Adapter = adapterJabatan;
            cboPolisPenghasilan.Adapter = adapterPenghasilan;
            cboJenisKelaminTertanggung.Adapter = adapterJenisKelamin;
            cboAgamaTertanggung.Adapter = adapterAgama;
            cboTertanggungKorespondensiPropinsi.Adapter = adapterProvinsi;
            cboIdentitasTertanggung.Adapter = adapterIdentitas;
            cboPengirimanPolisTertanggung.Adapter = adapterPengirimanPolis;
            cboTertanggungPropinsi.Adapter = adapterProvinsi;
            cboTertanggungKabupaten.Adapter = adapterKabKot;
            cboTertanggungKecamatan.Adapter = adapterKecamatan;
            cboTertanggungKelurahan.Adapter = adapterKelurahan;
            cboTertanggungPekerjaan.Adapter = adapterPekerjaan;
            cboTertanggungJabatan.Adapter = adapterJabatan;
            cboTertanggungPenghasilan.Adapter = adapterPenghasilan;
            cboHubunganTertanggung.Adapter = adapterHubungan;
            cboPolisKorespondensiPropinsi.Adapter = adapterProvinsi;
            cboPolisKorespondensiKabupaten.Adapter = adapterKabKot;
            cboPolisKorespondensiKecamatan.Adapter = adapterKecamatan;
            cboPolisKorespondensiKelurahan.Adapter = adapterKelurahan;
            cboTertanggungKorespondensiPropinsi.Adapter = adapterProvinsi;
            cboTertanggungKorespondensiKabupaten.Adapter = adapterKabKot;
            cboTertanggungKorespondensiKecamatan.Adapter = adapterKecamatan;
            cboTertanggungKorespondensiKelurahan.Adapter = adapterKelurahan;

            // The frequency spinner receives whichever list the JENISPERTANGGUNGAN_INT branch
            // above chose. Position numbers restored into it later therefore index that list, not
            // a common one.
            cboJenisPertanggungan.Adapter = adapterPertanggunanPokok;
            cboPremi.Adapter = adapterPremi;
            cboFrekuensiPremi.Adapter = adapterFrekPembayaran;
            cboAlokasiInvestasi.Adapter = adapterAlokasiDana;
            cboCaraPembayaran.Adapter = adapterCaraPembayaran;
            cboAlamatPengirimanPolis.Adapter = adapterPengiriman;
            // All health and statement question spinners, from cboPertanyaan1 through
            // cboPertanyaan6 and the seventeen sub-questions, share one yes/no adapter.
            cboPertanyaan1.Adapter = adapterYaTidak;
            cboPertanyaan2.Adapter = adapterYaTidak;
            cboPertanyaan3.Adapter = adapterYaTidak;
            cboPertanyaan3_1.Adapter = adapterYaTidak;
            cboPertanyaan3_2.Adapter = adapterYaTidak;
            cboPertanyaan3_3.Adapter = adapterYaTidak;
            cboPertanyaan3_4.Adapter = adapterYaTidak;
            cboPertanyaan3_5.Adapter = adapterYaTidak;
            cboPertanyaan3_6.Adapter = adapterYaTidak;
            cboPertanyaan3_7.Adapter = adapterYaTidak;
            cboPertanyaan3_8.Adapter = adapterYaTidak;
            cboPertanyaan3_9.Adapter = adapterYaTidak;
            cboPertanyaan3_10.Adapter = adapterYaTidak;
            cboPertanyaan3_11.Adapter = adapterYaTidak;
            cboPertanyaan3_12.Adapter = adapterYaTidak;
            cboPertanyaan3_13.Adapter = adapterYaTidak;
            cboPertanyaan3_14.Adapter = adapterYaTidak;
            cboPertanyaan3_15.Adapter = adapterYaTidak;
            cboPertanyaan3_16.Adapter = adapterYaTidak;
            cboPertanyaan3_17.Adapter = adapterYaTidak;
            cboPertanyaan4.Adapter = adapterYaTidak;
            cboPertanyaan5.Adapter = adapterYaTidak;
            cboPertanyaan6.Adapter = adapterYaTidak;
            #endregion

            // The beneficiary list is found here so that it is already bound when
            // InitPenerimaManfaat runs further down.
            rvPenerimaManfaat = view.FindViewById<RecyclerView>(Resource.Id.rvPenerimaManfaat);

            // Saved integer fields are used directly as spinner positions, so each stored value
            // must be an index into the list its spinner shows. The frequency position set here
            // can be overwritten by the initial-payment block that follows, which is why that
            // block has to come after it.
            cboAlamatPengirimanPolis.SetSelection(App.CurrentTableDaftar.POLISALAMATPENGIRIMAN);
            cboAlamatLancar.SetSelection(App.CurrentTableDaftar.POLISALAMATLANCARPENGIRIMAN);
            cboAlamatAgen.SetSelection(App.CurrentTableDaftar.POLISALAMATAGENPENGIRIMAN);
            cboFrekuensiPremi.SetSelection(App.CurrentTableDaftar.FREKUENSIPREMI);
            cbometodepenawaranspaj.SetSelection(App.CurrentTableDaftar.METODEPENAWARANSPAJ);
            // This block turns the stored initial payment into positions for the initial-payment
            // and frequency spinners, and the branch depends on the coverage type. A value of zero
            // skips all of it and uses position 0. Any value below 12, including a negative one,
            // goes to the first two branches. Values of 12 or more are divided by 12 with integer
            // division, so the remainder is dropped.
            if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL != 0)
            {
                // When the saved frequency is 0, only the frequency spinner is reset to position 0
                // and the initial-payment spinner is left as it was.
                if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL < 12 && App.CurrentTableDaftar.FREKUENSIPREMI == 0)
                {
                    cboFrekuensiPremi.SetSelection(0);
                }
                else if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL < 12 && App.CurrentTableDaftar.FREKUENSIPREMI != 0)
                {
                    // With a non-zero frequency, a payment of exactly 1 is handled by coverage
                    // type. Type 1 selects initial-payment position 1. Any other type selects
                    // position 0 and forces frequency to position 1. Payments from 2 to 11 select
                    // initial-payment position 0 and keep the frequency that was restored earlier.
                    if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL == 1)
                    {
                        if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                        {
                            cboPembayaranSetoranAwal.SetSelection(1);
                        }
                        else
                        {
                            cboPembayaranSetoranAwal.SetSelection(0);
                            cboFrekuensiPremi.SetSelection(1);
                        }
                    }
                    else
                    {
                        cboPembayaranSetoranAwal.SetSelection(0);
                    }
                }
                else
                {
                    // For payments of 12 or more, type 1 adds one to the quotient, so 24 gives 24
                    // / 12 + 1 = 3, and 18 gives 1 + 1 = 2. Types 4 and 5 use the quotient alone,
                    // so 24 gives 2. Every other type also uses the quotient but additionally
                    // forces frequency to position 1.
                    if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                    {
                        cboPembayaranSetoranAwal.SetSelection((App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12) + 1);
                    }
                    else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4 || App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                    {
                        cboPembayaranSetoranAwal.SetSelection((App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12));
                    }
                    else
                    {
                        cboPembayaranSetoranAwal.SetSelection((App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12));
                        cboFrekuensiPremi.SetSelection(1);
                    }
                }
            }
            else
            {
                // Reached only when the stored value is 0, so this selects position 0.
                cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL);
            }
            // The policy delivery address and contact fields are copied straight from the saved
            // record into the text fields.
            txtAlamatKirimPolis.Text = App.CurrentTableDaftar.ALAMATKIRIMPOLIS;
            txtKabupatenKirimPolis.Text = App.CurrentTableDaftar.KABUPATENKIRIMPOLIS;
            txtKecamatanKirimPolis.Text = App.CurrentTableDaftar.KECAMATANKIRIMPOLIS;
            txtKelurahanKirimPolis.Text = App.CurrentTableDaftar.KELURAHANKIRIMPOLIS;
            txtRTKirim.Text = App.CurrentTableDaftar.RTKIRIMPOLIS;
            txtRWKirim.Text = App.CurrentTableDaftar.RWKIRIMPOLIS;
            txtNamaKirim.Text = App.CurrentTableDaftar.NAMAKIRIMPOLIS;
            txtEmailKirim.Text = App.CurrentTableDaftar.EMAILKIRIMPOLIS;
            txtUP.Text = App.CurrentTableDaftar.UPKIRIMPOLIS;
            txtTelpKirimPolis.Text = App.CurrentTableDaftar.TELPKIRIMPOLIS;
            // The saved coverage type does not map to the spinner position in order. Type 4
            // selects position 2, type 2 selects 1 and type 5 selects 3. Every other value,
            // including 1 and 3, selects position 0.
            if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
            {
                cboJenisPertanggungan.SetSelection(2);
            }
            else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
            {
                cboJenisPertanggungan.SetSelection(1);
            }
            else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
            {
                cboJenisPertanggungan.SetSelection(3);
            }
            else
            {
                cboJenisPertanggungan.SetSelection(0);
            }
            // The flag is set before Init and the lookups below run, so any code they reach that
            // reads IsFormReady already sees true. These calls come after every view, adapter and
            // restored selection above, so they find the form fully bound.
            IsFormReady = true;
            var init = Init();
            InitPenerimaManfaat();
            cariJabatanPP();
            cariPekerjaanPP();
            cariPenghasilanPP();
            cariJabatanCT();
            cariPekerjaanCT();
            cariPenghasilanCT();

            // These fields are disabled after the initialisers have started, so the user cannot
            // type into them. Their text can still be set from code.
            txtKodeAkses.Enabled = false;
            txtnoSpaj.Enabled = false;
            txtno_va_bca_mandiri_bri.Enabled = false;
            txtNamaAgen.Enabled = false;
            txtNoLisensiAgen.Enabled = false;
            txtUangPertanggungan.Enabled = false;
            txtTotalSetoranAwal.Enabled = false;
            txtMasaPertanggungan.Enabled = false;
            txtmasaPembayaranPremi.Enabled = false;
            // This check reads the coverage name string, not JENISPERTANGGUNGAN_INT. The premium
            // must equal the exact text "Rp. 1.050.000" to select PembayaranPremi.none, so any
            // other formatting of the same amount falls through to the stored PREMI position.
            if (App.CurrentTableDaftar.JENISPERTANGGUNGAN == "Gain Protection")
            {
                if (App.CurrentTableDaftar.NILAIPREMI == "Rp. 1.050.000")
                {
                    cboPremi.SetSelection((int)PembayaranPremi.none);
                }
                else
                {
                    cboPremi.SetSelection(App.CurrentTableDaftar.PREMI);
                }
            }
            else
            {
                cboPremi.SetSelection(App.CurrentTableDaftar.PREMI);
            }
            // The shared record's DATA_SAMADENGANMEMBER flag is set to true every time the view is
            // created, whatever value it held before.
            App.CurrentTableDaftar.DATA_SAMADENGANMEMBER = true;
            // The allocation spinner and its label are hidden at the end, after the adapter was
            // attached above, so the allocation adapter stays in place even though neither view is
            // shown.
            cboAlokasiInvestasi.Visibility = ViewStates.Gone;
            lblalokasiDanaInvestasiDipilih.Visibility = ViewStates.Gone;

            return view;
        }

    }
}
