/*
 * Fills the address spinners of this form from a remote master-data API. The propinsi lists come
 * from a STATE endpoint, and each lower level (kota/kabupaten, kecamatan, kelurahan) is fetched by
 * the code of the level above. Each method resets its counters, checks connectivity, and picks the
 * parent code: the saved code on App.CurrentTableDaftar first, then the parent spinner's
 * selection. It then downloads and parses JSON and rebuilds two parallel arrays: display text for
 * the spinner, and codes in a shared field array that the next level reads by selected position.
 * Parent lookups must therefore run before child ones, and saved codes decide which row is
 * preselected.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

using SPAJMobile.Droid.Helpers;
using System.Net.Http;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Support.V4.App;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Rebuilds cboPolisKorespondensiKelurahan from the KELURAHAN endpoint using a kecamatan
        /// code. Unlike the tertanggung methods below, it selects the matched index without
        /// comparing it to the adapter's row count.
        /// </summary>
        public async Task cariPolisKelurahanKorespondensi()
        {
            // Both counters restart at 1 because slot 0 of the display array and the code array
            // holds the placeholder. They advance together, so display index i and code index i
            // describe the same downloaded entry.
            key_kelurahan_korespondensi = 1;
            kunci_kelurahan_korespondensi = 1;
            // Index to preselect; it stays 0, the placeholder row, unless a downloaded code equals
            // the saved one.
            int pernah_input_kelurahan_korespondensi = 0;
            // This runs before the connectivity check, so the placeholder and the counter resets
            // above take effect even when the method returns early while offline.
            scode_kelurahan_korespondensi[0] = "Pilih : ";
            // When offline, the method shows the alert and returns before any request, leaving the
            // spinner's adapter and selection as they were.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return;
            }

            List<ModelMasterKotaKecKel> MasterKelurahanKorespondensi;
            // A saved kecamatan code on the current record takes precedence over the kecamatan
            // spinner, so changing that spinner has no effect here while the saved code is
            // non-empty.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE))
            {
                // HttpClient.GetStringAsync throws on a failed request or a non-success status.
                // Nothing here catches it, so the exception surfaces through the returned Task and
                // the spinner is not rebuilt.
                var responseKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE);
                // Parsing runs on a thread-pool thread through Task.Run. A body that is the JSON
                // literal null yields a null list, which the check below handles.
                MasterKelurahanKorespondensi = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKelurahan));
            }
            else
            {
                // SelectedItemPosition is -1 when the kecamatan spinner has no selected row; in
                // that case slot 0 of the code array is sent as the ID.
                if (cboPolisKorespondensiKecamatan.SelectedItemPosition == -1)
                {
                    var responseKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + scode_kecamatan_korespondensi[0]);
                    MasterKelurahanKorespondensi = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKelurahan));
                }
                else
                {
                    // The selected position indexes straight into scode_kecamatan_korespondensi,
                    // which relies on that array being filled in the same order as the spinner's
                    // items.
                    var responseKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + scode_kecamatan_korespondensi[cboPolisKorespondensiKecamatan.SelectedItemPosition]);
                    MasterKelurahanKorespondensi = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKelurahan));
                }
            }

            // A null list leaves this spinner completely untouched. An empty list skips the
            // rebuild, but the selection is still reset to index 0 below.
            if (MasterKelurahanKorespondensi != null)
            {
                if (MasterKelurahanKorespondensi.Count > 0)
                {
                    //clean
                    cboPolisKorespondensiKelurahan.Adapter = null;

                    // Fixed size: the placeholder plus at most 499 entries fit. Unused slots stay
                    // null and the whole array is handed to the adapter.
                    string[] itemKelurahanKorespondensi = new string[500];
                    itemKelurahanKorespondensi[0] = "Pilih : ";
                    foreach (var itemKelurahan in MasterKelurahanKorespondensi)
                    {
                        itemKelurahanKorespondensi[key_kelurahan_korespondensi] = itemKelurahan.DESCRIPTION;
                        scode_kelurahan_korespondensi[kunci_kelurahan_korespondensi] = itemKelurahan.CODE;
                        // String == is an ordinal, case-sensitive comparison, so the saved code
                        // must equal CODE exactly. If several entries match, the last one wins
                        // because the index is overwritten on every match.
                        if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE) && App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE == itemKelurahan.CODE)
                        {
                            pernah_input_kelurahan_korespondensi = kunci_kelurahan_korespondensi;
                        }
                        kunci_kelurahan_korespondensi++;
                        key_kelurahan_korespondensi++;
                    }
                    var adapterKelurahanKorespondensi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, itemKelurahanKorespondensi, "");
                    cboPolisKorespondensiKelurahan.Adapter = adapterKelurahanKorespondensi;
                }
                // This runs after both a rebuild and an empty download. With no match, or with an
                // empty list, index 0 is selected on whatever adapter the spinner currently has.
                cboPolisKorespondensiKelurahan.SetSelection(pernah_input_kelurahan_korespondensi); //set to default value
            }

        }

        /// <summary>
        /// Root of the tertanggung cascade: it needs no parent code and loads the whole STATE list.
        /// Its codes land in scode_tertanggung_propinsi, which cariTertanggungKabupaten reads by
        /// this spinner's selected position.
        /// </summary>
        public async Task cariTertanggungPropinsi()
        {
            int pernah_input_propinsi_tertanggung = 0;
            // Marks slot 0 of the shared code array as the placeholder, to mirror slot 0 of the
            // display array built below.
            scode_tertanggung_propinsi[0] = "Pilih : ";
            // Stays 0 when the download is empty, which forces index 0 in the selection check at
            // the end.
            int jumlah_item = 0;

            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return;
            }

            // The result type here is MasterListPLResult, read through SDESC/SCODE rather than the
            // DESCRIPTION/CODE pair used by the lower levels.
            var responsePropinsi = await client.GetStringAsync("api/user/getmaster?kode=STATE");
            var MasterPropinsiTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<MasterListPLResult>>(responsePropinsi));

            if (MasterPropinsiTertanggung != null)
            {
                if (MasterPropinsiTertanggung.Count > 0)
                {
                    //clean
                    cboTertanggungPropinsi.Adapter = null;

                    string[] itemPropinsi = new string[500];
                    itemPropinsi[0] = "Pilih : ";
                    foreach (var item in MasterPropinsiTertanggung)
                    {
                        // Display text and code are written to parallel arrays through two
                        // counters that advance together, so a picked row maps to its code by the
                        // same index.
                        itemPropinsi[key_tertanggung_propinsi] = item.SDESC;
                        scode_tertanggung_propinsi[kunci_tertanggung_propinsi] = item.SCODE;
                        // The comparison is exact and case-sensitive; an empty or null saved code
                        // never matches, which leaves the placeholder selected.
                        if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE) && App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE == item.SCODE)
                        {
                            pernah_input_propinsi_tertanggung = kunci_tertanggung_propinsi;
                        }
                        kunci_tertanggung_propinsi++;
                        key_tertanggung_propinsi++;
                    }
                    var adapterPropinsi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, itemPropinsi, "");
                    cboTertanggungPropinsi.Adapter = adapterPropinsi;
                    jumlah_item = adapterPropinsi.Count; //jumlah row data
                }
                // Keeps SetSelection within the adapter's rows. For example, a match at index 5
                // with 35 rows selects 5, while a match index above the count falls back to 0. An
                // empty download leaves both values at 0, so index 0 is chosen.
                if (jumlah_item >= pernah_input_propinsi_tertanggung)
                {
                    cboTertanggungPropinsi.SetSelection(pernah_input_propinsi_tertanggung); //set to default value jika jumlah item spinner sama dengan atau lebih besar daripada item
                }
                else
                {
                    cboTertanggungPropinsi.SetSelection(0); //set to default value jika index di spinner tidak terdeteksi di item spinner
                }
            }

        }

        /// <summary>
        /// Fetches KOTAKAB entries for a propinsi code and rebuilds cboTertanggungKabupaten. Its
        /// codes go into scode_tertanggung_kotakab, which cariTertanggungKecamatan reads.
        /// </summary>
        public async Task cariTertanggungKabupaten()
        {
            // Both counters restart at 1 so that downloaded entries start after the placeholder
            // slot in both arrays.
            key_tertanggung_kotakab = 1;
            kunci_tertanggung_kotakab = 1;
            int pernah_input_kotakab_tertanggung = 0;
            scode_tertanggung_kotakab[0] = "Pilih : ";
            int jumlah_item = 0;
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return;
            }


            List<ModelMasterKotaKecKel> MasterKotaKabTertanggung;
            // A saved propinsi code wins over the propinsi spinner; the spinner's selection
            // decides the parent only when the saved code is empty.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE))
            {
                var responseKotaKab = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE);
                MasterKotaKabTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKotaKab));
            }
            else
            {
                // With no selection, slot 0 of scode_tertanggung_propinsi is sent, and
                // cariTertanggungPropinsi sets that slot to the placeholder string.
                if (cboTertanggungPropinsi.SelectedItemPosition == -1)
                {
                    var responseKotaKab = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + scode_tertanggung_propinsi[0]);
                    MasterKotaKabTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKotaKab));
                }
                else
                {
                    // This depends on cariTertanggungPropinsi having filled
                    // scode_tertanggung_propinsi in the spinner's item order; otherwise the
                    // position reads whatever that array holds.
                    var responseKotaKab = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + scode_tertanggung_propinsi[cboTertanggungPropinsi.SelectedItemPosition]);
                    MasterKotaKabTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKotaKab));
                }
            }

            // A null list leaves the spinner untouched. With an empty list, jumlah_item and the
            // match index both stay 0, so only index 0 is selected.
            if (MasterKotaKabTertanggung != null)
            {
                if (MasterKotaKabTertanggung.Count > 0)
                {
                    //clean
                    cboTertanggungKabupaten.Adapter = null;

                    // Room for the placeholder plus 499 entries; the null tail of the array is
                    // passed to the adapter along with the filled slots.
                    string[] itemKotaKabTertanggung = new string[500];
                    itemKotaKabTertanggung[0] = "Pilih : ";
                    foreach (var itemKotaKab in MasterKotaKabTertanggung)
                    {
                        itemKotaKabTertanggung[key_tertanggung_kotakab] = itemKotaKab.DESCRIPTION;
                        scode_tertanggung_kotakab[kunci_tertanggung_kotakab] = itemKotaKab.CODE;
                        // Preselects the saved kabupaten code; if several entries share it, the
                        // last matching index is kept.
                        if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE) && App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE == itemKotaKab.CODE)
                        {
                            pernah_input_kotakab_tertanggung = kunci_tertanggung_kotakab;
                        }
                        kunci_tertanggung_kotakab++;
                        key_tertanggung_kotakab++;
                    }
                    var adapterKotaKabTertanggung = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, itemKotaKabTertanggung, "");

                    cboTertanggungKabupaten.Adapter = adapterKotaKabTertanggung;
                    jumlah_item = adapterKotaKabTertanggung.Count;
                }
                // Worked case: the saved code matches the third downloaded entry, giving index 3.
                // With an adapter count of 12, index 3 is selected. An index larger than the count
                // would select 0 instead.
                if (jumlah_item >= pernah_input_kotakab_tertanggung)
                {
                    cboTertanggungKabupaten.SetSelection(pernah_input_kotakab_tertanggung); //set to default value jika jumlah item spinner sama dengan atau lebih besar daripada item
                }
                else
                {
                    cboTertanggungKabupaten.SetSelection(0); //set to default value jika index di spinner tidak terdeteksi di item spinner
                }
            }
        }

        /// <summary>
        /// Fetches KECAMATAN entries for a kabupaten code and rebuilds cboTertanggungKecamatan. Its
        /// codes go into scode_tertanggung_kecamatan for cariTertanggungKelurahan.
        /// </summary>
        public async Task cariTertanggungKecamatan()
        {
            key_tertanggung_kecamatan = 1;
            kunci_tertanggung_kecamatan = 1;
            int pernah_input_kecamatan_tertanggung = 0;
            scode_tertanggung_kecamatan[0] = "Pilih : ";
            int jumlah_item = 0;
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return;
            }


            List<ModelMasterKotaKecKel> MasterKecamatanTertanggung;
            // The saved kabupaten code takes precedence, even if the kabupaten spinner now shows a
            // different row.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE))
            {
                var responseKecamatan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE);
                MasterKecamatanTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKecamatan));
            }
            else
            {
                // Without a selected kabupaten row, the code in slot 0 of
                // scode_tertanggung_kotakab is sent; cariTertanggungKabupaten sets that slot to
                // the placeholder string.
                if (cboTertanggungKabupaten.SelectedItemPosition == -1)
                {
                    var responseKecamatan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + scode_tertanggung_kotakab[0]);
                    MasterKecamatanTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKecamatan));
                }
                else
                {
                    // The position lines up with scode_tertanggung_kotakab only after
                    // cariTertanggungKabupaten has built both arrays with the same counters.
                    var responseKecamatan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + scode_tertanggung_kotakab[cboTertanggungKabupaten.SelectedItemPosition]);
                    MasterKecamatanTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKecamatan));
                }
            }

            if (MasterKecamatanTertanggung != null)
            {
                // With an empty list the old adapter is kept and index 0 is selected below; with a
                // null list nothing changes.
                if (MasterKecamatanTertanggung.Count > 0)
                {
                    //clean
                    cboTertanggungKecamatan.Adapter = null;

                    string[] itemKecamatanTertanggung = new string[500];
                    itemKecamatanTertanggung[0] = "Pilih : ";
                    foreach (var itemKecamatan in MasterKecamatanTertanggung)
                    {
                        itemKecamatanTertanggung[key_tertanggung_kecamatan] = itemKecamatan.DESCRIPTION;
                        scode_tertanggung_kecamatan[kunci_tertanggung_kecamatan] = itemKecamatan.CODE;
                        // A match records the code-array index, which equals the display index
                        // because both counters move in step.
                        if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE) && App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE == itemKecamatan.CODE)
                        {
                            pernah_input_kecamatan_tertanggung = kunci_tertanggung_kecamatan;
                        }
                        kunci_tertanggung_kecamatan++;
                        key_tertanggung_kecamatan++;
                    }
                    var adapterKecamatanTertanggung = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, itemKecamatanTertanggung, "");
                    cboTertanggungKecamatan.Adapter = adapterKecamatanTertanggung;
                    jumlah_item = adapterKecamatanTertanggung.Count;
                }
                // Falls back to index 0 when the recorded index exceeds the adapter count, for
                // example after an empty download.
                if (jumlah_item >= pernah_input_kecamatan_tertanggung)
                {
                    cboTertanggungKecamatan.SetSelection(pernah_input_kecamatan_tertanggung); //set to default value jika jumlah item spinner sama dengan atau lebih besar daripada item
                }
                else
                {
                    cboTertanggungKecamatan.SetSelection(0); //set to default value jika index di spinner tidak terdeteksi di item spinner
                }
            }
        }

        /// <summary>
        /// Last level of the tertanggung cascade: it fetches KELURAHAN entries for a kecamatan code
        /// and fills scode_tertanggung_kelurahan, which nothing in this file reads.
        /// </summary>
        public async Task cariTertanggungKelurahan()
        {
            key_tertanggung_kelurahan = 1;
            kunci_tertanggung_kelurahan = 1;
            int pernah_input_kelurahan_tertanggung = 0;
            scode_tertanggung_kelurahan[0] = "Pilih : ";
            int jumlah_item = 0;
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return;
            }

            List<ModelMasterKotaKecKel> MasterKelurahanTertanggung;
            // The saved kecamatan code takes precedence over the kecamatan spinner's current
            // selection.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE))
            {
                var responseKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE);
                MasterKelurahanTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKelurahan));
            }
            else
            {
                // With no selection, slot 0 of scode_tertanggung_kecamatan is sent;
                // cariTertanggungKecamatan sets that slot to the placeholder string.
                if (cboTertanggungKecamatan.SelectedItemPosition == -1)
                {
                    var responseKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + scode_tertanggung_kecamatan[0]);
                    MasterKelurahanTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKelurahan));
                }
                else
                {
                    // This reads scode_tertanggung_kecamatan at the spinner's position, so
                    // cariTertanggungKecamatan must have run first.
                    var responseKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + scode_tertanggung_kecamatan[cboTertanggungKecamatan.SelectedItemPosition]);
                    MasterKelurahanTertanggung = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKelurahan));
                }
            }

            if (MasterKelurahanTertanggung != null)
            {
                if (MasterKelurahanTertanggung.Count > 0)
                {
                    //clean
                    cboTertanggungKelurahan.Adapter = null;

                    // Fixed capacity of 500 slots, with slot 0 reserved for the placeholder.
                    string[] itemKelurahan = new string[500];
                    itemKelurahan[0] = "Pilih : ";
                    foreach (var itemKel in MasterKelurahanTertanggung)
                    {
                        itemKelurahan[key_tertanggung_kelurahan] = itemKel.DESCRIPTION;
                        scode_tertanggung_kelurahan[kunci_tertanggung_kelurahan] = itemKel.CODE;
                        // The saved kelurahan code is compared exactly against each CODE; the last
                        // match sets the preselected index.
                        if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE) && App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE == itemKel.CODE)
                        {
                            pernah_input_kelurahan_tertanggung = kunci_tertanggung_kelurahan;
                        }
                        kunci_tertanggung_kelurahan++;
                        key_tertanggung_kelurahan++;
                    }
                    var adapterKelurahanTertanggung = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, itemKelurahan, "");
                    cboTertanggungKelurahan.Adapter = adapterKelurahanTertanggung;
                    jumlah_item = adapterKelurahanTertanggung.Count;
                }
                // This keeps the selection inside the adapter's rows and otherwise falls back to
                // the placeholder at index 0.
                if (jumlah_item >= pernah_input_kelurahan_tertanggung)
                {
                    cboTertanggungKelurahan.SetSelection(pernah_input_kelurahan_tertanggung); //set to default value jika jumlah item spinner sama dengan atau lebih besar daripada item
                }
                else
                {
                    cboTertanggungKelurahan.SetSelection(0); //set to default value jika index di spinner tidak terdeteksi di item spinner
                }
            }
        }

        /// <summary>
        /// Fills the correspondence propinsi spinner from its own STATE request, independently of
        /// cariTertanggungPropinsi. Its codes go into scode_tertanggung_propinsi_korespondensi for
        /// cariTertanggungKorespondensiKabupaten.
        /// </summary>
        public async Task cariTertanggungKorespondensiPropinsi()
        {

            //MARK: KORESPONDENSI TERTANGGUNG
            int pernah_input_propinsi_tertanggung_korespondensi = 0;
            // Set before the offline check, so the placeholder is written even when no request is
            // made.
            scode_tertanggung_propinsi_korespondensi[0] = "Pilih : ";
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return;
            }
            int jumlah_item = 0;
            // A separate request for the same STATE list, so the two propinsi spinners do not
            // share data or code arrays.
            var responsePropinsi = await client.GetStringAsync("api/user/getmaster?kode=STATE");
            var MasterPropinsiTertanggungKorespondensi = await Task.Run(() => JsonConvert.DeserializeObject<List<MasterListPLResult>>(responsePropinsi));

            if (MasterPropinsiTertanggungKorespondensi != null)
            {
                if (MasterPropinsiTertanggungKorespondensi.Count > 0)
                {
                    //clean
                    cboTertanggungKorespondensiPropinsi.Adapter = null;
                    string[] itemPropinsi = new string[500];
                    itemPropinsi[0] = "Pilih : ";
                    foreach (var item in MasterPropinsiTertanggungKorespondensi)
                    {
                        itemPropinsi[key_tertanggung_propinsi_korespondensi] = item.SDESC;
                        // The code array and display array are filled at matching indices because
                        // their counters advance together.
                        scode_tertanggung_propinsi_korespondensi[kunci_tertanggung_propinsi_korespondensi] = item.SCODE;
                        //jika ada input lama, baca dan otomatis polis didalam spinner lgsg terpilih
                        if (!string.IsNullOrEmpty(
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE)
                            && App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE == item.SCODE)
                        {
                            pernah_input_propinsi_tertanggung_korespondensi = kunci_tertanggung_propinsi_korespondensi;
                        }
                        kunci_tertanggung_propinsi_korespondensi++;
                        key_tertanggung_propinsi_korespondensi++;
                    }
                    var adapterPropinsi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, itemPropinsi, "");
                    cboTertanggungKorespondensiPropinsi.Adapter = adapterPropinsi;
                    jumlah_item = adapterPropinsi.Count; //jumlah row data
                }
                // Selects the saved correspondence propinsi when its index fits within the adapter
                // count, and otherwise selects 0.
                if (jumlah_item >= pernah_input_propinsi_tertanggung_korespondensi)
                {
                    cboTertanggungKorespondensiPropinsi.SetSelection(pernah_input_propinsi_tertanggung_korespondensi); //set to default value jika jumlah item spinner sama dengan atau lebih besar daripada item
                }
                else
                {
                    cboTertanggungKorespondensiPropinsi.SetSelection(0); //set to default value jika index di spinner tidak terdeteksi di item spinner
                }
            }

        }

        /// <summary>
        /// Fetches KOTAKAB entries for the correspondence propinsi and rebuilds
        /// cboTertanggungKorespondensiKabupaten. Unlike the other lookups, it may rewrite the saved
        /// parent code first.
        /// </summary>
        public async Task cariTertanggungKorespondensiKabupaten()
        {
            // Both counters restart at 1 so that slot 0 stays the placeholder in both arrays.
            key_tertanggung_kotakab_korespondensi = 1;
            kunci_tertanggung_kotakab_korespondensi = 1;
            int pernah_input_kotakab_tertanggung_korespondensi = 0;
            scode_tertanggung_kotakab_korespondensi[0] = "Pilih : ";
            int jumlah_item = 0;
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return;
            }

            List<ModelMasterKotaKecKel> MasterKotaKabTertanggungKorespondensi;
            // The saved correspondence propinsi code takes precedence over the spinner's current
            // selection.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE))
            {
                //bug padleft
                if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE.Length != 4)
                {
                    // Any length other than 4 is left-padded with '0' to width 4 and written back
                    // to the current record, so the change outlasts this call. For example, "12"
                    // becomes "0012"; a code longer than 4 comes back from PadLeft unchanged.
                    App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = 
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE.PadLeft(4, '0');
                }
                // The request uses the padded code. The spinner-based branches below send codes
                // from scode_tertanggung_propinsi_korespondensi exactly as they were stored.
                var responseKotaKab = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE);

                MasterKotaKabTertanggungKorespondensi = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKotaKab));

            }
            else
            {
                // With no selected row, slot 0 of the correspondence code array is sent;
                // cariTertanggungKorespondensiPropinsi sets that slot to the placeholder string.
                if (cboTertanggungKorespondensiPropinsi.SelectedItemPosition == -1)
                {
                    var responseKotaKab = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + scode_tertanggung_propinsi_korespondensi[0]);
                    MasterKotaKabTertanggungKorespondensi = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKotaKab));

                }
                else
                {
                    // This relies on cariTertanggungKorespondensiPropinsi having filled the code
                    // array in the same order as its spinner.
                    var responseKotaKab = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + scode_tertanggung_propinsi_korespondensi[cboTertanggungKorespondensiPropinsi.SelectedItemPosition]);
                    MasterKotaKabTertanggungKorespondensi = await Task.Run(() => JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(responseKotaKab));

                }
            }
            // A null list leaves the spinner untouched; an empty list keeps the old adapter and
            // selects index 0.
            if (MasterKotaKabTertanggungKorespondensi != null)
            {
                if (MasterKotaKabTertanggungKorespondensi.Count > 0)
                {
                    //clean
                    cboTertanggungKorespondensiKabupaten.Adapter = null;

                    // Holds the placeholder plus at most 499 entries, and the null remainder goes
                    // to the adapter too.
                    string[] itemKotaKab = new string[500];
                    itemKotaKab[0] = "Pilih : ";
                    foreach (var itemKotaKabKorespondensi in MasterKotaKabTertanggungKorespondensi)
                    {
                        itemKotaKab[key_tertanggung_kotakab_korespondensi] = itemKotaKabKorespondensi.DESCRIPTION;
                        scode_tertanggung_kotakab_korespondensi[kunci_tertanggung_kotakab_korespondensi] = itemKotaKabKorespondensi.CODE;
                        // Preselection compares the saved correspondence kabupaten code exactly;
                        // an empty saved code leaves index 0.
                        if (!string.IsNullOrEmpty(
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE)
                            && App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE == itemKotaKabKorespondensi.CODE)
                        {
                            pernah_input_kotakab_tertanggung_korespondensi = kunci_tertanggung_kotakab_korespondensi;
                        }
                        kunci_tertanggung_kotakab_korespondensi++;
                        key_tertanggung_kotakab_korespondensi++;
                    }
                    var adapterKotaKabKorespondensi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, itemKotaKab, "");
                    cboTertanggungKorespondensiKabupaten.Adapter = adapterKotaKabKorespondensi;
                    jumlah_item = adapterKotaKabKorespondensi.Count; //jumlah row data
                }
                // Selection is bounded by the adapter count. For example, a match at index 7 with
                // 20 rows selects 7, and a larger index would select 0.
                if (jumlah_item >= pernah_input_kotakab_tertanggung_korespondensi)
                {
                    cboTertanggungKorespondensiKabupaten.SetSelection(pernah_input_kotakab_tertanggung_korespondensi); //set to default value jika jumlah item spinner sama dengan atau lebih besar daripada item
                }
                else
                {
                    cboTertanggungKorespondensiKabupaten.SetSelection(0); //set to default value jika index di spinner tidak terdeteksi di item spinner
                }
            }
        }
    }
}
