/*
 * Drives the policy delivery address part of the form and fills three master-data spinners for the
 * policyholder. Choosing a delivery option does one of three things: it copies the correspondence
 * address into the delivery fields, it clears them, or it fetches a Lancar or Agen list from the
 * server. A fetched list goes into a second spinner, and that spinner's handler copies the chosen
 * entry into the text fields. Fetched entries are kept in parallel field arrays indexed by spinner
 * position, so position 0 is the prompt and entry n sits at index n in every array. The three cari
 * methods read App.MASTER_DATA, build a list with the prompt first, and select the entry whose
 * code matches the value saved on App.CurrentTableDaftar, the record that every handler here reads
 * and writes.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.IO;
using Plugin.Connectivity;


using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using Java.Util;
using Newtonsoft.Json;
using SPAJMobile.Utils.Tables;
using SPAJMobile.Droid.Helpers;
using SPAJMobile.Models;
using Android.Support.DrawerLayout.Widget;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Fragment, IFragmentVisible
    {

        /// <summary>
        /// Runs on each selection in the delivery option spinner. The position is stored first, so
        /// the record keeps it even when a later network call fails and returns early. Position 3
        /// copies the correspondence address, 2 loads the Lancar list, 1 loads the Agen list. Any
        /// other position, including the prompt at 0, hides the delivery fields and empties the
        /// stored delivery values.
        /// </summary>
        private async void CboAlamatPengirimanPolis_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMATPENGIRIMAN = cboAlamatPengirimanPolis.SelectedItemPosition;
            // Read after the server call below to restore the saved Lancar or Agen position on the
            // reloaded spinner.
            var CurrentTableDaftarDraft = App.CurrentTableDaftar;

            // Position 3 means delivery goes to the correspondence address, so the editable
            // delivery block and both list spinners are hidden and UP and phone are made
            // read-only.
            if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
            {
                Kelurahankirim.Visibility = ViewStates.Gone;
                Kecamatankirim.Visibility = ViewStates.Gone;
                Kabupatenkirim.Visibility = ViewStates.Gone;
                Propinsikirim.Visibility = ViewStates.Gone;
                Kodeposkirim.Visibility = ViewStates.Gone;
                UPkirim.Visibility = ViewStates.Gone;
                Alamatkirim.Visibility = ViewStates.Gone;
                TelpKirimPolis.Visibility = ViewStates.Gone;
                txtUP.Enabled = false;
                txtTelpKirimPolis.Enabled = false;

                AlamatLancar.Visibility = ViewStates.Gone;
                AlamatAgen.Visibility = ViewStates.Gone;
                // Each correspondence field is copied into its delivery counterpart, and the name
                // comes from POLISNAMA. Email, UP and phone have no correspondence source here, so
                // they are stored as empty.
                App.CurrentTableDaftar.ALAMATKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI;
                App.CurrentTableDaftar.RTKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT;
                App.CurrentTableDaftar.RWKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW;
                App.CurrentTableDaftar.KELURAHANKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                App.CurrentTableDaftar.KECAMATANKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                App.CurrentTableDaftar.KABUPATENKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                App.CurrentTableDaftar.KODEPOSKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS;
                App.CurrentTableDaftar.PROPINSIKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
                App.CurrentTableDaftar.NAMAKIRIMPOLIS = App.CurrentTableDaftar.POLISNAMA;
                App.CurrentTableDaftar.EMAILKIRIMPOLIS = "";
                App.CurrentTableDaftar.UPKIRIMPOLIS = "";
                App.CurrentTableDaftar.TELPKIRIMPOLIS = "";

                // Mirrors the copied values into the hidden delivery text fields so the fields
                // match what is stored.
                txtAlamatKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI;
                txtKelurahanKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                txtKecamatanKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                txtKabupatenKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                txtKodeposKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS;
                txtPropinsiKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
                txtRTKirim.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT;
                txtRWKirim.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW;
                // Attaches the list handlers so that later picks in either list spinner fill the
                // delivery fields.
                cboAlamatAgen.ItemSelected += CboAlamatAgen_ItemSelected;
                cboAlamatLancar.ItemSelected += CboAlamatLancar_ItemSelected;

            }
            else
            {
                // Position 2 clears the address and region fields and shows them, makes UP and
                // phone editable, and shows the Lancar spinner in place of the Agen one.
                if (cboAlamatPengirimanPolis.SelectedItemPosition == 2)
                {
                    txtAlamatKirimPolis.Text = "";
                    txtKabupatenKirimPolis.Text = "";
                    txtKecamatanKirimPolis.Text = "";
                    txtKelurahanKirimPolis.Text = "";
                    txtPropinsiKirimPolis.Text = "";
                    txtKodeposKirimPolis.Text = "";

                    Kelurahankirim.Visibility = ViewStates.Visible;
                    Kecamatankirim.Visibility = ViewStates.Visible;
                    Kabupatenkirim.Visibility = ViewStates.Visible;
                    Propinsikirim.Visibility = ViewStates.Visible;
                    Kodeposkirim.Visibility = ViewStates.Visible;
                    UPkirim.Visibility = ViewStates.Visible;
                    Alamatkirim.Visibility = ViewStates.Visible;
                    TelpKirimPolis.Visibility = ViewStates.Visible;
                    txtUP.Enabled = true;
                    txtTelpKirimPolis.Enabled = true;
                    AlamatLancar.Visibility = ViewStates.Visible;
                    AlamatAgen.Visibility = ViewStates.Gone;

                    // Without a connection only an alert is shown. The Lancar spinner keeps its
                    // previous items and no handlers are attached in this pass.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                    }
                    else
                    {
                        // In SPAJ_TAMBAHAN_MODE the request is sent with the PIN_LOGIN stored on
                        // the form record; otherwise it uses the logged-in user's token.
                        var token = App.SPAJ_TAMBAHAN_MODE ? App.CurrentTableDaftar.PIN_LOGIN : App.CurrentUser.TOKEN;
                        // The token goes into the query string without encoding, so a token that
                        // holds '&', '=' or spaces changes the request. A network or HTTP failure
                        // gives an alert and, as with no connection, leaves the lists as they were.
                        string responseString;
                        try
                        {
                            responseString = await client.GetStringAsync("api/user/getAlamatKirimPolis?Token=" + token + "&kode=Lancar");
                        }
                        catch (Exception ex)
                        {
                            // ex.Message is appended to the alert text. The return skips both the
                            // list rebuild and the handler attachment below.
                            ShowAlert("Gagal", "Telah terjadi kegagalan " + ex.Message, false, "");
                            return;
                        }
                        // Deserialization runs on a thread-pool thread so the UI thread is not
                        // held while the JSON is parsed.
                        ModelAlamatKirimPolis alamatKirimPolis = await Task.Run(() => JsonConvert.DeserializeObject<ModelAlamatKirimPolis>(responseString));
                        if (alamatKirimPolis != null)
                        {
                            // The list is rebuilt only when the response parses, STATUS is 1 and
                            // RESULTS is non-empty. In every other case the spinner keeps whatever
                            // adapter it had.
                            if (alamatKirimPolis.STATUS == 1)
                            {
                                if (alamatKirimPolis.RESULTS.Count > 0)
                                {
                                    cboAlamatLancar.Adapter = null;
                                    // One slot more than the result count so the prompt sits at
                                    // position 0. With two results the array is ["Pilih : ", first
                                    // NAMA, second NAMA]. The field arrays get the first entry at
                                    // index 1 and the second at index 2, which are the spinner
                                    // positions CboAlamatLancar_ItemSelected reads.
                                    string[] valAlamatLancar = new string[alamatKirimPolis.RESULTS.Count + 1];
                                    valAlamatLancar[0] = "Pilih : ";
                                    // kunci and key both start at 1 and advance together, keeping
                                    // the display array and the field arrays aligned. The field
                                    // arrays are written from index 1 up to the result count, so
                                    // each must be at least that count plus one long.
                                    kunci = 1;
                                    key = 1;
                                    foreach (DataAlamatKirimPolis alamat_polis in alamatKirimPolis.RESULTS)
                                    {
                                        valAlamatLancar[key] = alamat_polis.NAMA;
                                        nama[kunci] = alamat_polis.NAMA;
                                        alamat[kunci] = alamat_polis.ALAMAT;
                                        propinsi[kunci] = alamat_polis.PROPINSI;
                                        kota_kab[kunci] = alamat_polis.KOTA;
                                        kelurahan[kunci] = alamat_polis.KELURAHAN;
                                        kecamatan[kunci] = alamat_polis.KECAMATAN;
                                        kodepos[kunci] = alamat_polis.KODEPOS;
                                        email[kunci] = alamat_polis.EMAIL;
                                        telp[kunci] = alamat_polis.TELP;
                                        up[kunci] = alamat_polis.UP;
                                        kunci++;
                                        key++;
                                    }

                                    CustomSpinnerAdapter adapterAlamatLancar = new CustomSpinnerAdapter(Context, Resource.Layout.list_master, valAlamatLancar, "");
                                    cboAlamatLancar.Adapter = adapterAlamatLancar;
                                }
                            }
                        }
                        // Restores the saved Lancar position, or selects the prompt when the
                        // stored value converts to an empty string. This runs even when the list
                        // was not rebuilt, so the saved position then applies to the previous
                        // items.
                        if (string.IsNullOrEmpty(Convert.ToString(CurrentTableDaftarDraft.POLISALAMATLANCARPENGIRIMAN)))
                        {
                            cboAlamatLancar.SetSelection(0);
                        }
                        else
                        {
                            cboAlamatLancar.SetSelection(CurrentTableDaftarDraft.POLISALAMATLANCARPENGIRIMAN);
                        }
                        cboAlamatLancar.ItemSelected += CboAlamatLancar_ItemSelected;
                        cboAlamatAgen.ItemSelected += CboAlamatAgen_ItemSelected;
                    }
                }
                else if (cboAlamatPengirimanPolis.SelectedItemPosition == 1)
                {
                    // Position 1 clears the fields like position 2, but UP and phone stay
                    // read-only because the Agen handler fills them from the fetched entry. The
                    // Agen spinner replaces the Lancar one.
                    txtAlamatKirimPolis.Text = "";
                    txtKabupatenKirimPolis.Text = "";
                    txtKecamatanKirimPolis.Text = "";
                    txtKelurahanKirimPolis.Text = "";
                    txtPropinsiKirimPolis.Text = "";
                    txtKodeposKirimPolis.Text = "";

                    Kelurahankirim.Visibility = ViewStates.Visible;
                    Kecamatankirim.Visibility = ViewStates.Visible;
                    Kabupatenkirim.Visibility = ViewStates.Visible;
                    Propinsikirim.Visibility = ViewStates.Visible;
                    Kodeposkirim.Visibility = ViewStates.Visible;
                    UPkirim.Visibility = ViewStates.Visible;
                    Alamatkirim.Visibility = ViewStates.Visible;
                    txtUP.Enabled = false;
                    TelpKirimPolis.Visibility = ViewStates.Visible;
                    txtTelpKirimPolis.Enabled = false;

                    AlamatLancar.Visibility = ViewStates.Gone;
                    AlamatAgen.Visibility = ViewStates.Visible;

                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                    }
                    else
                    {
                        var token = App.SPAJ_TAMBAHAN_MODE ? App.CurrentTableDaftar.PIN_LOGIN : App.CurrentUser.TOKEN;
                        string responseString;
                        try
                        {
                            // Same request as the Lancar branch but with kode=Agen; a failure
                            // alerts and returns before any spinner is touched.
                            responseString = await client.GetStringAsync("api/user/getAlamatKirimPolis?Token=" + token + "&kode=Agen");
                        }
                        catch (Exception ex)
                        {
                            ShowAlert("Gagal", "Telah terjadi kegagalan " + ex.Message, false, "");
                            return;
                        }
                        ModelAlamatKirimPolis alamatKirimPolis = await Task.Run(() => JsonConvert.DeserializeObject<ModelAlamatKirimPolis>(responseString));
                        if (alamatKirimPolis != null)
                        {
                            if (alamatKirimPolis.STATUS == 1)
                            {
                                if (alamatKirimPolis.RESULTS.Count > 0)
                                {
                                    cboAlamatAgen.Adapter = null;
                                    // Built like the Lancar list, but into the _agen arrays with
                                    // their own kunci_agen and key_agen counters, so loading one
                                    // list never overwrites the other's entries.
                                    string[] valAlamatAgen = new string[alamatKirimPolis.RESULTS.Count + 1];
                                    valAlamatAgen[0] = "Pilih : ";
                                    kunci_agen = 1;
                                    key_agen = 1;
                                    foreach (DataAlamatKirimPolis agen_polis in alamatKirimPolis.RESULTS)
                                    {
                                        valAlamatAgen[key_agen] = agen_polis.NAMA;
                                        nama_agen[kunci_agen] = agen_polis.NAMA;
                                        alamat_agen[kunci_agen] = agen_polis.ALAMAT;
                                        propinsi_agen[kunci_agen] = agen_polis.PROPINSI;
                                        kota_kab_agen[kunci_agen] = agen_polis.KOTA;
                                        kelurahan_agen[kunci_agen] = agen_polis.KELURAHAN;
                                        kecamatan_agen[kunci_agen] = agen_polis.KECAMATAN;
                                        kodepos_agen[kunci_agen] = agen_polis.KODEPOS;
                                        email_agen[kunci_agen] = agen_polis.EMAIL;
                                        telp_agen[kunci_agen] = agen_polis.TELP;
                                        up_agen[kunci_agen] = agen_polis.UP;
                                        kunci_agen++;
                                        key_agen++;
                                    }

                                    CustomSpinnerAdapter adapterAlamatAgen = new CustomSpinnerAdapter(Context, Resource.Layout.list_master, valAlamatAgen, "");
                                    cboAlamatAgen.Adapter = adapterAlamatAgen;
                                }
                            }
                        }
                        // Restores the saved Agen position, or falls back to the prompt, under the
                        // same rules as the Lancar branch.
                        if (string.IsNullOrEmpty(Convert.ToString(CurrentTableDaftarDraft.POLISALAMATAGENPENGIRIMAN)))
                        {
                            cboAlamatAgen.SetSelection(0);
                        }
                        else
                        {
                            cboAlamatAgen.SetSelection(CurrentTableDaftarDraft.POLISALAMATAGENPENGIRIMAN);
                        }
                        cboAlamatAgen.ItemSelected += CboAlamatAgen_ItemSelected;
                        cboAlamatLancar.ItemSelected += CboAlamatLancar_ItemSelected;
                    }
                }
                else
                {
                    // Any other position, including the prompt at 0, means no delivery address
                    // applies, so the block and both list spinners are hidden.
                    cboAlamatAgen.ItemSelected += CboAlamatAgen_ItemSelected;
                    cboAlamatLancar.ItemSelected += CboAlamatLancar_ItemSelected;

                    Kelurahankirim.Visibility = ViewStates.Gone;
                    Kecamatankirim.Visibility = ViewStates.Gone;
                    Kabupatenkirim.Visibility = ViewStates.Gone;
                    Propinsikirim.Visibility = ViewStates.Gone;
                    Kodeposkirim.Visibility = ViewStates.Gone;
                    UPkirim.Visibility = ViewStates.Gone;
                    Alamatkirim.Visibility = ViewStates.Gone;
                    txtUP.Enabled = false;
                    txtTelpKirimPolis.Enabled = false;
                    TelpKirimPolis.Visibility = ViewStates.Gone;
                    AlamatLancar.Visibility = ViewStates.Gone;
                    AlamatAgen.Visibility = ViewStates.Gone;

                    // Every stored delivery field is emptied here, unlike position 3, which fills
                    // them from the correspondence address.
                    App.CurrentTableDaftar.ALAMATKIRIMPOLIS = "";
                    App.CurrentTableDaftar.RTKIRIMPOLIS = "";
                    App.CurrentTableDaftar.RWKIRIMPOLIS = "";
                    App.CurrentTableDaftar.KELURAHANKIRIMPOLIS = "";
                    App.CurrentTableDaftar.KECAMATANKIRIMPOLIS = "";
                    App.CurrentTableDaftar.KABUPATENKIRIMPOLIS = "";
                    App.CurrentTableDaftar.KODEPOSKIRIMPOLIS = "";
                    App.CurrentTableDaftar.PROPINSIKIRIMPOLIS = "";
                    App.CurrentTableDaftar.NAMAKIRIMPOLIS = "";
                    App.CurrentTableDaftar.EMAILKIRIMPOLIS = "";
                    App.CurrentTableDaftar.UPKIRIMPOLIS = "";
                    App.CurrentTableDaftar.TELPKIRIMPOLIS = "";
                }
            }
        }

        /// <summary>
        /// Copies the chosen Agen entry from the _agen arrays into the delivery fields, using the
        /// spinner position directly as the array index. Unlike the Lancar handler it also fills UP
        /// and phone. The position is stored before the check, so -1 (Android's value for no
        /// selection) is saved too but causes no array read.
        /// </summary>
        private void CboAlamatAgen_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMATAGENPENGIRIMAN = cboAlamatAgen.SelectedItemPosition;

            if (cboAlamatAgen.SelectedItemPosition != -1)
            {
                // Position 0 is the prompt, and the loading code never writes index 0 of the _agen
                // arrays. Picking the prompt therefore shows whatever those arrays hold at index
                // 0.
                txtAlamatKirimPolis.Text = alamat_agen[cboAlamatAgen.SelectedItemPosition];
                txtKelurahanKirimPolis.Text = kelurahan_agen[cboAlamatAgen.SelectedItemPosition];
                txtKecamatanKirimPolis.Text = kecamatan_agen[cboAlamatAgen.SelectedItemPosition];
                txtKabupatenKirimPolis.Text = kota_kab_agen[cboAlamatAgen.SelectedItemPosition];
                txtKodeposKirimPolis.Text = kodepos_agen[cboAlamatAgen.SelectedItemPosition];
                txtPropinsiKirimPolis.Text = propinsi_agen[cboAlamatAgen.SelectedItemPosition];
                txtUP.Text = up_agen[cboAlamatAgen.SelectedItemPosition];
                txtNamaKirim.Text = nama_agen[cboAlamatAgen.SelectedItemPosition];
                txtEmailKirim.Text = email_agen[cboAlamatAgen.SelectedItemPosition];
                // RT and RW are not part of the fetched entries, so both are set to "000".
                txtRTKirim.Text = "000";
                txtRWKirim.Text = "000";
                txtTelpKirimPolis.Text = telp_agen[cboAlamatAgen.SelectedItemPosition];
            }
        }

        /// <summary>
        /// Lancar counterpart of CboAlamatAgen_ItemSelected, reading the arrays without the _agen
        /// suffix. It fills address, region, postcode, name and email but leaves UP and phone as
        /// they are, since the Lancar branch makes those fields editable for the user.
        /// </summary>
        private void CboAlamatLancar_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMATLANCARPENGIRIMAN = cboAlamatLancar.SelectedItemPosition;

            if (cboAlamatLancar.SelectedItemPosition != -1)
            {
                txtAlamatKirimPolis.Text = alamat[cboAlamatLancar.SelectedItemPosition];
                txtKelurahanKirimPolis.Text = kelurahan[cboAlamatLancar.SelectedItemPosition];
                txtKecamatanKirimPolis.Text = kecamatan[cboAlamatLancar.SelectedItemPosition];
                txtKabupatenKirimPolis.Text = kota_kab[cboAlamatLancar.SelectedItemPosition];
                txtKodeposKirimPolis.Text = kodepos[cboAlamatLancar.SelectedItemPosition];
                txtPropinsiKirimPolis.Text = propinsi[cboAlamatLancar.SelectedItemPosition];
                txtNamaKirim.Text = nama[cboAlamatLancar.SelectedItemPosition];
                txtEmailKirim.Text = email[cboAlamatLancar.SelectedItemPosition];
                txtRTKirim.Text = "000";
                txtRWKirim.Text = "000";
            }
        }

        /// <summary>
        /// Fills the gender spinner from MASTER_DATA["GENDER"] and selects the entry whose SCODE
        /// equals POLISJK_CODE. Display text and codes are written at positions taken from the
        /// key_JkPP and kunci_JkPP fields. The method advances these fields but never resets them,
        /// so it relies on both starting at 1 to line up with the prompt at 0.
        /// </summary>
        public void cariJkPP()
        {
            int val = 0;
            // Index 0 of the code array holds the prompt text, so spinner position 0 maps to no
            // real code.
            scode_JkPP[0] = "Pilih : ";

            var JkPP = App.MASTER_DATA["GENDER"];

            // With an empty list nothing changes: the old adapter and selection stay.
            if (JkPP.Count > 0)
            {

                cboJenisKelamin.Adapter = null;
                // The display array gets one extra slot for the prompt. The field scode_JkPP must
                // already be at least the list count plus one long.
                string[] valArray = new string[JkPP.Count + 1];
                valArray[0] = "Pilih : ";
                foreach (var jk in JkPP)
                {
                    valArray[key_JkPP] = jk.SDESC;
                    scode_JkPP[kunci_JkPP] = jk.SCODE;
                    // The match runs only when POLISJK converts to a non-empty string, and it
                    // compares POLISJK_CODE, not POLISJK, to each SCODE. If several entries match,
                    // the last wins; if none does, val stays 0 and the prompt is selected. For
                    // example, with two entries and the counters at 1, a stored code equal to the
                    // second SCODE gives val = 2.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISJK.ToString()))
                    {
                        if (App.CurrentTableDaftar.POLISJK_CODE == jk.SCODE)
                        {
                            val = kunci_JkPP;
                        }
                    }
                    kunci_JkPP++;
                    key_JkPP++;
                }

                CustomSpinnerAdapter adapterJkPP = new CustomSpinnerAdapter(Context, Resource.Layout.list_master, valArray, "");

                cboJenisKelamin.Adapter = adapterJkPP;
                cboJenisKelamin.SetSelection(val);
            }
        }
        /// <summary>
        /// Same procedure as cariJkPP for MASTER_DATA["RELIGION"], using the key_AgamaPP and
        /// kunci_AgamaPP counters and matching POLISAGAMA_CODE. With an empty list the spinner is
        /// left unchanged.
        /// </summary>
        public void cariAgamaPP()
        {
            int val = 0;
            scode_AgamaPP[0] = "Pilih : ";

            var AgamaPP = App.MASTER_DATA["RELIGION"];

            if (AgamaPP.Count > 0)
            {

                cboAgama.Adapter = null;
                string[] valArray = new string[AgamaPP.Count + 1];
                valArray[0] = "Pilih : ";
                foreach (var agama in AgamaPP)
                {
                    valArray[key_AgamaPP] = agama.SDESC;
                    scode_AgamaPP[kunci_AgamaPP] = agama.SCODE;
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISAGAMA.ToString()))
                    {
                        if (App.CurrentTableDaftar.POLISAGAMA_CODE == agama.SCODE)
                        {
                            val = kunci_AgamaPP;
                        }
                    }
                    kunci_AgamaPP++;
                    key_AgamaPP++;
                }

                CustomSpinnerAdapter adapterAgamaPP = new CustomSpinnerAdapter(Context, Resource.Layout.list_master, valArray, "");

                cboAgama.Adapter = adapterAgamaPP;
                cboAgama.SetSelection(val);
            }
        }
        /// <summary>
        /// Fills cboPolisJabatan from MASTER_DATA["JABATAN"] the same way as cariJkPP. It then
        /// writes the resulting selection back into POLISJABATAN and POLISJABATANTEXT, so opening
        /// the form also normalises those stored values.
        /// </summary>
        public void cariJabatanPP()
        {
            int val = 0;
            scode_JabatanPP[0] = "Pilih : ";

            var JabatanPP = App.MASTER_DATA["JABATAN"];

            if (JabatanPP.Count > 0)
            {

                cboPolisJabatan.Adapter = null;
                string[] valArray = new string[JabatanPP.Count + 1];
                valArray[0] = "Pilih : ";
                foreach (var jabatan in JabatanPP)
                {
                    valArray[key_JabatanPP] = jabatan.SDESC;
                    scode_JabatanPP[kunci_JabatanPP] = jabatan.SCODE;
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISJABATAN.ToString()))
                    {
                        // The stored value is numeric and is compared by its text, so a stored 12
                        // matches an SCODE of "12" but not one of "012".
                        if (App.CurrentTableDaftar.POLISJABATAN.ToString() == jabatan.SCODE)
                        {
                            val = kunci_JabatanPP;
                        }
                    }
                    kunci_JabatanPP++;
                    key_JabatanPP++;
                }

                CustomSpinnerAdapter adapterJabatanPP = new CustomSpinnerAdapter(Context, Resource.Layout.list_master, valArray, "");

                cboPolisJabatan.Adapter = adapterJabatanPP;
                // The selection is set before the check below, which reads SelectedItem and
                // SelectedItemPosition to decide what is stored.
                cboPolisJabatan.SetSelection(val);

                // When the selected item's text is "LAIN-LAIN", the free-text field is shown with
                // the saved POLISJABATANTEXT. It is cleared instead when that text is empty or
                // "Pilih". Either way the field's text is then stored back.
                if (cboPolisJabatan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    polisJabatan.Visibility = ViewStates.Visible;

                    if (App.CurrentTableDaftar.POLISJABATANTEXT != "" && App.CurrentTableDaftar.POLISJABATANTEXT != "Pilih")
                    {
                        txtPolisJabatan.Text = App.CurrentTableDaftar.POLISJABATANTEXT;
                    }
                    else
                    {
                        txtPolisJabatan.Text = "";
                    }

                    App.CurrentTableDaftar.POLISJABATANTEXT = txtPolisJabatan.Text;
                }
                else
                {
                    // Any other choice hides the free-text field and stores the selected item's
                    // text as POLISJABATANTEXT, so the prompt's text is stored when nothing
                    // matched.
                    polisJabatan.Visibility = ViewStates.Gone;
                    App.CurrentTableDaftar.POLISJABATANTEXT = cboPolisJabatan.SelectedItem.ToString();
                    if (scode_JabatanPP.Length != 0)
                    {
                        // POLISJABATAN becomes 0 when the position lies past the end of the code
                        // array, or when it points at the prompt at index 0. Otherwise it takes
                        // the numeric value of the code at that position.
                        if (cboPolisJabatan.SelectedItemPosition >= scode_JabatanPP.Length)
                        {
                            App.CurrentTableDaftar.POLISJABATAN = 0;
                        }
                        else if (scode_JabatanPP[cboPolisJabatan.SelectedItemPosition] == "Pilih : ")
                        {
                            App.CurrentTableDaftar.POLISJABATAN = 0;
                        }
                        else if (scode_JabatanPP.Length != 0)
                        {
                            if (cboPolisJabatan.SelectedItemPosition >= scode_JabatanPP.Length)
                            {
                                App.CurrentTableDaftar.POLISJABATAN = Convert.ToInt32(scode_JabatanPP[0]);
                            }
                            else if (cboPolisJabatan.SelectedItemPosition >= scode_JabatanPP.Length)
                            {
                                App.CurrentTableDaftar.POLISJABATAN = Convert.ToInt32(scode_JabatanPP[0]);
                            }
                            else
                            {
                                // Convert.ToInt32 throws FormatException for a non-numeric string,
                                // so JABATAN codes must be numeric strings; a null code converts
                                // to 0.
                                App.CurrentTableDaftar.POLISJABATAN = Convert.ToInt32(scode_JabatanPP[cboPolisJabatan.SelectedItemPosition]);
                            }
                        }
                    }
                }
            }
        }
    }
}
