/*
 * Handles the ItemSelected events of thirteen address spinners, in three groups: polis, polis
 * korespondensi and tertanggung, plus one tertanggung korespondensi propinsi spinner. Each handler
 * reads the code for the picked position from a parallel scode_ array. It writes that code and the
 * item's display text into App.CurrentTableDaftar and, unless IsCopyFrom3I is set, awaits
 * UpdatePolisDanTertanggung. Picks then run down the levels propinsi, kabupaten, kecamatan and
 * kelurahan through the matching cari method for the next level. Checkboxes copy a pick by
 * position into paired spinners, and cboAlamatPengirimanPolis at index 3 makes polis korespondensi
 * picks also fill the KIRIMPOLIS fields.
 */
using System;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V13.App;
using Android;
using Android.Support.V4.Content;
using Android.Content;
using Newtonsoft.Json;
using Android.Text;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Content.PM;
using Android.Support.Design.Widget;
using Android.Text.Method;
using Android.Graphics;
using Plugin.Connectivity;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
	{
		/// <summary>
		/// Stores the tertanggung korespondensi propinsi pick, then moves on to the korespondensi
		/// kabupaten level. It does not mirror into any other spinner.
		/// </summary>
		private async void CboTertanggungKorespondensiPropinsi_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			// A position whose code is null or empty does not count as a real choice, and the else
			// branch puts the spinner back on position 0. For example, with codes ["", "11",
			// "12"], picking position 0 stores nothing, while picking position 2 continues with
			// code "12".
			if (!string.IsNullOrEmpty(scode_tertanggung_propinsi_korespondensi[cboTertanggungKorespondensiPropinsi.SelectedItemPosition]))
			{
				// The code array and the spinner's items are matched by index, so position n in
				// the spinner takes its code from element n.
				if (scode_tertanggung_propinsi_korespondensi.Length > 0)
				{
					// A position of -1 or one past the end of the array does not index the array
					// here; both fall back to element 0 as the stored code.
					if (cboTertanggungKorespondensiPropinsi.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = scode_tertanggung_propinsi_korespondensi[0];
					}
					else if (cboTertanggungKorespondensiPropinsi.SelectedItemPosition >= scode_tertanggung_propinsi_korespondensi.Length)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = scode_tertanggung_propinsi_korespondensi[0];
					}
					else
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = scode_tertanggung_propinsi_korespondensi[cboTertanggungKorespondensiPropinsi.SelectedItemPosition];
					}
				}
				// The display name comes from the spinner item's ToString and is stored next to
				// the code, so the two fields always come from the same pick.
				App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI = cboTertanggungKorespondensiPropinsi.SelectedItem.ToString();
				// When IsCopyFrom3I is set, the code and name are still written, but the update
				// call, the next-level lookup and all mirroring are skipped.
				if (IsCopyFrom3I) return;
				// The awaits run one after another, so UpdatePolisDanTertanggung finishes before
				// the next level's cari method starts.
				await UpdatePolisDanTertanggung();
				await cariTertanggungKorespondensiKabupaten();
			}
			else cboTertanggungKorespondensiPropinsi.SetSelection(0);
		}
		/// <summary>
		/// Kelurahan is the lowest level, so after saving the pick this handler calls no further
		/// cari method and only mirrors into the korespondensi kelurahan spinner.
		/// </summary>
		private async void CboTertanggungKelurahan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_tertanggung_kelurahan[cboTertanggungKelurahan.SelectedItemPosition]))
			{
				if (scode_tertanggung_kelurahan.Length > 0)
				{
					if (cboTertanggungKelurahan.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE = scode_tertanggung_kelurahan[0];
					}
					else if (cboTertanggungKelurahan.SelectedItemPosition >= scode_tertanggung_kelurahan.Length)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE = scode_tertanggung_kelurahan[0];
					}
					else
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE = scode_tertanggung_kelurahan[cboTertanggungKelurahan.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN = cboTertanggungKelurahan.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				// With chkTertanggungAlamatSamaKoresponden checked, the korespondensi spinner is
				// moved to the same position. This relies on both spinners listing the same items
				// in the same order.
				if (chkTertanggungAlamatSamaKoresponden.Checked)
				{
					// The mirror is skipped at position -1, so the korespondensi spinner is never
					// set to an invalid position.
					if (cboTertanggungKelurahan.SelectedItemPosition != -1)
					{
						cboTertanggungKorespondensiKelurahan.SetSelection(cboTertanggungKelurahan.SelectedItemPosition);
					}
					// The field is copied directly so the model holds the new value without
					// waiting for any ItemSelected event that the korespondensi spinner might
					// raise when its position changes.
					App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN;
				}
			}
			else cboTertanggungKelurahan.SetSelection(0);
		}
		/// <summary>
		/// Stores the tertanggung kecamatan pick, loads the kelurahan level through
		/// cariTertanggungKelurahan, and when the checkbox is set mirrors the pick into the
		/// korespondensi kecamatan spinner.
		/// </summary>
		private async void CboTertanggungKecamatan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_tertanggung_kecamatan[cboTertanggungKecamatan.SelectedItemPosition]))
			{
				if (scode_tertanggung_kecamatan.Length > 0)
				{
					if (cboTertanggungKecamatan.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE = scode_tertanggung_kecamatan[0];
					}
					else if (cboTertanggungKecamatan.SelectedItemPosition >= scode_tertanggung_kecamatan.Length)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE = scode_tertanggung_kecamatan[0];
					}
					else
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE = scode_tertanggung_kecamatan[cboTertanggungKecamatan.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN = cboTertanggungKecamatan.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				// The tertanggung kelurahan lookup runs before the mirroring block, so the
				// non-korespondensi chain is refreshed first.
				await cariTertanggungKelurahan();
				if (chkTertanggungAlamatSamaKoresponden.Checked)
				{
					if (cboTertanggungKecamatan.SelectedItemPosition != -1)
					{
						cboTertanggungKorespondensiKecamatan.SetSelection(cboTertanggungKecamatan.SelectedItemPosition);
					}
					App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN;
					// The korespondensi kelurahan level is reloaded from the copied kecamatan, so
					// the mirrored chain follows the same cascade as the main one.
					await cariTertanggungKorespondensiKelurahan();
				}
			}
			else cboTertanggungKecamatan.SetSelection(0);
		}
		/// <summary>
		/// Same pattern one level up: saves the kabupaten pick, runs cariTertanggungKecamatan, and
		/// optionally mirrors into the korespondensi kabupaten spinner and its next level.
		/// </summary>
		private async void CboTertanggungKabupaten_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_tertanggung_kotakab[cboTertanggungKabupaten.SelectedItemPosition]))
			{
				if (scode_tertanggung_kotakab.Length > 0)
				{
					if (cboTertanggungKabupaten.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE = scode_tertanggung_kotakab[0];
					}
					else if (cboTertanggungKabupaten.SelectedItemPosition >= scode_tertanggung_kotakab.Length)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE = scode_tertanggung_kotakab[0];
					}
					else
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE = scode_tertanggung_kotakab[cboTertanggungKabupaten.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN = cboTertanggungKabupaten.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				await cariTertanggungKecamatan();
				if (chkTertanggungAlamatSamaKoresponden.Checked)
				{
					if (cboTertanggungKabupaten.SelectedItemPosition != -1)
					{
						cboTertanggungKorespondensiKabupaten.SetSelection(cboTertanggungKabupaten.SelectedItemPosition);
					}
					App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN;
					// The mirrored branch calls the korespondensi kecamatan lookup directly
					// instead of relying on the korespondensi spinner's own handler to do so.
					await cariTertanggungKorespondensiKecamatan();
				}
			}
			else cboTertanggungKabupaten.SetSelection(0);
		}
		/// <summary>
		/// The top of the tertanggung cascade. It saves the propinsi pick, then reloads kabupaten
		/// for the main address and, when mirrored, for the korespondensi address.
		/// </summary>
		private async void CboTertanggungPropinsi_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_tertanggung_propinsi[cboTertanggungPropinsi.SelectedItemPosition]))
			{
				if (scode_tertanggung_propinsi.Length > 0)
				{
					if (cboTertanggungPropinsi.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE = scode_tertanggung_propinsi[0];
					}
					else if (cboTertanggungPropinsi.SelectedItemPosition >= scode_tertanggung_propinsi.Length)
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE = scode_tertanggung_propinsi[0];
					}
					else
					{
						App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE = scode_tertanggung_propinsi[cboTertanggungPropinsi.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI = cboTertanggungPropinsi.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				await cariTertanggungKabupaten();
				if (chkTertanggungAlamatSamaKoresponden.Checked)
				{
					if (cboTertanggungPropinsi.SelectedItemPosition != -1)
					{
						cboTertanggungKorespondensiPropinsi.SetSelection(cboTertanggungPropinsi.SelectedItemPosition);
					}
					App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI = App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI;
					// This call follows the direct field copy, so the korespondensi kabupaten
					// lookup sees the new propinsi value.
					await cariTertanggungKorespondensiKabupaten();
				}
			}
			else cboTertanggungPropinsi.SetSelection(0);
		}

        /// <summary>
        /// Saves the polis korespondensi kelurahan pick and shows it in a text field. When shipping
        /// index 3 is selected, it also fills the kirim polis fields.
        /// </summary>
        private async void CboPolisKorespondensiKelurahan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_kelurahan_korespondensi[cboPolisKorespondensiKelurahan.SelectedItemPosition]))
			{
				if (scode_kelurahan_korespondensi.Length > 0)
				{
					if (cboPolisKorespondensiKelurahan.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE = scode_kelurahan_korespondensi[0];
					}
					else if (cboPolisKorespondensiKelurahan.SelectedItemPosition >= scode_kelurahan_korespondensi.Length)
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE = scode_kelurahan_korespondensi[0];
					}
					else
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE = scode_kelurahan_korespondensi[cboPolisKorespondensiKelurahan.SelectedItemPosition];
					}
				}				
				App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN = cboPolisKorespondensiKelurahan.SelectedItem.ToString();
				// The text view is updated before the IsCopyFrom3I check, so it shows the pick
				// even when the rest of the handler is skipped.
				txtKelurahanKorespondensiPemegangPolis.Text = cboPolisKorespondensiKelurahan.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				// Position 3 of cboAlamatPengirimanPolis links the shipping fields to the polis
				// korespondensi address, so every level's handler copies its value there.
				if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
				{
					App.CurrentTableDaftar.KELURAHANKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
					txtKelurahanKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
					// In this handler only, the recipient name is reset to POLISNAMA, and the
					// email, UP and phone fields are set to empty strings.
					App.CurrentTableDaftar.NAMAKIRIMPOLIS = App.CurrentTableDaftar.POLISNAMA;
					App.CurrentTableDaftar.EMAILKIRIMPOLIS = "";
					App.CurrentTableDaftar.UPKIRIMPOLIS = "";
					App.CurrentTableDaftar.TELPKIRIMPOLIS = "";
				}
			}
			else cboPolisKorespondensiKelurahan.SetSelection(0);
        }
        /// <summary>
        /// Saves the polis korespondensi kecamatan pick, reloads kelurahan through
        /// cariPolisKelurahanKorespondensi, and copies the kecamatan into the kirim polis fields
        /// under shipping index 3.
        /// </summary>
        private async void CboPolisKorespondensiKecamatan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_kecamatan_korespondensi[cboPolisKorespondensiKecamatan.SelectedItemPosition]))
			{
				if (scode_kecamatan_korespondensi.Length > 0)
				{
					if (cboPolisKorespondensiKecamatan.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE = scode_kecamatan_korespondensi[0];
					}
					else if (cboPolisKorespondensiKecamatan.SelectedItemPosition >= scode_kecamatan_korespondensi.Length)
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE = scode_kecamatan_korespondensi[0];
					}
					else
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE = scode_kecamatan_korespondensi[cboPolisKorespondensiKecamatan.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN = cboPolisKorespondensiKecamatan.SelectedItem.ToString();
				txtKecamatanKorespondensiPemegangPolis.Text = cboPolisKorespondensiKecamatan.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				await cariPolisKelurahanKorespondensi();
				// The shipping copy runs after the kelurahan lookup has been awaited, and it
				// updates both the model field and the visible text view.
				if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
				{
					App.CurrentTableDaftar.KECAMATANKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
					txtKecamatanKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
				}
			}
			else cboPolisKorespondensiKecamatan.SetSelection(0);
		}
		/// <summary>
		/// Saves the polis korespondensi kabupaten pick, reloads its kecamatan level, and under
		/// shipping index 3 copies the kabupaten into KABUPATENKIRIMPOLIS and its text view.
		/// </summary>
		private async void CboPolisKorespondensiKabupaten_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_kotakab_korespondensi[cboPolisKorespondensiKabupaten.SelectedItemPosition]))
			{
				if (scode_kotakab_korespondensi.Length > 0)
				{
					if (cboPolisKorespondensiKabupaten.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE = scode_kotakab_korespondensi[0];
					}
					else if (cboPolisKorespondensiKabupaten.SelectedItemPosition >= scode_kotakab_korespondensi.Length)
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE = scode_kotakab_korespondensi[0];
					}
					else
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE = scode_kotakab_korespondensi[cboPolisKorespondensiKabupaten.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN = cboPolisKorespondensiKabupaten.SelectedItem.ToString();
				txtKabupatenKorespondensiPemegangPolis.Text = cboPolisKorespondensiKabupaten.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				await cariPolisKecamatanKorespondensi();
				if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
				{
					App.CurrentTableDaftar.KABUPATENKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
					txtKabupatenKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
				}
			}
			else cboPolisKorespondensiKabupaten.SetSelection(0);
		}
		/// <summary>
		/// The top of the polis korespondensi cascade. It saves the propinsi pick, reloads
		/// kabupaten, and under shipping index 3 copies the propinsi into the kirim polis fields.
		/// </summary>
		private async void CboPolisKorespondensiPropinsi_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_propinsi_korespondensi[cboPolisKorespondensiPropinsi.SelectedItemPosition]))
			{
				if (scode_propinsi_korespondensi.Length > 0)
				{
					if (cboPolisKorespondensiPropinsi.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE = scode_propinsi_korespondensi[0];
					}
					else if (cboPolisKorespondensiPropinsi.SelectedItemPosition >= scode_propinsi_korespondensi.Length)
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE = scode_propinsi_korespondensi[0];
					}
					else
					{
						App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE = scode_propinsi_korespondensi[cboPolisKorespondensiPropinsi.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI = cboPolisKorespondensiPropinsi.SelectedItem.ToString();
				txtProvinsiKorespondensiPemegangPolis.Text = cboPolisKorespondensiPropinsi.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				// Logs the stored propinsi code under tags "1" and "2", before and after the
				// kabupaten lookup, so any change made during that call shows up in the log.
				Android.Util.Log.Debug("1", App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE);
				await cariPolisKabupatenKorespondensi();
				Android.Util.Log.Debug("2", App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE);
				if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
				{
					App.CurrentTableDaftar.PROPINSIKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
					txtPropinsiKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
				}
			}
			else cboPolisKorespondensiPropinsi.SetSelection(0);
		}

        /// <summary>
        /// Saves the polis kelurahan pick and can copy it to two places: the polis korespondensi
        /// spinner and the tertanggung spinner, each guarded by its own checkbox.
        /// </summary>
        private async void CboPolisKelurahan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_kelurahan[cboPolisKelurahan.SelectedItemPosition]))
			{
				if (scode_kelurahan.Length > 0)
				{
					if (cboPolisKelurahan.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE = scode_kelurahan[0];
					}
					else if (cboPolisKelurahan.SelectedItemPosition >= scode_kelurahan.Length)
					{
						App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE = scode_kelurahan[0];
					}
					else
					{
						App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE = scode_kelurahan[cboPolisKelurahan.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.POLISALAMAT_KELURAHAN = cboPolisKelurahan.SelectedItem.ToString();
				txtKelurahanPemegangPolis.Text = cboPolisKelurahan.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				// Both checkbox blocks run on their own, so one pick can update the korespondensi
				// address, the tertanggung address, or both, using the same position index.
				if (chkPolisAlamatSamaKoresponden.Checked)
				{
					cboPolisKorespondensiKelurahan.SetSelection(cboPolisKelurahan.SelectedItemPosition);
					App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
				}
				if (chkPolisSamaTertanggung.Checked)
				{
					cboTertanggungKelurahan.SetSelection(cboPolisKelurahan.SelectedItemPosition);
					App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
				}
			}
			else cboPolisKelurahan.SetSelection(0);
        }
        /// <summary>
        /// Saves the polis kecamatan pick and reloads polis kelurahan. The mirror blocks then
        /// reload the korespondensi and tertanggung kelurahan levels from the copied value.
        /// </summary>
        private async void CboPolisKecamatan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_kecamatan[cboPolisKecamatan.SelectedItemPosition]))
			{
				if (scode_kecamatan.Length > 0)
				{
					if (cboPolisKecamatan.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE = scode_kecamatan[0];
					}
					else if (cboPolisKecamatan.SelectedItemPosition >= scode_kecamatan.Length)
					{
						App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE = scode_kecamatan[0];
					}
					else
					{
						App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE = scode_kecamatan[cboPolisKecamatan.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.POLISALAMAT_KECAMATAN = cboPolisKecamatan.SelectedItem.ToString();
				txtKecamatanPemegangPolis.Text = cboPolisKecamatan.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				await cariPolisKelurahan();
				if (chkPolisAlamatSamaKoresponden.Checked)
				{
					cboPolisKorespondensiKecamatan.SetSelection(cboPolisKecamatan.SelectedItemPosition);
					App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
					await cariPolisKelurahanKorespondensi();
				}
				if (chkPolisSamaTertanggung.Checked)
				{
					cboTertanggungKecamatan.SetSelection(cboPolisKecamatan.SelectedItemPosition);
					App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
					// Each mirror copies the field first and then awaits its own lookup, so the
					// tertanggung chain reloads from the polis kecamatan just stored.
					await cariTertanggungKelurahan();
				}
			}
			else cboPolisKecamatan.SetSelection(0);	
        }
        /// <summary>
        /// Saves the polis kabupaten pick, reloads polis kecamatan, and pushes the same position
        /// into the korespondensi and tertanggung kabupaten spinners when their checkboxes are
        /// checked.
        /// </summary>
        private async void CboPolisKabupaten_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{			
			if (!string.IsNullOrEmpty(scode_kotakab[cboPolisKabupaten.SelectedItemPosition]))
			{
				if (scode_kotakab.Length > 0)
				{
					if (cboPolisKabupaten.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE = scode_kotakab[0];
					}
					else if (cboPolisKabupaten.SelectedItemPosition >= scode_kotakab.Length)
					{
						App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE = scode_kotakab[0];
					}
					else
					{
						App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE = scode_kotakab[cboPolisKabupaten.SelectedItemPosition];
					}
				}
				App.CurrentTableDaftar.POLISALAMAT_KABUPATEN = cboPolisKabupaten.SelectedItem.ToString();
				txtKabkotPemegangPolis.Text = cboPolisKabupaten.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				await cariPolisKecamatan();
				if (chkPolisAlamatSamaKoresponden.Checked)
				{
					cboPolisKorespondensiKabupaten.SetSelection(cboPolisKabupaten.SelectedItemPosition);
					App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
					await cariPolisKecamatanKorespondensi();
				}
				if (chkPolisSamaTertanggung.Checked)
				{
					cboTertanggungKabupaten.SetSelection(cboPolisKabupaten.SelectedItemPosition);
					App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
					await cariTertanggungKecamatan();
				}
			}
			else cboPolisKabupaten.SetSelection(0);			
        }
        /// <summary>
        /// The top of the polis cascade. A propinsi pick reloads kabupaten for the polis address
        /// and, when mirrored, for the korespondensi and tertanggung addresses.
        /// </summary>
        private async void CboPolisPropinsi_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{
			if (!string.IsNullOrEmpty(scode_propinsi[cboPolisPropinsi.SelectedItemPosition]))
			{
				if (scode_propinsi.Length > 0)
				{
					if (cboPolisPropinsi.SelectedItemPosition == -1)
					{
						App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE = scode_propinsi[0];
					}
					else if (cboPolisPropinsi.SelectedItemPosition >= scode_propinsi.Length)
					{
						App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE = scode_propinsi[0];
					}
					else
					{
						App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE = scode_propinsi[cboPolisPropinsi.SelectedItemPosition];
					}
				}
				// Unlike the lower polis levels, this handler writes no text view. The name goes
				// only into POLISALAMAT_PROPINSI.
				App.CurrentTableDaftar.POLISALAMAT_PROPINSI = cboPolisPropinsi.SelectedItem.ToString();
				if (IsCopyFrom3I) return;
				await UpdatePolisDanTertanggung();
				await cariPolisKabupaten();
				if (chkPolisAlamatSamaKoresponden.Checked)
				{
					cboPolisKorespondensiPropinsi.SetSelection(cboPolisPropinsi.SelectedItemPosition);
					App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI = App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
					await cariPolisKabupatenKorespondensi();
				}
				// With chkPolisSamaTertanggung checked, the tertanggung propinsi takes the same
				// position and name, and its kabupaten level is reloaded from that value.
				if (chkPolisSamaTertanggung.Checked)
				{
					cboTertanggungPropinsi.SetSelection(cboPolisPropinsi.SelectedItemPosition);
					App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI = App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
					await cariTertanggungKabupaten();
				}
			}
			else cboPolisPropinsi.SetSelection(0);
		}
	}
}
