/*
 * Handlers that copy each form widget's current value into the shared App.CurrentTableDaftar
 * record, so the record follows the screen on every keystroke or spinner change. When
 * POLISSAMADENGANTERTANGGUNG is set, several policy-holder handlers also write their text into the
 * matching insured-person widget, which raises that widget's own TextChanged event in turn. The
 * agent-code handler calls GetNama, which checks connectivity, asks the ValidAgen endpoint with a
 * token chosen by mode, and then fills the name and licence fields and App.CurrentUser only when
 * the returned UserId equals the code now in the box. The correspondence-address spinners look up
 * a code in parallel scode arrays and store both the code and the label. Unless IsCopyFrom3I is
 * set, they then await UpdatePolisDanTertanggung and load the next lower level's choices.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using SPAJMobile.Droid.Activities;
using System.Net.Http;
using Android.Support.V7.App;
using Android;
using Android.Util;
using Android.Text;
using Plugin.Connectivity;
using Newtonsoft.Json;
using SPAJMobile.Droid.Helpers;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        #region orang pemegang tertangung
        /// <summary>
        /// Handlers in this region store the raw Text with no trimming or validation, so an empty
        /// box stores an empty string rather than null.
        /// </summary>
        private void TxtTertanggungSumberPenghasilan_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT = txtTertanggungSumberPenghasilan.Text;
        }

        private void TxtTertanggungPekerjaan_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = txtTertanggungPekerjaan.Text;
        }

        private void TxtTertanggungJabatan_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = txtTertanggungJabatan.Text;
        }

        private void TxtTglLahirTertanggung_TextChanged1(object sender, TextChangedEventArgs e)
        {

        }

        private void TxtnikTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The identity number is kept as text, so leading zeros and any non-digit characters
            // reach the record unchanged.
            App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS = txtnikTertanggung.Text;
        }

        private void TxtrwKorespondensiTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            // RT and RW numbers are stored as strings, unlike the height and weight fields, which
            // are parsed to int.
            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRW= txtrwKorespondensiTertanggung.Text;
        }

        private void TxtrtKorespondensiTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRT = txtrtKorespondensiTertanggung.Text;
        }

        private void TxtTertanggungAlamatKorespondensi_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSI = txtTertanggungAlamatKorespondensi.Text;
        }

        private void TxtkodePosTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This postal code is stored as text and is not checked for length or digits.
            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KODEPOS = txtkodePosTertanggung.Text;
        }

        private void TxtrwTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGALAMAT_RW= txtrwTertanggung.Text;
        }

        private void TxtrtTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGALAMAT_RT = txtrtTertanggung.Text;
        }

        private void TxtalamatSesuaiKtpTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGALAMAT = txtalamatSesuaiKtpTertanggung.Text;
        }

        private void TxttempatLahirTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR = txttempatLahirTertanggung.Text;
        }

        private void TxtnamaLengkapTertanggung_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGNAMA = txtnamaLengkapTertanggung.Text;
        }
        #endregion

        #region KIRIMPOLIS

        /// <summary>
        /// The KIRIMPOLIS handlers each write one field of the record. None of them mirrors its
        /// value into another widget.
        /// </summary>
        private void TxtKelurahanKirimPolis_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.KELURAHANKIRIMPOLIS = txtKelurahanKirimPolis.Text;
        }

        private void TxtKecamatanKirimPolis_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.KECAMATANKIRIMPOLIS = txtKecamatanKirimPolis.Text;
        }

        private void TxtKabupatenKirimPolis_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.KABUPATENKIRIMPOLIS = txtKabupatenKirimPolis.Text;
        }

        private void TxtPropinsiKirimPolis_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.PROPINSIKIRIMPOLIS = txtPropinsiKirimPolis.Text;
        }

        /// <summary>
        /// This writes POLISALAMAT_KODEPOS, the policy address postal code. That is a separate
        /// field from KODEPOSKIRIMPOLIS, which the next handler sets.
        /// </summary>
        private void TxtPolisAlamatKodepos_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMAT_KODEPOS = txtPolisAlamatKodepos.Text;
        }

        private void TxtKodeposKirimPolis_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.KODEPOSKIRIMPOLIS = txtKodeposKirimPolis.Text;
        }

        private void TxtAlamatKirimPolis_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.ALAMATKIRIMPOLIS = txtAlamatKirimPolis.Text;
        }

        private void TxtEmailKirim_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The email is stored as typed, with no format check in this handler.
            App.CurrentTableDaftar.EMAILKIRIMPOLIS = txtEmailKirim.Text;
        }

        private void TxtNamaKirim_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.NAMAKIRIMPOLIS = txtNamaKirim.Text;
        }

        private void TxtRWKirim_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.RWKIRIMPOLIS = txtRWKirim.Text;
        }

        private void TxtRTKirim_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.RTKIRIMPOLIS = txtRTKirim.Text;
        }

        private void TxtUP_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.UPKIRIMPOLIS = txtUP.Text;
        }
        #endregion
        #region RIWAYAT KESEHATAN
        /// <summary>
        /// Free-text answer stored as a string. Compare the integer parsing in the next handler.
        /// </summary>
        private void TxtPertanyaan3_17_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_17_NEW_TEXT =  txtPertanyaan3_17.Text;
        }

        /// <summary>
        /// An empty box stores 0, so a cleared field and a typed "0" give the same value. Text that
        /// is not a whole number makes Convert.ToInt32 throw inside the event handler.
        /// </summary>
        private void TxtPertanyaan3_16_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtPertanyaan3_16.Text != "")
            {
                // For example, typing "12" stores the int 12.
                App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT = Convert.ToInt32( txtPertanyaan3_16.Text);
            }
            else
            {
                App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT = 0;
            }
        }

        /// <summary>
        /// txtPernyataanSakit is the box that the question spinners below enable or disable
        /// according to stat.
        /// </summary>
        private void TxtPernyataanSakit_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN7_TEXT = txtPernyataanSakit.Text;
        }
        #endregion
        #region ALAMAT POLIS KORESPONDENSI
        /// <summary>
        /// The four correspondence-address handlers here only store their text. They do not mirror
        /// into the insured fields, unlike the email handler that follows.
        /// </summary>
        private void TxtPolisAlamatKorespondensiKodepos_TextChanged1(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS = txtPolisAlamatKorespondensiKodepos.Text;
        }

        private void TxtPolisAlamatKorespondensiRW_TextChanged1(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW = txtPolisAlamatKorespondensiRW.Text;
        }

        private void TxtPolisAlamatKorespondensiRT_TextChanged1(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT = txtPolisAlamatKorespondensiRT.Text;
        }

        private void TxtPolisAlamatKorespondensi_TextChanged1(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI = txtPolisAlamatKorespondensi.Text;
        }

        private void TxtkonfEmailPemegangPolis_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The confirmation email is stored first. It is then copied to the insured
            // confirmation box when policy holder and insured are the same person.
            App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM = txtkonfEmailPemegangPolis.Text;
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                // Setting this Text raises txtkonfEmailTertanggung's TextChanged event, so
                // whatever handler is attached to it also runs.
                txtkonfEmailTertanggung.Text = txtkonfEmailPemegangPolis.Text;
            }
        }

        #endregion

        #region RINCIAN PRIBADI POLIS

        private void TxtPolisSumberPenghasilan_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT = txtPolisSumberPenghasilan.Text;
        }

        /// <summary>
        /// Empty text becomes 0. Otherwise the text is parsed, so "170" stores 170, and non-numeric
        /// text makes Convert.ToInt32 throw before the mirroring step is reached.
        /// </summary>
        private void TxtPolisTinggiBadan_TextChanged(object sender, TextChangedEventArgs e)
        {
            if(txtPolisTinggiBadan.Text != "")
            {
                App.CurrentTableDaftar.POLISTINGGIBADAN = Convert.ToInt32(txtPolisTinggiBadan.Text);
            }
            else
            {
                App.CurrentTableDaftar.POLISTINGGIBADAN = 0;
            }
            // The mirror copies the raw text, not the parsed int. The insured height box therefore
            // shows exactly what was typed, including an empty string.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                // Assigning Text fires the insured height box's own TextChanged event, which does
                // its own parsing of the same value.
                txttinggiBdnTertanggung.Text = txtPolisTinggiBadan.Text;
            }
        }

        /// <summary>
        /// The policy-holder identity number is copied into txtnikTertanggung, whose handler above
        /// then stores it as TERTANGGUNGNOIDENTITAS.
        /// </summary>
        private void TxtPolisNoIdentitas_TextChanged1(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISNOIDENTITAS = txtPolisNoIdentitas.Text;
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                txtnikTertanggung.Text = txtPolisNoIdentitas.Text;
            }
        }

        /// <summary>
        /// The rule is the same as for height: empty gives 0, digits are parsed, and when
        /// POLISSAMADENGANTERTANGGUNG is set the raw text is copied to the insured weight box.
        /// </summary>
        private void TxtPolisBeratBadan_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtPolisBeratBadan.Text != "")
            {
                App.CurrentTableDaftar.POLISBERATBADAN = Convert.ToInt32(txtPolisBeratBadan.Text);
            }
            else
            {
                App.CurrentTableDaftar.POLISBERATBADAN = 0;
            }
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                txtberatBdnTertanggung.Text = txtPolisBeratBadan.Text;
            }

        }

        /// <summary>
        /// Place of birth is stored only for the policy holder. It is not copied to
        /// txttempatLahirTertanggung even when holder and insured are the same.
        /// </summary>
        private void TxtPolisTmptLahir_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISTMPTLAHIR = txtPolisTmptLahir.Text;
        }

        /// <summary>
        /// The mirroring runs before the store here. Because the two steps write different record
        /// fields, swapping their order would not change the resulting record.
        /// </summary>
        private void TxtPolisPekerjaan_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                // This triggers TxtTertanggungPekerjaan_TextChanged, which stores
                // TERTANGGUNGPEKERJAANTEXT.
                txtTertanggungPekerjaan.Text = txtPolisPekerjaan.Text;
            }
            App.CurrentTableDaftar.POLISPEKERJAANTEXT = txtPolisPekerjaan.Text;
        }

        private void TxtPolisAlamatRW_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMAT_RW = txtPolisAlamatRW.Text;
        }

        private void TxtPolisAlamatRT_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMAT_RT = txtPolisAlamatRT.Text;
        }

        /// <summary>
        /// Like the occupation handler, this copies to the insured field first, which stores
        /// TERTANGGUNGJABATANTEXT through its own handler, and then stores POLISJABATANTEXT.
        /// </summary>
        private void TxtPolisJabatan_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                txtTertanggungJabatan.Text = txtPolisJabatan.Text;
            }
            App.CurrentTableDaftar.POLISJABATANTEXT = txtPolisJabatan.Text;
        }

        /// <summary>
        /// The KTP address of the policy holder is stored, but not mirrored to
        /// txtalamatSesuaiKtpTertanggung.
        /// </summary>
        private void TxtPolisAlamat_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISALAMAT = txtPolisAlamat.Text;
        }

        /// <summary>
        /// The email is copied to txtemailTertanggung only while POLISSAMADENGANTERTANGGUNG is
        /// true. Turning the flag on later does not copy text that is already there.
        /// </summary>
        private void TxtPolisEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISEMAIL = txtPolisEmail.Text;
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                txtemailTertanggung.Text = txtPolisEmail.Text;
            }
        }

        /// <summary>
        /// The phone number is kept as text, so a leading zero or "+" prefix is preserved.
        /// </summary>
        private void TxtPolisNoHP_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISNOHP = txtPolisNoHP.Text;
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                txtnoHpTertanggung.Text = txtPolisNoHP.Text;
            }
        }

        /// <summary>
        /// The name is stored only for the policy holder. It is not copied into
        /// txtnamaLengkapTertanggung.
        /// </summary>
        private void TxtPolisNama_TextChanged(object sender, TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.POLISNAMA = txtPolisNama.Text;
        }
        #endregion

        #region AGAMA
        /// <summary>
        /// Nothing is stored when no item is selected (position -1) or when scode_AgamaPP is empty.
        /// The record then keeps its previous religion values.
        /// </summary>
        private void CboAgama_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboAgama.SelectedItemPosition != -1 && scode_AgamaPP.Length != 0)
            {
                // A position past the end of the code array falls back to the first code, but
                // POLISAGAMA still records the real position. For example, with 6 codes and
                // position 7, POLISAGAMA_CODE gets scode_AgamaPP[0] and POLISAGAMA gets 7.
                if (cboAgama.SelectedItemPosition >= scode_AgamaPP.Length)
                {
                    App.CurrentTableDaftar.POLISAGAMA_CODE = scode_AgamaPP[0];
                    App.CurrentTableDaftar.POLISAGAMA = cboAgama.SelectedItemPosition;
                }
                else
                {
                    // In range, the code and the spinner position are stored together, so both
                    // refer to the same entry.
                    App.CurrentTableDaftar.POLISAGAMA_CODE = scode_AgamaPP[cboAgama.SelectedItemPosition];
                    App.CurrentTableDaftar.POLISAGAMA = cboAgama.SelectedItemPosition;
                }

            }
        }
        #endregion

        #region penerima manfaat
        /// <summary>
        /// The beneficiary is entered in a separate activity. Its result comes back through the
        /// fragment's activity-result callback, tagged with App.PENERIMA_MANFAAT_REQUEST_CODE.
        /// </summary>
        private void BtnTambahPenerima_Clicked(object sender, EventArgs e)
        {
            var intent = new Intent(Activity, typeof(TambahPenerimaManfaatActivity));

            StartActivityForResult(intent, App.PENERIMA_MANFAAT_REQUEST_CODE);
        }
        #endregion

        #region RIWAYAT KESEHATAN
        /// <summary>
        /// Whether txtPernyataanSakit is enabled depends only on stat: it is disabled when stat is
        /// 3, 5 or 9 and enabled otherwise. The selected answer does not change the outcome. Every
        /// question handler below follows the same rule.
        /// </summary>
        private void CboPertanyaan6_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboPertanyaan6.SelectedItemPosition == 1)
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }

            }
            else
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            // The 0-based spinner position is stored, not the item label. Position 1 is the index
            // tested above.
            App.CurrentTableDaftar.PERTANYAAN6_NEW = cboPertanyaan6.SelectedItemPosition;
        }

        /// <summary>
        /// Same enable rule as question 6, based on stat alone; the position goes to
        /// PERTANYAAN5_NEW.
        /// </summary>
        private void CboPertanyaan5_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboPertanyaan5.SelectedItemPosition == 1)
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            else
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            App.CurrentTableDaftar.PERTANYAAN5_NEW = cboPertanyaan5.SelectedItemPosition;
        }

        /// <summary>
        /// Same enable rule; the position goes to PERTANYAAN4_NEW.
        /// </summary>
        private void CboPertanyaan4_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboPertanyaan4.SelectedItemPosition == 1)
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            else
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            App.CurrentTableDaftar.PERTANYAAN4_NEW = cboPertanyaan4.SelectedItemPosition;
        }

        /// <summary>
        /// Same enable rule; the position goes to PERTANYAAN3_NEW. This handler is separate from
        /// the PERTANYAAN3_16 and 3_17 text handlers.
        /// </summary>
        private void CboPertanyaan3_ItemSelected1(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboPertanyaan3.SelectedItemPosition == 1)
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            else
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            App.CurrentTableDaftar.PERTANYAAN3_NEW = cboPertanyaan3.SelectedItemPosition;
        }

        /// <summary>
        /// Same enable rule; the position goes to PERTANYAAN2_NEW.
        /// </summary>
        private void CboPertanyaan2_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboPertanyaan2.SelectedItemPosition == 1)
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            else
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            App.CurrentTableDaftar.PERTANYAAN2_NEW = cboPertanyaan2.SelectedItemPosition;
        }

        /// <summary>
        /// Same enable rule; the position goes to PERTANYAAN1_NEW. All six question spinners write
        /// to the one shared txtPernyataanSakit.Enabled.
        /// </summary>
        private void CboPertanyaan1_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboPertanyaan1.SelectedItemPosition == 1)
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            else
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    txtPernyataanSakit.Enabled = true;
                }
                else
                {
                    txtPernyataanSakit.Enabled = false;
                }
            }
            App.CurrentTableDaftar.PERTANYAAN1_NEW = cboPertanyaan1.SelectedItemPosition;
        }
        #endregion

        #region KETERANGAN AGEN
        /// <summary>
        /// This runs on every keystroke, so typing a code sends one lookup per character. The
        /// lookups are awaited independently and can finish in any order, and the UserId comparison
        /// below is what ties a response to the text currently in the box.
        /// </summary>
        private async void TxtKodeAgen_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing the box blanks only the two display fields. App.CurrentUser and the
            // KODEAGEN and NAMAAGEN record fields keep the last agent that was accepted.
            if (txtKodeAgen.Text == "")
            {
                txtNamaAgen.Text = "";
                txtNoLisensiAgen.Text = "";
            }
            else
            {
                // A null result means GetNama found no connection and has already shown an alert.
                // A failed request shows its own alert. The name and licence fields then keep
                // whatever they showed before.
                BindingLoginViewModelAgen data;
                try
                {
                    data = await GetNama(txtKodeAgen.Text);
                }
                catch (Exception ex)
                {
                    ShowAlert("Gagal", "Telah terjadi kegagalan " + ex.Message, false, "");
                    return;
                }

                if (data == null)
                {
                    return;
                }

                // A response whose UserId differs from the current text, for example one for an
                // earlier prefix arriving late, changes nothing on the success path.
                if (data.Status)
                {
                    if (data.Result.UserId == txtKodeAgen.Text)
                    {
                        txtNamaAgen.Text = data.Result.NamaAgen;
                        txtNoLisensiAgen.Text = data.Result.NoLisensi;
                        // An accepted agent is written to the session user, the form record, and
                        // the three AAJI fields on App.CurrentUser, all from the same response.
                        App.CurrentUser.KODE_AGEN = txtKodeAgen.Text;
                        App.CurrentTableDaftar.KODEAGEN= txtKodeAgen.Text;
                        App.CurrentUser.NAMA_AGEN = data.Result.NamaAgen;
                        App.CurrentTableDaftar.NAMAAGEN= data.Result.NamaAgen;

                        App.CurrentUser.KODE_LISENSI_AAJI = data.Result.NoLisensi;
                        App.CurrentUser.KODE_AGEN_AAJI = txtKodeAgen.Text;
                        App.CurrentUser.NAMA_AGEN_AAJI = data.Result.NamaAgen;
                    }
                }
                else
                {
                    // Even with Status false, a non-null Result whose UserId matches the box is
                    // accepted exactly like a success.
                    if (data.Result != null)
                    {
                        if (data.Result.UserId == txtKodeAgen.Text)
                        {
                            txtNamaAgen.Text = data.Result.NamaAgen;
                            txtNoLisensiAgen.Text = data.Result.NoLisensi;
                            App.CurrentUser.KODE_AGEN = txtKodeAgen.Text;
                            App.CurrentTableDaftar.KODEAGEN= txtKodeAgen.Text;
                            App.CurrentUser.NAMA_AGEN = data.Result.NamaAgen;
                            App.CurrentTableDaftar.NAMAAGEN = data.Result.NamaAgen;

                            App.CurrentUser.KODE_LISENSI_AAJI = data.Result.NoLisensi;
                            App.CurrentUser.KODE_AGEN_AAJI = txtKodeAgen.Text;
                            App.CurrentUser.NAMA_AGEN_AAJI = data.Result.NamaAgen;
                        }
                        else
                        {
                            // A mismatched or missing Result clears only the on-screen name and
                            // licence. The previously stored agent values in App.CurrentUser and
                            // the record stay as they were.
                            txtNamaAgen.Text = "";
                            txtNoLisensiAgen.Text = "";
                        }
                    }
                    else
                    {
                        txtNamaAgen.Text = "";
                        txtNoLisensiAgen.Text = "";
                    }
                }
            }
        }


        /// <summary>
        /// Returns null only when there is no connection, after showing its own alert. An empty or
        /// "null" JSON body gives a Status-false object instead, so the caller can tell the two
        /// cases apart. HTTP failures propagate as exceptions to the caller's catch.
        /// </summary>
        private async Task<BindingLoginViewModelAgen> GetNama(string Kode)
        {
            if(!CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return null;
            }
            else
            {
                string strToken = "";
                // In additional-SPAJ mode the selected SPAJ number, upper-cased, is sent as the
                // token in place of the logged-in user's token.
                if (App.SPAJ_TAMBAHAN_MODE)
                {
                    strToken = App.NO_SPAJ_SELECTED.ToUpper();
                }
                else
                {
                    strToken = App.CurrentUser.TOKEN;
                }
                // This is a relative path, resolved against the shared client's base address.
                // GetStringAsync throws on a non-success HTTP status.
                var json = await client.GetStringAsync("api/user/ValidAgen?Token=" + strToken + "&UserId=" + Kode);
                // Deserialization runs on a thread-pool thread, and the await returns to the
                // handler's context before the caller updates the views.
                BindingLoginViewModelAgen result = await Task.Run(() => JsonConvert.DeserializeObject<BindingLoginViewModelAgen>(json));
                if (result != null)
                {
                    return result;
                }
                else
                {
                    // Substituting an empty failed result keeps the caller's data.Result null
                    // check meaningful and avoids a null dereference on data.Status.
                    return new BindingLoginViewModelAgen() { Status = false, Result = null };
                }
            }
            
        }
        #endregion



        #region KELURAHAN KORESPONDENSI

        /// <summary>
        /// The code array is indexed by the selected position before any range check. A null or
        /// empty code at that position resets the spinner to item 0 and stores nothing.
        /// </summary>
        private async void CboTertanggungKorespondensiKelurahan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!string.IsNullOrEmpty(scode_tertanggung_kelurahan_korespondensi[cboTertanggungKorespondensiKelurahan.SelectedItemPosition]))
            {
                // Out-of-range positions fall back to the first code. Because the array was
                // already indexed above, only in-range positions normally reach this point.
                if (scode_tertanggung_kelurahan_korespondensi.Length != 0)
                {
                    if (cboTertanggungKorespondensiKelurahan.SelectedItemPosition == -1)
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE = scode_tertanggung_kelurahan_korespondensi[0];
                    }
                    else if (cboTertanggungKorespondensiKelurahan.SelectedItemPosition >= scode_tertanggung_kelurahan_korespondensi.Length)
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE = scode_tertanggung_kelurahan_korespondensi[0];
                    }
                    else
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE = scode_tertanggung_kelurahan_korespondensi[cboTertanggungKorespondensiKelurahan.SelectedItemPosition];
                    }
                }

                // The visible label is stored alongside the code, taken from
                // SelectedItem.ToString().
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN = cboTertanggungKorespondensiKelurahan.SelectedItem.ToString();
                // While copying from another source, the code and label are still stored, but the
                // update and any cascading reload are skipped.
                if (IsCopyFrom3I)
                {
                    return;
                }
                // Kelurahan is the lowest level, so after the update there is no further list to
                // load.
                await UpdatePolisDanTertanggung();

                
            }
            else
            {
                cboTertanggungKorespondensiKelurahan.SetSelection(0);
            }


        }

        /// <summary>
        /// Same code lookup and reset rule as the kelurahan handler, applied to the kecamatan
        /// arrays.
        /// </summary>
        private async void CboTertanggungKorespondensiKecamatan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!string.IsNullOrEmpty(scode_tertanggung_kecamatan_korespondensi[cboTertanggungKorespondensiKecamatan.SelectedItemPosition]))
            {
                if (scode_tertanggung_kecamatan_korespondensi.Length != 0)
                {
                    if (cboTertanggungKorespondensiKecamatan.SelectedItemPosition == -1)
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE = scode_tertanggung_kecamatan_korespondensi[0];
                    }
                    else if (cboTertanggungKorespondensiKecamatan.SelectedItemPosition >= scode_tertanggung_kecamatan_korespondensi.Length)
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE = scode_tertanggung_kecamatan_korespondensi[0];
                    }
                    else
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE = scode_tertanggung_kecamatan_korespondensi[cboTertanggungKorespondensiKecamatan.SelectedItemPosition];
                    }
                }

                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN = cboTertanggungKorespondensiKecamatan.SelectedItem.ToString();
                if (IsCopyFrom3I)
                {
                    return;
                }
                // The update is awaited before the kelurahan list is reloaded, so the lower list
                // loads only after UpdatePolisDanTertanggung finishes.
                await UpdatePolisDanTertanggung();

                await cariTertanggungKorespondensiKelurahan();
            }
            else
            {
                // A null or empty code at the chosen position sends the spinner back to item 0 and
                // skips both the update and the kelurahan reload.
                cboTertanggungKorespondensiKecamatan.SetSelection(0);
            }
        }

        /// <summary>
        /// Top of this region's cascade: a kabupaten choice stores its code and label, runs the
        /// update, then reloads kecamatan, whose handler in turn reloads kelurahan.
        /// </summary>
        private async void CboTertanggungKorespondensiKabupaten_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (!string.IsNullOrEmpty(scode_tertanggung_kotakab_korespondensi[cboTertanggungKorespondensiKabupaten.SelectedItemPosition]))
            {
                if (scode_tertanggung_kotakab_korespondensi.Length != 0)
                {
                    if (cboTertanggungKorespondensiKabupaten.SelectedItemPosition == -1)
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE = scode_tertanggung_kotakab_korespondensi[0];
                    }
                    else if (cboTertanggungKorespondensiKabupaten.SelectedItemPosition >= scode_tertanggung_kotakab_korespondensi.Length)
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE = scode_tertanggung_kotakab_korespondensi[0];
                    }
                    else
                    {
                        App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE = scode_tertanggung_kotakab_korespondensi[cboTertanggungKorespondensiKabupaten.SelectedItemPosition];
                    }
                }

                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN = cboTertanggungKorespondensiKabupaten.SelectedItem.ToString();
                if (IsCopyFrom3I)
                {
                    return;
                }
                await UpdatePolisDanTertanggung();

                // This runs only when IsCopyFrom3I is false, so a copy leaves the lower lists as
                // they were.
                await cariTertanggungKorespondensiKecamatan();
            }
            else
            {
                cboTertanggungKorespondensiKabupaten.SetSelection(0);
            }
        }
        #endregion
    }
}
