/*
 * Populates two cascades of address spinners from master-data lookups fetched over HTTP: the
 * cboPolis set runs down to KELURAHAN, and the cboPolisKorespondensi set runs down to KECAMATAN.
 * Each method checks connectivity and requests one level's list, using STATE via getmaster or
 * KOTAKAB, KECAMATAN and KELURAHAN via MSTKOTAKECKEL. It parses the JSON on a worker thread, then
 * fills a 500-slot display array and a parallel scode array so that spinner position n maps to the
 * code in scode[n]. The ID sent for a child level is the parent code saved in
 * App.CurrentTableDaftar; when that is empty, the parent spinner's position is looked up in the
 * parent's scode array, so a parent level must be loaded before its child. Each method then
 * selects the item whose code matches the saved value, falling back to position 0.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.Design.Widget;
using Android.Content.PM;
using Android.Util;
using Java.IO;
using Java.Util;
using Java.Text;
using Newtonsoft.Json;
using Plugin.Connectivity;
using SPAJMobile.Droid.Helpers;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Loads the STATE list into cboPolisPropinsi and the matching codes into scode_propinsi,
        /// then selects the saved province entry. Writing begins at the current values of the
        /// fields key_propinsi and kunci_propinsi, which this method reads and advances but does
        /// not set before the loop, unlike the child-level methods that set their counters to 1.
        /// The spinner branches of cariPolisKabupaten read scode_propinsi by spinner position, so
        /// this method must have filled it first.
        /// </summary>
        public async Task cariPolisPropinsi()
        {
            // Spinner position to select at the end; it stays 0, the "Pilih : " entry, when there
            // is no saved code or no returned item matches it.
            int pernah_input_propinsi = 0;
            // Slot 0 of the code array gets the same "Pilih : " text as slot 0 of the display
            // array, so display position n and scode_propinsi[n] stay aligned; this slot is also
            // what cariPolisKabupaten sends as the ID when the province spinner has no selection.
            scode_propinsi[0] = "Pilih : ";
            // IsConnected from the connectivity plugin is checked before any request; when it is
            // false the method shows the alert and returns, leaving the spinner, its adapter and
            // scode_propinsi (apart from slot 0) as they were.
            var isOnline = CrossConnectivity.Current.IsConnected;
            if (isOnline != true)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet");
                return;
            }
            // The relative path is resolved against the base address of the shared client field.
            // GetStringAsync throws on a non-success status or a network failure, and since
            // nothing here catches it, the exception surfaces through the returned task to whoever
            // awaits this method.
            string response = await client.GetStringAsync("api/user/getmaster?kode=STATE");
            // Parsing runs on a thread-pool thread through Task.Run so a large response does not
            // block the caller; the await then resumes on the captured context, such as the UI
            // thread, which is where the spinner is changed below.
            var List = await Task.Run(() =>
            {
                return JsonConvert
                .DeserializeObject<List<MasterListPLResult>>(response);
            });
            // A JSON null body deserializes to null and an empty array gives Count 0; in both
            // cases the spinner keeps its old adapter and selection, because this method calls
            // SetSelection only inside this block.
            if (List != null && List.Count > 0)
            {
                // The previous adapter is dropped first; the new one is attached only after every
                // returned item has been written into the arrays.
                cboPolisPropinsi.Adapter = null;
                // Fixed capacity of 500: slot 0 holds "Pilih : " and items go into the following
                // slots, so when counting starts at 1 at most 499 items fit. Slots past the last
                // item stay null and are handed to the adapter along with the filled ones.
                string[] ArrayPropinsi = new string[500];
                ArrayPropinsi[0] = "Pilih : ";
                foreach (var item in List)
                {
                    // key_propinsi indexes the display array and kunci_propinsi indexes
                    // scode_propinsi; they advance together, so as long as they start equal, the
                    // description shown at position n and the code in scode_propinsi[n] come from
                    // the same item.
                    ArrayPropinsi[key_propinsi] = item.SDESC;
                    scode_propinsi[kunci_propinsi] = item.SCODE;
                    // Matching uses the saved code as stored, with no padding, so it must equal
                    // SCODE exactly. Example: with counters at 1, items A (SCODE "11") and B
                    // (SCODE "12") and a saved code of "12", A and B land in slots 1 and 2,
                    // pernah_input_propinsi becomes 2 and B is selected. If two items share the
                    // saved code, the later one wins because the assignment is overwritten.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE))
                    {
                        if (App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE == item.SCODE)
                        {
                            pernah_input_propinsi = kunci_propinsi;
                        }
                    }
                    kunci_propinsi++;
                    key_propinsi++;
                }
                // The adapter receives the whole 500-slot array, not only the filled part, with an
                // empty string as the last argument.
                var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                ArrayPropinsi, "");
                cboPolisPropinsi.Adapter = adapter;
                // Selection is applied only after the new adapter is attached, because the
                // position refers to entries of that adapter.
                cboPolisPropinsi.SetSelection(pernah_input_propinsi);
            }
        }

        /// <summary>
        /// Loads the KOTAKAB list for one province into cboPolisKabupaten and scode_kotakab, keeps
        /// the filled array in ArrayKabupaten and selects the saved entry. The three branches
        /// differ only in where the province ID comes from: first the saved code in
        /// App.CurrentTableDaftar, otherwise the province spinner's selection mapped through
        /// scode_propinsi. Example: with no saved province code and the spinner on position 3, the
        /// ID is scode_propinsi[3].
        /// </summary>
        public async Task cariPolisKabupaten()
        {
            // Both counters restart at 1 on every call, before the connectivity check, so each
            // fill writes items from slot 1 onward, right after the "Pilih : " slot. Example:
            // three returned items fill slots 1 to 3 and leave both counters at 4.
            key_kotakab = 1;
            kunci_kotakab = 1;
            int pernah_input_kotakab = 0;
            scode_kotakab[0] = "Pilih : ";
            var isOnline = CrossConnectivity.Current.IsConnected;
            if (isOnline != true)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet");
                return;
            }
            // A saved province code takes priority over whatever the province spinner currently
            // shows; only a null or empty saved code falls through to the spinner-based branches.
            if (App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE != null && App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE != "")
            {
                // The saved province code is appended to the query string exactly as stored in
                // App.CurrentTableDaftar.
                string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE);
                var List = await Task.Run(() =>
                {
                    return JsonConvert
                    .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                });
                // A null list ends the method without touching the spinner, while an empty list
                // still reaches the SetSelection call below.
                if (List != null)
                {
                    if (List.Count > 0)
                    {
                        // Only a non-empty list replaces the adapter; the counters still start at
                        // 1 because of the reset at the top.
                        cboPolisKabupaten.Adapter = null;
                        string[] ListArray = new string[500];
                        ListArray[0] = "Pilih : ";
                        foreach (var item in List)
                        {
                            // Each item's DESCRIPTION goes to the display array and its CODE to
                            // scode_kotakab at the same index, which the kecamatan lookup later
                            // reads by spinner position.
                            ListArray[key_kotakab] = item.DESCRIPTION;
                            scode_kotakab[kunci_kotakab] = item.CODE;
                            // The saved kabupaten code is compared exactly with CODE; the index of
                            // the last matching item is kept and becomes the selected position.
                            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE))
                            {
                                if (App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE == item.CODE)
                                {
                                    pernah_input_kotakab = kunci_kotakab;
                                }
                            }
                            kunci_kotakab++;
                            key_kotakab++;
                        }
                        var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                        ListArray, "");
                        // ArrayKabupaten is set to the same array object handed to the adapter, so
                        // other code in the class sees the entries the spinner was built from,
                        // null slots included.
                        ArrayKabupaten = ListArray;
                        cboPolisKabupaten.Adapter = adapter;
                    }
                    // This call sits outside the Count check, so for an empty list it selects
                    // position 0 of whatever adapter the spinner already had, since that adapter
                    // is left in place.
                    cboPolisKabupaten.SetSelection(pernah_input_kotakab);
                }
            }
            else
            {
                // SelectedItemPosition is -1 when the spinner has no selected item. In that case
                // the ID sent is scode_propinsi[0], which cariPolisPropinsi fills with the "Pilih
                // : " text.
                if (cboPolisPropinsi.SelectedItemPosition == -1)
                {
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + scode_propinsi[0]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKabupaten.Adapter = null;
                            string[] ListArray = new string[500];
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kotakab] = item.DESCRIPTION;
                                scode_kotakab[kunci_kotakab] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE == item.CODE)
                                    {
                                        pernah_input_kotakab = kunci_kotakab;
                                    }
                                }
                                kunci_kotakab++;
                                key_kotakab++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            // As in the saved-code branch, the array is kept in ArrayKabupaten;
                            // the kecamatan and kelurahan methods in this class keep no such copy.
                            ArrayKabupaten = ListArray;
                            cboPolisKabupaten.Adapter = adapter;
                        }
                        cboPolisKabupaten.SetSelection(pernah_input_kotakab);
                    }
                }
                else
                {
                    // Spinner position n maps to scode_propinsi[n] because cariPolisPropinsi fills
                    // both arrays in step. Position 0 is the "Pilih : " entry, so choosing it
                    // sends that text as the ID, the same as the -1 branch.
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + scode_propinsi[cboPolisPropinsi.SelectedItemPosition]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKabupaten.Adapter = null;
                            string[] ListArray = new string[500];
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kotakab] = item.DESCRIPTION;
                                scode_kotakab[kunci_kotakab] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE == item.CODE)
                                    {
                                        pernah_input_kotakab = kunci_kotakab;
                                    }
                                }
                                kunci_kotakab++;
                                key_kotakab++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            ArrayKabupaten = ListArray;
                            cboPolisKabupaten.Adapter = adapter;
                        }
                        cboPolisKabupaten.SetSelection(pernah_input_kotakab);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the KECAMATAN list into cboPolisKecamatan and scode_kecamatan, choosing the ID the
        /// same way as cariPolisKabupaten but one level down: the saved kabupaten code, otherwise
        /// scode_kotakab at the kabupaten spinner's position. The spinner branches read
        /// scode_kotakab, so cariPolisKabupaten must already have filled it. Unlike the kabupaten
        /// method, the built array is not kept in a field.
        /// </summary>
        public async Task cariPolisKecamatan()
        {
            // The counters are reset to 1 and scode_kecamatan[0] gets "Pilih : " before anything
            // else, even when the method then returns because the device is offline.
            key_kecamatan = 1;
            kunci_kecamatan = 1;
            int pernah_input_kecamatan = 0;
            scode_kecamatan[0] = "Pilih : ";
            var isOnline = CrossConnectivity.Current.IsConnected;
            if (isOnline != true)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet");
                return;
            }
            // The saved kabupaten code wins over the kabupaten spinner; when that code matched an
            // item in cariPolisKabupaten, the spinner's selection names the same code anyway.
            if (App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE != null && App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE != "")
            {
                string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE);
                var List = await Task.Run(() =>
                {
                    return JsonConvert
                    .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                });
                if (List != null)
                {
                    if (List.Count > 0)
                    {
                        cboPolisKecamatan.Adapter = null;
                        string[] ListArray = new string[500];
                        ListArray[0] = "Pilih : ";
                        foreach (var item in List)
                        {
                            ListArray[key_kecamatan] = item.DESCRIPTION;
                            scode_kecamatan[kunci_kecamatan] = item.CODE;
                            // Preselection compares the saved kecamatan code with CODE exactly;
                            // with no saved code, pernah_input_kecamatan stays 0 and the "Pilih :
                            // " entry is selected.
                            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE))
                            {
                                if (App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE == item.CODE)
                                {
                                    pernah_input_kecamatan = kunci_kecamatan;
                                }
                            }
                            kunci_kecamatan++;
                            key_kecamatan++;
                        }
                        var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                        ListArray, "");
                        cboPolisKecamatan.Adapter = adapter;
                    }
                    // Runs for any non-null list; for an empty one the previous kecamatan adapter
                    // stays attached and its position 0 is selected.
                    cboPolisKecamatan.SetSelection(pernah_input_kecamatan);
                }
            }
            else
            {
                // With no kabupaten selection, the ID is scode_kotakab[0], the "Pilih : " text set
                // at the start of cariPolisKabupaten.
                if (cboPolisKabupaten.SelectedItemPosition == -1)
                {
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + scode_kotakab[0]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKecamatan.Adapter = null;
                            string[] ListArray = new string[500];
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kecamatan] = item.DESCRIPTION;
                                scode_kecamatan[kunci_kecamatan] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE == item.CODE)
                                    {
                                        pernah_input_kecamatan = kunci_kecamatan;
                                    }
                                }
                                kunci_kecamatan++;
                                key_kecamatan++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            cboPolisKecamatan.Adapter = adapter;
                        }
                        cboPolisKecamatan.SetSelection(pernah_input_kecamatan);
                    }
                }
                else
                {
                    // The kabupaten spinner's position indexes scode_kotakab directly; this works
                    // because cariPolisKabupaten writes display slot n and scode_kotakab[n] from
                    // the same item, with both counters starting at 1.
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + scode_kotakab[cboPolisKabupaten.SelectedItemPosition]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKecamatan.Adapter = null;
                            string[] ListArray = new string[500];
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kecamatan] = item.DESCRIPTION;
                                scode_kecamatan[kunci_kecamatan] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE == item.CODE)
                                    {
                                        pernah_input_kecamatan = kunci_kecamatan;
                                    }
                                }
                                kunci_kecamatan++;
                                key_kecamatan++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            cboPolisKecamatan.Adapter = adapter;
                        }
                        cboPolisKecamatan.SetSelection(pernah_input_kecamatan);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the KELURAHAN list for the chosen kecamatan into cboPolisKelurahan and
        /// scode_kelurahan and selects the saved entry. It is the last level of the cboPolis
        /// cascade and picks its ID the same way: the saved kecamatan code, otherwise
        /// scode_kecamatan at the kecamatan spinner's position.
        /// </summary>
        public async Task cariPolisKelurahan()
        {
            // Example: after this reset, a list of 2 items fills display slots 1 and 2 and
            // scode_kelurahan[1] and [2], leaving both counters at 3.
            key_kelurahan = 1;
            kunci_kelurahan = 1;
            int pernah_input_kelurahan = 0;
            scode_kelurahan[0] = "Pilih : ";
            var isOnline = CrossConnectivity.Current.IsConnected;
            if (isOnline != true)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet");
                return;
            }
            // Only a null or empty saved kecamatan code sends the lookup to the kecamatan spinner.
            if (App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE != null && App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE != "")
            {
                string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE);
                var List = await Task.Run(() =>
                {
                    return JsonConvert
                    .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                });
                if (List != null)
                {
                    if (List.Count > 0)
                    {
                        cboPolisKelurahan.Adapter = null;
                        string[] ListArray = new string[500];
                        ListArray[0] = "Pilih : ";
                        foreach (var item in List)
                        {
                            ListArray[key_kelurahan] = item.DESCRIPTION;
                            scode_kelurahan[kunci_kelurahan] = item.CODE;
                            // If the saved kelurahan code is not in the returned list, the
                            // selection falls back to position 0.
                            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE))
                            {
                                if (App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE == item.CODE)
                                {
                                    pernah_input_kelurahan = kunci_kelurahan;
                                }
                            }
                            kunci_kelurahan++;
                            key_kelurahan++;
                        }
                        var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                        ListArray, "");
                        cboPolisKelurahan.Adapter = adapter;
                    }
                    cboPolisKelurahan.SetSelection(pernah_input_kelurahan);
                }
            }
            else
            {
                // With no kecamatan selection, the ID sent is scode_kecamatan[0], the "Pilih : "
                // text set by cariPolisKecamatan.
                if (cboPolisKecamatan.SelectedItemPosition == -1)
                {
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + scode_kecamatan[0]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKelurahan.Adapter = null;
                            string[] ListArray = new string[500];
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kelurahan] = item.DESCRIPTION;
                                scode_kelurahan[kunci_kelurahan] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE == item.CODE)
                                    {
                                        pernah_input_kelurahan = kunci_kelurahan;
                                    }
                                }
                                kunci_kelurahan++;
                                key_kelurahan++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            cboPolisKelurahan.Adapter = adapter;
                        }
                        cboPolisKelurahan.SetSelection(pernah_input_kelurahan);
                    }
                }
                else
                {
                    // The kecamatan spinner's position indexes scode_kecamatan, which
                    // cariPolisKecamatan fills in step with the displayed entries.
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + scode_kecamatan[cboPolisKecamatan.SelectedItemPosition]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKelurahan.Adapter = null;
                            string[] ListArray = new string[500];
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kelurahan] = item.DESCRIPTION;
                                scode_kelurahan[kunci_kelurahan] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE == item.CODE)
                                    {
                                        pernah_input_kelurahan = kunci_kelurahan;
                                    }
                                }
                                kunci_kelurahan++;
                                key_kelurahan++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            cboPolisKelurahan.Adapter = adapter;
                        }
                        // For an empty kelurahan list, no new adapter is built, so this selection
                        // applies to whatever the spinner showed before.
                        cboPolisKelurahan.SetSelection(pernah_input_kelurahan);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the same STATE request as cariPolisPropinsi but fills
        /// cboPolisKorespondensiPropinsi and scode_propinsi_korespondensi, matching against the
        /// saved korespondensi province code. It also starts writing at the current values of
        /// key_propinsi_korespondensi and kunci_propinsi_korespondensi without setting them. There
        /// are two differences: the saved code is left-padded before comparison, and SetSelection
        /// runs for any non-null list rather than only a non-empty one.
        /// </summary>
        public async Task cariPolisPropinsiKorespondensi()
        {
            int pernah_input_propinsi_korespondensi = 0;
            // This slot is what cariPolisKabupatenKorespondensi sends as the ID when the
            // korespondensi province spinner has no selection.
            scode_propinsi_korespondensi[0] = "Pilih : ";
            var isOnline = CrossConnectivity.Current.IsConnected;
            if (isOnline != true)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet");
                return;
            }
            // The STATE list is requested again rather than shared with cariPolisPropinsi, so the
            // two province spinners are filled independently.
            string response = await client.GetStringAsync("api/user/getmaster?kode=STATE");
            var List = await Task.Run(() =>
            {
                return JsonConvert
                .DeserializeObject<List<MasterListPLResult>>(response);
            });
            if (List != null)
            {
                if (List.Count > 0)
                {
                    cboPolisKorespondensiPropinsi.Adapter = null;
                    string[] ArrayPropinsi = new string[500];
                    ArrayPropinsi[0] = "Pilih : ";
                    foreach (var item in List)
                    {
                        ArrayPropinsi[key_propinsi_korespondensi] = item.SDESC;
                        scode_propinsi_korespondensi[kunci_propinsi_korespondensi] = item.SCODE;
                        if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE))
                        {
                            // The saved code is padded to four characters with leading zeros only
                            // for this comparison; the stored value is not changed here. Example:
                            // a saved "7" becomes "0007" and matches an item whose SCODE is
                            // "0007"; a code already four or more characters long is compared
                            // unchanged.
                            if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE.PadLeft(4, '0') == item.SCODE)
                            {
                                pernah_input_propinsi_korespondensi = kunci_propinsi_korespondensi;
                            }
                        }
                        kunci_propinsi_korespondensi++;
                        key_propinsi_korespondensi++;
                    }
                    var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                    ArrayPropinsi, "");
                    cboPolisKorespondensiPropinsi.Adapter = adapter;
                }
                // This call is outside the Count check, so an empty list leaves the old adapter
                // attached and selects its position 0.
                cboPolisKorespondensiPropinsi.SetSelection(pernah_input_propinsi_korespondensi);
            }
        }

        /// <summary>
        /// Loads the KOTAKAB list into cboPolisKorespondensiKabupaten and
        /// scode_kotakab_korespondensi. The province ID is the saved korespondensi province code,
        /// otherwise scode_propinsi_korespondensi at the korespondensi province spinner's position.
        /// It also logs the array size, and logs a marker when the response parses to null.
        /// </summary>
        public async Task cariPolisKabupatenKorespondensi()
        {
            // Unlike the korespondensi province method, this one restarts its counters at 1 on
            // each call, so items always land from slot 1.
            key_kotakab_korespondensi = 1;
            kunci_kotakab_korespondensi = 1;
            int pernah_input_kotakab_korespondensi = 0;
            scode_kotakab_korespondensi[0] = "Pilih : ";
            var isOnline = CrossConnectivity.Current.IsConnected;
            if (isOnline != true)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet");
                return;
            }
            if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE != null && App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE != "")
            {
                // A saved province code that is not exactly four characters long is left-padded
                // with zeros and written back into App.CurrentTableDaftar, so both the request
                // below and any later reader of that field see the padded form. Example: "7"
                // becomes "0007"; a five-character code passes the check, but PadLeft returns it
                // unchanged.
                if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE.Length != 4)
                {
                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE.PadLeft(4, '0');
                }
                string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE);
                var List = await Task.Run(() =>
                {
                    return JsonConvert
                    .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                });
                if (List != null)
                {
                    if (List.Count > 0)
                    {
                        cboPolisKorespondensiKabupaten.Adapter = null;
                        string[] ListArray = new string[500];
                        // Writes the array length to the debug log under the tag ISINYA; the value
                        // is always 500 because the array was just created with that size.
                        Log.Debug("ISINYA", ListArray.Length + "");
                        ListArray[0] = "Pilih : ";
                        foreach (var item in List)
                        {
                            ListArray[key_kotakab_korespondensi] = item.DESCRIPTION;
                            scode_kotakab_korespondensi[kunci_kotakab_korespondensi] = item.CODE;
                            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE))
                            {
                                if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE == item.CODE)
                                {
                                    pernah_input_kotakab_korespondensi = kunci_kotakab_korespondensi;
                                }
                            }
                            kunci_kotakab_korespondensi++;
                            key_kotakab_korespondensi++;
                        }
                        var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                        ListArray, "");
                        cboPolisKorespondensiKabupaten.Adapter = adapter;
                    }
                    cboPolisKorespondensiKabupaten.SetSelection(pernah_input_kotakab_korespondensi);
                }
                else
                {
                    // Reached only when the response parses to null; it logs under the tag ASOY
                    // and leaves the spinner untouched, while an empty list does not come here.
                    Log.Debug("ASOY", "NULL");
                }
            }
            else
            {
                // The padding step is skipped on this path, since there is no saved code; the ID
                // is whatever scode_propinsi_korespondensi[0] holds, which
                // cariPolisPropinsiKorespondensi sets to "Pilih : ".
                if (cboPolisKorespondensiPropinsi.SelectedItemPosition == -1)
                {
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + scode_propinsi_korespondensi[0]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKorespondensiKabupaten.Adapter = null;
                            string[] ListArray = new string[500];
                            Log.Debug("ISINYA", ListArray.Length + "");
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kotakab_korespondensi] = item.DESCRIPTION;
                                scode_kotakab_korespondensi[kunci_kotakab_korespondensi] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE == item.CODE)
                                    {
                                        pernah_input_kotakab_korespondensi = kunci_kotakab_korespondensi;
                                    }
                                }
                                kunci_kotakab_korespondensi++;
                                key_kotakab_korespondensi++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            cboPolisKorespondensiKabupaten.Adapter = adapter;
                        }
                        cboPolisKorespondensiKabupaten.SetSelection(pernah_input_kotakab_korespondensi);
                    }
                    else
                    {
                        Log.Debug("ASOY", "NULL");
                    }
                }
                else
                {
                    // The korespondensi province spinner's position indexes
                    // scode_propinsi_korespondensi, and the SCODE found there is sent as received,
                    // with no padding.
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KOTAKAB&ID=" + scode_propinsi_korespondensi[cboPolisKorespondensiPropinsi.SelectedItemPosition]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKorespondensiKabupaten.Adapter = null;
                            string[] ListArray = new string[500];
                            Log.Debug("ISINYA", ListArray.Length + "");
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kotakab_korespondensi] = item.DESCRIPTION;
                                scode_kotakab_korespondensi[kunci_kotakab_korespondensi] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE == item.CODE)
                                    {
                                        pernah_input_kotakab_korespondensi = kunci_kotakab_korespondensi;
                                    }
                                }
                                kunci_kotakab_korespondensi++;
                                key_kotakab_korespondensi++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            cboPolisKorespondensiKabupaten.Adapter = adapter;
                        }
                        cboPolisKorespondensiKabupaten.SetSelection(pernah_input_kotakab_korespondensi);
                    }
                    else
                    {
                        Log.Debug("ASOY", "NULL");
                    }
                }
            }
        }

        /// <summary>
        /// Loads the KECAMATAN list into cboPolisKorespondensiKecamatan and
        /// scode_kecamatan_korespondensi. The kabupaten ID is the saved korespondensi kabupaten
        /// code, otherwise scode_kotakab_korespondensi at the korespondensi kabupaten spinner's
        /// position. It is the deepest level of the korespondensi cascade in this class and keeps
        /// no copy of the built array.
        /// </summary>
        public async Task cariPolisKecamatanKorespondensi()
        {
            key_kecamatan_korespondensi = 1;
            kunci_kecamatan_korespondensi = 1;
            int pernah_input_kecamatan_korespondensi = 0;
            scode_kecamatan_korespondensi[0] = "Pilih : ";
            var isOnline = CrossConnectivity.Current.IsConnected;
            if (isOnline != true)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet");
                return;
            }
            // The saved korespondensi kabupaten code is sent as stored, with none of the padding
            // that cariPolisKabupatenKorespondensi applies to the province code.
            if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE != null && App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE != "")
            {
                string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE);
                var List = await Task.Run(() =>
                {
                    return JsonConvert
                    .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                });
                if (List != null)
                {
                    if (List.Count > 0)
                    {
                        cboPolisKorespondensiKecamatan.Adapter = null;
                        string[] ListArray = new string[500];
                        ListArray[0] = "Pilih : ";
                        foreach (var item in List)
                        {
                            ListArray[key_kecamatan_korespondensi] = item.DESCRIPTION;
                            scode_kecamatan_korespondensi[kunci_kecamatan_korespondensi] = item.CODE;
                            // The saved korespondensi kecamatan code is compared exactly with
                            // CODE; the last matching index is selected, or 0 when none matches.
                            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE))
                            {
                                if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE == item.CODE)
                                {
                                    pernah_input_kecamatan_korespondensi = kunci_kecamatan_korespondensi;
                                }
                            }
                            kunci_kecamatan_korespondensi++;
                            key_kecamatan_korespondensi++;
                        }
                        var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                        ListArray, "");
                        cboPolisKorespondensiKecamatan.Adapter = adapter;
                    }
                    cboPolisKorespondensiKecamatan.SetSelection(pernah_input_kecamatan_korespondensi);
                }
            }
            else
            {
                // With no korespondensi kabupaten selection, the ID sent is
                // scode_kotakab_korespondensi[0], which cariPolisKabupatenKorespondensi sets to
                // "Pilih : ".
                if (cboPolisKorespondensiKabupaten.SelectedItemPosition == -1)
                {
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + scode_kotakab_korespondensi[0]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKorespondensiKecamatan.Adapter = null;
                            string[] ListArray = new string[500];
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kecamatan_korespondensi] = item.DESCRIPTION;
                                scode_kecamatan_korespondensi[kunci_kecamatan_korespondensi] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE == item.CODE)
                                    {
                                        pernah_input_kecamatan_korespondensi = kunci_kecamatan_korespondensi;
                                    }
                                }
                                kunci_kecamatan_korespondensi++;
                                key_kecamatan_korespondensi++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            cboPolisKorespondensiKecamatan.Adapter = adapter;
                        }
                        cboPolisKorespondensiKecamatan.SetSelection(pernah_input_kecamatan_korespondensi);
                    }
                }
                else
                {
                    // Position n of the korespondensi kabupaten spinner maps to
                    // scode_kotakab_korespondensi[n]; this lookup finds codes only after
                    // cariPolisKabupatenKorespondensi has filled both in step.
                    string response = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + scode_kotakab_korespondensi[cboPolisKorespondensiKabupaten.SelectedItemPosition]);
                    var List = await Task.Run(() =>
                    {
                        return JsonConvert
                        .DeserializeObject<List<ModelMasterKotaKecKel>>(response);
                    });
                    if (List != null)
                    {
                        if (List.Count > 0)
                        {
                            cboPolisKorespondensiKecamatan.Adapter = null;
                            string[] ListArray = new string[500];
                            ListArray[0] = "Pilih : ";
                            foreach (var item in List)
                            {
                                ListArray[key_kecamatan_korespondensi] = item.DESCRIPTION;
                                scode_kecamatan_korespondensi[kunci_kecamatan_korespondensi] = item.CODE;
                                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE))
                                {
                                    if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE == item.CODE)
                                    {
                                        pernah_input_kecamatan_korespondensi = kunci_kecamatan_korespondensi;
                                    }
                                }
                                kunci_kecamatan_korespondensi++;
                                key_kecamatan_korespondensi++;
                            }
                            var adapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.simple_spinner_item,
                            ListArray, "");
                            cboPolisKorespondensiKecamatan.Adapter = adapter;
                        }
                        // This is the last step of the method; when the device was offline or the
                        // response parsed to null, the method ends without reaching any
                        // SetSelection call.
                        cboPolisKorespondensiKecamatan.SetSelection(pernah_input_kecamatan_korespondensi);
                    }
                }
            }
        }
    }
}
