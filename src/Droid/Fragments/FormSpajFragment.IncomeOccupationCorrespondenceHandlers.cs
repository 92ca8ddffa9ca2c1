/*
 * Keeps the shared App.CurrentTableDaftar record in step with the income, occupation, position and
 * correspondence-address controls of this form, for both the policyholder and the insured. The
 * spinner handlers turn a selected position into stored values: label text, and a code looked up
 * by position in the matching scode_ array. When the position is past that array's end, they fall
 * back to the first code. When POLISSAMADENGANTERTANGGUNG is set, each of the three policyholder
 * spinner handlers also pushes its choice onto the insured controls. The checkbox handlers copy
 * KTP address fields into the correspondence fields and lock them. The text handlers copy
 * correspondence values into the policy delivery fields while cboAlamatPengirimanPolis is at
 * position 3.
 */
using System;
using System.Linq;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using SPAJMobile.Utils;
using Fragment = Android.Support.V4.App.Fragment;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Fragment, IFragmentVisible
    {
        /// <summary>
        /// Stores the raw spinner position in TERTANGGUNGPENGHASILAN and the matching code from
        /// scode_PenghasilanCT. With no selection (-1) or an empty code array, nothing is written,
        /// so the record keeps its last values.
        /// </summary>
        private void CboTertanggungPenghasilan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboTertanggungPenghasilan.SelectedItemPosition != -1 && scode_PenghasilanCT.Length > 0)
            {
                // A position past the array's end still stores that position but takes the first
                // code. For example, with 5 codes and position 7, TERTANGGUNGPENGHASILAN becomes 7
                // and the code is scode_PenghasilanCT[0].
                if (cboTertanggungPenghasilan.SelectedItemPosition >= scode_PenghasilanCT.Length)
                {
                    App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN = cboTertanggungPenghasilan.SelectedItemPosition;
                    App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE = scode_PenghasilanCT[0];
                }
                else
                {
                    App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN = cboTertanggungPenghasilan.SelectedItemPosition;
                    App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE = scode_PenghasilanCT[cboTertanggungPenghasilan.SelectedItemPosition];
                }
            }
        }

        /// <summary>
        /// Same position-and-code mapping as the insured income handler, this time against
        /// scode_PenghasilanPP, followed by the copy to the insured side.
        /// </summary>
        private void CboPolisPenghasilan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {

            if (cboPolisPenghasilan.SelectedItemPosition != -1  && scode_PenghasilanPP.Length > 0)
            {

                if (cboPolisPenghasilan.SelectedItemPosition >= scode_PenghasilanPP.Length)
                {
                    App.CurrentTableDaftar.POLISPENGHASILAN = cboPolisPenghasilan.SelectedItemPosition;
                    App.CurrentTableDaftar.POLISPENGHASILAN_CODE = scode_PenghasilanPP[0];
                }
                else
                {
                    App.CurrentTableDaftar.POLISPENGHASILAN = cboPolisPenghasilan.SelectedItemPosition;
                    App.CurrentTableDaftar.POLISPENGHASILAN_CODE = scode_PenghasilanPP[cboPolisPenghasilan.SelectedItemPosition];
                }

            }

            // When the policyholder is also the insured, the insured spinner is moved to the same
            // position. The insured income fields in the record are not written here.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                cboTertanggungPenghasilan.SetSelection(cboPolisPenghasilan.SelectedItemPosition);
                // txtpenghasilanPerThnTertanggung gets the chosen label as plain text, separately
                // from the spinner's own selection.
                txtpenghasilanPerThnTertanggung.Text = cboPolisPenghasilan.SelectedItem.ToString();
            }
        }


        #region Polis - Alamat Pengiriman Polis
        /// <summary>
        /// Each handler in this region copies a value from the record's correspondence field, not
        /// the event's text, into the delivery field. It does so only while
        /// cboAlamatPengirimanPolis sits at position 3; at any other position the delivery fields
        /// are left alone. The copy is only as current as the record field is at the moment the
        /// handler runs.
        /// </summary>
        private void TxtPolisAlamatKorespondensiRW_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
            {
                App.CurrentTableDaftar.RWKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW;
            }
        }

        private void TxtPolisAlamatKorespondensiRT_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
            {
                App.CurrentTableDaftar.RTKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT;
            }
        }

        /// <summary>
        /// Besides updating the record, the postcode and street handlers also set the visible
        /// delivery boxes, whereas the RT and RW handlers update only the record.
        /// </summary>
        private void TxtPolisAlamatKorespondensiKodepos_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
            {
                App.CurrentTableDaftar.KODEPOSKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS;
                txtKodeposKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS;
            }
        }

        private void TxtPolisAlamatKorespondensi_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (cboAlamatPengirimanPolis.SelectedItemPosition == 3)
            {
                App.CurrentTableDaftar.ALAMATKIRIMPOLIS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI;
                txtAlamatKirimPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI;
            }
        }
        #endregion


        /// <summary>
        /// Both checkbox event handlers forward to parameterless overloads, so the same logic can
        /// also run without a checkbox event.
        /// </summary>
        private void ChkTertanggungAlamatSamaKoresponden_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            ChkTertanggungAlamatSamaKoresponden_CheckedChange();
        }
        private void ChkPolisAlamatSamaKoresponden_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            ChkPolisAlamatSamaKoresponden_CheckedChange();
        }

        /// <summary>
        /// Stores whether the policyholder's correspondence address is the KTP address. A checked
        /// box copies the KTP address into it; its fields stay locked while the box is checked or
        /// the box itself is locked.
        /// </summary>
        private void ChkPolisAlamatSamaKoresponden_CheckedChange()
        {
            // The record is read and written in place, so the flag and copied fields are visible
            // to every other handler that uses App.CurrentTableDaftar.
            var tbl = App.CurrentTableDaftar;
            tbl.DATA_POLISKORESPONDENSISAMADENGANKTP = chkPolisAlamatSamaKoresponden.Checked;
            // Unchecking copies nothing back and clears nothing: the correspondence fields keep
            // the copied KTP values and simply become editable again.
            if (tbl.DATA_POLISKORESPONDENSISAMADENGANKTP)
            {
                // Each region level is copied as a name-and-code pair, so the stored
                // correspondence region matches the KTP region at every level.
                tbl.POLISALAMAT_KORESPONDENSIPROPINSI = tbl.POLISALAMAT_PROPINSI;
                tbl.POLISALAMAT_KORESPONDENSIPROPINSI_CODE = tbl.POLISALAMAT_PROPINSI_CODE;
                tbl.POLISALAMAT_KORESPONDENSIKABUPATEN = tbl.POLISALAMAT_KABUPATEN;
                tbl.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE = tbl.POLISALAMAT_KABUPATEN_CODE;
                tbl.POLISALAMAT_KORESPONDENSIKECAMATAN = tbl.POLISALAMAT_KECAMATAN;
                tbl.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE = tbl.POLISALAMAT_KECAMATAN_CODE;
                tbl.POLISALAMAT_KORESPONDENSIKELURAHAN = tbl.POLISALAMAT_KELURAHAN;
                tbl.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE = tbl.POLISALAMAT_KELURAHAN_CODE;
                // The text handlers store these four into the record.
                txtPolisAlamatKorespondensi.Text = txtPolisAlamat.Text;
                txtPolisAlamatKorespondensiRT.Text = txtPolisAlamatRT.Text;
                txtPolisAlamatKorespondensiRW.Text = txtPolisAlamatRW.Text;
                txtPolisAlamatKorespondensiKodepos.Text = txtPolisAlamatKodepos.Text;
            }
            foreach (View v in new View[] { txtPolisAlamatKorespondensi, txtPolisAlamatKorespondensiRT, txtPolisAlamatKorespondensiRW, txtPolisAlamatKorespondensiKodepos,
                cboPolisKorespondensiPropinsi, cboPolisKorespondensiKabupaten, cboPolisKorespondensiKecamatan, cboPolisKorespondensiKelurahan })
            {
                // With the box checked and enabled, this gives true && false = false. With the box
                // unchecked but itself disabled, it gives false && true = false. So the fields are
                // editable only when the box is both enabled and unchecked.
                v.Enabled = chkPolisAlamatSamaKoresponden.Enabled && !tbl.DATA_POLISKORESPONDENSISAMADENGANKTP;
            }
        }

        /// <summary>
        /// The insured's twin of ChkPolisAlamatSamaKoresponden_CheckedChange.
        /// </summary>
        private void ChkTertanggungAlamatSamaKoresponden_CheckedChange()
        {
            var tbl = App.CurrentTableDaftar;
            tbl.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP = chkTertanggungAlamatSamaKoresponden.Checked;
            // As on the policyholder side, unchecking leaves the previously copied values in
            // place.
            if (tbl.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
            {
                tbl.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI = tbl.TERTANGGUNGALAMAT_PROPINSI;
                tbl.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = tbl.TERTANGGUNGALAMAT_PROPINSI_CODE;
                tbl.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN = tbl.TERTANGGUNGALAMAT_KABUPATEN;
                tbl.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE = tbl.TERTANGGUNGALAMAT_KABUPATEN_CODE;
                tbl.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN = tbl.TERTANGGUNGALAMAT_KECAMATAN;
                tbl.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE = tbl.TERTANGGUNGALAMAT_KECAMATAN_CODE;
                tbl.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN = tbl.TERTANGGUNGALAMAT_KELURAHAN;
                tbl.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE = tbl.TERTANGGUNGALAMAT_KELURAHAN_CODE;
                // Unlike the region fields above, these four values are set only on the edit
                // boxes, not assigned to the record in this method.
                txtTertanggungAlamatKorespondensi.Text = txtalamatSesuaiKtpTertanggung.Text;
                txtrtKorespondensiTertanggung.Text = txtrtTertanggung.Text;
                txtrwKorespondensiTertanggung.Text = txtrwTertanggung.Text;
                txtKodeposKorespondensiTertanggung.Text = txtkodePosTertanggung.Text;
            }
            foreach (View v in new View[] { txtTertanggungAlamatKorespondensi, txtrtKorespondensiTertanggung, txtrwKorespondensiTertanggung, txtKodeposKorespondensiTertanggung,
                cboTertanggungKorespondensiPropinsi, cboTertanggungKorespondensiKabupaten, cboTertanggungKorespondensiKecamatan, cboTertanggungKorespondensiKelurahan })
            {
                v.Enabled = chkTertanggungAlamatSamaKoresponden.Enabled && !tbl.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP;
            }
        }

        /// <summary>
        /// An event handler must return void, so this one is async void and awaits the
        /// Task-returning overload. An exception from it is raised on the synchronization context
        /// rather than returned to the checkbox.
        /// </summary>
        private async void ChkPolisSamaTertanggung_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            await ChkPolisSamaTertanggung_CheckedChange();
        }

        /// <summary>
        /// Keeps the insured's position text, free-text row visibility and numeric position code in
        /// step with cboTertanggungJabatan. A -1 position hides the row and resets the text to
        /// empty and the code to 0.
        /// </summary>
        private void CboTertanggungJabatan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (cboTertanggungJabatan.SelectedItemPosition != -1)
            {
                // Choosing LAIN-LAIN reveals the free-text row and refills it from
                // TERTANGGUNGJABATANTEXT, treating an empty value or "Pilih : " as nothing to
                // restore. The box text is then written back, so the record holds either the
                // restored text or an empty string.
                if (cboTertanggungJabatan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    tertanggungJabatan.Visibility = ViewStates.Visible;
                    if (App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT != "" && App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT != "Pilih : ")
                    {
                        txtTertanggungJabatan.Text = App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT;
                    }
                    else
                    {
                        txtTertanggungJabatan.Text = "";
                    }
                    tertanggungJabatan.Visibility = ViewStates.Visible;
                    App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = txtTertanggungJabatan.Text;
                }
                else
                {
                    // Any other entry stores its own label as the text. A later switch to
                    // LAIN-LAIN then restores that label into the free-text box, since it is
                    // neither empty nor "Pilih : ".
                    tertanggungJabatan.Visibility = ViewStates.Gone;
                    App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = cboTertanggungJabatan.SelectedItem.ToString();
                }

                // The numeric code is looked up by position. A position past the end falls back to
                // the first code, a code with any non-digit character becomes 0, and any other
                // code is parsed. With codes {"10", "A1", "25"}, positions 1, 2 and 5 give 0, 25
                // and 10. An empty scode_JabatanCT leaves TERTANGGUNGJABATAN unchanged.
                if (scode_JabatanCT.Length > 0)
                {
                    if (cboTertanggungJabatan.SelectedItemPosition != -1)
                    {
                        if (cboTertanggungJabatan.SelectedItemPosition >= scode_JabatanCT.Length)
                        {
                            App.CurrentTableDaftar.TERTANGGUNGJABATAN = Convert.ToInt32(scode_JabatanCT[0]);
                        }
                        else if (scode_JabatanCT[cboTertanggungJabatan.SelectedItemPosition].All(Char.IsDigit) == false) {
                            
                                App.CurrentTableDaftar.TERTANGGUNGJABATAN = 0;
                            
                        }
                        else
                        {
                            App.CurrentTableDaftar.TERTANGGUNGJABATAN = Convert.ToInt32(scode_JabatanCT[cboTertanggungJabatan.SelectedItemPosition]);
                        }

                    }
                    else
                    {
                        App.CurrentTableDaftar.TERTANGGUNGJABATAN = Convert.ToInt32(scode_JabatanCT[0]);
                    }
                }

            }
            else
            {
                tertanggungJabatan.Visibility = ViewStates.Gone;
                App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = "";
                App.CurrentTableDaftar.TERTANGGUNGJABATAN = 0;
            }
        }

        /// <summary>
        /// Same flow as the insured position handler, applied to occupation. The codes come from
        /// scode_PekerjaanPP, the same array the policyholder occupation handler reads.
        /// </summary>
        private void CboTertanggungPekerjaan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {

            if (cboTertanggungPekerjaan.SelectedItemPosition != -1)
            {
                if (cboTertanggungPekerjaan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    tertanggungPekerjaan.Visibility = ViewStates.Visible;
                    if (App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT != "" && App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT != "Pilih : ")
                    {
                        txtTertanggungPekerjaan.Text = App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT;
                    }
                    else
                    {
                        txtTertanggungPekerjaan.Text = "";
                    }
                    tertanggungPekerjaan.Visibility = ViewStates.Visible;
                    App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = txtTertanggungPekerjaan.Text;
                }
                else
                {
                    tertanggungPekerjaan.Visibility = ViewStates.Gone;
                    App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = cboTertanggungPekerjaan.SelectedItem.ToString();
                }

                if (scode_PekerjaanPP.Length > 0)
                {
                    if (cboTertanggungPekerjaan.SelectedItemPosition != -1)
                    {
                        if (cboTertanggungPekerjaan.SelectedItemPosition >= scode_PekerjaanPP.Length)
                        {
                            App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = Convert.ToInt32(scode_PekerjaanPP[0]);
                        }
                        else if (scode_PekerjaanPP[cboTertanggungPekerjaan.SelectedItemPosition].All(Char.IsDigit) == false)
                        {
                            App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = 0;
                        }
                        else
                        {
                            App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = Convert.ToInt32(scode_PekerjaanPP[cboTertanggungPekerjaan.SelectedItemPosition]);
                        }

                    }
                    else
                    {
                        App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = Convert.ToInt32(scode_PekerjaanPP[0]);
                    }

                }
            }
            else
            {
                tertanggungPekerjaan.Visibility = ViewStates.Gone;
                App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = "";
                App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = 0;
            }
        }

        /// <summary>
        /// Handles the policyholder occupation with the same text and visibility logic. The bounds
        /// check is folded into one condition, so any position at or past the end of
        /// scode_PekerjaanPP takes the first code.
        /// </summary>
        private void CboPolisPekerjaan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {


            if (cboPolisPekerjaan.SelectedItemPosition != -1)
            {
                if (cboPolisPekerjaan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    polisPekerjaan.Visibility = ViewStates.Visible;
                    if (App.CurrentTableDaftar.POLISPEKERJAANTEXT != "" && App.CurrentTableDaftar.POLISPEKERJAANTEXT != "Pilih : ")
                    {
                        txtPolisPekerjaan.Text = App.CurrentTableDaftar.POLISPEKERJAANTEXT;
                    }
                    else
                    {
                        txtPolisPekerjaan.Text = "";
                    }
                    polisPekerjaan.Visibility = ViewStates.Visible;
                    App.CurrentTableDaftar.POLISPEKERJAANTEXT = txtPolisPekerjaan.Text;
                }
                else
                {
                    polisPekerjaan.Visibility = ViewStates.Gone;
                    App.CurrentTableDaftar.POLISPEKERJAANTEXT = cboPolisPekerjaan.SelectedItem.ToString();
                }
            
                
                

                if (scode_PekerjaanPP.Length > 0)
                {
                    // For example, with 6 codes, position 8 fails this test and the else branch
                    // stores the parsed value of scode_PekerjaanPP[0].
                    if (cboPolisPekerjaan.SelectedItemPosition != -1 && cboPolisPekerjaan.SelectedItemPosition < scode_PekerjaanPP.Length)
                    {
                        if(scode_PekerjaanPP[cboPolisPekerjaan.SelectedItemPosition].All(Char.IsDigit) == false)
                        {
                            App.CurrentTableDaftar.POLISPEKERJAAN = 0;
                        }
                        else
                        {
                            App.CurrentTableDaftar.POLISPEKERJAAN = Convert.ToInt32(scode_PekerjaanPP[cboPolisPekerjaan.SelectedItemPosition]);
                        }
                        
                    }
                    else
                    {
                        App.CurrentTableDaftar.POLISPEKERJAAN = Convert.ToInt32(scode_PekerjaanPP[0]);
                    }

                }
            }
            else
            {
                // Unlike the other three spinner handlers here, a -1 position only hides the
                // free-text row; POLISPEKERJAANTEXT and POLISPEKERJAAN keep their values.
                polisPekerjaan.Visibility = ViewStates.Gone;
                App.CurrentTableDaftar.POLISPEKERJAANTEXT = App.CurrentTableDaftar.POLISPEKERJAANTEXT;
                App.CurrentTableDaftar.POLISPEKERJAAN = App.CurrentTableDaftar.POLISPEKERJAAN;
            }

            // Mirrors the choice onto the insured controls: the spinner position, the free text,
            // and the label shown in txtpekerjaanTertanggung. The insured row visibility and
            // TERTANGGUNGPEKERJAANTEXT are settled here from the mirrored controls, but
            // TERTANGGUNGPEKERJAAN itself is not assigned in this method.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                cboTertanggungPekerjaan.SetSelection(cboPolisPekerjaan.SelectedItemPosition);
                txtTertanggungPekerjaan.Text = txtPolisPekerjaan.Text;
                txtpekerjaanTertanggung.Text = cboPolisPekerjaan.SelectedItem.ToString();

                if (cboTertanggungPekerjaan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    tertanggungPekerjaan.Visibility = ViewStates.Visible;
                    tertanggungPekerjaan.Visibility = ViewStates.Visible;
                    App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = txtTertanggungPekerjaan.Text;
                }
                else
                {
                    tertanggungPekerjaan.Visibility = ViewStates.Gone;
                    App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = cboTertanggungPekerjaan.SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// Handles the policyholder position with the same structure as the occupation handler,
        /// against scode_JabatanPP. The difference is that a -1 position here clears
        /// POLISJABATANTEXT and sets POLISJABATAN to 0.
        /// </summary>
        private void CboPolisJabatan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {

            if (cboPolisJabatan.SelectedItemPosition != -1)
            {
                if (cboPolisJabatan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    polisJabatan.Visibility = ViewStates.Visible;
                    if (App.CurrentTableDaftar.POLISJABATANTEXT != "" && App.CurrentTableDaftar.POLISJABATANTEXT != "Pilih : ")
                    {
                        txtPolisJabatan.Text = App.CurrentTableDaftar.POLISJABATANTEXT;
                    }
                    else
                    {
                        txtPolisJabatan.Text = "";
                    }
                    polisJabatan.Visibility = ViewStates.Visible;
                    App.CurrentTableDaftar.POLISJABATANTEXT = txtPolisJabatan.Text;
                }
                else
                {
                    polisJabatan.Visibility = ViewStates.Gone;
                    App.CurrentTableDaftar.POLISJABATANTEXT = cboPolisJabatan.SelectedItem.ToString();
                }

                if (scode_JabatanPP.Length > 0)
                {
                    // A position at or past the end of scode_JabatanPP takes the first code, just
                    // as in the occupation handler.
                    if (cboPolisJabatan.SelectedItemPosition != -1 && cboPolisJabatan.SelectedItemPosition < scode_JabatanPP.Length)
                    {
                        if (scode_JabatanPP[cboPolisJabatan.SelectedItemPosition].All(Char.IsDigit) == false)
                        {
                            App.CurrentTableDaftar.POLISJABATAN = 0;
                        }
                        else
                        {
                            App.CurrentTableDaftar.POLISJABATAN = Convert.ToInt32(scode_JabatanPP[cboPolisJabatan.SelectedItemPosition]);
                        }

                    }
                    else
                    {
                        App.CurrentTableDaftar.POLISJABATAN = Convert.ToInt32(scode_JabatanPP[0]);
                    }

                }
            }
            else
            {
                polisJabatan.Visibility = ViewStates.Gone;
                App.CurrentTableDaftar.POLISJABATANTEXT = "";
                App.CurrentTableDaftar.POLISJABATAN = 0;
            }

            // Copies the position choice to the insured side the same way, setting the insured row
            // visibility and TERTANGGUNGJABATANTEXT directly. TERTANGGUNGJABATAN is not assigned
            // here.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                cboTertanggungJabatan.SetSelection(cboPolisJabatan.SelectedItemPosition);
                txtTertanggungJabatan.Text = txtPolisJabatan.Text;
                txtjabatanTertanggung.Text = cboPolisJabatan.SelectedItem.ToString();

                if (cboTertanggungJabatan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    tertanggungJabatan.Visibility = ViewStates.Visible;
                    tertanggungJabatan.Visibility = ViewStates.Visible;
                    App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = txtTertanggungJabatan.Text;
                }
                else
                {
                    tertanggungJabatan.Visibility = ViewStates.Gone;
                    App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = cboTertanggungJabatan.SelectedItem.ToString();
                }
            }
        }



    }
}
