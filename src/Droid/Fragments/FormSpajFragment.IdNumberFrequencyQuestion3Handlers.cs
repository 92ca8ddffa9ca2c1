/*
 * Three input handlers of the form fragment keep the screen and the shared record
 * App.CurrentTableDaftar in step. Typing an ID starts a web lookup whose results refill the
 * relationship spinner, and the typed ID is then copied into the record. Choosing a premium
 * frequency computes and formats the initial deposit from cboPremi's position and the record's
 * product type, then lines up the payment-period spinner with the stored period count. Choosing an
 * answer to question 3 either copies it into seventeen sub-question spinners and locks them, or
 * unlocks them, depending on the answer and on the stat field.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Style;
using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using SPAJMobile.Data;
using SPAJMobile.Droid.Helpers;
using SPAJMobile.Utils.Tables;
using SPAJMobile.Utils;
using Plugin.Connectivity;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Android.Support.V4.Graphics.Drawable;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Runs on every text change of the ID field, so each keystroke starts its own online
        /// lookup of relationship options. A failed request shows an alert and returns, as a missing
        /// connection does. Because the handler is async void, an exception from deserializing
        /// escapes to the UI thread instead of to a caller.
        /// </summary>
        private async void TxtPolisNoIdentitas_TextChanged(object sender, TextChangedEventArgs e)
        {
            // With no connection, or when the request fails, it only shows the alert and returns,
            // so NOKTP and TERTANGGUNGNOIDENTITAS below are not updated for this keystroke either.
            if (!CrossConnectivity.Current.IsConnected)
            {
                ShowAlert("Gagal", "Tidak terdeteksi adanya koneksi internet", false, "");
                return;
            }
            // Declared outside the try so the response is still in scope after the catch block,
            // which always returns.
            string json;
            try
            {
                // The request path is relative, so it is resolved against the client's
                // BaseAddress, and the field text is appended exactly as typed.
                json = await client.GetStringAsync("api/user/MasterPH?noktp=" + txtPolisNoIdentitas.Text);
            }
            catch (Exception ex)
            {
                ShowAlert("Gagal", "Telah terjadi kegagalan " + ex.Message, false, "");
                return;
            }

            // The JSON is parsed on a worker thread and the handler resumes afterwards; a JSON
            // null body gives a null list, which skips the spinner update but still reaches the ID
            // copies below.
            List<BindingMaster> templistPHBindingMaster = await Task.Run(() => JsonConvert.DeserializeObject<List<BindingMaster>>(json));

            if (templistPHBindingMaster != null)
            {
                // The spinner is rebuilt only when its entry count differs from results plus the
                // prompt, so a new result list of equal length keeps the old labels (an adapter of
                // 4 entries and 3 results is left alone).
                if (cboHubunganTertanggung.Adapter.Count != templistPHBindingMaster.Count + 1)
                {

                    cboHubunganTertanggung.Adapter = null;

                    string[] arrayhubunganphmaster = new string[templistPHBindingMaster.Count + 1];

                    // The prompt keeps slot 0 and the results follow it, so positions match
                    // scode_Hubungan. With 3 results the array ends as [prompt, r1, r2, r3].
                    arrayhubunganphmaster[0] = "Pilih : ";
                    int loopcountphmaster = 1;

                    foreach (BindingMaster bm in templistPHBindingMaster)
                    {
                        arrayhubunganphmaster[loopcountphmaster] = bm.SDESC;
                        loopcountphmaster++;
                    }

                    cboHubunganTertanggung.Adapter = null;
                    CustomSpinnerAdapter adapterphmaster = new CustomSpinnerAdapter(Context, Resource.Layout.support_simple_spinner_dropdown_item, arrayhubunganphmaster, "");
                    cboHubunganTertanggung.Adapter = adapterphmaster;

                    // relationphbaru is set only when the adapter was actually replaced.
                    relationphbaru = 1;
                }
                // This check runs whether or not the spinner was rebuilt, and it selects position
                // 10 whenever the stored relationship code is "21".
                if (App.CurrentTableDaftar != null && App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_CODE == "21")
                {
                    cboHubunganTertanggung.SetSelection(10);
                }
            }

            // These copies run after every lookup that returned a response, including one whose
            // list was null.
            if (App.CurrentTableDaftar.DATA_SAMADENGANMEMBER == true)
            {
                App.CurrentTableDaftar.NOKTP = txtPolisNoIdentitas.Text;
            }

            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG == true)
            {
                App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS = txtPolisNoIdentitas.Text;
            }
        }

        /// <summary>
        /// The frequency position is stored first, then one of three branches fills
        /// txtTotalSetoranAwal: position 1 sets fixed text, position 2 multiplies an amount by the
        /// stored period count, and any other position shows "0". After the total is saved with its
        /// prefix, the tail selects the matching payment-period position and may return early or
        /// zero the total again.
        /// </summary>
        private void CboFrekuensiPremi_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (App.CurrentTableDaftar != null)
            {
                App.CurrentTableDaftar.FREKUENSIPREMI = cboFrekuensiPremi.SelectedItemPosition;
            }

            // At position 1 the amount is entered as fixed text rather than computed. For types 4
            // and 5 a later block overwrites it with that type's own amount. TOTALSETORANAWAL below
            // adds the "Rp. " prefix.
            if (cboFrekuensiPremi.SelectedItemPosition == 1)
            {
                showPeriode.Visibility = ViewStates.Gone;
                // When the premium position matches none of these cases and the product type is
                // neither 4 nor 5, the text field keeps whatever value it already had.
                if (cboPremi.SelectedItemPosition == 0)
                    txtTotalSetoranAwal.Text = "350.000";
                else if (cboPremi.SelectedItemPosition == 1)
                    txtTotalSetoranAwal.Text = "700.000";
                else if (cboPremi.SelectedItemPosition == 2 && (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1 || App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2))
                    txtTotalSetoranAwal.Text = "1.000.000";

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    if (cboPremi.SelectedItemPosition == 0)
                        txtTotalSetoranAwal.Text = "350.000";
                    else if (cboPremi.SelectedItemPosition == 1)
                        txtTotalSetoranAwal.Text = "500.000";
                    else if (cboPremi.SelectedItemPosition == 2)
                        txtTotalSetoranAwal.Text = "700.000";
                    else if (cboPremi.SelectedItemPosition == 3)
                        txtTotalSetoranAwal.Text = "1.000.000";
                    else if (cboPremi.SelectedItemPosition == 4)
                        txtTotalSetoranAwal.Text = "2.000.000";

                    // Types 4 and 5 also fix MASAPERTANGGUNGAN, at 7 and 8 respectively, in this
                    // branch and in the position-2 branch alike.
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 7;
                }

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                {
                    if (cboPremi.SelectedItemPosition == 0)
                        txtTotalSetoranAwal.Text = "350.000";
                    else if (cboPremi.SelectedItemPosition == 1)
                        txtTotalSetoranAwal.Text = "500.000";
                    else if (cboPremi.SelectedItemPosition == 2)
                        txtTotalSetoranAwal.Text = "700.000";
                    else if (cboPremi.SelectedItemPosition == 3)
                        txtTotalSetoranAwal.Text = "1.000.000";
                    else if (cboPremi.SelectedItemPosition == 4)
                        txtTotalSetoranAwal.Text = "2.000.000";

                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 8;
                }

                // Storing 1 records a single payment; it also lets the position-2 branch recognise
                // a switch from position 1 and raise the count to 12.
                App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = 1;
            }
            else if (cboFrekuensiPremi.SelectedItemPosition == 2)
            {
                // The period row is shown and its adapter is rebuilt on every selection, with
                // position 1 chosen and the spinner disabled so the user cannot change it here.
                showPeriode.Visibility = ViewStates.Visible;
                CustomSpinnerAdapter adapterpembayaransetoranawal = new CustomSpinnerAdapter(Context, Resource.Layout.support_simple_spinner_dropdown_item, DataCollection.arrayPembayaranSetoranAwal, "");
                cboPembayaranSetoranAwal.Adapter = adapterpembayaransetoranawal;
                cboPembayaranSetoranAwal.SetSelection(1);
                cboPembayaranSetoranAwal.Enabled = false;

                // Only a stored 1 is replaced by 12, so moving from position 1 to position 2
                // starts at twelve periods; any other stored count is kept and used as the
                // multiplier.
                if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL == 1)
                {
                    cboPembayaranSetoranAwal.SetSelection(1);
                    App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = 12;
                }

                // The result is an int amount, which the type 4 and type 5 blocks below overwrite
                // when they match; for premium position 2 with a type other than 1 or 2 it stays
                // 0.
                int totalSetoran = 0;

                // The multiplier is the stored period count, e.g. position 1 with 12 periods gives
                // 700000 * 12 = 8400000.
                if (cboPremi.SelectedItemPosition == 0)
                    totalSetoran = 350000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                else if (cboPremi.SelectedItemPosition == 1)
                    totalSetoran = 700000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                else if (cboPremi.SelectedItemPosition == 2)
                {
                    if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                    {
                        totalSetoran = 1000000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    }
                    else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
                    {
                        totalSetoran = 1000000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    }
                }

                // For type 4 the amounts are keyed by five premium positions, so position 1 gives
                // 500000 per period here instead of the 700000 set above.
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    if (cboPremi.SelectedItemPosition == 0)
                        totalSetoran = 350000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    else if (cboPremi.SelectedItemPosition == 1)
                        totalSetoran = 500000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    else if (cboPremi.SelectedItemPosition == 2)
                        totalSetoran = 700000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    else if (cboPremi.SelectedItemPosition == 3)
                        totalSetoran = 1000000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    else if (cboPremi.SelectedItemPosition == 4)
                        totalSetoran = 2000000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;

                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 7;
                }

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                {
                    if (cboPremi.SelectedItemPosition == 0)
                        totalSetoran = 350000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    else if (cboPremi.SelectedItemPosition == 1)
                        totalSetoran = 500000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    else if (cboPremi.SelectedItemPosition == 2)
                        totalSetoran = 700000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    else if (cboPremi.SelectedItemPosition == 3)
                        totalSetoran = 1000000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;
                    else if (cboPremi.SelectedItemPosition == 4)
                        totalSetoran = 2000000 * App.CurrentTableDaftar.PEMBAYARANSETORANAWAL;

                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 8;
                }

                // Dots are inserted every three digits from the right by switching on the digit
                // count.
                string totalSetoranText = "";


                // E.g. 8400000 has 7 digits and becomes "8.400.000"; 24000000 has 8 and becomes
                // "24.000.000". Counts under 6 or over 10 take the last branch, so 0 stays "0".
                if (totalSetoran.ToString().Length == 10)//angka 1 milyar
                {
                    totalSetoranText = totalSetoran.ToString().Substring(0, 1) + "." + totalSetoran.ToString().Substring(1, 3) + "." + totalSetoran.ToString().Substring(4, 3) + "." + totalSetoran.ToString().Substring(7, 3);
                }
                else if (totalSetoran.ToString().Length == 9)//angka 3 ratusan juta
                {
                    totalSetoranText = totalSetoran.ToString().Substring(0, 3) + "." + totalSetoran.ToString().Substring(3, 3) + "." + totalSetoran.ToString().Substring(6, 3);
                }
                else if (totalSetoran.ToString().Length == 8)//angka 2 puluhan juta
                {
                    totalSetoranText = totalSetoran.ToString().Substring(0, 2) + "." + totalSetoran.ToString().Substring(2, 3) + "." + totalSetoran.ToString().Substring(5, 3);
                }
                else if (totalSetoran.ToString().Length == 7)//angka 1 juta
                {
                    totalSetoranText = totalSetoran.ToString().Substring(0, 1) + "." + totalSetoran.ToString().Substring(1, 3) + "." + totalSetoran.ToString().Substring(4, 3);
                }
                else if (totalSetoran.ToString().Length == 6)//angka ratusan ribu
                {
                    totalSetoranText = totalSetoran.ToString().Substring(0, 3) + "." + totalSetoran.ToString().Substring(3, 3);
                }
                else
                {
                    totalSetoranText = totalSetoran.ToString();
                }

                txtTotalSetoranAwal.Text = totalSetoranText;
            }
            else
            {
                // This also covers position 0, so a cleared frequency yields "Rp. 0" below.
                txtTotalSetoranAwal.Text = "0";
            }

            // The total is saved before the reconciliation below, so the early returns keep this
            // value, except the frequency-2 case, which overwrites it with "Rp. 0".
            App.CurrentTableDaftar.TOTALSETORANAWAL = "Rp. " + txtTotalSetoranAwal.Text;

            // The stored period count is turned back into a spinner position; when it equals the
            // none value it is used directly as the position.
            if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL != (int)PembayaranPremiPeriode.none)
            {
                // A count below 12 with frequency 0 only resets the frequency spinner to its first
                // entry and stops.
                if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL < 12 && App.CurrentTableDaftar.FREKUENSIPREMI == 0)
                {
                    cboFrekuensiPremi.SetSelection(0);
                    return;
                }
                else if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL < 12 && App.CurrentTableDaftar.FREKUENSIPREMI != 0)
                {
                    // A count below 12 with another frequency selects period position 1; under
                    // frequency 2 the total is then forced back to zero.
                    cboPembayaranSetoranAwal.SetSelection(1);
                    if (App.CurrentTableDaftar.FREKUENSIPREMI == 2)
                    {
                        txtTotalSetoranAwal.Text = "0";
                        App.CurrentTableDaftar.TOTALSETORANAWAL = "Rp. 0";
                        return;
                    }
                }
                else
                {
                    if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                    {
                        // Positions come from integer division by 12, with type 1 shifted by one:
                        // 24 periods select position 3 for type 1 and position 2 for types 4 and
                        // 5.
                        cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12 + 1);
                        return;
                    }
                    else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4 || App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                    {
                        cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12);
                        return;
                    }

                    // Other product types use the unshifted position, e.g. 36 periods give
                    // position 3.
                    cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12);
                }
            }
            else
            {
                cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL);
            }
            
        }

        /// <summary>
        /// Answers at positions 0 and 1 unlock the sub-questions unless stat is 3, 5 or 9; any
        /// other answer is copied to all seventeen sub-spinners by index and locks them, so their
        /// entries must follow the master spinner's order.
        /// </summary>
        private void CboPertanyaan3_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The initial true is always replaced, since both branches assign this flag.
            bool enableOther = true;

            if (cboPertanyaan3.SelectedItemPosition == 0 || cboPertanyaan3.SelectedItemPosition == 1)
            {
                if (stat != 3 && stat != 5 && stat != 9)
                {
                    enableOther = true;
                }
                else
                {
                    enableOther = false;
                }
            }
            else
            {
                // The copy happens before disabling, so the locked sub-spinners show the master
                // answer, e.g. master position 2 puts every sub-spinner at position 2.
                enableOther = false;
                cboPertanyaan3_1.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_2.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_3.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_4.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_5.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_6.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_7.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_8.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_9.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_10.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_11.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_12.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_13.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_14.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_15.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_16.SetSelection(cboPertanyaan3.SelectedItemPosition);
                cboPertanyaan3_17.SetSelection(cboPertanyaan3.SelectedItemPosition);
            }
            // Both branches reach these lines, so the flag sets the state of all seventeen
            // sub-spinners and the two text fields together; unlocking does not reset selections
            // copied earlier, which keep their values until changed by hand.
            cboPertanyaan3_1.Enabled = enableOther;
            cboPertanyaan3_2.Enabled = enableOther;
            cboPertanyaan3_3.Enabled = enableOther;
            cboPertanyaan3_4.Enabled = enableOther;
            cboPertanyaan3_5.Enabled = enableOther;
            cboPertanyaan3_6.Enabled = enableOther;
            cboPertanyaan3_7.Enabled = enableOther;
            cboPertanyaan3_8.Enabled = enableOther;
            cboPertanyaan3_9.Enabled = enableOther;
            cboPertanyaan3_10.Enabled = enableOther;
            cboPertanyaan3_11.Enabled = enableOther;
            cboPertanyaan3_12.Enabled = enableOther;
            cboPertanyaan3_13.Enabled = enableOther;
            cboPertanyaan3_14.Enabled = enableOther;
            cboPertanyaan3_15.Enabled = enableOther;
            cboPertanyaan3_16.Enabled = enableOther;
            cboPertanyaan3_17.Enabled = enableOther;
            txtBulanHamil.Enabled = enableOther;
            txtPenyakitLainnya.Enabled = enableOther; 
        }
    }
}
