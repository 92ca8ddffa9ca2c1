/*
 * Fills the form's spinners from lists in App.MASTER_DATA and restores the choices already stored
 * in App.CurrentTableDaftar, with each method handling one spinner and one master key. Every
 * method builds a display array whose slot 0 is the "Pilih : " prompt, plus a parallel code array
 * held in a field. Both arrays are written at positions taken from per-spinner counter fields that
 * these methods advance but do not reset. The stored code is compared with each SCODE to pick the
 * starting position, and that position later indexes the code array, so the two counters must stay
 * in step. cariPekerjaanPP, cariJabatanCT and cariPekerjaanCT also show a free-text field for the
 * "LAIN-LAIN" entry and write the chosen text and numeric code back into the draft.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Java.Lang;
using Newtonsoft.Json;
using SPAJMobile.Droid.Helpers;
using SPAJMobile.Utils;
using SPAJMobile.Utils.Tables;
using static Android.Support.V7.Widget.RecyclerView;
using Android.Support.V4.App;
using Fragment = Android.Support.V4.App.Fragment;
using Plugin.Connectivity;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Fragment, IFragmentVisible
    {
        /// <summary>
        /// Loads the PEKERJAAN list into cboPolisPekerjaan and selects the row whose SCODE equals
        /// POLISPEKERJAAN as text. It then writes back both the display text and the numeric code
        /// of whatever ends up selected. With an empty list it changes nothing except slot 0 of
        /// scode_PekerjaanPP.
        /// </summary>
        public void cariPekerjaanPP()
        {
            // Stays 0, the prompt, when no row matches. With duplicate SCODEs the last matching
            // row wins, because the loop keeps overwriting it.
            int selPos = 0;
            // This marker mirrors the prompt in items[0]. The write-back at the end treats it as
            // "nothing chosen" and stores 0.
            scode_PekerjaanPP[0] = "Pilih : ";

            // cariPekerjaanCT reads the same key, and its code lookup depends on the array filled
            // here.
            List<TableMaster> dataPekerjaanPP = App.MASTER_DATA["PEKERJAAN"];
            if (dataPekerjaanPP.Count > 0)
            {

                cboPolisPekerjaan.Adapter = null;
                // One extra slot holds the prompt, so 10 master rows give 11 entries at positions
                // 0 to 10.
                string[] items = new string[dataPekerjaanPP.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataPekerjaanPP)
                {
                    // Both arrays are indexed by fields rather than a loop local, so writes resume
                    // from whatever values the fields hold on entry. items has only Count+1 slots,
                    // so key_PekerjaanPP must be 0 or 1 on entry for every write to fit, and if it
                    // is 0 the first description replaces the prompt.
                    items[key_PekerjaanPP] = item.SDESC;
                    // The length of this field array is not tied to items here. The code lookup
                    // below relies on its positions matching the spinner's positions.
                    scode_PekerjaanPP[kunci_PekerjaanPP] = item.SCODE;

                    // The stored code is compared as text with SCODE, so a stored 7 matches an
                    // SCODE of "7" but not "07".
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISPEKERJAAN.ToString()))
                    {
                        if (App.CurrentTableDaftar.POLISPEKERJAAN.ToString() == item.SCODE)
                        {
                            // selPos takes the code-array counter but is then used as a spinner
                            // position, which is right only while kunci_PekerjaanPP and
                            // key_PekerjaanPP are equal.
                            selPos = kunci_PekerjaanPP;
                        }
                    }
                    // Each counter grows by one per row, so after the loop it has grown by the
                    // list's count. A second call starts where the first one stopped.
                    kunci_PekerjaanPP = kunci_PekerjaanPP + 1;
                    key_PekerjaanPP = key_PekerjaanPP + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboPolisPekerjaan.Adapter = spinnerCountArrayAdapter;
                // The selection is set before SelectedItem is read below, so the LAIN-LAIN check
                // sees the restored choice and not the previous one.
                cboPolisPekerjaan.SetSelection(selPos);

                // The match is on the visible text "LAIN-LAIN", exact and case-sensitive, so a row
                // spelled any other way never shows the free-text field.
                if (cboPolisPekerjaan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    polisPekerjaan.Visibility = ViewStates.Visible;
                    // A stored "" or "Pilih" counts as no text and clears the box. Any other
                    // stored value is shown for editing, even a description saved by an earlier
                    // choice that was not LAIN-LAIN.
                    if (App.CurrentTableDaftar.POLISPEKERJAANTEXT != "" && App.CurrentTableDaftar.POLISPEKERJAANTEXT != "Pilih")
                    {
                        txtPolisPekerjaan.Text = App.CurrentTableDaftar.POLISPEKERJAANTEXT;
                    }
                    else
                    {
                        txtPolisPekerjaan.Text = "";
                    }

                    // Writing the box back normalises the draft, so a stored "Pilih" becomes ""
                    // after this step.
                    App.CurrentTableDaftar.POLISPEKERJAANTEXT = txtPolisPekerjaan.Text;
                }
                else
                {
                    polisPekerjaan.Visibility = ViewStates.Gone;
                    // For every other entry the draft's text becomes the spinner's text. When
                    // position 0 still holds the prompt and is selected, "Pilih : " is stored.
                    App.CurrentTableDaftar.POLISPEKERJAANTEXT = cboPolisPekerjaan.SelectedItem.ToString();
                }

                if (scode_PekerjaanPP.Length != 0)
                {
                    // A position past the end of the code array cannot be looked up, so 0 is
                    // stored.
                    if (cboPolisPekerjaan.SelectedItemPosition >= scode_PekerjaanPP.Length)
                    {
                        App.CurrentTableDaftar.POLISPEKERJAAN = 0;
                    }
                    else
                    {
                        // Position 0 finds "Pilih : " and stores 0, while a position whose SCODE
                        // is "12" stores 12. Convert.ToInt32 throws FormatException for a
                        // non-numeric SCODE and returns 0 for a null slot.
                        if (scode_PekerjaanPP[cboPolisPekerjaan.SelectedItemPosition] != "Pilih : ")
                        {
                            if (scode_PekerjaanPP.Length != 0)
                            {
                                App.CurrentTableDaftar.POLISPEKERJAAN =
                                    Convert.ToInt32(scode_PekerjaanPP[cboPolisPekerjaan.SelectedItemPosition]);
                            }
                        }
                        else
                        {
                            App.CurrentTableDaftar.POLISPEKERJAAN = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores cboPolisPenghasilan from "INCOMECD" by matching POLISPENGHASILAN_CODE against
        /// SCODE. Unlike cariPekerjaanPP it writes nothing back to the draft, so its selection is
        /// only a starting point.
        /// </summary>
        public void cariPenghasilanPP()
        {
            int selPos = 0;
            // Prompt marker in slot 0 of the code array, matching items[0] below.
            scode_PenghasilanPP[0] = "Pilih : ";

            List<TableMaster> dataPenghasilanPP = App.MASTER_DATA["INCOMECD"];
            if (dataPenghasilanPP.Count > 0)
            {
                cboPolisPenghasilan.Adapter = null;
                // Sized for the list plus the prompt slot, as in every method here.
                string[] items =
                    new string[dataPenghasilanPP.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataPenghasilanPP)
                {
                    items[key_PenghasilanPP] = item.SDESC;
                    scode_PenghasilanPP[kunci_PenghasilanPP] = item.SCODE;

                    // The check on POLISPENGHASILAN only guards the match; the comparison itself
                    // uses the separate _CODE field, which must hold the SCODE exactly as the
                    // master list stores it.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISPENGHASILAN.ToString()) &&
                        App.CurrentTableDaftar.POLISPENGHASILAN_CODE == item.SCODE)
                    {
                        selPos = kunci_PenghasilanPP;
                    }
                    kunci_PenghasilanPP = kunci_PenghasilanPP + 1;
                    key_PenghasilanPP = key_PenghasilanPP + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboPolisPenghasilan.Adapter = spinnerCountArrayAdapter;
                // selPos is passed without the count check that the CT methods apply.
                cboPolisPenghasilan.SetSelection(selPos);
            }
        }
        
		/// <summary>
		/// Restores cboJenisKelaminTertanggung from "GENDER" by TERTANGGUNGJK_CODE. The rest of the
		/// pattern matches cariPenghasilanPP, plus a bound on the position.
		/// </summary>
		public void cariJkCT()
        {
            int selPos = 0;
            scode_JkCT[0] = "Pilih : ";
            // Receives the adapter's Count after binding and is used only to bound selPos.
            int jml_adapter = 0;

            List<TableMaster> dataJkCT = App.MASTER_DATA["GENDER"];
            if (dataJkCT.Count > 0)
            {
                cboJenisKelaminTertanggung.Adapter = null;
                string[] items =
                    new string[dataJkCT.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataJkCT)
                {
                    items[key_JkCT] = item.SDESC;
                    scode_JkCT[kunci_JkCT] = item.SCODE;

                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGJK.ToString()) &&
                        App.CurrentTableDaftar.TERTANGGUNGJK_CODE == item.SCODE)
                    {
                        selPos = kunci_JkCT;
                    }
                    kunci_JkCT = kunci_JkCT + 1;
                    key_JkCT = key_JkCT + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboJenisKelaminTertanggung.Adapter = spinnerCountArrayAdapter;
                jml_adapter = spinnerCountArrayAdapter.Count;
                // With an adapter Count of 3, a selPos of 2 or 3 is used as is, and anything
                // larger falls back to 0, the prompt.
                if (jml_adapter >= selPos)
                {
                    cboJenisKelaminTertanggung.SetSelection(selPos);
                }
                else
                {
                    cboJenisKelaminTertanggung.SetSelection(0);
                }
            }
        }

        /// <summary>
        /// Restores cboAgamaTertanggung from "RELIGION" by TERTANGGUNGAGAMA_CODE. Nothing is
        /// written back to the draft.
        /// </summary>
        public void cariAgamaCT()
        {
            int selPos = 0;
            scode_AgamaCT[0] = "Pilih : ";
            int jml_adapter = 0;

            List<TableMaster> dataAgamaCT = App.MASTER_DATA["RELIGION"];
            if (dataAgamaCT.Count > 0)
            {
                cboAgamaTertanggung.Adapter = null;
                string[] items =
                    new string[dataAgamaCT.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataAgamaCT)
                {
                    items[key_AgamaCT] = item.SDESC;
                    scode_AgamaCT[kunci_AgamaCT] = item.SCODE;

                    // Matching is on the _CODE field, so a draft with a TERTANGGUNGAGAMA value but
                    // an unset code keeps the prompt selected.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGAGAMA.ToString()) &&
                        App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE == item.SCODE)
                    {
                        selPos = kunci_AgamaCT;
                    }
                    kunci_AgamaCT = kunci_AgamaCT + 1;
                    key_AgamaCT = key_AgamaCT + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboAgamaTertanggung.Adapter = spinnerCountArrayAdapter;
                jml_adapter = spinnerCountArrayAdapter.Count;
                // Same bound as cariJkCT: any selPos above the adapter's count selects the prompt
                // instead.
                if (jml_adapter >= selPos)
                {
                    cboAgamaTertanggung.SetSelection(selPos);
                }
                else
                {
                    cboAgamaTertanggung.SetSelection(0);
                }
            }
        }

        /// <summary>
        /// Restores cboTertanggungJabatan from "JABATAN" by the numeric TERTANGGUNGJABATAN, then
        /// handles "LAIN-LAIN" and writes text and code back like cariPekerjaanPP. It adds a
        /// fallback for a spinner with no selected position.
        /// </summary>
        public void cariJabatanCT()
        {
            int selPos = 0;
            scode_JabatanCT[0] = "Pilih : ";
            // Stays "" when nothing matches, so a null stored text becomes "" rather than null at
            // the ?? step.
            string jabatanTertanggungText = "";

            int jml_adapter = 0;

            List<TableMaster> dataJabatanCT = App.MASTER_DATA["JABATAN"];
            if (dataJabatanCT.Count > 0)
            {
                cboTertanggungJabatan.Adapter = null;
                string[] items =
                    new string[dataJabatanCT.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataJabatanCT)
                {
                    items[key_JabatanCT] = item.SDESC;
                    scode_JabatanCT[kunci_JabatanCT] = item.SCODE;

                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGJABATAN.ToString()))
                    {
                        // Text comparison of the stored number with SCODE, as in cariPekerjaanPP.
                        if (App.CurrentTableDaftar.TERTANGGUNGJABATAN.ToString() == item.SCODE)
                        {
                            selPos = kunci_JabatanCT;
                            // The matched description is kept for a draft with no stored text.
                            jabatanTertanggungText = item.SDESC;
                        }
                    }
                    kunci_JabatanCT = kunci_JabatanCT + 1;
                    key_JabatanCT = key_JabatanCT + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboTertanggungJabatan.Adapter = spinnerCountArrayAdapter;

                jml_adapter = spinnerCountArrayAdapter.Count;

                // Bounds selPos by the adapter's count, falling back to the prompt.
                if (jml_adapter >= selPos)
                {
                    cboTertanggungJabatan.SetSelection(selPos);
                }
                else
                {
                    cboTertanggungJabatan.SetSelection(0);
                }

                // A stored text, such as the one typed for "LAIN-LAIN", is kept; only a draft without
                // one takes the master description.
                App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT ?? jabatanTertanggungText;

                // Runs after the ?? step, so a null stored text has already become the matched
                // description, or "", before it is tested here.
                if (cboTertanggungJabatan.SelectedItem.ToString() == "LAIN-LAIN")
                {
                    tertanggungJabatan.Visibility = ViewStates.Visible;
                    // An empty or "Pilih" text clears the box; any other stored text is offered
                    // for editing.
                    if (App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT != "" &&
                        App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT != "Pilih")
                    {
                        txtTertanggungJabatan.Text = App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT;
                    }
                    else
                    {
                        txtTertanggungJabatan.Text = "";
                    }

                    App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = txtTertanggungJabatan.Text;
                }
                else
                {
                    tertanggungJabatan.Visibility = ViewStates.Gone;
                    // For any entry other than LAIN-LAIN, the draft's text becomes the visible
                    // description.
                    App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = cboTertanggungJabatan.SelectedItem.ToString();
                }


                // Android reports -1 when the spinner has no selection, and that case goes to the
                // fallback below.
                if (cboTertanggungJabatan.SelectedItemPosition != -1)
                {
                    if (scode_JabatanCT.Length != 0)
                    {
                        // Out-of-range positions store 0 rather than reading past the code array.
                        if (cboTertanggungJabatan.SelectedItemPosition >= scode_JabatanCT.Length)
                        {
                            App.CurrentTableDaftar.TERTANGGUNGJABATAN = 0;
                        }
                        else
                        {
                            // The prompt marker stores 0; any other SCODE is parsed, so the codes
                            // in "JABATAN" must be numeric.
                            if (scode_JabatanCT[cboTertanggungJabatan.SelectedItemPosition] != "Pilih : ")
                            {
                                if (scode_JabatanCT.Length != 0)
                                {
                                    App.CurrentTableDaftar.TERTANGGUNGJABATAN = Convert.ToInt32(scode_JabatanCT[cboTertanggungJabatan.SelectedItemPosition]);
                                }
                            }
                            else
                            {
                                App.CurrentTableDaftar.TERTANGGUNGJABATAN = 0;
                            }
                        }
                    }
                }
                else
                {
                    // With no selected position the draft takes slot 0. That gives 0 while the
                    // slot still holds the prompt, or the first master code if the loop wrote into
                    // slot 0.
                    if (scode_JabatanCT.Length != 0)
                    {
                        if (scode_JabatanCT[0] != "Pilih : ")
                        {
                            App.CurrentTableDaftar.TERTANGGUNGJABATAN = Convert.ToInt32(scode_JabatanCT[0]);
                        }
                        else
                        {
                            App.CurrentTableDaftar.TERTANGGUNGJABATAN = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills cboTertanggungPekerjaan from "PEKERJAAN" and restores it by TERTANGGUNGPEKERJAAN.
        /// It then handles "LAIN-LAIN" and writes text and code back, but it looks codes up through
        /// scode_PekerjaanPP.
        /// </summary>
        public void cariPekerjaanCT()
        {
            int selPos = 0;
            scode_PekerjaanCT[0] = "Pilih : ";
            string pekerjaanTertanggungText = "";
            int jml_adapter = 0;

            List<TableMaster> dataPekerjaanCT = App.MASTER_DATA["PEKERJAAN"];
            if (dataPekerjaanCT.Count > 0)
            {
                cboTertanggungPekerjaan.Adapter = null;

                string[] items =
                    new string[dataPekerjaanCT.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataPekerjaanCT)
                {
                    items[key_PekerjaanCT] = item.SDESC;
                    scode_PekerjaanCT[kunci_PekerjaanCT] = item.SCODE;

                    // Text comparison of the stored number with SCODE. A matching row also
                    // supplies the fallback description.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN.ToString()))
                    {
                        if (App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN.ToString() == item.SCODE)
                        {
                            selPos = kunci_PekerjaanCT;
                            // The matched description is kept for a draft with no stored text.
                            pekerjaanTertanggungText = item.SDESC;
                        }
                    }
                    kunci_PekerjaanCT = kunci_PekerjaanCT + 1;
                    key_PekerjaanCT = key_PekerjaanCT + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboTertanggungPekerjaan.Adapter = spinnerCountArrayAdapter;
                jml_adapter = spinnerCountArrayAdapter.Count;
                // Bounds selPos by the adapter's count, falling back to the prompt.
                if (jml_adapter >= selPos)
                {
                    cboTertanggungPekerjaan.SetSelection(selPos);
                }
                else
                {
                    cboTertanggungPekerjaan.SetSelection(0);
                }

                // A stored text, such as the one typed for "LAIN-LAIN", is kept; only a draft without
                // one takes the matched description, or empty when nothing matched.
                App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT ?? pekerjaanTertanggungText;
                // Tested after the ?? step above, on the visible text of the restored entry.
                if (cboTertanggungPekerjaan.SelectedItem.ToString() ==
                    "LAIN-LAIN")
                {
                    tertanggungPekerjaan.Visibility = ViewStates.Visible;
                    if (App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT != "" &&
                        App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT != "Pilih")
                    {
                        txtTertanggungPekerjaan.Text = App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT;
                    }
                    else
                    {
                        txtTertanggungPekerjaan.Text = "";
                    }
                    // The draft keeps exactly what the box now holds, so a stored "Pilih" becomes
                    // "".
                    App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = txtTertanggungPekerjaan.Text;
                }
                else
                {
                    tertanggungPekerjaan.Visibility = ViewStates.Gone;
                    App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT =
                        cboTertanggungPekerjaan.SelectedItem.ToString();
                }

                // The code is read from scode_PekerjaanPP, which cariPekerjaanPP fills from the
                // same "PEKERJAAN" list, not from scode_PekerjaanCT filled above. The stored code
                // is right only when that array holds codes at the positions this spinner shows.
                if (scode_PekerjaanPP.Length != 0)
                {
                    if (cboTertanggungPekerjaan.SelectedItemPosition >= scode_PekerjaanPP.Length)
                    {
                        App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = 0;
                    }
                    else
                    {
                        // -1 is below any length, so it passes the range test above and is caught
                        // here instead.
                        if (cboTertanggungPekerjaan.SelectedItemPosition != -1)
                        {
                            // A position holding the prompt marker stores 0; any other entry is
                            // parsed as a number.
                            if (scode_PekerjaanPP[cboTertanggungPekerjaan.SelectedItemPosition] != "Pilih : ")
                            {
                                App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN =
                                    Convert.ToInt32(scode_PekerjaanPP[cboTertanggungPekerjaan.SelectedItemPosition]);
                            }
                            else
                            {
                                App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = 0;
                            }
                        }
                        else
                        {
                            // With no selection, slot 0 decides: the prompt marker gives 0, and a
                            // code written there by cariPekerjaanPP's loop is parsed.
                            if (scode_PekerjaanPP[0] != "Pilih : ")
                            {
                                App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = Convert.ToInt32(scode_PekerjaanPP[0]);
                            }
                            else
                            {
                                App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores cboTertanggungPenghasilan from "INCOMECD" by TERTANGGUNGPENGHASILAN_CODE,
        /// selection only. It reads the same list as cariPenghasilanPP but has its own counters and
        /// code array, so the two spinners share no state.
        /// </summary>
        public void cariPenghasilanCT()
        {
            int selPos = 0;
            scode_PenghasilanCT[0] = "Pilih : ";
            int jml_adapter = 0;

            List<TableMaster> dataPenghasilanCT = App.MASTER_DATA["INCOMECD"];
            if (dataPenghasilanCT.Count > 0)
            {
                cboTertanggungPenghasilan.Adapter = null;
                string[] items =
                    new string[dataPenghasilanCT.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataPenghasilanCT)
                {
                    items[key_PenghasilanCT] = item.SDESC;
                    scode_PenghasilanCT[kunci_PenghasilanCT] = item.SCODE;

                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN.ToString()) &&
                        App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE == item.SCODE)
                    {
                        selPos = kunci_PenghasilanCT;
                    }
                    kunci_PenghasilanCT = kunci_PenghasilanCT + 1;
                    key_PenghasilanCT = key_PenghasilanCT + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboTertanggungPenghasilan.Adapter = spinnerCountArrayAdapter;
                jml_adapter = spinnerCountArrayAdapter.Count;
                // Bounds selPos by the adapter's count, falling back to the prompt.
                if (jml_adapter >= selPos)
                {
                    cboTertanggungPenghasilan.SetSelection(selPos);
                }
                else
                {
                    cboTertanggungPenghasilan.SetSelection(0);
                }
            }
        }

        /// <summary>
        /// Restores cboIdentitas from "REFTYPE_POLIS" by POLISIDENTITAS_CODE, selection only.
        /// cariIdentitasCT reads "REFTYPE" instead, so the two spinners can offer different lists.
        /// </summary>
        public void cariIdentitasPP()
        {
            int selPos = 0;
            scode_IdentitasPP[0] = "Pilih : ";

            List<TableMaster> dataIdentitas = App.MASTER_DATA["REFTYPE_POLIS"];
            if (dataIdentitas.Count > 0)
            {
                cboIdentitas.Adapter = null;
                string[] items =
                    new string[dataIdentitas.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataIdentitas)
                {
                    items[key_IdentitasPP] = item.SDESC;
                    scode_IdentitasPP[kunci_IdentitasPP] = item.SCODE;

                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISIDENTITAS.ToString()) &&
                        App.CurrentTableDaftar.POLISIDENTITAS_CODE == item.SCODE)
                    {
                        selPos = kunci_IdentitasPP;
                    }
                    kunci_IdentitasPP = kunci_IdentitasPP + 1;
                    key_IdentitasPP = key_IdentitasPP + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboIdentitas.Adapter = spinnerCountArrayAdapter;
                // No count check here, unlike cariIdentitasCT.
                cboIdentitas.SetSelection(selPos);
            }
        }

        /// <summary>
        /// Restores cboIdentitasTertanggung from "REFTYPE" by TERTANGGUNGIDENTITAS_CODE, with the
        /// usual bound on the position.
        /// </summary>
        public void cariIdentitasCT()
        {
            int selPos = 0;
            scode_IdentitasCT[0] = "Pilih : ";
            int jml_adapter = 0;

            List<TableMaster> dataIdentitas = App.MASTER_DATA["REFTYPE"];
            if (dataIdentitas.Count > 0)
            {
                cboIdentitasTertanggung.Adapter = null;
                string[] items =
                    new string[dataIdentitas.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataIdentitas)
                {
                    items[key_IdentitasCT] = item.SDESC;
                    scode_IdentitasCT[kunci_IdentitasCT] = item.SCODE;

                    // The guard tests TERTANGGUNGIDENTITAS; the match itself uses the _CODE field.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGIDENTITAS.ToString()) &&
                        App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == item.SCODE)
                    {
                        selPos = kunci_IdentitasCT;
                    }
                    kunci_IdentitasCT = kunci_IdentitasCT + 1;
                    key_IdentitasCT = key_IdentitasCT + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboIdentitasTertanggung.Adapter = spinnerCountArrayAdapter;
                jml_adapter = spinnerCountArrayAdapter.Count;
                if (jml_adapter >= selPos)
                {
                    cboIdentitasTertanggung.SetSelection(selPos);
                }
                else
                {
                    cboIdentitasTertanggung.SetSelection(0);
                }
            }
        }

        /// <summary>
        /// Restores cboSumberPenghasilanPemegangPolis from "FUNDSOURCECD" by
        /// POLISSUMBER_PENGHASILAN_CODE. It also records how many master rows were loaded in
        /// jml_adapter_sb_penghasilan_pp.
        /// </summary>
        public void cariSumberPenghasilanPP()
        {
            // Reset before the empty-list check, so an empty list leaves the field at 0. Otherwise
            // it ends equal to the row count, so 6 rows give 6, not counting the prompt.
            jml_adapter_sb_penghasilan_pp = 0;
            int selPos = 0;
            scode_SumberPenghasilanPP[0] = "Pilih : ";
            int jml_adapter = 0;

            List<TableMaster> dataSumberPenghasilan = App.MASTER_DATA["FUNDSOURCECD"];
            if (dataSumberPenghasilan.Count > 0)
            {
                cboSumberPenghasilanPemegangPolis.Adapter = null;
                string[] items =
                    new string[dataSumberPenghasilan.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataSumberPenghasilan)
                {
                    items[key_SumberPenghasilanPP] = item.SDESC;
                    scode_SumberPenghasilanPP[kunci_SumberPenghasilanPP] = item.SCODE;

                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN.ToString()) &&
                        App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE == item.SCODE)
                    {
                        selPos = kunci_SumberPenghasilanPP;
                    }
                    kunci_SumberPenghasilanPP = kunci_SumberPenghasilanPP + 1;
                    key_SumberPenghasilanPP = key_SumberPenghasilanPP + 1;

                    // Counted inside the loop, once per master row, independently of the position
                    // counters.
                    jml_adapter_sb_penghasilan_pp = jml_adapter_sb_penghasilan_pp + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboSumberPenghasilanPemegangPolis.Adapter = spinnerCountArrayAdapter;
                jml_adapter = spinnerCountArrayAdapter.Count;
                // Bounds selPos by the adapter's count, falling back to the prompt.
                if (jml_adapter >= selPos)
                {
                    cboSumberPenghasilanPemegangPolis.SetSelection(selPos);
                }
                else
                {
                    cboSumberPenghasilanPemegangPolis.SetSelection(0);
                }
            }
        }

        /// <summary>
        /// Restores cboSumberPenghasilanTertanggung from the same "FUNDSOURCECD" list by
        /// TERTANGGUNGSUMBER_PENGHASILAN_CODE. It uses its own counters and does not count rows.
        /// </summary>
        public void cariSumberPenghasilanCT()
        {
            int selPos = 0;
            scode_SumberPenghasilanCT[0] = "Pilih : ";
            int jml_adapter = 0;

            List<TableMaster> dataSumberPenghasilan = App.MASTER_DATA["FUNDSOURCECD"];
            if (dataSumberPenghasilan.Count > 0)
            {
                cboSumberPenghasilanTertanggung.Adapter = null;
                string[] items =
                    new string[dataSumberPenghasilan.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataSumberPenghasilan)
                {
                    items[key_SumberPenghasilanCT] = item.SDESC;
                    scode_SumberPenghasilanCT[kunci_SumberPenghasilanCT] = item.SCODE;

                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN.ToString()) &&
                        App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE == item.SCODE)
                    {
                        selPos = kunci_SumberPenghasilanCT;
                    }
                    kunci_SumberPenghasilanCT = kunci_SumberPenghasilanCT + 1;
                    key_SumberPenghasilanCT = key_SumberPenghasilanCT + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboSumberPenghasilanTertanggung.Adapter = spinnerCountArrayAdapter;
                jml_adapter = spinnerCountArrayAdapter.Count;
                // Bounds selPos by the adapter's count, falling back to the prompt.
                if (jml_adapter >= selPos)
                {
                    cboSumberPenghasilanTertanggung.SetSelection(selPos);
                }
                else
                {
                    cboSumberPenghasilanTertanggung.SetSelection(0);
                }
            }
        }

        /// <summary>
        /// Restores cboHubunganTertanggung from "RELATIONPH". The guard tests
        /// HUBUNGAN_CALONPOLIS_INT while the match uses HUBUNGAN_CALONPOLIS_CODE, and nothing is
        /// written back.
        /// </summary>
        public void cariHubungan()
        {
            int selPos = 0;
            scode_Hubungan[0] = "Pilih : ";

            List<TableMaster> dataHubungan = App.MASTER_DATA["RELATIONPH"];
            if (dataHubungan.Count > 0)
            {
                cboHubunganTertanggung.Adapter = null;
                string[] items =
                    new string[dataHubungan.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataHubungan)
                {
                    items[key_Hubungan] = item.SDESC;
                    scode_Hubungan[kunci_Hubungan] = item.SCODE;

                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_INT.ToString()) &&
                        App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_CODE == item.SCODE)
                    {
                        selPos = kunci_Hubungan;
                    }
                    kunci_Hubungan = kunci_Hubungan + 1;
                    key_Hubungan = key_Hubungan + 1;
                }

                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "");

                cboHubunganTertanggung.Adapter = spinnerCountArrayAdapter;
                // No count check is applied to selPos here.
                cboHubunganTertanggung.SetSelection(selPos);
            }
        }

        /// <summary>
        /// Restores cboCaraPembayaran from "PREMMETH" by CARABAYARPREMI_CODE, selection only.
        /// </summary>
        public void cariCaraBayar()
        {
            int selPos = 0;
            scode_CaraBayar[0] = "Pilih : ";

            List<TableMaster> dataCaraBayar = App.MASTER_DATA["PREMMETH"];
            if (dataCaraBayar.Count > 0)
            {
                cboCaraPembayaran.Adapter = null;
                string[] items =
                    new string[dataCaraBayar.Count + 1];
                items[0] = "Pilih : ";

                foreach (var item in dataCaraBayar)
                {
                    items[key_CaraBayar] = item.SDESC;
                    scode_CaraBayar[kunci_CaraBayar] = item.SCODE;

                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.CARABAYARPREMI.ToString()) &&
                        App.CurrentTableDaftar.CARABAYARPREMI_CODE == item.SCODE)
                    {
                        selPos = kunci_CaraBayar;
                    }
                    kunci_CaraBayar = kunci_CaraBayar + 1;
                    key_CaraBayar = key_CaraBayar + 1;
                }

                // This is the one adapter among these methods built with a non-empty fourth
                // argument, "cara bayar premi"; every other method passes "".
                CustomSpinnerAdapter spinnerCountArrayAdapter = new CustomSpinnerAdapter(
                    this.Context, Resource.Layout.SpinnerItems, items, "cara bayar premi");

                cboCaraPembayaran.Adapter = spinnerCountArrayAdapter;
                cboCaraPembayaran.SetSelection(selPos);
            }
        }
    }
}
