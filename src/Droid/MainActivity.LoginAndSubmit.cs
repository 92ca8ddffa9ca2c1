/*
 * Drives the main screen's login, client-side preparation and checking of the SPAJ form, and
 * posting it to the server. A click on the login button runs Login, which validates the access
 * code, stores the starter kit locally, loads master data and then shows the form fragments. A
 * click on the submit button runs Submit, which normalises the shared App.CurrentTableDaftar
 * record in place, runs checks, and asks for confirmation. Confirming calls submit_aja, which
 * sends a copy of the record without attachments and updates local tables from the reply. Every
 * failed check or reply calls balik, which resets the submit counters.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.IO;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using System.Text;
using Android.Telephony;
using Android.Support.V4.Content;
using Android.Speech;
using Android.Support.V7.App;
using Android.Net;
using Newtonsoft.Json;
using SPAJMobile.Utils.Tables;
using Android.Widget;
using SPAJMobile.Models;
using SPAJMobile.ViewModels;
using SPAJMobile.Droid.Fragments;
using Java.Util;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace SPAJMobile.Droid
{
    [Activity(Label = "SPAJ Mobile", MainLauncher = true)]
    public partial class MainActivity : BaseActivity
    {
        /// <summary>
        /// Created in OnCreate, so Login and submit_aja must not run before OnCreate; every
        /// relative request path resolves against its BaseAddress.
        /// </summary>
        HttpClient client;
        /// <summary>
        /// Holds the loading dialog from ShowLoadingDialog so HideLoadingDialog can dismiss it; the
        /// alert dialogs never use this field.
        /// </summary>
        Dialog dialog;
        /// <summary>
        /// Set to 1 by balik and never cleared in this class.
        /// </summary>
        int pernah_balik = 0;
        /// <summary>
        /// Increased by one on each Submit and set back to 0 by balik, so after a failed check or
        /// reply it reads 0, not the attempt count.
        /// </summary>
        int pernah_submit = 0;
        /// <summary>
        /// One instance per activity; Login reads its BindingIdStarterKit after LoggingIn finishes,
        /// so that property reflects the most recent login.
        /// </summary>
        LoginViewModel loginViewModel = new LoginViewModel();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The base call comes first so the activity is fully set up before layout and views
            // are touched.
            base.OnCreate(savedInstanceState);

            // App.Initialize runs before the client is built because App.ApiUrl is read right
            // after it.
            App.Initialize();
            client = new HttpClient();
            // The trailing slash matters: without it, a relative path such as api/user/Submit
            // would replace the last segment of ApiUrl instead of being appended to it.
            client.BaseAddress = new System.Uri(App.ApiUrl + "/");

            SetContentView(Resource.Layout.activity_main);
            // The EditText is captured once here, and the click handler reads its Text at click
            // time, so the current input is used.
            EditText txtLoginKodeAkses = FindViewById<EditText>(Resource.Id.txtLoginKodeAkses);
            // The handlers are async void delegates, so an exception thrown in Login or Submit is
            // not caught here.
            FindViewById<Button>(Resource.Id.btnLogin).Click += async delegate
            {
                await Login(txtLoginKodeAkses.Text);
            };
            FindViewById<Button>(Resource.Id.btnSubmit).Click += async delegate
            {
                await Submit();
            };
        }

        /// <summary>
        /// An access code with a starter kit starts the additional-SPAJ mode: the code keys the
        /// draft and is the token sent with it.
        /// </summary>
        private async Task Login(string kodeAkses)
        {
            // LoggingIn fills loginViewModel.BindingIdStarterKit; a null kit or any STATUS other
            // than 1 is treated as an unknown code.
            await loginViewModel.LoggingIn(kodeAkses);
            BindingIdStaterKit staterKit = loginViewModel.BindingIdStarterKit;
            if (staterKit == null || staterKit.STATUS != 1)
            {
                ShowAlert("Login", "Kode akses tidak ditemukan.", false, "");
                return;
            }

            // These App-wide values are set before GetDataMaster is called, so they remain set if
            // that call fails and this method returns early.
            App.SPAJ_TAMBAHAN_MODE = true;
            // The code is stored in upper case; the lookup on the next lines compares PIN_LOGIN
            // against this upper-case value exactly.
            App.NO_SPAJ_SELECTED = kodeAkses.ToUpper();
            // The kit is serialised once so the same JSON can be read back as both a table row and
            // a Users object, copying matching property names between types.
            string reply = JsonConvert.SerializeObject(staterKit);
            // A row is inserted only when none has this PIN, so logging in again with the same
            // code does not add a duplicate row.
            if (App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN == App.NO_SPAJ_SELECTED).FirstOrDefault() == null)
            {
                TableStaterkitSPAJTambahan row = JsonConvert.DeserializeObject<TableStaterkitSPAJTambahan>(reply);
                // PIN_LOGIN is set after deserialising because the kit JSON carries no such value,
                // and later lookups key on it.
                row.PIN_LOGIN = App.NO_SPAJ_SELECTED;
                App.CARDatabase.Connection.Insert(row);
            }
            await App.RefreshStaterKitSpajTambahan(App.NO_SPAJ_SELECTED);
            // CurrentUser is built from the kit's JSON, so it only gets the properties whose names
            // Users shares with the kit.
            App.CurrentUser = JsonConvert.DeserializeObject<Users>(reply);

            if (!await App.GetDataMaster())
            {
                ShowAlert("Login", "Data master gagal diambil dari server.", false, "");
                return;
            }
            // Both values receive the code as typed, not the upper-case NO_SPAJ_SELECTED.
            App.Id_StaterKit_Selected = kodeAkses;
            App.CurrentIDStaterKit = kodeAkses;

            // The attachment fragment is kept in App.lampiran so that other code can reach this
            // instance.
            App.lampiran = new LampiranFragment();
            // Both fragments are added to the same container in one transaction, the form first
            // and the attachments on top of it.
            SupportFragmentManager.BeginTransaction()
                .Add(Resource.Id.container, new FormSpajFragment())
                .Add(Resource.Id.container, App.lampiran)
                .Commit();
        }

        public void balik()
        {
            // Called after every rejected check or failed reply; clearing pernah_submit lets the
            // next attempt start its count again from zero.
            pernah_balik = 1;
            pernah_submit = 0;
        }

        private async Task Submit()
        {
            // This copy runs on every submit, whatever POLISSAMADENGANTERTANGGUNG holds.
            App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS = App.CurrentTableDaftar.POLISKIRIM_POLIS;

            pernah_submit++;

            bool canSubmit = true;

            // Inside this fixed date window the method shows the notice and returns before any
            // field is changed.
            if (DateTime.Now >= new DateTime(2016, 6, 20) && DateTime.Now < new DateTime(2016, 7, 11))
            {
                ShowAlert("Pendaftaran", "Submit data baru dibuka tanggal 11 Juli 2016.", false, "");
                canSubmit = false;
                return;
            }

            // Exactly this premium text is replaced with the lower amount; any other text,
            // including one with different spacing, is left as it is.
            if (App.CurrentTableDaftar.NILAIPREMI == "Rp. 1.050.000")
            {
                App.CurrentTableDaftar.NILAIPREMI = "Rp. 1.000.000";
            }

            // A premium term of "0" is replaced by "5"; every other value is kept.
            if (App.CurrentTableDaftar.MASAPREMI == "0")
            {
                App.CurrentTableDaftar.MASAPREMI = "5";
            }

            // The shipping choice clears the other flags: 1 clears the LANCAR flag, 2 clears the
            // AGEN flag, 3 clears both, and 0 or any other value clears neither.
            if (App.CurrentTableDaftar.POLISALAMATPENGIRIMAN == 1)
            {
                App.CurrentTableDaftar.POLISALAMATLANCARPENGIRIMAN = 0;
            }
            else if (App.CurrentTableDaftar.POLISALAMATPENGIRIMAN == 2)
            {
                App.CurrentTableDaftar.POLISALAMATAGENPENGIRIMAN = 0;
            }
            else if (App.CurrentTableDaftar.POLISALAMATPENGIRIMAN == 3)
            {
                App.CurrentTableDaftar.POLISALAMATAGENPENGIRIMAN = 0;
                App.CurrentTableDaftar.POLISALAMATLANCARPENGIRIMAN = 0;
            }

            // Each rule fires only when the number and code match the pattern, for example 1 with
            // "M" becomes 0 and 2 with "F" becomes 1. An already converted record (0 with "M", 1
            // with "F") matches no rule, so running Submit again leaves it unchanged.
            if (App.CurrentTableDaftar.POLISJK == 1 && App.CurrentTableDaftar.POLISJK_CODE == "M")
            {
                App.CurrentTableDaftar.POLISJK = 0;
            }
            else if (App.CurrentTableDaftar.POLISJK == 2 && App.CurrentTableDaftar.POLISJK_CODE == "F")
            {
                App.CurrentTableDaftar.POLISJK = 1;
            }

            if (App.CurrentTableDaftar.TERTANGGUNGJK == 1 && App.CurrentTableDaftar.TERTANGGUNGJK_CODE == "M")
            {
                App.CurrentTableDaftar.TERTANGGUNGJK = 0;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGJK == 2 && App.CurrentTableDaftar.TERTANGGUNGJK_CODE == "F")
            {
                App.CurrentTableDaftar.TERTANGGUNGJK = 1;
            }

            // Same scheme for identity type: 1/KTP becomes 0, 2/SIM becomes 1, 3/PAS becomes 2; an
            // already converted pair such as 1/SIM matches nothing.
            if (App.CurrentTableDaftar.POLISIDENTITAS == 1 && App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KTP")
            {
                App.CurrentTableDaftar.POLISIDENTITAS = 0;
            }
            else if (App.CurrentTableDaftar.POLISIDENTITAS == 2 && App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SIM")
            {
                App.CurrentTableDaftar.POLISIDENTITAS = 1;
            }
            else if (App.CurrentTableDaftar.POLISIDENTITAS == 3 && App.CurrentTableDaftar.POLISIDENTITAS_CODE == "PAS")
            {
                App.CurrentTableDaftar.POLISIDENTITAS = 2;
            }

            // The insured has one extra type: 4/AKT becomes 3.
            if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS == 1 && App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KTP")
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 0;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS == 2 && App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SIM")
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 1;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS == 3 && App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "PAS")
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 2;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS == 4 && App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "AKT")
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 3;
            }
            // Runs after the remap above, so an empty code is derived from the zero-based value: 0
            // gives "M" and 1 gives "F". Any other number leaves the code empty.
            if (App.CurrentTableDaftar.POLISJK_CODE == "")
            {
                if (App.CurrentTableDaftar.POLISJK == 0)
                {
                    App.CurrentTableDaftar.POLISJK_CODE = "M";
                }
                else if (App.CurrentTableDaftar.POLISJK == 1)
                {
                    App.CurrentTableDaftar.POLISJK_CODE = "F";
                }
            }

            if (App.CurrentTableDaftar.TERTANGGUNGJK_CODE == "")
            {
                if (App.CurrentTableDaftar.TERTANGGUNGJK == 0)
                {
                    App.CurrentTableDaftar.TERTANGGUNGJK_CODE = "M";
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGJK == 1)
                {
                    App.CurrentTableDaftar.TERTANGGUNGJK_CODE = "F";
                }
            }

            // When the member data equals the policyholder, the policyholder's name, birthplace,
            // gender, religion, address and contacts overwrite the member fields. The gender
            // copied is the value already remapped above.
            if (App.CurrentTableDaftar.DATA_SAMADENGANMEMBER)
            {
                App.CurrentTableDaftar.NAMA = App.CurrentTableDaftar.POLISNAMA;
                App.CurrentTableDaftar.TEMPATLAHIR = App.CurrentTableDaftar.POLISTMPTLAHIR;
                App.CurrentTableDaftar.JK = App.CurrentTableDaftar.POLISJK;
                App.CurrentTableDaftar.AGAMA = App.CurrentTableDaftar.POLISAGAMA;
                App.CurrentTableDaftar.AGAMA_CODE = App.CurrentTableDaftar.POLISAGAMA_CODE;
                App.CurrentTableDaftar.ALAMAT = App.CurrentTableDaftar.POLISALAMAT;
                App.CurrentTableDaftar.NOHP = App.CurrentTableDaftar.POLISNOHP;
                App.CurrentTableDaftar.EMAIL = App.CurrentTableDaftar.POLISEMAIL;

                App.CurrentTableDaftar.ALAMAT_KABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                App.CurrentTableDaftar.ALAMAT_KECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                App.CurrentTableDaftar.ALAMAT_KELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                App.CurrentTableDaftar.ALAMAT_KODEPOS = App.CurrentTableDaftar.POLISALAMAT_KODEPOS;
                App.CurrentTableDaftar.ALAMAT_RT = App.CurrentTableDaftar.POLISALAMAT_RT;
                App.CurrentTableDaftar.ALAMAT_RW = App.CurrentTableDaftar.POLISALAMAT_RW;
            }

            // When the policyholder is also the insured, every insured field is overwritten from
            // the policyholder, both numbers and their codes. The copy runs after the remap and
            // code fill, so the insured gets normalised values.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE = App.CurrentTableDaftar.POLISAGAMA_CODE;
                App.CurrentTableDaftar.TERTANGGUNGJK_CODE = App.CurrentTableDaftar.POLISJK_CODE;
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE = App.CurrentTableDaftar.POLISIDENTITAS_CODE;

                App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE = App.CurrentTableDaftar.POLISPENGHASILAN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE = App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE;

                App.CurrentTableDaftar.TERTANGGUNGAGAMA = App.CurrentTableDaftar.POLISAGAMA;
                App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE = App.CurrentTableDaftar.POLISAGAMA_CODE;
                App.CurrentTableDaftar.TERTANGGUNGJK = App.CurrentTableDaftar.POLISJK;
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = App.CurrentTableDaftar.POLISIDENTITAS;
                App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN = App.CurrentTableDaftar.POLISPENGHASILAN;
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN = App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN;


                App.CurrentTableDaftar.TERTANGGUNGNAMA = App.CurrentTableDaftar.POLISNAMA;
                App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR = App.CurrentTableDaftar.POLISTGLLAHIR;
                App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR = App.CurrentTableDaftar.POLISTMPTLAHIR;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT = App.CurrentTableDaftar.POLISALAMAT;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KODEPOS = App.CurrentTableDaftar.POLISALAMAT_KODEPOS;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_RT = App.CurrentTableDaftar.POLISALAMAT_RT;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_RW = App.CurrentTableDaftar.POLISALAMAT_RW;

                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSI = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKODEPOS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRT = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRW = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW;
                App.CurrentTableDaftar.TERTANGGUNGNOHP = App.CurrentTableDaftar.POLISNOHP;
                App.CurrentTableDaftar.TERTANGGUNGEMAIL = App.CurrentTableDaftar.POLISEMAIL;
                App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS = App.CurrentTableDaftar.POLISNOIDENTITAS;
                App.CurrentTableDaftar.TERTANGGUNGJABATAN = App.CurrentTableDaftar.POLISJABATAN;
                App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = App.CurrentTableDaftar.POLISJABATANTEXT;
                App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS = App.CurrentTableDaftar.POLISKIRIM_POLIS;
                App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN = App.CurrentTableDaftar.POLISTINGGIBADAN;
                App.CurrentTableDaftar.TERTANGGUNGBERATBADAN = App.CurrentTableDaftar.POLISBERATBADAN;

                App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI = App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE = App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE;

                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE;
            }

            // Shipping choice 3 fills the shipping address from the policyholder's correspondence
            // address, and the recipient name from the policyholder's name.
            if (App.CurrentTableDaftar.POLISALAMATPENGIRIMAN == 3)
            {
                App.CurrentTableDaftar.ALAMATKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI;
                App.CurrentTableDaftar.RTKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT;
                App.CurrentTableDaftar.RWKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW;
                App.CurrentTableDaftar.KELURAHANKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                App.CurrentTableDaftar.KECAMATANKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                App.CurrentTableDaftar.KABUPATENKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                App.CurrentTableDaftar.KODEPOSKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS;
                App.CurrentTableDaftar.PROPINSIKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;

                App.CurrentTableDaftar.NAMAKIRIMPOLIS = App.CurrentTableDaftar.POLISNAMA;
            }

            // The checks from here to the canSubmit block are not gated on canSubmit, so each
            // failing one shows its own alert and several can appear at once.
            if (App.CurrentTableDaftar.METODEPENAWARANSPAJ == 0)
            {
                ShowAlert("Pendaftaran", "Metode Penawaran SPAJ harus dipilih", false, "");
                this.balik();
                canSubmit = false;
            }

            // Type 1 is refused outright, with a message saying it is no longer offered.
            if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
            {
                ShowAlert("Pendaftaran", "Jenis Pertanggungan Galridor Pro sudah tidak tersedia, silahkan memilih jenis pertanggungan lainnya.", false, "");
                this.balik();
                canSubmit = false;
            }

            // TryParse overwrites this initial value in every case, with DateTime.MinValue when
            // the text can't be parsed.
            DateTime TERTANGGUNGTGLLAHIR = DateTime.Now;

            DateTime.TryParse(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR, out TERTANGGUNGTGLLAHIR);

            // Only a birth date later than now is rejected; today's date passes.
            if (TERTANGGUNGTGLLAHIR > DateTime.Now)
            {
                ShowAlert("Pendaftaran", "Tanggal Lahir Tertanggung harus lebih kecil dari tanggal sekarang", false, "");
                this.balik();
                canSubmit = false;
            }

            // PREMI 3 is rejected for types 1, 2 and 3; other types are not checked here.
            if (App.CurrentTableDaftar.PREMI == 3 && App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
            {
                ShowAlert("Pendaftaran SPAJ", "Premi harus dipilih", false, "");
                this.balik();
                canSubmit = false;
            }
            if (App.CurrentTableDaftar.PREMI == 3 && App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
            {
                ShowAlert("Pendaftaran SPAJ", "Premi harus dipilih", false, "");
                this.balik();
                canSubmit = false;
            }
            if (App.CurrentTableDaftar.PREMI == 3 && App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 3)
            {
                ShowAlert("Pendaftaran SPAJ", "Premi harus dipilih", false, "");
                this.balik();
                canSubmit = false;
            }

            // An empty beneficiary list blocks submission.
            if (App.CurrentTableDaftar.PENERIMA_MANFAAT.Count == 0)
            {
                ShowAlert("Pendaftaran SPAJ", "Penerima manfaat harus diisi", false, "");
                this.balik();
                canSubmit = false;
            }

            // The coverage term is set only when every earlier check passed, and before
            // DataIsValid runs, so validation sees the new value.
            if (canSubmit)
            {
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    // Type 4 always gets a coverage term of 7, whatever the insured's age.
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 7;
                }
                else
                {
                    Age currentAge = new Age(TERTANGGUNGTGLLAHIR, DateTime.Today);

                    // The term runs to age 75; for example, an insured aged 30 today gets 75 - 30
                    // = 45.
                    int remaining = 75 - currentAge.Years;

                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = remaining;
                }

                // From here on canSubmit holds only DataIsValid's result, and each later check is
                // gated on it, so at most one of them shows an alert.
                canSubmit = this.DataIsValid();
            }

            // The policy-statement agreement must be ticked before the remaining checks run.
            if (canSubmit && App.CurrentTableDaftar.SETUJU_SPAJ == false)
            {
                ShowAlert("Pendaftaran SPAJ", "Anda belum menyetujui Pernyataan dan Kuasa di SPAJ", false, "");
                this.balik();
                canSubmit = false;
            }

            // Shipping choice 0 means none was picked.
            if (canSubmit && App.CurrentTableDaftar.POLISALAMATPENGIRIMAN == 0)
            {
                ShowAlert("Pendaftaran SPAJ", "Alamat Pengiriman Polis harus dipilih", false, "");
                this.balik();
                canSubmit = false;
            }
            // For shipping choice 2, at least one of UPKIRIMPOLIS and TELPKIRIMPOLIS must be
            // non-empty; both empty blocks submission.
            if (canSubmit && App.CurrentTableDaftar.POLISALAMATPENGIRIMAN == 2 && String.IsNullOrEmpty(App.CurrentTableDaftar.UPKIRIMPOLIS) && String.IsNullOrEmpty(App.CurrentTableDaftar.TELPKIRIMPOLIS))
            {
                ShowAlert("Pendaftaran SPAJ", "UP dan no Telp Lancar Penerima Polis harus diisi", false, "");
                this.balik();
                canSubmit = false;
            }
            if (canSubmit && App.CurrentTableDaftar.POLISALAMATPENGIRIMAN == 2 && App.CurrentTableDaftar.UPKIRIMPOLIS == "" && App.CurrentTableDaftar.TELPKIRIMPOLIS == "")
            {
                ShowAlert("Pendaftaran SPAJ", "UP dan no Telp Lancar Penerima Polis harus diisi", false, "");
                this.balik();
                canSubmit = false;
            }

            // The compare is an exact, case-sensitive string match between NOKTP and the
            // policyholder's identity number.
            if (canSubmit && App.CurrentTableDaftar.NOKTP != App.CurrentTableDaftar.POLISNOIDENTITAS)
            {
                ShowAlert("Pendaftaran Network", "No Identitas pemegang bisnis harus sama dengan no identitas pemegang polis", false, "");
                this.balik();
                canSubmit = false;
            }

            // Submit itself never posts; it only opens the confirmation, whose OK button calls
            // submit_aja.
            if (canSubmit)
            {
                this.ConfirmationAlert("Pendaftaran", "Apakah anda sudah yakin untuk melakukan submit data ini?", "submit");
            }
        }

        /// <summary>
        /// Returns true only when the server reports Status true with Error 0. Every other reply
        /// shows an alert, calls balik and returns false.
        /// </summary>
        public async Task<bool> submit_aja()
        {
            bool ret = true;

            // The local row is saved before the network call, so the normalised form survives a
            // failed send.
            App.CARDatabase.Connection.Update(App.CurrentTableDaftar);

            string base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(App.CurrentTableDaftar)));

            // A JSON round trip makes an independent copy, so blanking the attachments below does
            // not touch App.CurrentTableDaftar or the saved row.
            TableDaftar itemSubmit = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(App.CurrentTableDaftar), typeof(TableDaftar)) as TableDaftar;

            // Every BINARY_ field is emptied so the uploaded payload carries only form data.
            itemSubmit.BINARY_AKTE_LAHIR = "";
            itemSubmit.BINARY_KK_TERTANGGUNG = "";
            itemSubmit.BINARY_KTP = "";
            itemSubmit.BINARY_KTP_PENANGGUNG = "";
            itemSubmit.BINARY_KTP_POLIS = "";
            itemSubmit.BINARY_PERSETUJUAN = "";
            itemSubmit.BINARY_TRANSFER_PREMI = "";
            itemSubmit.BINARY_DOKUMEN_LAIN = "";
            itemSubmit.BINARY_DOKUMEN_FORM = "";

            itemSubmit.BINARY_NPWP = "";
            itemSubmit.BINARY_TABUNGAN = "";
            itemSubmit.BINARY_KK_PAJAK = "";
            itemSubmit.BINARY_SK_PAJAK = "";

            // The payload is the copy's JSON, encoded as UTF-8 and then as Base64, and sent in the
            // Data form field.
            base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(itemSubmit)));

            List<KeyValuePair<string, string>> requestContent = new List<KeyValuePair<string, string>>();

            // In additional-SPAJ mode the token is the stored PIN_LOGIN; otherwise it is the
            // logged-in user's TOKEN.
            if (App.SPAJ_TAMBAHAN_MODE)
            {
                requestContent.Add(new KeyValuePair<string, string>("Token", App.CurrentTableDaftar.PIN_LOGIN));
            }
            else
            {
                requestContent.Add(new KeyValuePair<string, string>("Token", App.CurrentUser.TOKEN));
            }

            requestContent.Add(new KeyValuePair<string, string>("Data", base64));
            requestContent.Add(new KeyValuePair<string, string>("App", "2"));
            requestContent.Add(new KeyValuePair<string, string>("Version", App.VERSION));

            HttpContent content = new FormUrlEncodedContent(requestContent);

            // The endpoint follows the same mode: api/user/Submit or api/user/SubmitSPAJTambahan,
            // relative to the client's BaseAddress.
            string api = "Submit";

            if (App.SPAJ_TAMBAHAN_MODE)
            {
                api = "SubmitSPAJTambahan";
            }

            HttpResponseMessage response = await client.PostAsync("api/user/" + api, content);

            // A non-success status throws HttpRequestException, which leaves this method before
            // any alert or local update.
            response.EnsureSuccessStatusCode();

            string resultString = await response.Content.ReadAsStringAsync();

            // Parsing runs on a worker thread, and the await returns to the caller's context
            // before the dialogs below are shown.
            SubmitViewModel result = await Task.Run(delegate
            {
                return JsonConvert.DeserializeObject<SubmitViewModel>(resultString);
            });

            // A null result only comes from an empty or "null" body. When Status is false the
            // server's message is shown and ret is false.
            if (result != null)
            {
                if (result.Status)
                {
                    if (result.Error > 0)
                    {
                        // Errors 3, 4 and 6 get special handling. Any other positive code shows
                        // the server message after a failure prefix.
                        if (result.Error == 3 || result.Error == 4 || result.Error == 6)
                        {
                            // Error 6 marks the matching starter kit row with STATUS 3 and shows
                            // its NO_VA in the payment prompt. The row is looked up by PIN in
                            // additional mode and by ID_STATERKIT otherwise.
                            if (result.Error == 6)
                            {
                                if (App.SPAJ_TAMBAHAN_MODE)
                                {
                                    // The PIN is compared after upper-casing both sides, so this
                                    // lookup ignores case.
                                    TableStaterkitSPAJTambahan currentStaterkit = App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN.ToUpper() == App.NO_SPAJ_SELECTED.ToUpper()).FirstOrDefault();

                                    currentStaterkit.STATUS = 3;

                                    App.CARDatabase.Connection.Update(currentStaterkit);

                                    ShowAlert("Pendaftaran", "Belum melakukan pembayaran premi pertama. Silahkan lakukan pembayaran ke nomor Virtual Account : " + currentStaterkit.NO_VA + " melalui BCA / Mandiri / BRI.", false, "");
                                }
                                else
                                {
                                    TableStaterKit currentStaterkit = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == App.CurrentTableDaftar.IDSTATERKIT).FirstOrDefault();

                                    currentStaterkit.STATUS = 3;

                                    App.CARDatabase.Connection.Update(currentStaterkit);

                                    ShowAlert("Pendaftaran", "Belum melakukan pembayaran premi pertama. Silahkan lakukan pembayaran ke nomor Virtual Account : " + currentStaterkit.NO_VA + " melalui BCA / Mandiri / BRI.", false, "");
                                }

                                this.balik();

                                ret = false;

                            }
                            else
                            {
                                // Errors 3 and 4 show the server message alone, with no prefix.
                                ShowAlert("Pendaftaran", result.Message, false, "");
                                this.balik();
                                ret = false;
                            }

                        }
                        else
                        {
                            ShowAlert("Pendaftaran", "Submit Gagal. " + result.Message, false, "");
                            this.balik();
                            ret = false;
                        }
                    }
                    else
                    {
                        ShowAlert("Pendaftaran", "Submit Berhasil. " + result.Message, false, "");

                        // The ID is kept so the record can be reloaded from the database,
                        // replacing the in-memory object with the copy saved before sending.
                        int ID_DAFTAR = App.CurrentTableDaftar.ID;

                        App.CurrentTableDaftar = App.CARDatabase.Connection.Table<TableDaftar>().Where(p => p.ID == ID_DAFTAR).FirstOrDefault();

                        if (App.SPAJ_TAMBAHAN_MODE)
                        {
                            // On success the starter kit row gets STATUS 3, found by the same key
                            // the mode uses elsewhere.
                            TableStaterkitSPAJTambahan currentStaterkit = App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN.ToUpper() == App.NO_SPAJ_SELECTED.ToUpper()).FirstOrDefault();

                            currentStaterkit.STATUS = 3;

                            App.CARDatabase.Connection.Update(currentStaterkit);
                        }
                        else
                        {
                            TableStaterKit currentStaterkit = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == App.CurrentTableDaftar.IDSTATERKIT).FirstOrDefault();

                            currentStaterkit.STATUS = 3;

                            App.CARDatabase.Connection.Update(currentStaterkit);
                        }

                        App.CARDatabase.Connection.Update(App.CurrentTableDaftar);

                        // The reloaded record is kept as JSON in App.TableDaftarOld before the
                        // local tables are cleared.
                        App.TableDaftarOld = JsonConvert.SerializeObject(App.CurrentTableDaftar);

                        if (App.SPAJ_TAMBAHAN_MODE)
                        {
                            // The kit is refreshed before the clear-down below, using the
                            // upper-case PIN in additional mode and IDSTATERKIT otherwise.
                            await App.RefreshStaterKitSpajTambahan(App.NO_SPAJ_SELECTED.ToUpper());
                        }
                        else
                        {
                            await App.RefreshStaterKit(App.CurrentTableDaftar.IDSTATERKIT);
                        }

                        // All Users, TableDaftar and TableStaterKit rows are deleted;
                        // TableStaterkitSPAJTambahan rows are kept.
                        App.CARDatabase.Connection.DeleteAll<Users>();
                        App.CARDatabase.Connection.DeleteAll<TableDaftar>();
                        App.CARDatabase.Connection.DeleteAll<TableStaterKit>();

                        this.balik();
                    }
                }
                else
                {
                    ShowAlert("Pendaftaran", "Submit Gagal. " + result.Message, false, "");
                    this.balik();
                    ret = false;
                }
            }
            else
            {
                ShowAlert("Pendaftaran", "Submit Gagal. Server reply null, silahkan diulang lagi.", false, "");
                this.balik();
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Shows a modal alert that only its OK button closes; when openUri is true, OK also opens
        /// the uri in a viewer.
        /// </summary>
        void ShowAlert(string title, string msg, bool openUri, string uri)
        {

            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle(title);
            builder.SetMessage(msg);
            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (openUri)
                {
                    Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
                    // NewTask lets the viewer start as a separate task from this activity.
                    intent.AddFlags(ActivityFlags.NewTask);
                    StartActivity(intent);
                }

            });

            // This local variable is separate from the dialog field, so HideLoadingDialog never
            // dismisses an alert.
            Dialog dialog = builder.Create();
            // Turning off both outside touches and the back button forces an answer through the
            // button.
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetCancelable(false);
            dialog.Show();
        }

        /// <summary>
        /// OK on "submit" posts the form while the loading dialog shows; Batal only closes.
        /// </summary>
        void ConfirmationAlert(string title, string msg, string action)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle(title);
            builder.SetMessage(msg);
            // OK acts only when action is "submit"; any other action closes the dialog without
            // doing anything.
            builder.SetPositiveButton("OK", async delegate
            {
                if (action.Equals("submit"))
                {
                    // The loading dialog is shown before the await and hidden after it; if
                    // submit_aja throws, HideLoadingDialog is skipped.
                    ShowLoadingDialog();
                    await submit_aja();
                    HideLoadingDialog();
                }
            });
            builder.SetNegativeButton("Batal", delegate
            {
            });

            Dialog confirmation = builder.Create();
            confirmation.SetCanceledOnTouchOutside(false);
            confirmation.SetCancelable(false);
            confirmation.Show();
        }

        void ShowLoadingDialog()
        {
            AlertDialog.Builder dialogBuider = new AlertDialog.Builder(this);

            // The view comes from the progress_loading layout, and the dialog has no buttons, so
            // it can only be closed in code.
            dialogBuider.SetView(Resource.Layout.progress_loading);

            // Each call replaces the field, so HideLoadingDialog dismisses only the most recently
            // shown loading dialog.
            dialog = dialogBuider.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetCancelable(false);

            dialog.Show();
        }


        void HideLoadingDialog()
        {
            // The field is null until ShowLoadingDialog first runs, so hiding before any show does
            // nothing.
            if (dialog != null)
            {
                dialog.Dismiss();
            }
        }


    }
}
