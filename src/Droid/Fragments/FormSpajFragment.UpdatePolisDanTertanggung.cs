/*
 * Refreshes the application form's controls from the draft in App.CurrentTableDaftar, and in some
 * cases writes changes back into that draft. UpdatePolisDanTertanggung returns early when there is
 * no draft, when IsFormReady is false or when IsCopyFrom3I is set. Otherwise it reads STATUS from
 * a TableStaterKit or TableStaterkitSPAJTambahan row into stat. It uses stat with status_pending
 * to decide which inputs are enabled, then loads the stored answers, premium and coverage choices
 * into the spinners and text boxes. When DATA_SAMADENGANMEMBER is set, it copies the policy holder
 * fields onto the member fields, writes NOSPAJ and runs several of the form's change handlers
 * directly. A draft with no name on either side is then reset to a fixed set of defaults.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using SPAJMobile.Utils;
using SPAJMobile.Utils.Tables;

using Android.Widget;
using Newtonsoft.Json;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Util;
using Newtonsoft.Json.Linq;
using Android.Support.V4.Graphics.Drawable;
using Android.Graphics;
using System.Net.Http;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Android views are changed both before and after its awaits, so a caller has to start it
        /// on the UI thread, where the awaits resume.
        /// </summary>
        protected async Task UpdatePolisDanTertanggung()
        {
            // Read through ?. before the null check so this line cannot throw. The method returns
            // below when the draft is null, so the value only matters when a draft exists. It
            // becomes the fallback number written to NOSPAJ later.
            var nospaj = App.CurrentTableDaftar?.NOSPAJ;

            // Without a draft there is nothing to show or copy. The call only logs and returns,
            // leaving every control untouched.
            if (App.CurrentTableDaftar == null)
            {
                Log.Debug("CurrTableDaftar", "Null");
                return;
            }

            // A call made before IsFormReady is true is dropped, not deferred. The caller must
            // invoke the method again once the form is ready for the draft to be shown.
            if (IsFormReady == false)
            {
                return;
            }

            // When IsCopyFrom3I is true the method returns before touching any control or the
            // draft. None of the loading, copying or resetting below applies then.
            if (IsCopyFrom3I)
            {
                return;
            }

            // The status and SPAJ number come from a different table in each mode. If no row
            // matches, stat keeps whatever value it held before this call and nospaj keeps the
            // draft's own number.
            if (App.SPAJ_TAMBAHAN_MODE == true)
            {
                // PIN_LOGIN is compared with the upper-cased selected number. A row whose
                // PIN_LOGIN is stored in lower or mixed case therefore never matches, and stat
                // keeps its earlier value. FirstOrDefault takes the first match if several rows
                // share the number.
                var staterkit = App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN == App.NO_SPAJ_SELECTED.ToUpper()).FirstOrDefault();
                if (staterkit != null)
                {
                    // stat is not a local, so the value read here outlives this call; it is also
                    // what every enable check below tests.
                    stat = staterkit.STATUS;
                    // In this mode the number comes from NO_SPAJ, while the other branch takes
                    // ID_SPAJ.
                    nospaj = staterkit.NO_SPAJ;
                }
            }
            else
            {
                // The row is matched on the draft's IDSTATERKIT, and only the first match is used.
                var staterkit = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == App.CurrentTableDaftar.IDSTATERKIT).FirstOrDefault();
                if (staterkit != null)
                {
                    stat = staterkit.STATUS;
                    nospaj = staterkit.ID_SPAJ;
                }
            }

            // The policy holder's identity and contact inputs are enabled only when status_pending
            // is 0 and stat is none of 3, 5 or 9. There is no else branch, so in every other case
            // these controls keep their current enabled state. Example: status_pending 0 with stat
            // 2 enables them; stat 5 leaves them as they were.
            if (status_pending == 0 && (stat != 3 && stat != 5 && stat != 9))
            {
                txtPolisNama.Enabled = true;
                txtPolisTmptLahir.Enabled = true;
                txtTglLahir.Enabled = true;
                cboJenisKelamin.Enabled = true;
                cboAgama.Enabled = true;
                txtPolisAlamat.Enabled = true;
                txtPolisAlamatKorespondensi.Enabled = true;
                cboIdentitas.Enabled = true;
                txtPolisNoIdentitas.Enabled = true;
                txtPolisNoHP.Enabled = true;
                txtPolisEmail.Enabled = true;
            }

            // Entered only when at least one of the six main answers is stored as 1; stat then
            // decides whether txtPernyataanSakit is editable.
            if (App.CurrentTableDaftar.PERTANYAAN1_NEW == 1 || App.CurrentTableDaftar.PERTANYAAN2_NEW == 1 || App.CurrentTableDaftar.PERTANYAAN3_NEW == 1 || App.CurrentTableDaftar.PERTANYAAN4_NEW == 1 || App.CurrentTableDaftar.PERTANYAAN5_NEW == 1 || App.CurrentTableDaftar.PERTANYAAN6_NEW == 1)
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

            // Each stored answer is used directly as the spinner position. The order of items in
            // each spinner's adapter must therefore follow the stored codes, with 0 selecting the
            // first item.
            cboPertanyaan1.SetSelection(App.CurrentTableDaftar.PERTANYAAN1_NEW);
            cboPertanyaan2.SetSelection(App.CurrentTableDaftar.PERTANYAAN2_NEW);
            cboPertanyaan3.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_NEW);
            cboPertanyaan3_1.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_1_NEW);
            cboPertanyaan3_2.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_2_NEW);
            cboPertanyaan3_3.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_3_NEW);
            cboPertanyaan3_4.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_4_NEW);
            cboPertanyaan3_5.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_5_NEW);
            cboPertanyaan3_6.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_6_NEW);
            cboPertanyaan3_7.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_7_NEW);
            cboPertanyaan3_8.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_8_NEW);
            cboPertanyaan3_9.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_9_NEW);
            cboPertanyaan4.SetSelection(App.CurrentTableDaftar.PERTANYAAN4_NEW);
            cboPertanyaan5.SetSelection(App.CurrentTableDaftar.PERTANYAAN5_NEW);
            cboPertanyaan6.SetSelection(App.CurrentTableDaftar.PERTANYAAN6_NEW);

            // Sub-questions 3_10 to 3_17 follow the same rule: the stored value is the spinner
            // position.
            cboPertanyaan3_10.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_10_NEW);
            cboPertanyaan3_11.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_11_NEW);
            cboPertanyaan3_12.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_12_NEW);
            cboPertanyaan3_13.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_13_NEW);
            cboPertanyaan3_14.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_14_NEW);
            cboPertanyaan3_15.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_15_NEW);
            cboPertanyaan3_16.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_16_NEW);
            cboPertanyaan3_17.SetSelection(App.CurrentTableDaftar.PERTANYAAN3_17_NEW);
            // PERTANYAAN3_16_NEW_TEXT is numeric (the reset below assigns it 0), so ToString shows
            // it as digits; for example, 0 becomes "0". The same value fills both
            // txtPertanyaan3_16 and txtBulanHamil.
            txtPertanyaan3_16.Text = App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT.ToString();
            txtBulanHamil.Text = App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT.ToString();
            // Unlike the field above, PERTANYAAN3_17_NEW_TEXT is a string and is shown as stored.
            txtPenyakitLainnya.Text = App.CurrentTableDaftar.PERTANYAAN3_17_NEW_TEXT;


            // PREMI and FREKUENSIPREMI are also stored as spinner positions. The PREMI selection
            // can still be replaced by the Gain Protection check at the end of the method.
            cboPremi.SetSelection(App.CurrentTableDaftar.PREMI);
            cboFrekuensiPremi.SetSelection(App.CurrentTableDaftar.FREKUENSIPREMI);
            // JENISPERTANGGUNGAN_INT is a code, not a position. Code 2 maps to position 1, 4 to
            // position 2 and 5 to position 3. Every other value, including 0 and unknown codes,
            // falls to position 0. Example: a stored 4 selects the third item.
            if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                cboJenisPertanggungan.SetSelection(2);
            else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
                cboJenisPertanggungan.SetSelection(1);
            else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                cboJenisPertanggungan.SetSelection(3);
            else
                cboJenisPertanggungan.SetSelection(0);
            // The stored value is used as the spinner position, like the answers above.
            cbometodepenawaranspaj.SetSelection(App.CurrentTableDaftar.METODEPENAWARANSPAJ);

            // When the member data is marked as the same as the policy holder's, the policy
            // holder's values are assigned onto the member's own fields. Only the draft object
            // changes here; no control in this method is set from these values.
            if (App.CurrentTableDaftar.DATA_SAMADENGANMEMBER)
            {
                // NAMA is replaced unless it already has a value and POLISNAMA is empty. Example:
                // NAMA "A" with POLISNAMA "" keeps "A"; NAMA "A" with POLISNAMA "B" gives "B";
                // NAMA "" with POLISNAMA "" stays empty.
                if (String.IsNullOrEmpty(App.CurrentTableDaftar.NAMA) || (!String.IsNullOrEmpty(App.CurrentTableDaftar.POLISNAMA)))
                    App.CurrentTableDaftar.NAMA = App.CurrentTableDaftar.POLISNAMA;

                App.CurrentTableDaftar.TEMPATLAHIR = App.CurrentTableDaftar.POLISTMPTLAHIR;
                // JK first takes POLISJK, then POLISJK_CODE overrides it: "M" gives 0 and "F"
                // gives 1. Any other code, including an empty one, leaves the copied POLISJK
                // value. The comparison is case-sensitive, so "m" does not count as "M".
                App.CurrentTableDaftar.JK = App.CurrentTableDaftar.POLISJK;
                if (App.CurrentTableDaftar.POLISJK_CODE == "M")
                    App.CurrentTableDaftar.JK = 0;
                else if (App.CurrentTableDaftar.POLISJK_CODE == "F")
                    App.CurrentTableDaftar.JK = 1;
                
                // Only identity types 0, 1 and 2 are carried over. Any other POLISIDENTITAS leaves
                // IDENTITAS at its previous value, while NOKTP below still receives
                // POLISNOIDENTITAS.
                if (App.CurrentTableDaftar.POLISIDENTITAS == 0)
                    App.CurrentTableDaftar.IDENTITAS = 0; //KTP
                else if (App.CurrentTableDaftar.POLISIDENTITAS == 1)
                    App.CurrentTableDaftar.IDENTITAS = 1; //SIM
                else if (App.CurrentTableDaftar.POLISIDENTITAS == 2)
                    App.CurrentTableDaftar.IDENTITAS = 2; //PASPOR

                // Birth date, religion and the address parts are assigned as both display text and
                // codes, so each text and code pair on the member side matches the policy
                // holder's.
                App.CurrentTableDaftar.TGLLAHIR = App.CurrentTableDaftar.POLISTGLLAHIR;
                App.CurrentTableDaftar.AGAMA_CODE = App.CurrentTableDaftar.POLISAGAMA_CODE;
                // The identity card image and its URL are assigned too, so the member side refers
                // to the same values as the policy holder.
                App.CurrentTableDaftar.BINARY_KTP = App.CurrentTableDaftar.BINARY_KTP_POLIS;
                App.CurrentTableDaftar.BINARY_KTP_URL = App.CurrentTableDaftar.BINARY_KTP_POLIS_URL;
                App.CurrentTableDaftar.ALAMAT_KABUPATEN_CODE = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE;
                App.CurrentTableDaftar.ALAMAT_KECAMATAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE;
                App.CurrentTableDaftar.ALAMAT_KELURAHAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE;
                App.CurrentTableDaftar.ALAMAT_PROPINSI = App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
                App.CurrentTableDaftar.ALAMAT_PROPINSI_CODE = App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE;
                App.CurrentTableDaftar.AGAMA = App.CurrentTableDaftar.POLISAGAMA;
                App.CurrentTableDaftar.ALAMAT = App.CurrentTableDaftar.POLISALAMAT;
                App.CurrentTableDaftar.NOHP = App.CurrentTableDaftar.POLISNOHP;
                App.CurrentTableDaftar.EMAIL = App.CurrentTableDaftar.POLISEMAIL;
                // EMAIL_KONFIRM also takes POLISEMAIL, so after this copy the member's email and
                // its confirmation are equal.
                App.CurrentTableDaftar.EMAIL_KONFIRM = App.CurrentTableDaftar.POLISEMAIL;
                App.CurrentTableDaftar.ALAMAT_KABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                App.CurrentTableDaftar.ALAMAT_KECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                App.CurrentTableDaftar.ALAMAT_KELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                App.CurrentTableDaftar.ALAMAT_KODEPOS = App.CurrentTableDaftar.POLISALAMAT_KODEPOS;
                App.CurrentTableDaftar.ALAMAT_RT = App.CurrentTableDaftar.POLISALAMAT_RT;
                App.CurrentTableDaftar.ALAMAT_RW = App.CurrentTableDaftar.POLISALAMAT_RW;
                // NOKTP receives the policy holder's identity number whatever the identity type
                // is.
                App.CurrentTableDaftar.NOKTP = App.CurrentTableDaftar.POLISNOIDENTITAS;
            }

            // Awaited after the copy above and before NOSPAJ is written, so it runs against the
            // draft as it stands at this point.
            await TxtTglLahirTertanggung_DateChanged();
            // This is always assigned. When no status row was found it is the draft's own number.
            App.CurrentTableDaftar.NOSPAJ = nospaj;

            // These handlers are invoked directly, not through their controls' events, using the
            // checkboxes' current checked state.
            ChkPolisAlamatSamaKoresponden_CheckedChange();
            // Exactly one of the two follow-up handlers runs. The awaited one runs when
            // chkPolisSamaTertanggung is checked; otherwise the Tertanggung address handler runs.
            if (chkPolisSamaTertanggung.Checked)
                await ChkPolisSamaTertanggung_CheckedChange();
            else
                ChkTertanggungAlamatSamaKoresponden_CheckedChange();

            // This sets txtPernyataanSakit for every stat, regardless of the stored answers. It
            // therefore decides the control's state after the earlier checks: editable unless stat
            // is 3, 5 or 9.
            if (stat != 3 && stat != 5 && stat != 9)
            {
                txtPernyataanSakit.Enabled = true;
            }
            else
            {
                txtPernyataanSakit.Enabled = false;
            }

            if (App.CurrentTableDaftar.PERTANYAAN1 || App.CurrentTableDaftar.PERTANYAAN2 || App.CurrentTableDaftar.PERTANYAAN3 || App.CurrentTableDaftar.PERTANYAAN4 || App.CurrentTableDaftar.PERTANYAAN5 || App.CurrentTableDaftar.PERTANYAAN6)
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

            // A draft with no name on either side is treated as empty, and the fields below are
            // reset in the draft object. The reset comes after the controls were loaded, so they
            // keep the values set above and only the draft changes. NOSPAJ is not part of the
            // reset, so the number written earlier survives.
            if ((string.IsNullOrEmpty(App.CurrentTableDaftar.NAMA)) && (String.IsNullOrEmpty(App.CurrentTableDaftar.POLISNAMA)))
            {
                // Name, birthplace, gender, religion, address and contact for the member are
                // cleared first; JK and AGAMA fall back to 0.
                App.CurrentTableDaftar.NAMA = "";
                App.CurrentTableDaftar.TEMPATLAHIR = "";
                App.CurrentTableDaftar.JK = 0;
                App.CurrentTableDaftar.AGAMA = 0;
                App.CurrentTableDaftar.ALAMAT = "";
                App.CurrentTableDaftar.NOHP = "";
                App.CurrentTableDaftar.EMAIL = "";
                App.CurrentTableDaftar.EMAIL_KONFIRM = "";
                App.CurrentTableDaftar.ALAMAT_KABUPATEN = "";
                App.CurrentTableDaftar.ALAMAT_KECAMATAN = "";
                App.CurrentTableDaftar.ALAMAT_KELURAHAN = "";
                App.CurrentTableDaftar.ALAMAT_KODEPOS = "";
                App.CurrentTableDaftar.ALAMAT_RT = "";
                App.CurrentTableDaftar.ALAMAT_RW = "";


                App.CurrentTableDaftar.AGAMA_CODE = "";
                App.CurrentTableDaftar.AHLIWARIS = "";
                App.CurrentTableDaftar.ALAMATKIRIMPOLIS = "";
                App.CurrentTableDaftar.ALAMAT_KABUPATEN_CODE = "";
                App.CurrentTableDaftar.ALAMAT_KECAMATAN_CODE = "";
                App.CurrentTableDaftar.ALAMAT_KELURAHAN_CODE = "";
                App.CurrentTableDaftar.ALAMAT_PROPINSI_CODE = "";
                App.CurrentTableDaftar.ALAMAT_PROPINSI = "";
                // Not every default is empty: ALOKASIINVESTASI becomes 5 with code "L5", and
                // HUBUNGAN becomes "Anak" a few lines below.
                App.CurrentTableDaftar.ALOKASIINVESTASI = 5;
                App.CurrentTableDaftar.ALOKASIINVESTASI_CODE = "L5";
                App.CurrentTableDaftar.BANK = "";
                App.CurrentTableDaftar.BANK_CODE = "";
                App.CurrentTableDaftar.BINARY_AKTE_LAHIR = "";
                App.CurrentTableDaftar.BINARY_AKTE_LAHIR_URL = "";
                App.CurrentTableDaftar.BINARY_DOKUMEN_FORM = "";
                App.CurrentTableDaftar.BINARY_DOKUMEN_FORM_URL = "";
                App.CurrentTableDaftar.BINARY_DOKUMEN_LAIN = "";
                App.CurrentTableDaftar.BINARY_DOKUMEN_LAIN_URL = "";
                App.CurrentTableDaftar.BINARY_KK_TERTANGGUNG = "";
                App.CurrentTableDaftar.BINARY_KK_TERTANGGUNG_URL = "";
                App.CurrentTableDaftar.BINARY_KTP = "";
                App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG = "";
                App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG_URL = "";
                App.CurrentTableDaftar.BINARY_KTP_POLIS = "";
                App.CurrentTableDaftar.BINARY_KTP_POLIS_URL = "";
                App.CurrentTableDaftar.BINARY_KTP_URL = "";
                App.CurrentTableDaftar.BINARY_NPWP = "";
                App.CurrentTableDaftar.BINARY_NPWP_URL = "";
                App.CurrentTableDaftar.BINARY_PERSETUJUAN = "";
                App.CurrentTableDaftar.BINARY_PERSETUJUAN_URL = "";
                App.CurrentTableDaftar.BINARY_TABUNGAN = "";
                App.CurrentTableDaftar.BINARY_TABUNGAN_URL = "";
                App.CurrentTableDaftar.BINARY_TRANSFER_PREMI = "";
                App.CurrentTableDaftar.BINARY_TRANSFER_PREMI_URL = "";
                App.CurrentTableDaftar.CARABAYARPREMI = 0;
                App.CurrentTableDaftar.CARABAYARPREMI_CODE = "";
                App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP = false;
                // DATA_SAMADENGANMEMBER is set to true, so a later call takes the copy branch
                // above for as long as this flag stays true.
                App.CurrentTableDaftar.DATA_SAMADENGANMEMBER = true;
                App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP = false;
                App.CurrentTableDaftar.EMAIL = "";
                App.CurrentTableDaftar.EMAIL_KONFIRM = "";
                App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM = "";
                App.CurrentTableDaftar.FREKUENSIPREMI = 0;
                App.CurrentTableDaftar.FREKUENSIPREMI_CODE = "";
                App.CurrentTableDaftar.HUBUNGAN = "Anak";
                App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_CODE = "";
                App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_INT = 0;
                App.CurrentTableDaftar.HUBUNGAN_INT = 0;
                App.CurrentTableDaftar.HUB_CALONPOLIS = "";
                App.CurrentTableDaftar.IDENTITAS = 0;
                App.CurrentTableDaftar.JENISPERTANGGUNGAN = "";
                App.CurrentTableDaftar.JUMLAHTANGGUNG = 0;
                App.CurrentTableDaftar.KABUPATENKIRIMPOLIS = "";
                App.CurrentTableDaftar.KECAMATANKIRIMPOLIS = "";
                App.CurrentTableDaftar.KELURAHANKIRIMPOLIS = "";
                App.CurrentTableDaftar.KODEPOSKIRIMPOLIS = "";
                App.CurrentTableDaftar.KODELEADER = "";
                App.CurrentTableDaftar.KODEREFERENSI = "";
                App.CurrentTableDaftar.MASAPERTANGGUNGAN = 0;
                App.CurrentTableDaftar.MASAPREMI = "";
                App.CurrentTableDaftar.NAMALEADER = "";
                App.CurrentTableDaftar.NAMANPWP = "";
                App.CurrentTableDaftar.NAMAREFERENSI = "";
                App.CurrentTableDaftar.NAMAREKENING = "";
                App.CurrentTableDaftar.NILAIPREMI = "";
                App.CurrentTableDaftar.NOKTP = "";
                App.CurrentTableDaftar.NOREK = "";
                App.CurrentTableDaftar.NPWP = "";
                App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = 0;
                // Both the boolean answer flags and their _NEW counterparts are cleared. Neither
                // answer test in this method then sees a 1 or a true for this draft.
                App.CurrentTableDaftar.PERTANYAAN1 = false;
                App.CurrentTableDaftar.PERTANYAAN1_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN2 = false;
                App.CurrentTableDaftar.PERTANYAAN2_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3 = false;
                App.CurrentTableDaftar.PERTANYAAN3_1 = false;
                App.CurrentTableDaftar.PERTANYAAN3_10 = false;
                App.CurrentTableDaftar.PERTANYAAN3_10_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_11 = false;
                App.CurrentTableDaftar.PERTANYAAN3_11_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_12 = false;
                App.CurrentTableDaftar.PERTANYAAN3_12_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_13 = false;
                App.CurrentTableDaftar.PERTANYAAN3_13_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_14 = false;
                App.CurrentTableDaftar.PERTANYAAN3_14_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_15 = false;
                App.CurrentTableDaftar.PERTANYAAN3_15_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_16 = false;
                App.CurrentTableDaftar.PERTANYAAN3_16_NEW = 0;
                // The numeric 3_16 fields are reset to 0, not to an empty string, which fits their
                // ToString use above.
                App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT = 0;
                App.CurrentTableDaftar.PERTANYAAN3_16_TEXT = 0;
                App.CurrentTableDaftar.PERTANYAAN3_17 = false;
                App.CurrentTableDaftar.PERTANYAAN3_17_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_17_NEW_TEXT = "";
                App.CurrentTableDaftar.PERTANYAAN3_17_TEXT = "";
                App.CurrentTableDaftar.PERTANYAAN3_1_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_2 = false;
                App.CurrentTableDaftar.PERTANYAAN3_2_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_3 = false;
                App.CurrentTableDaftar.PERTANYAAN3_3_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_4 = false;
                App.CurrentTableDaftar.PERTANYAAN3_4_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_5 = false;
                App.CurrentTableDaftar.PERTANYAAN3_5_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_6 = false;
                App.CurrentTableDaftar.PERTANYAAN3_6_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_7 = false;
                App.CurrentTableDaftar.PERTANYAAN3_7_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_8 = false;
                App.CurrentTableDaftar.PERTANYAAN3_8_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_9 = false;
                App.CurrentTableDaftar.PERTANYAAN3_9_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN3_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN4 = false;
                App.CurrentTableDaftar.PERTANYAAN4_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN5 = false;
                App.CurrentTableDaftar.PERTANYAAN5_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN6 = false;
                App.CurrentTableDaftar.PERTANYAAN6_NEW = 0;
                App.CurrentTableDaftar.PERTANYAAN7_TEXT = "";
                App.CurrentTableDaftar.PERTANYAAN_NEW = 0;
                App.CurrentTableDaftar.PINBB = "";
                App.CurrentTableDaftar.POLISAGAMA = 0;
                App.CurrentTableDaftar.POLISAGAMA_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT = "";
                App.CurrentTableDaftar.POLISALAMATLANCARPENGIRIMAN = 0;
                App.CurrentTableDaftar.POLISALAMATPENGIRIMAN = 0;
                App.CurrentTableDaftar.POLISALAMAT_KABUPATEN = "";
                App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KECAMATAN = "";
                App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KELURAHAN = "";
                App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KODEPOS = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT = "";
                App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW = "";
                App.CurrentTableDaftar.POLISALAMAT_PROPINSI = "";
                App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE = "";
                App.CurrentTableDaftar.POLISALAMAT_RT = "";
                App.CurrentTableDaftar.POLISALAMAT_RW = "";
                App.CurrentTableDaftar.POLISBERATBADAN = 0;
                App.CurrentTableDaftar.POLISEMAIL = "";
                App.CurrentTableDaftar.POLISIDENTITAS = 0;
                App.CurrentTableDaftar.POLISIDENTITAS_CODE = "";
                App.CurrentTableDaftar.POLISJABATAN = 0;
                App.CurrentTableDaftar.POLISJABATANTEXT = "";
                App.CurrentTableDaftar.POLISJK = 0;
                App.CurrentTableDaftar.POLISJK_CODE = "";
                App.CurrentTableDaftar.POLISKIRIM_POLIS = 0;
                App.CurrentTableDaftar.POLISNAMA = "";
                App.CurrentTableDaftar.POLISNOHP = "";
                App.CurrentTableDaftar.POLISNOIDENTITAS = "";
                App.CurrentTableDaftar.POLISNPWP = "";
                App.CurrentTableDaftar.POLISPEKERJAAN = 0;
                App.CurrentTableDaftar.POLISPEKERJAANTEXT = "";
                App.CurrentTableDaftar.POLISPENDIDIKAN = "";
                App.CurrentTableDaftar.POLISPENDIDIKAN_INT = 0;
                App.CurrentTableDaftar.POLISPENGHASILAN = 0;
                App.CurrentTableDaftar.POLISPENGHASILAN_CODE = "";
                App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG = false;
                App.CurrentTableDaftar.POLISSTATUS_KAWIN = 0;
                App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN = 0;
                App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT = "";
                App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE = "";
                App.CurrentTableDaftar.POLISTERTANGGUNG = false;
                // POLISTGLLAHIR is the only field in this reset that keeps an existing value; it
                // is set to the current time only when empty.
                if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISTGLLAHIR))
                {
                    // DateTime.Now.ToString() uses the current culture's format, so the stored
                    // text depends on the device locale. The same holds for the other date strings
                    // set below.
                    App.CurrentTableDaftar.POLISTGLLAHIR = DateTime.Now.ToString();
                }
                App.CurrentTableDaftar.POLISTINGGIBADAN = 0;
                App.CurrentTableDaftar.POLISTMPTLAHIR = "";
                App.CurrentTableDaftar.PREMI = 0;
                App.CurrentTableDaftar.RTKIRIMPOLIS = "";
                App.CurrentTableDaftar.RWKIRIMPOLIS = "";
                App.CurrentTableDaftar.SETUJU = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_1 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_2 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_3 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_4 = false;
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_5 = false;
                App.CurrentTableDaftar.SETUJU_SPAJ = false;
                App.CurrentTableDaftar.STATUSPAJAK = 0;
                App.CurrentTableDaftar.TEMPATLAHIR = "";
                App.CurrentTableDaftar.TERTANGGUNGAGAMA = 0;
                App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KODEPOS = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSI = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKODEPOS = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRT = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRW = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_RT = "";
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_RW = "";
                App.CurrentTableDaftar.TERTANGGUNGBERATBADAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGEMAIL = "";
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 0;
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGJABATAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = "";
                App.CurrentTableDaftar.TERTANGGUNGJK = 0;
                App.CurrentTableDaftar.TERTANGGUNGJK_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS = 0;
                App.CurrentTableDaftar.TERTANGGUNGNAMA = "";
                App.CurrentTableDaftar.TERTANGGUNGNOHP = "";
                App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS = "";
                App.CurrentTableDaftar.TERTANGGUNGNPWP = "";
                App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT = "";
                App.CurrentTableDaftar.TERTANGGUNGPENDIDIKAN = "";
                App.CurrentTableDaftar.TERTANGGUNGPENDIDIKAN_INT = 0;
                App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE = "";
                App.CurrentTableDaftar.TERTANGGUNGSTATUS_KAWIN = 0;
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT = "";
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE = "";
                // Unlike POLISTGLLAHIR, TERTANGGUNGTGLLAHIR and TGLLAHIR are overwritten with the
                // current time whether or not they held a value.
                App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR = DateTime.Now.ToString();
                App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN = 0;
                App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR = "";
                App.CurrentTableDaftar.TGLEDIT = "";
                // TGLINPUT receives a DateTime value, while the other date fields here receive
                // formatted strings.
                App.CurrentTableDaftar.TGLINPUT = DateTime.Now;
                App.CurrentTableDaftar.TGLLAHIR = DateTime.Now.ToString();
                App.CurrentTableDaftar.TGLPENGAJUAN = DateTime.Now.ToString();
                App.CurrentTableDaftar.TGLREVIEW = "";
                App.CurrentTableDaftar.TGLSUBMITAAJI = "";
                App.CurrentTableDaftar.TGLSUBMITUNDERWRITING = "";
                App.CurrentTableDaftar.TOKEN_UPDATE = "";
                App.CurrentTableDaftar.TOTALSETORANAWAL = "";
                App.CurrentTableDaftar.UANGPERTANGGUNGAN = "";
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_RENSAZO = false;
                // The nine questionnaire answers return to 0, and their consent flag is cleared
                // along with the other consents.
                App.CurrentTableDaftar.KUESIONER_1 = 0;
                App.CurrentTableDaftar.KUESIONER_2 = 0;
                App.CurrentTableDaftar.KUESIONER_3 = 0;
                App.CurrentTableDaftar.KUESIONER_4 = 0;
                App.CurrentTableDaftar.KUESIONER_5 = 0;
                App.CurrentTableDaftar.KUESIONER_6 = 0;
                App.CurrentTableDaftar.KUESIONER_7 = 0;
                App.CurrentTableDaftar.KUESIONER_8 = 0;
                App.CurrentTableDaftar.KUESIONER_9 = 0;
                App.CurrentTableDaftar.SETUJU_KUESIONER = false;
            }
            else if ((string.IsNullOrEmpty(App.CurrentTableDaftar.NAMA)))
            {
                App.CurrentTableDaftar = App.CurrentTableDaftar;
            }

            // Both the coverage name and the formatted premium text must match exactly,
            // case-sensitively. On a match, the premium spinner moves to the position of
            // PembayaranPremi.none, replacing the PREMI selection made earlier. After the reset
            // above JENISPERTANGGUNGAN is empty, so this cannot match in that case.
            if (App.CurrentTableDaftar.JENISPERTANGGUNGAN == "Gain Protection" && App.CurrentTableDaftar.NILAIPREMI == "Rp. 1.050.000")
                cboPremi.SetSelection((int)PembayaranPremi.none);
        }
    }
}
