/*
 * Part of the SPAJ form fragment: it holds the lookup state behind the form's dropdowns, and it
 * fills the insured person's correspondence-address district and sub-district spinners from the
 * MSTKOTAKECKEL web endpoint. For each lookup, an array of display labels is bound to a spinner,
 * and a matching scode array holds the codes, so a selected position can be turned back into a
 * code for the next, narrower query. cariTertanggungKorespondensiKecamatan must run before
 * cariTertanggungKorespondensiKelurahan, because the sub-district query reads the district codes
 * and the district spinner selection that the first method leaves behind. The file also holds a
 * touch listener that lets an EditText scroll inside a scrolling parent. The rest is a
 * RecyclerView adapter and view holder that list beneficiaries, with edit and delete buttons that
 * depend on a status read from the local SQLite tables and on App-level static state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using SPAJMobile.Utils;
using SPAJMobile.Utils.Tables;
using SPAJMobile.Droid.Activities;
using SPAJMobile.Droid.Helpers;
using Plugin.Connectivity;
using Dialog = Android.App.Dialog;

namespace SPAJMobile.Droid.Fragments
{
	public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
		#region Variabel
		/// <summary>
		/// Ordered list of occupation codes, starting with 100. The values skip numbers, so an
		/// entry's position is not its value: position 5 holds 4 and position 6 holds 6. Inserting
		/// or reordering entries shifts every later position.
		/// </summary>
		public int[] IndexPekerjaan = new int[] {     100,
														0
														,1
														,2
														,3
														,4
														,6
														,7
														,9
														,11
														,12
														,13
														,14
														,15
														,16
														,17
														,18
														,19
														,20
														,23
														,26
														,29
														,30
														,31
														,32
														,33
														,34
														,35 //Kontraktor Pertambangan/Pehutanan/Perkebunan/Perikanan
														,36 //Pengusaha Spt Spg Restoran
														,37 //Pejabat Setingkat Asisten Manajer Ke Atas
														,38 //Pejabat Setingkat Supervisor
														,39 //Seniman
														,40 //Ahli Interior
														,41 //Ahli Arsitektur
														,42 //Pengetik
														,43 //Guru/Dosen
														,45 //Pengurus Rumah Tangga
														,47 //Peternak
														,48 //Nelayan
														,49 //Petani
														,50 //Tentara
														,51 //Polisi
														,52 //Pegawai Negeri Sipil
														,53 //Profesional (Dokter / Akuntan / Pengacara / Notaris / PPAT)
														,54 //Pegawai Swasta Level Staff
														,55 //Pegawai Swasta Level Karyawan
														,56 //Pegawai Swasta Level Supervisor
														,57 //Pegawai Swasta Level Manajer
														,58 //Pelajar/Mahasiswa
														,59 //Pegawai Bank
														,60 //Pegawai Asuransi
														,61 //Pekerja Harian
														,62 //Buruh
														,63 //Pegawai BUMN
														,65 //Aparatur Sipil Negara
														,66 //Karyawan Perusahaan Pengembang
														,67 //Pensiunan
														,68 //Pedagang
														,69 //Wiraswasta
														,70 //Ibu Rumah Tangga
														,71 //Ekonom
														,72 //Sosial
														,73 //Pengusaha Tambang
														,74 //Ahli Perminyakan

														,75 // Kontraktor Logistik
														,76 // Kontraktor Jasa Umum
														,77 // Kontraktor Meubel
														,99 // Lain-Lain
													};
		/// <summary>
		/// Ordered list of job-title codes that skips values, so position and value drift apart:
		/// position 4 holds 5. As with IndexPekerjaan, the order of entries matters.
		/// </summary>
		public int[] IndexJabatan = new int[] { 
													0
													,1
													,2
													,3
													,5
													,6
													,8
													,9
													,10
													,12
													,13
													,15
													,18
													,19
													,20
													,23
													,24
													,25
													,26
													,27
													,28
													,29
													,32 //Other Level Eksekutif
													,33 //Anggota Dewan Komisaris
													,34 //Komisaris Independent
													,35 //Direktur
													,37 //Direktur Utama
													,38 //Vice Presiden
													,39 //Wakil Direktur
													,40 //Pejabat Setingkat Asisten Manajer
													,41 //Pejabat Setingkat Asisten Kekuasaan
													,43 //Pejabat Setingkat Supervisor
													,44 //Pejabat Setingkat Asisten General Manager
													,45 //Pejabat Setingkat General Manager
													,46 //Guru/Dosen
													,47 //Konsultan Ahli
													,48 //Pejabat Eselon 1
													,49 //Pejabat Bank
													,50 //Pejabat Setingkat Manager Middle Level
													,51 //Pejabat Setingkat Area Sales Manager
													,52 //Pejabat Setingkat Branch Manager
													,53 //Pejabat Setingkat Regional Manager
													,55 //Pejabat Setingkat Regional Manager Sales 
													,56 //Ahli Arsitektur
													,57 //Ahli Interior
													,59 //Senior Mining Engineer
													,62 //Ahli Tambang/Geologist/Drilling
													,63 //Freelance
													,64 //Buruh
													,65 //Nelayan
													,66 //Petani
													,68 //Pensiunan
													,99 //Lain-lain
													};
		public string NoVirtualAccLain = "";
		public string total_setoran_awal_string = "";

		/// <summary>
		/// Fixed 100-slot string arrays, one per contact field. Each slot starts as null until it
		/// is assigned.
		/// </summary>
		public string[] nama = new string[100];
		public string[] alamat = new string[100];
		public string[] propinsi = new string[100];
		public string[] kota_kab = new string[100];
		public string[] kecamatan = new string[100];
		public string[] kelurahan = new string[100];
		public string[] kodepos = new string[100];
		public string[] email = new string[100];
		public string[] telp = new string[100];
		public string[] up = new string[100];
		/// <summary>
		/// Counters that start at 1, the same start the lookup counters below use, leaving slot 0
		/// free.
		/// </summary>
		public int key = 1;
		public int kunci = 1;
		public string[] nama_agen = new string[100];
		public string[] alamat_agen = new string[100];
		public string[] propinsi_agen = new string[100];
		public string[] kota_kab_agen = new string[100];
		public string[] kecamatan_agen = new string[100];
		public string[] kelurahan_agen = new string[100];
		public string[] kodepos_agen = new string[100];
		public string[] email_agen = new string[100];
		public string[] telp_agen = new string[100];
		public string[] up_agen = new string[100];
		public int key_agen = 1;
		public int kunci_agen = 1;
		/// <summary>
		/// Each lookup below has a key/kunci counter pair and a 500-slot scode array. In the two
		/// search methods of this file, slot 0 of the scode array holds the prompt and codes fill
		/// slots 1 upward, so spinner position p maps straight to scode[p].
		/// </summary>
		public int key_JkPP = 1;
		public int kunci_JkPP = 1;
		public string[] scode_JkPP = new string[500];
		public int key_AgamaPP = 1;
		public int kunci_AgamaPP = 1;
		public string[] scode_AgamaPP = new string[500];
		public int key_JabatanPP = 1;
		public int kunci_JabatanPP = 1;
		public string[] scode_JabatanPP = new string[500];
		public int key_PekerjaanPP = 1;
		public int kunci_PekerjaanPP = 1;
		public string[] scode_PekerjaanPP = new string[500];
		public int key_PenghasilanPP = 1;
		public int kunci_PenghasilanPP = 1;
		public string[] scode_PenghasilanPP = new string[500];

		public int key_JkCT = 1;
        public int kunci_JkCT = 1;
        public string[] scode_JkCT = new string[500];
        public int key_AgamaCT = 1;
        public int kunci_AgamaCT = 1;
        public string[] scode_AgamaCT = new string[500];
        public int key_JabatanCT = 1;
        public int kunci_JabatanCT = 1;
        public string[] scode_JabatanCT = new string[500];
        public int key_PekerjaanCT = 1;
        public int kunci_PekerjaanCT = 1;
        public string[] scode_PekerjaanCT = new string[500];
        public int key_PenghasilanCT = 1;
        public int kunci_PenghasilanCT = 1;
        public string[] scode_PenghasilanCT = new string[500];

		public int key_SumberPenghasilanPP = 1;
		public int kunci_SumberPenghasilanPP = 1;
		public string[] scode_SumberPenghasilanPP = new string[500];

		public int key_SumberPenghasilanCT = 1;
        public int kunci_SumberPenghasilanCT = 1;
        public string[] scode_SumberPenghasilanCT = new string[500];

        public int key_Hubungan = 1;
        public int kunci_Hubungan = 1;
        public string[] scode_Hubungan = new string[500];
        public int key_CaraBayar = 1;
        public int kunci_CaraBayar = 1;
        public string[] scode_CaraBayar = new string[500];

        public int key_IdentitasPP = 1;
        public int kunci_IdentitasPP = 1;
        public string[] scode_IdentitasPP = new string[500];

        public int key_IdentitasCT = 1;
        public int kunci_IdentitasCT = 1;
        public string[] scode_IdentitasCT = new string[500];

        public int key_propinsi = 1;
        public int kunci_propinsi = 1;
        public string[] scode_propinsi = new string[500];

        public int key_kotakab = 1;
        public int kunci_kotakab = 1;
        public string[] scode_kotakab = new string[500];

        public int key_kecamatan = 1;
        public int kunci_kecamatan = 1;
        public string[] scode_kecamatan = new string[500];

        public int key_kelurahan = 1;
        public int kunci_kelurahan = 1;
        public string[] scode_kelurahan = new string[500];

        public int key_propinsi_korespondensi = 1;
        public int kunci_propinsi_korespondensi = 1;
        public string[] scode_propinsi_korespondensi = new string[500];

        public int key_kotakab_korespondensi = 1;
        public int kunci_kotakab_korespondensi = 1;
        public string[] scode_kotakab_korespondensi = new string[500];

        public int key_kecamatan_korespondensi = 1;
        public int kunci_kecamatan_korespondensi = 1;
        public string[] scode_kecamatan_korespondensi = new string[500];

        public int key_kelurahan_korespondensi = 1;
        public int kunci_kelurahan_korespondensi = 1;
        public string[] scode_kelurahan_korespondensi = new string[500];

        public int key_tertanggung_propinsi = 1;
        public int kunci_tertanggung_propinsi = 1;
        public string[] scode_tertanggung_propinsi = new string[500];

        public int key_tertanggung_kotakab = 1;
        public int kunci_tertanggung_kotakab = 1;
        public string[] scode_tertanggung_kotakab = new string[500];

        public int key_tertanggung_kecamatan = 1;
        public int kunci_tertanggung_kecamatan = 1;
        public string[] scode_tertanggung_kecamatan = new string[500];

        public int key_tertanggung_kelurahan = 1;
        public int kunci_tertanggung_kelurahan = 1;
        public string[] scode_tertanggung_kelurahan = new string[500];

        public int key_tertanggung_propinsi_korespondensi = 1;
        public int kunci_tertanggung_propinsi_korespondensi = 1;
        public string[] scode_tertanggung_propinsi_korespondensi = new string[500];

        public int key_tertanggung_kotakab_korespondensi = 1;
        public int kunci_tertanggung_kotakab_korespondensi = 1;
        public string[] scode_tertanggung_kotakab_korespondensi = new string[500];

        public int key_tertanggung_kecamatan_korespondensi = 1;
        public int kunci_tertanggung_kecamatan_korespondensi = 1;
        public string[] scode_tertanggung_kecamatan_korespondensi = new string[500];

        public int key_tertanggung_kelurahan_korespondensi = 1;
        public int kunci_tertanggung_kelurahan_korespondensi = 1;
        public string[] scode_tertanggung_kelurahan_korespondensi = new string[500];
        #endregion

        #region Fungsi Fungsi Custom
        /// <summary>
        /// Loads the districts for the chosen correspondence city of the insured, binds them to
        /// cboTertanggungKorespondensiKecamatan, and preselects the district saved on
        /// App.CurrentTableDaftar if it appears in the result. An HTTP or JSON failure is not
        /// caught here and surfaces through the returned Task.
        /// </summary>
        public async Task cariTertanggungKorespondensiKecamatan()
        {
            // Resets both counters to 1 so the refill starts after the prompt in slot 0,
            // overwriting codes from an earlier call instead of appending to them.
            key_tertanggung_kecamatan_korespondensi = 1;
            kunci_tertanggung_kecamatan_korespondensi = 1;
            // Spinner position of the previously saved district. It stays 0, the prompt, when
            // nothing matches.
            int pernah_input_kecamatan_tertanggung_korespondensi = 0;
            // Keeps slot 0 of the code array aligned with the prompt label, so position 0 never
            // maps to a real district code.
            scode_tertanggung_kecamatan_korespondensi[0] = "Pilih : ";
            // Stays 0 when the response is empty, which sends the selection below to position 0.
            int jumlah_item = 0;
			// Returns before any HTTP call when the device reports no connection; the spinner and
			// the code array are left as they were.
			if (!CrossConnectivity.Current.IsConnected)
			{
				ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false);
				return;
			}
			else
            {
				// Starts as an empty list so the null and count checks below work whichever branch
				// runs.
				var response = new List<ModelMasterKotaKecKel>();
				// A city code already saved on the record takes priority: while it is non-empty,
				// the city spinner's current selection is not consulted at all.
				if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE))
				{
					var jsonKecamatan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE);
					// JSON parsing runs on a worker thread. Awaiting it from the UI thread brings
					// execution back there, which the spinner updates below require.
					response = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(jsonKecamatan));
				}
				else if (cboTertanggungKorespondensiKabupaten.SelectedItemPosition == -1)
				{
					// With no city selected (position -1), slot 0 of the city code array is sent
					// as the ID.
					var jsonKecamatan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + scode_tertanggung_kotakab_korespondensi[0]);
					response = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(jsonKecamatan));
				}
				else
				{
					// The selected position indexes the city code array directly, because labels
					// and codes share indexes; position 3 sends
					// scode_tertanggung_kotakab_korespondensi[3].
					var jsonKecamatan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KECAMATAN&ID=" + scode_tertanggung_kotakab_korespondensi[cboTertanggungKorespondensiKabupaten.SelectedItemPosition]);
					response = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(jsonKecamatan));
				}
				
                // DeserializeObject returns null for a literal JSON null body, so that case skips
                // all spinner work.
                if (response != null)
                {
                    // An empty list keeps whatever adapter the spinner already had and only resets
                    // its selection.
                    if (response.Count > 0)
                    {
                        // Detaches the old adapter before the new label array is built and bound.
                        cboTertanggungKorespondensiKecamatan.Adapter = null;
                        // A new 500-slot array, so labels from an earlier, longer result do not
                        // linger; slot 0 is the prompt, leaving 499 slots for districts.
                        string[] tertanggungkorespondensikecamatan = new string[500];
                        tertanggungkorespondensikecamatan[0] = "Pilih : ";
                        foreach (var item in response)
                        {
                            // key and kunci move in lockstep, so the label and the code of the
                            // same item share an index: the first item lands in slot 1 of both
                            // arrays, the second in slot 2.
                            tertanggungkorespondensikecamatan[key_tertanggung_kecamatan_korespondensi] = item.DESCRIPTION;
                            scode_tertanggung_kecamatan_korespondensi[kunci_tertanggung_kecamatan_korespondensi] = item.CODE;

                            // Records the position of the item whose code equals the saved
                            // district code. If the code repeats in the list, the last match wins.
                            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE) && App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE == item.CODE)
                            {
                                pernah_input_kecamatan_tertanggung_korespondensi = kunci_tertanggung_kecamatan_korespondensi;
                            }

                            kunci_tertanggung_kecamatan_korespondensi++;
                            key_tertanggung_kecamatan_korespondensi++;
                        }
                        CustomSpinnerAdapter spinnerAdapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.spinner_item, tertanggungkorespondensikecamatan, "");
                        cboTertanggungKorespondensiKecamatan.Adapter = spinnerAdapter;
                        // The adapter's count is used as the upper bound when the saved position
                        // is applied.
                        jumlah_item = spinnerAdapter.Count;
                    }
                    // Applies the remembered position when it lies within the count. For example,
                    // with 12 items and the saved code at the 4th item, position 4 is selected.
                    if (jumlah_item >= pernah_input_kecamatan_tertanggung_korespondensi)
                    {
                        cboTertanggungKorespondensiKecamatan.SetSelection(pernah_input_kecamatan_tertanggung_korespondensi);
                    }
                    else
                    {
                        cboTertanggungKorespondensiKecamatan.SetSelection(0);
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Same flow as the district search, one level down: it loads the sub-districts for the
        /// chosen correspondence district into cboTertanggungKorespondensiKelurahan and preselects
        /// the saved sub-district. It depends on scode_tertanggung_kecamatan_korespondensi and on
        /// the district spinner's selection that the district search set up.
        /// </summary>
        public async Task cariTertanggungKorespondensiKelurahan()
        {
            key_tertanggung_kelurahan_korespondensi = 1;
            kunci_tertanggung_kelurahan_korespondensi = 1;
            int pernah_input_kelurahan_tertanggung_korespondensi = 0;
            scode_tertanggung_kelurahan_korespondensi[0] = "Pilih : ";
            int jumlah_item = 0;
            if (!CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false);
                return;
            }
            else
            {
                var response = new List<ModelMasterKotaKecKel>();
                // A saved district code on the record wins over the district spinner's selection.
                if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE))
                {
                    var jsonKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE);
                    response = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(jsonKelurahan));
                }
                else if (cboTertanggungKorespondensiKecamatan.SelectedItemPosition == -1)
                {
                    // With no district selected, slot 0 of the district code array, the prompt
                    // text, is sent as the ID.
                    var jsonKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + scode_tertanggung_kecamatan_korespondensi[0]);
                    response = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(jsonKelurahan));
                }
                else
                {
                    // Reads the code for the selected district position from the array the
                    // district search filled.
                    var jsonKelurahan = await client.GetStringAsync("api/user/MSTKOTAKECKEL?kode=KELURAHAN&ID=" + scode_tertanggung_kecamatan_korespondensi[cboTertanggungKorespondensiKecamatan.SelectedItemPosition]);
                    response = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<List<ModelMasterKotaKecKel>>(jsonKelurahan));
                }

                if (response != null)
                {
                    if (response.Count > 0)
                    {
                        cboTertanggungKorespondensiKelurahan.Adapter = null;
                        string[] tertanggungkorespondensikelurahan = new string[500];
                        tertanggungkorespondensikelurahan[0] = "Pilih : ";
                        foreach (var item in response)
                        {
                            tertanggungkorespondensikelurahan[key_tertanggung_kelurahan_korespondensi] = item.DESCRIPTION;
                            scode_tertanggung_kelurahan_korespondensi[kunci_tertanggung_kelurahan_korespondensi] = item.CODE;

                            // A saved sub-district code marks the position to preselect once the
                            // adapter is bound.
                            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE) && App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE == item.CODE)
                            {
                                pernah_input_kelurahan_tertanggung_korespondensi = kunci_tertanggung_kelurahan_korespondensi;
                            }

                            kunci_tertanggung_kelurahan_korespondensi++;
                            key_tertanggung_kelurahan_korespondensi++;
                        }
                        CustomSpinnerAdapter spinnerAdapter = new CustomSpinnerAdapter(this.Context, Resource.Layout.spinner_item, tertanggungkorespondensikelurahan, "");
                        cboTertanggungKorespondensiKelurahan.Adapter = spinnerAdapter;

                        jumlah_item = spinnerAdapter.Count;
                    }
                    // When the list is empty, both values are 0, so the spinner is set back to the
                    // prompt.
                    if (jumlah_item >= pernah_input_kelurahan_tertanggung_korespondensi)
                    {
                        cboTertanggungKorespondensiKelurahan.SetSelection(pernah_input_kelurahan_tertanggung_korespondensi);

                    }
                    else
                    {
                        cboTertanggungKorespondensiKelurahan.SetSelection(0);
                    }
                }

                return;
            }
        }
        #endregion Fungsi Fungsi Custom
    }
    #region Custom Class

    /// <summary>
    /// Touch listener for a scrollable EditText placed inside a scrolling parent.
    /// </summary>
    class EditTextScroll : Java.Lang.Object, View.IOnTouchListener
        {
            public bool OnTouch(View v, MotionEvent e) 
            {
                // On every touch event, the parent is told not to steal the gesture, so the text
                // box scrolls instead of the page.
                v.Parent.RequestDisallowInterceptTouchEvent(true);
               switch (e.Action)
                {
                    case MotionEventActions.Up:
                        // Lifting the finger hands touch interception back to the parent.
                        v.Parent.RequestDisallowInterceptTouchEvent(false);
                        break;
                }
                // Returning false leaves the event unconsumed, so the EditText still does its own
                // scrolling and cursor handling.
                return false;
            }
        }

        /// <summary>
        /// RecyclerView adapter over an ObservableCollection of beneficiaries. Each row shows name,
        /// birth date, relationship and share, with edit and delete buttons.
        /// </summary>
        class PenerimaManfaatAdapter : BaseRecycleViewAdapter
        {
            private ObservableCollection<PenerimaManfaat> mData;
            private Android.App.Activity activity;
            private Android.Support.V4.App.Fragment fragment;
            public PenerimaManfaatAdapter(Android.App.Activity activity, Android.Support.V4.App.Fragment fragment, ObservableCollection<PenerimaManfaat> mData)
            {
                this.mData = mData;
                this.activity = activity;
                this.fragment = fragment;
                // Any add or remove in the collection triggers a full redraw through
                // MData_CollectionChanged.
                this.mData.CollectionChanged += MData_CollectionChanged;
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                View itemView = null;
                int layoutId = Resource.Layout.PenerimaManfaatLayout;
                itemView = LayoutInflater.From(parent.Context).
                            Inflate(layoutId, parent, false);
                
                // Each holder reports row clicks to the OnClick and OnLongClick handlers passed in
                // here.
                return new MyViewHolder(itemView, OnClick, OnLongClick);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                PenerimaManfaat item = mData[position];
                var myHolder = holder as MyViewHolder;
                myHolder.NamaPenerimaManfaat.Text = "Nama : " + item.NAMALENGKAP;
                // The birth date goes through Convert.ToDateTime and is formatted with
                // invariant-culture English month names, so 5 March 1990 shows as "Tgl. Lahir : 05
                // March 1990".
                myHolder.TglLahirPenerimaManfaat.Text = "Tgl. Lahir : " + Convert.ToDateTime(item.TANGGALLAHIR).ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
                myHolder.HubunganPenerimaManfaat.Text = "Hubungan : " + item.HUBUNGAN;
                myHolder.BagianPenerimaManfaat.Text = "Bagian : " + item.BAGIAN.ToString() + " %";
                // Holders are reused for other rows, so the handlers from the previous bind are
                // removed first. Without this, one tap would fire edit or delete for every item
                // the holder had ever shown.
                if (myHolder.EditClickHandler != null) myHolder.BtnEdit.Click -= myHolder.EditClickHandler;
                if (myHolder.HapusClickHandler != null) myHolder.BtnHapus.Click -= myHolder.HapusClickHandler;
                // The item and the position are captured at bind time, so each button acts on the
                // row as it was when last bound.
                myHolder.EditClickHandler = (sender, args) => BtnEdit_Click(item, position);
                myHolder.HapusClickHandler = (sender, args) => BtnHapus_Click(item, position);
                myHolder.BtnEdit.Click += myHolder.EditClickHandler;
                myHolder.BtnHapus.Click += myHolder.HapusClickHandler;
                // The status that controls the buttons comes from a different table depending on
                // the App.SPAJ_TAMBAHAN_MODE flag.
                if (App.SPAJ_TAMBAHAN_MODE)
				{
                    // The match uses PIN_LOGIN against the upper-cased App.NO_SPAJ_SELECTED, and
                    // this query runs again on every row bind.
                    var infoStaterkitTambahan = App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN == App.NO_SPAJ_SELECTED.ToUpper()).FirstOrDefault();
					if (infoStaterkitTambahan != null)
					{
						// Statuses 3, 5 and 9 disable both buttons; any other status enables them.
						// When no row is found, the buttons keep whatever Enabled state the reused
						// view already had.
						if (infoStaterkitTambahan.STATUS == 3 || infoStaterkitTambahan.STATUS == 5 || infoStaterkitTambahan.STATUS == 9)
						{
							myHolder.BtnEdit.Enabled = false;
							myHolder.BtnHapus.Enabled = false;
						}
						else
						{
							myHolder.BtnEdit.Enabled = true;
							myHolder.BtnHapus.Enabled = true;
						}
					}
				}
				else
				{
					// Outside that mode, the status row is found by the staterkit ID stored on
					// App.CurrentTableDaftar.
					var infoStaterkit = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == App.CurrentTableDaftar.IDSTATERKIT).FirstOrDefault();
					if (infoStaterkit != null)
					{
						if (infoStaterkit.STATUS == 3 || infoStaterkit.STATUS == 5 || infoStaterkit.STATUS == 9)
						{
							myHolder.BtnEdit.Enabled = false;
							myHolder.BtnHapus.Enabled = false;
						}
						else
						{
							myHolder.BtnEdit.Enabled = true;
							myHolder.BtnHapus.Enabled = true;
						}
					}
				}
			}

            /// <summary>
            /// Re-reads the beneficiary from the database by ID and asks for confirmation only if
            /// the row still exists. The database copy, not the list item, is what gets deleted.
            /// </summary>
            private void BtnHapus_Click(PenerimaManfaat item, int position)
            {
                PenerimaManfaat existPenerimaManfaat = App.CARDatabase.Connection.Table<PenerimaManfaat>().Where(p => p.ID == item.ID).FirstOrDefault();

                if (existPenerimaManfaat != null)
                {
                    ConfirmationAlert("Penerima Manfaat", "Anda yakin untuk hapus data penerima manfaat ?", "HapusPenerimaManfaat", existPenerimaManfaat);
                }
            }

            /// <summary>
            /// Shows an OK/Batal dialog; the action string decides what OK does, and only
            /// "HapusPenerimaManfaat" has an effect.
            /// </summary>
            private void ConfirmationAlert(string title, string msg, string action, object data)
            {
                var builder = new AlertDialog.Builder(this.activity);
                builder.SetTitle(title);
                builder.SetMessage(msg);
                // The beneficiary row is deleted from the database first, and then the entry with
                // the same ID is removed from App.ListPenerimaManfaat. If that list is the
                // collection this adapter watches, the removal redraws the rows.
                builder.SetPositiveButton("OK", (senderAlert, args) => {
                    if (action.Equals("HapusPenerimaManfaat"))
                    {
                        var dataPenerimaManfaat = (PenerimaManfaat)data;
                        App.CARDatabase.Connection.Delete(dataPenerimaManfaat);
                        App.ListPenerimaManfaat.Remove(App.ListPenerimaManfaat.FirstOrDefault(p => p.ID == dataPenerimaManfaat.ID));
                    }
                });
                builder.SetNegativeButton("Batal", (senderAlert, args) => { });
                Dialog dialog = builder.Create();
                dialog.SetCanceledOnTouchOutside(false);
                // The dialog cannot be dismissed by tapping outside it or pressing back, so it
                // closes only through one of its two buttons.
                dialog.SetCancelable(false);
                dialog.Show();
            }

            /// <summary>
            /// Hands the chosen beneficiary to the edit screen through App statics, not through
            /// Intent extras.
            /// </summary>
            private void BtnEdit_Click(PenerimaManfaat selectedItem, int position)
            {
                App.DataPenerimaManfaat = selectedItem;
                // The App.EditPenerimaManfaat flag set here tells the opened screen it is editing
                // App.DataPenerimaManfaat.
                App.EditPenerimaManfaat = true;
                Intent intent = new Intent(activity, typeof(TambahPenerimaManfaatActivity));
                // Starting the activity through the fragment sends the result to the fragment's
                // OnActivityResult, under App.PENERIMA_MANFAAT_REQUEST_CODE.
                fragment.StartActivityForResult(intent, App.PENERIMA_MANFAAT_REQUEST_CODE);
            }

            /// <summary>
            /// The row count always follows the live collection, so it stays in step with the
            /// notifications sent for each change.
            /// </summary>
            public override int ItemCount
            {
                get { return mData.Count; }
            }

            /// <summary>
            /// Collection changes can come from any thread, so the notification is moved onto the
            /// UI thread, which RecyclerView requires.
            /// </summary>
            private void MData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
            {
                activity.RunOnUiThread(NotifyDataSetChanged);
            }
        }

        /// <summary>
        /// Holds the row's text views and buttons, looked up once per inflated row, along with the
        /// edit and delete handlers currently attached.
        /// </summary>
        public class MyViewHolder : RecyclerView.ViewHolder
        {
            public TextView NamaPenerimaManfaat { get; set; }
            public TextView TglLahirPenerimaManfaat { get; set; }
            public TextView HubunganPenerimaManfaat { get; set; }
            public TextView BagianPenerimaManfaat { get; set; }

            public Button BtnEdit { get; set; }
            public Button BtnHapus { get; set; }

            /// <summary>
            /// The handlers are kept so that OnBindViewHolder can remove them before attaching new
            /// ones when the holder is reused.
            /// </summary>
            internal EventHandler EditClickHandler;
            internal EventHandler HapusClickHandler;

            public MyViewHolder(View itemView, Action<RecyclerClickEventArgs> clickListener,
                                Action<RecyclerClickEventArgs> longClickListener) : base(itemView)
            {
                NamaPenerimaManfaat = itemView.FindViewById<TextView>(Resource.Id.tvPenerimaManfaatNama);
                TglLahirPenerimaManfaat = itemView.FindViewById<TextView>(Resource.Id.tvPenerimaManfaatTanggalLahir);
                HubunganPenerimaManfaat = itemView.FindViewById<TextView>(Resource.Id.tvPenerimaManfaatHubungan);
                BagianPenerimaManfaat = itemView.FindViewById<TextView>(Resource.Id.tvPenerimaManfaatBagian);

                BtnEdit = itemView.FindViewById<Button>(Resource.Id.btnPenerimaManfaatEdit);
                BtnHapus = itemView.FindViewById<Button>(Resource.Id.btnPenerimaManfaatHapus);

                // AdapterPosition is read when the click happens, so the listener gets the row's
                // current position even after items above it were removed.
                itemView.Click += (sender, e) => clickListener(new RecyclerClickEventArgs { View = itemView, Position = AdapterPosition });
                itemView.LongClick += (sender, e) => longClickListener(new RecyclerClickEventArgs { View = itemView, Position = AdapterPosition });
            }
        }

    #endregion Custom Class
}
