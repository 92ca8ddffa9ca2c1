/*
 * Handles a change of chkPolisSamaTertanggung by syncing the Tertanggung part of the form with the
 * Polis part, through both the on-screen widgets and the shared App.CurrentTableDaftar record. The
 * method first stores the checkbox state in the record and copies the Polis text fields and
 * spinner positions into their Tertanggung counterparts, whether the box was checked or cleared.
 * It then awaits the Tertanggung birth-date handler. When the flag is set, it replaces Tertanggung
 * spinners with read-only text views, copies Polis record values into Tertanggung record fields,
 * and disables the copied inputs. When the flag is cleared, it restores the spinners and
 * re-enables those inputs. If status_pending is 1, it then disables the whole form, and it finally
 * hides the loading dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Java.Util;
using Newtonsoft.Json;
using Plugin.Connectivity;
using SPAJMobile.Services;
using Android.Support.V7.Widget;
using SPAJMobile.Droid.Fragments;
using Fragment = Android.Support.V4.App.Fragment;
using Uri = Android.Net.Uri;
using Android.Views.InputMethods;
using Toast = Android.Widget.Toast;
using Android.Provider;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Fragment, IFragmentVisible
    {
        
            /// <summary>
            /// Runs the whole sync. Order matters: the spinner selections made near the top must
            /// happen before the checked branch reads SelectedItem to fill the read-only text
            /// views, and the record flag written first is what the branch and the Enabled block
            /// both read back.
            /// </summary>
            async Task ChkPolisSamaTertanggung_CheckedChange()
            {
                // The record flag is written before anything else, so every later test of
                // POLISSAMADENGANTERTANGGUNG in this method sees the checkbox's new state, not the
                // old one.
                App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG = chkPolisSamaTertanggung.Checked;

                // Set to 1 on every call, whether the box was checked or cleared, and before any
                // field is copied.
                presisi_re_re = 1;

                    // These copies run on both check and uncheck, so clearing the box also
                    // overwrites the Tertanggung text fields with the current Polis text. After
                    // uncheck, the user starts from a copy of the Polis values, not from what was
                    // there before.
                    txtnamaLengkapTertanggung.Text = txtPolisNama.Text;
                    txttempatLahirTertanggung.Text = txtPolisTmptLahir.Text;
                    txtTglLahirTertanggung.Text = txtTglLahir.Text;
                    // The Polis position is copied only when the Tertanggung spinner reports at
                    // least that many items; otherwise the first item is selected. Example: Polis
                    // position 3 with 5 Tertanggung items gives SetSelection(3); Polis position 6
                    // with 5 items fails the test and gives SetSelection(0). The same guard is
                    // used for every spinner pair below.
                    if (cboJenisKelaminTertanggung.Count >= cboJenisKelamin.SelectedItemPosition)
                    {
                        cboJenisKelaminTertanggung.SetSelection(cboJenisKelamin.SelectedItemPosition);
                    }
                    else
                    {
                        cboJenisKelaminTertanggung.SetSelection(0);
                    }

                    // Same position-copy guard as above, applied to the Agama spinners. Both
                    // spinners must list their items in the same order for the copied position to
                    // mean the same choice.
                    if (cboAgamaTertanggung.Count >= cboAgama.SelectedItemPosition)
                    {
                        cboAgamaTertanggung.SetSelection(cboAgama.SelectedItemPosition);
                    }
                    else
                    {
                        cboAgamaTertanggung.SetSelection(0);
                    }

                    // Same guard for the Identitas spinners. The selection set here is read back
                    // later when the checked branch fills txtidentitasTertanggung.
                    if (cboIdentitasTertanggung.Count >= cboIdentitas.SelectedItemPosition)
                    {
                        cboIdentitasTertanggung.SetSelection(cboIdentitas.SelectedItemPosition);
                    }
                    else
                    {
                        cboIdentitasTertanggung.SetSelection(0);
                    }

                    // Plain text copies of address, RT/RW, postal code, ID number, phone and
                    // email. Only the widgets change here; the matching record fields are copied
                    // separately in the checked branch.
                    txtalamatSesuaiKtpTertanggung.Text = txtPolisAlamat.Text;
                    txtrtTertanggung.Text = txtPolisAlamatRT.Text;
                    txtrwTertanggung.Text = txtPolisAlamatRW.Text;
                    txtkodePosTertanggung.Text = txtPolisAlamatKodepos.Text;
                    txtnikTertanggung.Text = txtPolisNoIdentitas.Text;
                    txtnoHpTertanggung.Text = txtPolisNoHP.Text;
                    txtemailTertanggung.Text = txtPolisEmail.Text;

                    // Pekerjaan and Jabatan spinners use the same position guard. Their selected
                    // items are compared with "LAIN-LAIN" further down to decide whether the
                    // free-text boxes are shown.
                    if (cboTertanggungPekerjaan.Count >= cboPolisPekerjaan.SelectedItemPosition)
                    {
                        cboTertanggungPekerjaan.SetSelection(cboPolisPekerjaan.SelectedItemPosition);
                    }
                    else
                    {
                        cboTertanggungPekerjaan.SetSelection(0);
                    }
                    if (cboTertanggungJabatan.Count >= cboPolisJabatan.SelectedItemPosition)
                    {
                        cboTertanggungJabatan.SetSelection(cboPolisJabatan.SelectedItemPosition);
                    }
                    else
                    {
                        cboTertanggungJabatan.SetSelection(0);
                    }

                    // The free-text Pekerjaan and Jabatan boxes are copied unconditionally here.
                    // The checked branch copies them again only for the "LAIN-LAIN" case.
                    txtTertanggungPekerjaan.Text = txtPolisPekerjaan.Text;
                    txtTertanggungJabatan.Text = txtPolisJabatan.Text;
                    // Same guard for the Penghasilan spinners; the resulting selection supplies
                    // txtpenghasilanPerThnTertanggung in the checked branch.
                    if (cboTertanggungPenghasilan.Count >= cboPolisPenghasilan.SelectedItemPosition)
                    {
                        cboTertanggungPenghasilan.SetSelection(cboPolisPenghasilan.SelectedItemPosition);
                    }
                    else
                    {
                        cboTertanggungPenghasilan.SetSelection(0);
                    }

                    txttinggiBdnTertanggung.Text = txtPolisTinggiBadan.Text;
                    txtberatBdnTertanggung.Text = txtPolisBeratBadan.Text;
                    // Same guard for the Pengiriman Polis spinners.
                    if (cboPengirimanPolisTertanggung.Count >= cboPengirimanPolisPemegangPolis.SelectedItemPosition)
                    {
                        cboPengirimanPolisTertanggung.SetSelection(cboPengirimanPolisPemegangPolis.SelectedItemPosition);
                    }
                    else
                    {
                        cboPengirimanPolisTertanggung.SetSelection(0);
                    }


                    // Awaited after txtTglLahirTertanggung already holds the copied Polis date, so
                    // that handler works from the new value. It also finishes before the checked
                    // or unchecked branch changes visibility and Enabled states.
                    await TxtTglLahirTertanggung_DateChanged();

                    // Both branches below act only when a record exists. The widget copies above
                    // and the Enabled block below run outside this test.
                    if (App.CurrentTableDaftar != null)
                    {
                        // Checked: each Tertanggung spinner is hidden and a text view showing the
                        // chosen value takes its place, and Polis record fields are copied into
                        // the Tertanggung ones.
                        if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
                        {
                            txtkonfEmailTertanggung.Text = txtkonfEmailPemegangPolis.Text;
                            cboTertanggungPropinsi.Visibility = ViewStates.Gone;
                            txtProvinsiTertanggung.Visibility = ViewStates.Visible;
                            // Shows the Polis province spinner's selected item as text. This needs
                            // a selected item, because SelectedItem.ToString() is called on it
                            // directly.
                            txtProvinsiTertanggung.Text = cboPolisPropinsi.SelectedItem.ToString();
                            // The province name and code are copied as a pair, so the Tertanggung
                            // name and code always come from the same Polis entry.
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI =
                                App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE =
                                App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE;

                            cboTertanggungKabupaten.Visibility = ViewStates.Gone;
                            txtKabupatenTertanggung.Visibility = ViewStates.Visible;
                            // The display prefers the record's Polis kabupaten and falls back to
                            // the Polis text view when the record value is null or empty. The
                            // record copy just below still takes the record value, so when it is
                            // empty, the Tertanggung text view shows the Polis text while
                            // TERTANGGUNGALAMAT_KABUPATEN stays empty.
                            if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KABUPATEN))
                            {
                                txtKabupatenTertanggung.Text = txtKabkotPemegangPolis.Text;
                            }
                            else
                            {
                                txtKabupatenTertanggung.Text = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                            }

                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN =
                                App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE =
                                App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE;

                            cboTertanggungKecamatan.Visibility = ViewStates.Gone;
                            txtKecamatanTertanggung.Visibility = ViewStates.Visible;
                            // Same record-first, text-view-fallback rule as the kabupaten above,
                            // applied to the kecamatan.
                            if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KECAMATAN))
                            {
                                txtKecamatanTertanggung.Text = txtKecamatanPemegangPolis.Text;
                            }
                            else
                            {
                                txtKecamatanTertanggung.Text = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                            }

                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN =
                                App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE =
                                App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE;

                            cboTertanggungKelurahan.Visibility = ViewStates.Gone;
                            txtKelurahanTertanggung.Visibility = ViewStates.Visible;
                            // Same record-first, text-view-fallback rule applied to the kelurahan;
                            // the record copy below again takes the raw record value.
                            if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KELURAHAN))
                            {
                                txtKelurahanTertanggung.Text = txtKelurahanPemegangPolis.Text;
                            }
                            else
                            {
                                txtKelurahanTertanggung.Text = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                            }

                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN =
                                App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE =
                                App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE;

                            // The text comes from the Tertanggung spinner, not the Polis one. It
                            // is correct only because the position was copied into that spinner
                            // near the top of the method.
                            cboJenisKelaminTertanggung.Visibility = ViewStates.Gone;
                            txtjenisKelaminTertanggung.Visibility = ViewStates.Visible;
                            txtjenisKelaminTertanggung.Text = cboJenisKelaminTertanggung.SelectedItem.ToString();

                            // Same swap for Agama, relying on the earlier position copy.
                            cboAgamaTertanggung.Visibility = ViewStates.Gone;
                            txtagamaTertanggung.Visibility = ViewStates.Visible;
                            txtagamaTertanggung.Text = cboAgamaTertanggung.SelectedItem.ToString();

                            // Same swap for Identitas.
                            cboIdentitasTertanggung.Visibility = ViewStates.Gone;
                            txtidentitasTertanggung.Visibility = ViewStates.Visible;
                            txtidentitasTertanggung.Text = cboIdentitasTertanggung.SelectedItem.ToString();

                            // Same swap for Pengiriman Polis.
                            cboPengirimanPolisTertanggung.Visibility = ViewStates.Gone;
                            txtpengirimanPolisTertanggung.Visibility = ViewStates.Visible;
                            txtpengirimanPolisTertanggung.Text = cboPengirimanPolisTertanggung.SelectedItem.ToString();

                            // Same swap for Pekerjaan and Jabatan. The selected texts are reused
                            // just below to decide whether the free-text boxes show.
                            cboTertanggungPekerjaan.Visibility = ViewStates.Gone;
                            txtpekerjaanTertanggung.Visibility = ViewStates.Visible;
                            txtpekerjaanTertanggung.Text = cboTertanggungPekerjaan.SelectedItem.ToString();

                            cboTertanggungJabatan.Visibility = ViewStates.Gone;
                            txtjabatanTertanggung.Visibility = ViewStates.Visible;
                            txtjabatanTertanggung.Text = cboTertanggungJabatan.SelectedItem.ToString();

                            // This is an exact, case-sensitive comparison with the literal
                            // "LAIN-LAIN". When it matches, the free-text box and its container
                            // are shown and refilled from the Polis free text; otherwise only the
                            // container is hidden.
                            if (cboTertanggungJabatan.SelectedItem.ToString() == "LAIN-LAIN")
                            {
                                txtTertanggungJabatan.Visibility = ViewStates.Visible;
                                txtTertanggungJabatan.Text = txtPolisJabatan.Text;
                                tertanggungJabatan.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                tertanggungJabatan.Visibility = ViewStates.Gone;
                            }
                            // Same "LAIN-LAIN" rule for Pekerjaan, using the selection copied from
                            // cboPolisPekerjaan.
                            if (cboTertanggungPekerjaan.SelectedItem.ToString() == "LAIN-LAIN")
                            {
                                txtTertanggungPekerjaan.Visibility = ViewStates.Visible;
                                txtTertanggungPekerjaan.Text = txtPolisPekerjaan.Text;
                                tertanggungPekerjaan.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                tertanggungPekerjaan.Visibility = ViewStates.Gone;
                            }

                            // Same swap for Penghasilan.
                            cboTertanggungPenghasilan.Visibility = ViewStates.Gone;
                            txtpenghasilanPerThnTertanggung.Visibility = ViewStates.Visible;
                            txtpenghasilanPerThnTertanggung.Text = cboTertanggungPenghasilan.SelectedItem.ToString();

                            // cboSumberPenghasilanTertanggung is not synced from the Polis spinner
                            // anywhere in this method. The text set here is replaced a few steps
                            // later by the Polis spinner's selection.
                            cboSumberPenghasilanTertanggung.Visibility = ViewStates.Gone;
                            txtsumberPenghasilanTertanggung.Visibility = ViewStates.Visible;
                            txtsumberPenghasilanTertanggung.Text =
                                cboSumberPenghasilanTertanggung.SelectedItem.ToString();

                            // The record-level copy of every Polis identity, address, ID, body and
                            // income field into its Tertanggung counterpart. Values are assigned
                            // as-is, so empty or null Polis values become empty or null
                            // Tertanggung values. Some region fields were already assigned above,
                            // and assigning them again gives the same result.
                            App.CurrentTableDaftar.TERTANGGUNGNAMA = App.CurrentTableDaftar.POLISNAMA;
                            App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR = App.CurrentTableDaftar.POLISTMPTLAHIR;
                            App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR = App.CurrentTableDaftar.POLISTGLLAHIR;
                            App.CurrentTableDaftar.TERTANGGUNGJK = App.CurrentTableDaftar.POLISJK;
                            App.CurrentTableDaftar.TERTANGGUNGJK_CODE = App.CurrentTableDaftar.POLISJK_CODE;
                            App.CurrentTableDaftar.TERTANGGUNGAGAMA = App.CurrentTableDaftar.POLISAGAMA;
                            App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE = App.CurrentTableDaftar.POLISAGAMA_CODE;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT = App.CurrentTableDaftar.POLISALAMAT;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_RT = App.CurrentTableDaftar.POLISALAMAT_RT;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_RW = App.CurrentTableDaftar.POLISALAMAT_RW;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN =
                                App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN =
                                App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN =
                                App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KODEPOS = App.CurrentTableDaftar.POLISALAMAT_KODEPOS;
                            // The correspondence-same-as-KTP flag is copied into the record here,
                            // but the correspondence region fields below are copied only when the
                            // Polis flag is true.
                            App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP =
                                App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP;
                            App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = App.CurrentTableDaftar.POLISIDENTITAS;
                            App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE =
                                App.CurrentTableDaftar.POLISIDENTITAS_CODE;
                            App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS = App.CurrentTableDaftar.POLISNOIDENTITAS;
                            App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS = App.CurrentTableDaftar.POLISKIRIM_POLIS;
                            App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN = App.CurrentTableDaftar.POLISTINGGIBADAN;
                            App.CurrentTableDaftar.TERTANGGUNGBERATBADAN = App.CurrentTableDaftar.POLISBERATBADAN;
                            App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = App.CurrentTableDaftar.POLISPEKERJAAN;
                            App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = App.CurrentTableDaftar.POLISPEKERJAANTEXT;
                            App.CurrentTableDaftar.TERTANGGUNGJABATAN = App.CurrentTableDaftar.POLISJABATAN;
                            App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = App.CurrentTableDaftar.POLISJABATANTEXT;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI =
                                App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE =
                                App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE =
                                App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE =
                                App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE;
                            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE =
                                App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE;
                            App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN = App.CurrentTableDaftar.POLISPENGHASILAN;
                            App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE =
                                App.CurrentTableDaftar.POLISPENGHASILAN_CODE;
                            App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN =
                                App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN;
                            App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT =
                                App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT;
                            App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE =
                                App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE;

                            // These four inputs were not covered by the Enabled block further
                            // down, so the checked branch disables them itself. The unchecked
                            // branch re-enables the same four.
                            cboSumberPenghasilanTertanggung.Enabled = false;
                            txtkonfEmailTertanggung.Enabled = false;
                            txtTertanggungJabatan.Enabled = false;
                            txtTertanggungPekerjaan.Enabled = false;
                            // This overrides the text set a few steps earlier, so the Tertanggung
                            // income-source text matches the Polis spinner, which is the only
                            // source kept in sync.
                            txtsumberPenghasilanTertanggung.Text =
                                cboSumberPenghasilanPemegangPolis.SelectedItem.ToString();
                            // The correspondence region is copied only when the Polis flag is
                            // true. Each level uses the same pattern as the KTP address: hide the
                            // spinner, show the text view, prefer the record value, fall back to
                            // the Polis text view, and copy name and code together.
                            if (App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                            {
                                cboTertanggungKorespondensiPropinsi.Visibility = ViewStates.Gone;
                                txtProvinsiKorespondensiTertanggung.Visibility = ViewStates.Visible;
                                if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI))
                                {
                                    txtProvinsiKorespondensiTertanggung.Text =
                                        txtProvinsiKorespondensiPemegangPolis.Text;
                                }
                                else
                                {
                                    txtProvinsiKorespondensiTertanggung.Text =
                                        App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
                                }

                                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI =
                                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
                                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE =
                                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE;

                                cboTertanggungKorespondensiKabupaten.Visibility = ViewStates.Gone;
                                txtKabupatenKorespondensiTertanggung.Visibility = ViewStates.Visible;
                                // Same record-first, text-view-fallback rule for the
                                // correspondence kabupaten.
                                if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN))
                                {
                                    txtKabupatenKorespondensiTertanggung.Text =
                                        txtKabupatenKorespondensiPemegangPolis.Text;
                                }
                                else
                                {
                                    txtKabupatenKorespondensiTertanggung.Text =
                                        App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                                }

                                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN =
                                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE =
                                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE;

                                cboTertanggungKorespondensiKecamatan.Visibility = ViewStates.Gone;
                                txtKecamatanKorespondensiTertanggung.Visibility = ViewStates.Visible;
                                // Same rule for the correspondence kecamatan.
                                if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN))
                                {
                                    txtKecamatanKorespondensiTertanggung.Text =
                                        txtKecamatanKorespondensiPemegangPolis.Text;
                                }
                                else
                                {
                                    txtKecamatanKorespondensiTertanggung.Text =
                                        App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                                }

                                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN =
                                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE =
                                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE;

                                cboTertanggungKorespondensiKelurahan.Visibility = ViewStates.Gone;
                                txtKelurahanKorespondensiTertanggung.Visibility = ViewStates.Visible;
                                // Same rule for the correspondence kelurahan.
                                if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN))
                                {
                                    txtKelurahanKorespondensiTertanggung.Text =
                                        txtKelurahanKorespondensiPemegangPolis.Text;
                                }
                                else
                                {
                                    txtKelurahanKorespondensiTertanggung.Text =
                                        App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                                }

                                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN =
                                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE =
                                    App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE;
                            }

                            // Mirrors the Polis checkbox into the Tertanggung one, whether or not
                            // the block above ran. The handler call further down then acts on this
                            // value.
                            chkTertanggungAlamatSamaKoresponden.Checked = chkPolisAlamatSamaKoresponden.Checked;
                        }
                        else
                        {
                            // Unchecked: each spinner becomes visible again and its text view is
                            // hidden, and the four inputs disabled in the checked branch are
                            // re-enabled. The record fields copied earlier are left as they are,
                            // and the Tertanggung spinners keep the positions copied at the top of
                            // the method.
                            cboTertanggungPropinsi.Visibility = ViewStates.Visible;
                            txtProvinsiTertanggung.Visibility = ViewStates.Gone;
                            cboTertanggungKabupaten.Visibility = ViewStates.Visible;
                            txtKabupatenTertanggung.Visibility = ViewStates.Gone;
                            cboTertanggungKecamatan.Visibility = ViewStates.Visible;
                            txtKecamatanTertanggung.Visibility = ViewStates.Gone;
                            cboTertanggungKelurahan.Visibility = ViewStates.Visible;
                            txtKelurahanTertanggung.Visibility = ViewStates.Gone;
                            cboSumberPenghasilanTertanggung.Enabled = true;
                            txtkonfEmailTertanggung.Enabled = true;
                            txtTertanggungJabatan.Enabled = true;
                            txtTertanggungPekerjaan.Enabled = true;
                            cboJenisKelaminTertanggung.Visibility = ViewStates.Visible;
                            txtjenisKelaminTertanggung.Visibility = ViewStates.Gone;
                            cboAgamaTertanggung.Visibility = ViewStates.Visible;
                            txtagamaTertanggung.Visibility = ViewStates.Gone;
                            cboIdentitasTertanggung.Visibility = ViewStates.Visible;
                            txtidentitasTertanggung.Visibility = ViewStates.Gone;

                            cboPengirimanPolisTertanggung.Visibility = ViewStates.Visible;
                            txtpengirimanPolisTertanggung.Visibility = ViewStates.Gone;
                            cboTertanggungPekerjaan.Visibility = ViewStates.Visible;
                            txtpekerjaanTertanggung.Visibility = ViewStates.Gone;
                            cboTertanggungJabatan.Visibility = ViewStates.Visible;
                            txtjabatanTertanggung.Visibility = ViewStates.Gone;
                            cboTertanggungPenghasilan.Visibility = ViewStates.Visible;
                            txtpenghasilanPerThnTertanggung.Visibility = ViewStates.Gone;
                            cboSumberPenghasilanTertanggung.Visibility = ViewStates.Visible;
                            txtsumberPenghasilanTertanggung.Visibility = ViewStates.Gone;
                        }
                    }

                    // Every assignment in this block uses the inverse of the record flag, so the
                    // Tertanggung inputs are locked when the box is checked and editable when it
                    // is cleared. The block runs after either branch.
                    txtnamaLengkapTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txttempatLahirTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtTglLahirTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboJenisKelaminTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboAgamaTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtalamatSesuaiKtpTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtrtTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtrwTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungPropinsi.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungKelurahan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungKecamatan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungKabupaten.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtkodePosTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    // The Tertanggung correspondence checkbox is locked by the same flag, and its
                    // change handler is then called directly so the correspondence section
                    // reflects the mirrored value. The Enabled assignments after the call decide
                    // the final state of those correspondence inputs.
                    chkTertanggungAlamatSamaKoresponden.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    ChkTertanggungAlamatSamaKoresponden_CheckedChange();
                    txtTertanggungAlamatKorespondensi.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtrtKorespondensiTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtrwKorespondensiTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungKorespondensiPropinsi.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungKorespondensiKelurahan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungKorespondensiKecamatan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungKorespondensiKabupaten.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtKodeposKorespondensiTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    // cboIdentitasTertanggung and cboTertanggungPenghasilan are assigned more than
                    // once in this block. Each time they get the same value, so the result does
                    // not change.
                    cboIdentitasTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtnikTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtnoHpTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtemailTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboPengirimanPolisTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungPekerjaan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtTertanggungPekerjaan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungJabatan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungPenghasilan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboTertanggungPenghasilan.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txttinggiBdnTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    txtberatBdnTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
                    cboIdentitasTertanggung.Enabled = !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;

                // When status_pending is 1, this block disables the Polis inputs, the Tertanggung
                // inputs, the product, premium and payment inputs, and the question controls. It
                // runs after the flag-based enabling above, so it overrides even the re-enabling
                // done by the unchecked branch.
                if (status_pending == 1)
                {
                    
                    cboSumberPenghasilanTertanggung.Enabled = false;
                    status_pending = 1;
                    txtPolisNama.Enabled = false;
                    txtKodeAgen.Enabled = false;
                    txtPolisTmptLahir.Enabled = false;
                    txtTglLahir.Enabled = false;
                    cboJenisKelamin.Enabled = false;
                    cboAgama.Enabled = false;
                    txtPolisAlamat.Enabled = false;
                    txtPolisAlamatRT.Enabled = false;
                    txtPolisAlamatRW.Enabled = false;
                    cboPolisPropinsi.Enabled = false;
                    cboPolisKabupaten.Enabled = false;
                    cboPolisKecamatan.Enabled = false;
                    cboPolisKelurahan.Enabled = false;
                    txtPolisAlamatKodepos.Enabled = false;
                    chkPolisAlamatSamaKoresponden.Enabled = false;
                    txtPolisAlamatKorespondensi.Enabled = false;
                    txtPolisAlamatKorespondensiRT.Enabled = false;
                    txtPolisAlamatKorespondensiRW.Enabled = false;
                    cboPolisKorespondensiPropinsi.Enabled = false;
                    cboPolisKorespondensiKabupaten.Enabled = false;
                    cboPolisKorespondensiKecamatan.Enabled = false;
                    cboPolisKorespondensiKelurahan.Enabled = false;
                    txtPolisAlamatKorespondensiKodepos.Enabled = false;
                    cboIdentitas.Enabled = false;
                    txtPolisNoIdentitas.Enabled = false;
                    txtPolisNoHP.Enabled = false;
                    txtPolisEmail.Enabled = false;
                    txtkonfEmailPemegangPolis.Enabled = false;
                    cboPengirimanPolisPemegangPolis.Enabled = false;
                    cboPolisPekerjaan.Enabled = false;
                    txtPolisPekerjaan.Enabled = false;
                    cboPolisJabatan.Enabled = false;
                    txtPolisJabatan.Enabled = false;
                    cboPolisPenghasilan.Enabled = false;
                    txtPolisSumberPenghasilan.Enabled = false;
                    txtPolisTinggiBadan.Enabled = false;
                    txtPolisBeratBadan.Enabled = false;
                    // The triggering checkbox itself is disabled here, so in the pending state the
                    // same-as-Polis choice can no longer be toggled.
                    chkPolisSamaTertanggung.Enabled = false;
                    txtnamaLengkapTertanggung.Enabled = false;
                    txttempatLahirTertanggung.Enabled = false;
                    txtTglLahirTertanggung.Enabled = false;
                    cboJenisKelaminTertanggung.Enabled = false;
                    cboAgamaTertanggung.Enabled = false;
                    txtalamatSesuaiKtpTertanggung.Enabled = false;
                    txtrtTertanggung.Enabled = false;
                    txtrwTertanggung.Enabled = false;
                    cboTertanggungPropinsi.Enabled = false;
                    cboTertanggungKabupaten.Enabled = false;
                    cboTertanggungKecamatan.Enabled = false;
                    cboTertanggungKelurahan.Enabled = false;
                    txtkodePosTertanggung.Enabled = false;
                    chkTertanggungAlamatSamaKoresponden.Enabled = false;
                    txtTertanggungAlamatKorespondensi.Enabled = false;
                    txtrtKorespondensiTertanggung.Enabled = false;
                    txtrwKorespondensiTertanggung.Enabled = false;
                    cboTertanggungKorespondensiPropinsi.Enabled = false;
                    cboTertanggungKorespondensiKabupaten.Enabled = false;
                    cboTertanggungKorespondensiKecamatan.Enabled = false;
                    cboTertanggungKorespondensiKelurahan.Enabled = false;
                    txtKodeposKorespondensiTertanggung.Enabled = false;
                    cboIdentitasTertanggung.Enabled = false;
                    txtnikTertanggung.Enabled = false;
                    txtnoHpTertanggung.Enabled = false;
                    txtemailTertanggung.Enabled = false;
                    cboPengirimanPolisTertanggung.Enabled = false;
                    cboTertanggungPekerjaan.Enabled = false;
                    txtTertanggungPekerjaan.Enabled = false;
                    cboTertanggungJabatan.Enabled = false;
                    txtTertanggungJabatan.Enabled = false;
                    cboTertanggungPenghasilan.Enabled = false;
                    txtTertanggungSumberPenghasilan.Enabled = false;
                    txttinggiBdnTertanggung.Enabled = false;
                    txtberatBdnTertanggung.Enabled = false;
                    // The hubungan, sum-assured, premium and payment-method controls are also
                    // locked here. The flag-based block above never touches them.
                    cboHubunganTertanggung.Enabled = false;
                    txtHubunganCalonPolis.Enabled = false;
                    txtUangPertanggungan.Enabled = false;
                    cboPremi.Enabled = false;
                    txtNilaiPremi.Enabled = false;
                    cboPembayaranSetoranAwal.Enabled = false;
                    txtTotalSetoranAwal.Enabled = false;
                    txtMasaPertanggungan.Enabled = false;
                    cboAlokasiInvestasi.Enabled = false;
                    txtMasaPertanggungan.Enabled = false;
                    cboFrekuensiPremi.Enabled = false;
                    cboCaraPembayaran.Enabled = false;
                    cbometodepenawaranspaj.Enabled = false;

                    // Every question spinner, along with the free-text answers for 3_16 and 3_17,
                    // is locked the same way.
                    cboPertanyaan1.Enabled = false;
                    cboPertanyaan2.Enabled = false;
                    cboPertanyaan3.Enabled = false;
                    cboPertanyaan3_1.Enabled = false;
                    cboPertanyaan3_2.Enabled = false;
                    cboPertanyaan3_3.Enabled = false;
                    cboPertanyaan3_4.Enabled = false;
                    cboPertanyaan3_5.Enabled = false;
                    cboPertanyaan3_6.Enabled = false;
                    cboPertanyaan3_7.Enabled = false;
                    cboPertanyaan3_8.Enabled = false;
                    cboPertanyaan3_9.Enabled = false;
                    cboPertanyaan3_10.Enabled = false;
                    cboPertanyaan3_11.Enabled = false;
                    cboPertanyaan3_12.Enabled = false;
                    cboPertanyaan3_13.Enabled = false;
                    cboPertanyaan3_14.Enabled = false;
                    cboPertanyaan3_15.Enabled = false;
                    cboPertanyaan3_16.Enabled = false;
                    txtPertanyaan3_16.Enabled = false;
                    cboPertanyaan3_17.Enabled = false;
                    txtPertanyaan3_17.Enabled = false;
                    cboPertanyaan4.Enabled = false;
                    cboPertanyaan5.Enabled = false;
                    cboPertanyaan6.Enabled = false;
                    txtPernyataanSakit.Enabled = false;
                    // The terms checkbox and the add-recipient button close the pending lock.
                    chkSetujuSyaratKetentuan.Enabled = false;
                    btnTambahPenerima.Enabled = false;

                }
              
                // Reached on every path that completes, checked or cleared, pending or not, after
                // the awaited birth-date handler has returned.
                HideLoadingDialog();
        }

        
    }
}
