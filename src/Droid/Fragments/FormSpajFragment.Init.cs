/*
 * Fills the SPAJ form fragment from the record in App.CurrentTableDaftar and wires up its input
 * events. Init first prepares the choice spinners and rewrites a few stored codes in place on that
 * record. It then looks up a starter-kit row in the local database; when that row's STATUS is 3, 5
 * or 9, it sets formLocked, disables inputs and swaps spinners for read-only labels. Next it
 * copies stored values into the text fields before subscribing each TextChanged handler, sets
 * spinner positions, and awaits the four address loaders in turn, attaching each group's cascade
 * handlers after its loader finishes. It ends with the payment selections, AttachEvent and
 * UpdatePolisDanTertanggung.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Support.V4.View;
using Android.App;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Icu.Text;
using Android.Support.V4.App;
using Java.IO;
using Newtonsoft.Json;
using SPAJMobile.Utils;
using static Android.Widget.AdapterView;
using String = System.String;
using Uri = Android.Net.Uri;
using SPAJMobile.Utils.Tables;
using Android.Net;
using Android.Graphics;
using Java.Security;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Reads and writes App.CurrentTableDaftar from the first statement on, so that record must
        /// be set before the call; App.CurrentUser and App.NO_SPAJ_SELECTED are read as well.
        /// Everything up to the first await (cariPolisPropinsi) runs synchronously on the calling
        /// thread. By the time an awaiting caller first gets control back, the locking, the text
        /// fields and most event subscriptions are already in place, while the address spinners and
        /// the final payment selections are still pending.
        /// </summary>
        public async Task Init()
        {
            // These setup calls come first so that whatever they do to the spinners is done before
            // the SetSelection calls and SelectedItem reads further down, including those in the
            // locked-form branches that copy a spinner's selected entry into a label.
            cariJkPP();
            cariAgamaPP();
            cariJkCT();
            cariAgamaCT();
            cariIdentitasPP();
            cariIdentitasCT();
            cariSumberPenghasilanPP();
            cariSumberPenghasilanCT();
            cariHubungan();
            cariCaraBayar();

            // Both fields are also assigned again just before their TextChanged handlers are
            // attached further down. Neither handler is attached yet at either assignment, so
            // neither copy reaches a handler.
            txtUP.Text = App.CurrentTableDaftar.UPKIRIMPOLIS;
            txtTelpKirimPolis.Text = App.CurrentTableDaftar.TELPKIRIMPOLIS;
            // Stored values 1 and 2 end up selecting the same delivery position. A stored 2 is
            // written back to the record as 1, and key_poliskirim_polis is then the stored value
            // plus one: 0 gives 1, 1 gives 2, and 2 (now 1) also gives 2. The rewrite changes the
            // shared record itself, not just the spinner position.
            if (App.CurrentTableDaftar.POLISKIRIM_POLIS == 2)
            {
                App.CurrentTableDaftar.POLISKIRIM_POLIS = App.CurrentTableDaftar.POLISKIRIM_POLIS - 1;
            }
            key_poliskirim_polis = App.CurrentTableDaftar.POLISKIRIM_POLIS + 1;

            // Shifts the stored payment-method value up by one, but only for 0 and 1. Because of
            // the else-if, a 0 becomes 1 and stops there instead of going on to 2; any other value
            // is left as it is. The new value is written into App.CurrentTableDaftar, so a later
            // Init on the same record starts from the shifted value.
            if(App.CurrentTableDaftar.CARABAYARPREMI == 0)
            {
                App.CurrentTableDaftar.CARABAYARPREMI = 1;
            }else if (App.CurrentTableDaftar.CARABAYARPREMI == 1)
            {
                App.CurrentTableDaftar.CARABAYARPREMI = 2;
            }

            // The access-code field shows App.NO_SPAJ_SELECTED, the same value that, upper-cased,
            // is used as the PIN_LOGIN key when the additional-SPAJ starter kit is looked up
            // below.
            txtKodeAkses.Text = App.NO_SPAJ_SELECTED;
            txtPolisNoIdentitas.Text = App.CurrentTableDaftar.POLISNOIDENTITAS;
            // This is the first of two handlers on this field. The text is assigned again further
            // down with this handler already attached, and a second handler is added there; from
            // then on, every edit of the field goes to both.
            txtPolisNoIdentitas.TextChanged += TxtPolisNoIdentitas_TextChanged;

            // The mode flag decides which table holds the starter-kit row. Additional-SPAJ mode
            // looks it up by login PIN in TableStaterkitSPAJTambahan; otherwise it is looked up by
            // the record's IDSTATERKIT in TableStaterKit. Both branches then fill the SPAJ and
            // virtual-account numbers and apply the same lock rule.
            if (App.SPAJ_TAMBAHAN_MODE)
            {
                // The PIN_LOGIN comparison is against the upper-cased selected code, so stored
                // PINs only match if they are kept upper-case. FirstOrDefault takes the first
                // matching row; when nothing matches, the null check below skips the number fields
                // and the lock entirely.
                var staterkit = App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN == App.NO_SPAJ_SELECTED.ToUpper()).FirstOrDefault();
                if (staterkit != null)
                {
                    // This mode shows the row's NO_SPAJ column, whereas the other branch shows
                    // NO_SPAJ_VALID from its table.
                    txtnoSpaj.Text = staterkit.NO_SPAJ;
                    txtno_va_bca_mandiri_bri.Text = staterkit.NO_VA;
                    // The form is locked only for STATUS 3, 5 or 9. Any other status leaves every
                    // field editable as far as this method is concerned.
                    if (staterkit.STATUS == 3 || staterkit.STATUS == 5 || staterkit.STATUS == 9)
                    {
                        // formLocked is set to 1 only here and in the twin branch below; nothing else
                        // shown assigns it.
                        formLocked = 1;
                        // Disabling the agent-code field does not stop the program from writing to
                        // it; its text is still filled from App.CurrentUser further down.
                        txtKodeAgen.Enabled = false;      
                        txtPolisNama.Enabled = false;
                        txtPolisTmptLahir.Enabled = false;
                        txtTglLahir.Enabled = false;
                        // The gender spinner position is the stored POLISJK plus one, so a stored
                        // 0 selects position 1 and a stored 1 selects position 2. The label on the
                        // next lines then copies the text of that entry.
                        cboJenisKelamin.SetSelection(App.CurrentTableDaftar.POLISJK + 1);
                        cboJenisKelamin.Visibility = ViewStates.Gone;
                        txtJenisKelaminPemegangPolis.Visibility = ViewStates.Visible;
                        txtJenisKelaminPemegangPolis.Text = cboJenisKelamin.SelectedItem.ToString();
                        // Unlike gender, religion is used as the spinner position with no offset:
                        // a stored POLISAGAMA of 2 selects position 2.
                        cboAgama.SetSelection(App.CurrentTableDaftar.POLISAGAMA);
                        cboAgama.Visibility = ViewStates.Gone;
                        txtAgamaPemegangPolis.Visibility = ViewStates.Visible;
                        txtAgamaPemegangPolis.Text = cboAgama.SelectedItem.ToString();
                        txtPolisAlamat.Enabled = false;
                        txtPolisAlamatRT.Enabled = false;
                        txtPolisAlamatRW.Enabled = false;
                        // The four address levels are shown from the stored name fields on the
                        // record rather than from the spinners. The address spinners are only
                        // filled by the awaited loaders later in Init, so at this point they
                        // cannot supply the names.
                        cboPolisPropinsi.Visibility = ViewStates.Gone;
                        txtProvinsiPemegangPolis.Visibility = ViewStates.Visible;
                        txtProvinsiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
                        cboPolisKabupaten.Visibility = ViewStates.Gone;
                        txtKabkotPemegangPolis.Visibility = ViewStates.Visible;
                        txtKabkotPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                        cboPolisKecamatan.Visibility = ViewStates.Gone;
                        txtKecamatanPemegangPolis.Visibility = ViewStates.Visible;
                        txtKecamatanPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                        cboPolisKelurahan.Visibility = ViewStates.Gone;
                        txtKelurahanPemegangPolis.Visibility = ViewStates.Visible;
                        txtKelurahanPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                        // Only disabled here: the checkbox's Checked state is still set from
                        // DATA_POLISKORESPONDENSISAMADENGANKTP further down.
                        chkPolisAlamatSamaKoresponden.Enabled = false;
                        txtPolisAlamatKodepos.Enabled = false;
                        txtPolisAlamatKorespondensi.Enabled = false;
                        txtPolisAlamatKorespondensiRT.Enabled = false;
                        txtPolisAlamatKorespondensiRW.Enabled = false;
                        cboPolisKorespondensiPropinsi.Visibility = ViewStates.Gone;
                        txtProvinsiKorespondensiPemegangPolis.Visibility = ViewStates.Visible;
                        txtProvinsiKorespondensiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
                        cboPolisKorespondensiKabupaten.Visibility = ViewStates.Gone;
                        txtKabupatenKorespondensiPemegangPolis.Visibility = ViewStates.Visible;
                        txtKabupatenKorespondensiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                        cboPolisKorespondensiKecamatan.Visibility = ViewStates.Gone;
                        txtKecamatanKorespondensiPemegangPolis.Visibility = ViewStates.Visible;
                        txtKecamatanKorespondensiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                        cboPolisKorespondensiKelurahan.Visibility = ViewStates.Gone;
                        txtKelurahanKorespondensiPemegangPolis.Visibility = ViewStates.Visible;
                        txtKelurahanKorespondensiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                        txtPolisAlamatKorespondensiKodepos.Enabled = false;
                        // The identity spinner is hidden and its label is filled from
                        // POLISIDENTITAS_CODE through the chain below rather than from the
                        // spinner's selection.
                        cboIdentitas.Visibility = ViewStates.Gone;
                        txtIdentitasPemegangPolis.Visibility = ViewStates.Visible;
                        // The comparisons are exact and case-sensitive. "NULL" is matched as a
                        // four-letter string, so a null code matches no case. Any code outside the
                        // fifteen listed leaves the label's text unchanged, and "KTP" maps to
                        // Kartu Tanda Penduduk.
                        if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KTP")
                        {
                            txtIdentitasPemegangPolis.Text = "Kartu Tanda Penduduk";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "AKT")
                        {
                            txtIdentitasPemegangPolis.Text = "Akte Lahir";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KIT")
                        {
                            txtIdentitasPemegangPolis.Text = "Kartu Ijin Tinggal Terbatas";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KK")
                        {
                            txtIdentitasPemegangPolis.Text = "Kartu Keluarga";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KTS")
                        {
                            txtIdentitasPemegangPolis.Text = "Kartu Tanda Siswa";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "N/A")
                        {
                            txtIdentitasPemegangPolis.Text = "Tidak Ada";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "NULL")
                        {
                            txtIdentitasPemegangPolis.Text = "Lain-Lain";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "PAS")
                        {
                            txtIdentitasPemegangPolis.Text = "Paspor";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SA")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Adopsi";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SB")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Baptis";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SIM")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Ijin Mengemudi";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SIU")
                        {
                            txtIdentitasPemegangPolis.Text = "Siup";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SKL")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Keterangan Lahir";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SKS")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Keterangan Ktp Sementara";
                        } else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "STB")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Tanda Tamat Belajar";
                        }
                        txtPolisNoIdentitas.Enabled = false;
                        txtPolisNoHP.Enabled = false;
                        txtPolisEmail.Enabled = false;
                        txtkonfEmailPemegangPolis.Enabled = false;
                        // Uses key_poliskirim_polis computed at the top of Init, so a stored
                        // delivery value of 1 or 2 shows the entry at position 2.
                        cboPengirimanPolisPemegangPolis.SetSelection(key_poliskirim_polis);
                        cboPengirimanPolisPemegangPolis.Visibility = ViewStates.Gone;
                        txtPengirimanPolisPemegangPolis.Visibility = ViewStates.Visible;
                        txtPengirimanPolisPemegangPolis.Text = cboPengirimanPolisPemegangPolis.SelectedItem.ToString();
                        cboPolisPekerjaan.Visibility = ViewStates.Gone;
                        txtPekerjaanPemegangPolis.Visibility = ViewStates.Visible;
                        txtPekerjaanPemegangPolis.Text = App.CurrentTableDaftar.POLISPEKERJAANTEXT;
                        cboPolisJabatan.Visibility = ViewStates.Gone;
                        txtJabatanPemegangPolis.Visibility = ViewStates.Visible;
                        txtJabatanPemegangPolis.Text = App.CurrentTableDaftar.POLISJABATANTEXT;
                        // The stored income code is converted to an int and used directly as the
                        // spinner position; a code of 3 selects position 3, whose text is then
                        // copied into the label.
                        cboPolisPenghasilan.SetSelection(Convert.ToInt32(App.CurrentTableDaftar.POLISPENGHASILAN_CODE));
                        cboPolisPenghasilan.Visibility = ViewStates.Gone;
                        txtPenghasilanPerThnPemegangPolis.Visibility = ViewStates.Visible;
                        txtPenghasilanPerThnPemegangPolis.Text = cboPolisPenghasilan.SelectedItem.ToString();
                        // The income-source label takes the stored text instead of reading the
                        // spinner, because that spinner's position is only set further down, after
                        // the stored value has been folded into range.
                        cboSumberPenghasilanPemegangPolis.Visibility = ViewStates.Gone;
                        txtSumberPenghasilanPemegangPolis.Visibility = ViewStates.Visible;
                        txtSumberPenghasilanPemegangPolis.Text = App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT;
                        txtPolisTinggiBadan.Enabled = false;
                        txtPolisBeratBadan.Enabled = false;
                        chkPolisSamaTertanggung.Enabled = false;
                        txtnamaLengkapTertanggung.Enabled = false;
                        txttempatLahirTertanggung.Enabled = false;
                        // Disabled like the policyholder date field above; the insured's birth
                        // date text is still written further down, formatted as day, month name
                        // and year.
                        txtTglLahirTertanggung.Enabled = false;
                        // The selection is made before the label reads the spinner, so the label
                        // shows the selection just set.
                        cboJenisKelaminTertanggung.SetSelection(App.CurrentTableDaftar.TERTANGGUNGJK + 1);
                        cboJenisKelaminTertanggung.Visibility = ViewStates.Gone;
                        txtjenisKelaminTertanggung.Visibility = ViewStates.Visible;
                        txtjenisKelaminTertanggung.Text = cboJenisKelaminTertanggung.SelectedItem.ToString();
                        // As for the policyholder, religion has no offset while gender (line
                        // above) uses the stored value plus one.
                        cboAgamaTertanggung.SetSelection(App.CurrentTableDaftar.TERTANGGUNGAGAMA);
                        cboAgamaTertanggung.Visibility = ViewStates.Gone;
                        txtagamaTertanggung.Visibility = ViewStates.Visible;
                        txtagamaTertanggung.Text = cboAgamaTertanggung.SelectedItem.ToString();
                        txtalamatSesuaiKtpTertanggung.Enabled = false;
                        txtrtTertanggung.Enabled = false;
                        txtrwTertanggung.Enabled = false;
                        // The insured's address levels follow the same pattern as the
                        // policyholder's: hidden spinner, visible label, text from the stored name
                        // field on the record.
                        cboTertanggungPropinsi.Visibility = ViewStates.Gone;
                        txtProvinsiTertanggung.Visibility = ViewStates.Visible;
                        txtProvinsiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI;
                        cboTertanggungKabupaten.Visibility = ViewStates.Gone;
                        txtKabupatenTertanggung.Visibility = ViewStates.Visible;
                        txtKabupatenTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN;
                        cboTertanggungKecamatan.Visibility = ViewStates.Gone;
                        txtKecamatanTertanggung.Visibility = ViewStates.Visible;
                        txtKecamatanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN;
                        cboTertanggungKelurahan.Visibility = ViewStates.Gone;
                        txtKelurahanTertanggung.Visibility = ViewStates.Visible;
                        txtKelurahanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN;
                        txtkodePosTertanggung.Enabled = false;
                        chkTertanggungAlamatSamaKoresponden.Enabled = false;
                        txtTertanggungAlamatKorespondensi.Enabled = false;
                        txtrtKorespondensiTertanggung.Enabled = false;
                        txtrwKorespondensiTertanggung.Enabled = false;
                        cboTertanggungKorespondensiPropinsi.Visibility = ViewStates.Gone;
                        txtProvinsiKorespondensiTertanggung.Visibility = ViewStates.Visible;
                        txtProvinsiKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI;
                        cboTertanggungKorespondensiKabupaten.Visibility = ViewStates.Gone;
                        txtKabupatenKorespondensiTertanggung.Visibility = ViewStates.Visible;
                        txtKabupatenKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN;
                        cboTertanggungKorespondensiKecamatan.Visibility = ViewStates.Gone;
                        txtKecamatanKorespondensiTertanggung.Visibility = ViewStates.Visible;
                        txtKecamatanKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN;
                        cboTertanggungKorespondensiKelurahan.Visibility = ViewStates.Gone;
                        txtKelurahanKorespondensiTertanggung.Visibility = ViewStates.Visible;
                        txtKelurahanKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN;
                        txtKodeposKorespondensiTertanggung.Enabled = false;
                        cboIdentitasTertanggung.Visibility = ViewStates.Gone;
                        txtidentitasTertanggung.Visibility = ViewStates.Visible;
                        // Same code-to-name table as for the policyholder, applied to
                        // TERTANGGUNGIDENTITAS_CODE; an unmatched or null code leaves
                        // txtidentitasTertanggung as it was.
                        if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KTP")
                        {
                            txtidentitasTertanggung.Text = "Kartu Tanda Penduduk";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "AKT")
                        {
                            txtidentitasTertanggung.Text = "Akte Lahir";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KIT")
                        {
                            txtidentitasTertanggung.Text = "Kartu Ijin Tinggal Terbatas";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KK")
                        {
                            txtidentitasTertanggung.Text = "Kartu Keluarga";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KTS")
                        {
                            txtidentitasTertanggung.Text = "Kartu Tanda Siswa";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "N/A")
                        {
                            txtidentitasTertanggung.Text = "Tidak Ada";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "NULL")
                        {
                            txtidentitasTertanggung.Text = "Lain-Lain";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "PAS")
                        {
                            txtidentitasTertanggung.Text = "Paspor";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SA")
                        {
                            txtidentitasTertanggung.Text = "Surat Adopsi";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SB")
                        {
                            txtidentitasTertanggung.Text = "Surat Baptis";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SIM")
                        {
                            txtidentitasTertanggung.Text = "Surat Ijin Mengemudi";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SIU")
                        {
                            txtidentitasTertanggung.Text = "Siup";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SKL")
                        {
                            txtidentitasTertanggung.Text = "Surat Keterangan Lahir";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SKS")
                        {
                            txtidentitasTertanggung.Text = "Surat Keterangan Ktp Sementara";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "STB")
                        {
                            txtidentitasTertanggung.Text = "Surat Tanda Tamat Belajar";
                        }
                        txtnikTertanggung.Enabled = false;
                        txtnoHpTertanggung.Enabled = false;
                        txtemailTertanggung.Enabled = false;
                        txtkonfEmailTertanggung.Enabled = false;
                        // Unlike the policyholder's delivery spinner, the insured's uses
                        // TERTANGGUNGKIRIM_POLIS as the position with no remapping or offset.
                        cboPengirimanPolisTertanggung.SetSelection(App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS);
                        cboPengirimanPolisTertanggung.Visibility = ViewStates.Gone;
                        txtpengirimanPolisTertanggung.Visibility = ViewStates.Visible;
                        txtpengirimanPolisTertanggung.Text = cboPengirimanPolisTertanggung.SelectedItem.ToString();
                        cboTertanggungPekerjaan.Visibility = ViewStates.Gone;
                        txtpekerjaanTertanggung.Visibility = ViewStates.Visible;
                        txtpekerjaanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT;
                        cboTertanggungJabatan.Visibility = ViewStates.Gone;
                        txtjabatanTertanggung.Visibility = ViewStates.Visible;
                        txtjabatanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT;
                        // The insured's income code is, like the policyholder's, converted to an
                        // int and used directly as the spinner position before its text is copied
                        // to the label.
                        cboTertanggungPenghasilan.SetSelection(Convert.ToInt32(App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE));
                        cboTertanggungPenghasilan.Visibility = ViewStates.Gone;
                        txtpenghasilanPerThnTertanggung.Visibility = ViewStates.Visible;
                        txtpenghasilanPerThnTertanggung.Text = cboTertanggungPenghasilan.SelectedItem.ToString();
                        cboSumberPenghasilanTertanggung.Visibility = ViewStates.Gone;
                        txtsumberPenghasilanTertanggung.Visibility = ViewStates.Visible;
                        txtsumberPenghasilanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT;
                        txttinggiBdnTertanggung.Enabled = false;
                        txtberatBdnTertanggung.Enabled = false;
                        // HUBUNGAN_CALONPOLIS_INT is used as the relationship spinner position.
                        cboHubunganTertanggung.SetSelection(App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_INT);
                        cboHubunganTertanggung.Visibility = ViewStates.Gone;
                        txtHubunganTertanggung.Visibility = ViewStates.Visible;
                        txtHubunganTertanggung.Text = cboHubunganTertanggung.SelectedItem.ToString();
                        // These spinners stay visible and are only disabled, so they keep showing
                        // their own current selection instead of being replaced by a label.
                        cboJenisPertanggungan.Enabled = false;
                        cboPremi.Enabled = false;
                        cboFrekuensiPremi.Enabled = false;
                        cbometodepenawaranspaj.Enabled = false;
                        cboPembayaranSetoranAwal.Enabled = false;
                        cboCaraPembayaran.Visibility = ViewStates.Gone;
                        txtCaraBayar.Visibility = ViewStates.Visible;
                        // Only the exact code "TRF" shows Transfer. Every other value, including
                        // null or an empty string, shows Auto Debit.
                        if(App.CurrentTableDaftar.CARABAYARPREMI_CODE == "TRF")
                        {
                            txtCaraBayar.Text = "Transfer";
                        }else
                        {
                            txtCaraBayar.Text = "Auto Debit";
                        }
                        // A disabled button delivers no clicks, so the Click handler attached
                        // later in Init has no effect while the form is locked.
                        btnTambahPenerima.Enabled = false;
                        cboAlamatPengirimanPolis.Enabled = false;
                        cboAlamatAgen.Enabled = false;
                        cboAlamatLancar.Enabled = false;
                        txtAlamatKirimPolis.Enabled = false;
                        txtKelurahanKirimPolis.Enabled = false;
                        txtKecamatanKirimPolis.Enabled = false;
                        txtKabupatenKirimPolis.Enabled = false;
                        txtPropinsiKirimPolis.Enabled = false;
                        txtKodeposKirimPolis.Enabled = false;
                        txtUP.Enabled = false;
                        txtTelpKirimPolis.Enabled = false;
                        // The health-question spinners are only disabled; their ItemSelected
                        // handlers are still attached further down.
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
                        cboPertanyaan3_17.Enabled = false;
                        cboPertanyaan4.Enabled = false;
                        cboPertanyaan5.Enabled = false;
                        cboPertanyaan6.Enabled = false;
                        // This field's enabled state can change again at the end of Init, where a
                        // yes answer to any of the six questions sets it by the stat field rather
                        // than by the starter-kit STATUS.
                        txtPernyataanSakit.Enabled = false;
                        txtPenyakitLainnya.Enabled = false;
                        txtBulanHamil.Enabled = false;
                        // Disabled but not cleared: the checkbox's Checked state is set from
                        // SETUJU_SPAJ further down.
                        chkSetujuSyaratKetentuan.Enabled = false;
                    }

                }

            }else
            {
                // Outside additional-SPAJ mode the row is found by the record's IDSTATERKIT;
                // FirstOrDefault returns the first match, and null skips the rest of the branch.
                var staterkit = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == App.CurrentTableDaftar.IDSTATERKIT).FirstOrDefault();
                if (staterkit != null)
                {
                    // This table supplies NO_SPAJ_VALID for the SPAJ number, where the
                    // additional-mode branch uses NO_SPAJ.
                    txtnoSpaj.Text = staterkit.NO_SPAJ_VALID;
                    txtno_va_bca_mandiri_bri.Text = staterkit.NO_VA;
                    // Same statuses and the same set of field changes as the additional-mode
                    // branch; a change to one of the two lists has to be copied to the other to
                    // keep both modes alike.
                    if (staterkit.STATUS == 3 || staterkit.STATUS == 5 || staterkit.STATUS == 9)
                    {
                        formLocked = 1;
                        txtKodeAgen.Enabled = false;      
                        txtPolisNama.Enabled = false;
                        txtPolisTmptLahir.Enabled = false;
                        txtTglLahir.Enabled = false;
                        cboJenisKelamin.SetSelection(App.CurrentTableDaftar.POLISJK + 1);
                        cboJenisKelamin.Visibility = ViewStates.Gone;
                        txtJenisKelaminPemegangPolis.Visibility = ViewStates.Visible;
                        txtJenisKelaminPemegangPolis.Text = cboJenisKelamin.SelectedItem.ToString();
                        cboAgama.SetSelection(App.CurrentTableDaftar.POLISAGAMA);
                        cboAgama.Visibility = ViewStates.Gone;
                        txtAgamaPemegangPolis.Visibility = ViewStates.Visible;
                        txtAgamaPemegangPolis.Text = cboAgama.SelectedItem.ToString();
                        txtPolisAlamat.Enabled = false;
                        txtPolisAlamatRT.Enabled = false;
                        txtPolisAlamatRW.Enabled = false;
                        cboPolisPropinsi.Visibility = ViewStates.Gone;
                        txtProvinsiPemegangPolis.Visibility = ViewStates.Visible;
                        txtProvinsiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
                        cboPolisKabupaten.Visibility = ViewStates.Gone;
                        txtKabkotPemegangPolis.Visibility = ViewStates.Visible;
                        txtKabkotPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                        cboPolisKecamatan.Visibility = ViewStates.Gone;
                        txtKecamatanPemegangPolis.Visibility = ViewStates.Visible;
                        txtKecamatanPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                        cboPolisKelurahan.Visibility = ViewStates.Gone;
                        txtKelurahanPemegangPolis.Visibility = ViewStates.Visible;
                        txtKelurahanPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                        chkPolisAlamatSamaKoresponden.Enabled = false;
                        txtPolisAlamatKodepos.Enabled = false;
                        txtPolisAlamatKorespondensi.Enabled = false;
                        txtPolisAlamatKorespondensiRT.Enabled = false;
                        txtPolisAlamatKorespondensiRW.Enabled = false;
                        cboPolisKorespondensiPropinsi.Visibility = ViewStates.Gone;
                        txtProvinsiKorespondensiPemegangPolis.Visibility = ViewStates.Visible;
                        txtProvinsiKorespondensiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
                        cboPolisKorespondensiKabupaten.Visibility = ViewStates.Gone;
                        txtKabupatenKorespondensiPemegangPolis.Visibility = ViewStates.Visible;
                        txtKabupatenKorespondensiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                        cboPolisKorespondensiKecamatan.Visibility = ViewStates.Gone;
                        txtKecamatanKorespondensiPemegangPolis.Visibility = ViewStates.Visible;
                        txtKecamatanKorespondensiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                        cboPolisKorespondensiKelurahan.Visibility = ViewStates.Gone;
                        txtKelurahanKorespondensiPemegangPolis.Visibility = ViewStates.Visible;
                        txtKelurahanKorespondensiPemegangPolis.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                        txtPolisAlamatKorespondensiKodepos.Enabled = false;
                        cboIdentitas.Visibility = ViewStates.Gone;
                        txtIdentitasPemegangPolis.Visibility = ViewStates.Visible;
                        // Same exact, case-sensitive code table as in the other branch; an unknown
                        // or null POLISIDENTITAS_CODE leaves the label text untouched.
                        if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KTP")
                        {
                            txtIdentitasPemegangPolis.Text = "Kartu Tanda Penduduk";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "AKT")
                        {
                            txtIdentitasPemegangPolis.Text = "Akte Lahir";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KIT")
                        {
                            txtIdentitasPemegangPolis.Text = "Kartu Ijin Tinggal Terbatas";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KK")
                        {
                            txtIdentitasPemegangPolis.Text = "Kartu Keluarga";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KTS")
                        {
                            txtIdentitasPemegangPolis.Text = "Kartu Tanda Siswa";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "N/A")
                        {
                            txtIdentitasPemegangPolis.Text = "Tidak Ada";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "NULL")
                        {
                            txtIdentitasPemegangPolis.Text = "Lain-Lain";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "PAS")
                        {
                            txtIdentitasPemegangPolis.Text = "Paspor";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SA")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Adopsi";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SB")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Baptis";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SIM")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Ijin Mengemudi";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SIU")
                        {
                            txtIdentitasPemegangPolis.Text = "Siup";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SKL")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Keterangan Lahir";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SKS")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Keterangan Ktp Sementara";
                        }
                        else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "STB")
                        {
                            txtIdentitasPemegangPolis.Text = "Surat Tanda Tamat Belajar";
                        }
                        txtPolisNoIdentitas.Enabled = false;
                        txtPolisNoHP.Enabled = false;
                        txtPolisEmail.Enabled = false;
                        txtkonfEmailPemegangPolis.Enabled = false;
                        // key_poliskirim_polis was already remapped at the top of Init, so both
                        // branches select the same delivery position for the same record.
                        cboPengirimanPolisPemegangPolis.SetSelection(key_poliskirim_polis);
                        cboPengirimanPolisPemegangPolis.Visibility = ViewStates.Gone;
                        txtPengirimanPolisPemegangPolis.Visibility = ViewStates.Visible;
                        txtPengirimanPolisPemegangPolis.Text = cboPengirimanPolisPemegangPolis.SelectedItem.ToString();
                        cboPolisPekerjaan.Visibility = ViewStates.Gone;
                        txtPekerjaanPemegangPolis.Visibility = ViewStates.Visible;
                        txtPekerjaanPemegangPolis.Text = App.CurrentTableDaftar.POLISPEKERJAANTEXT;
                        cboPolisJabatan.Visibility = ViewStates.Gone;
                        txtJabatanPemegangPolis.Visibility = ViewStates.Visible;
                        txtJabatanPemegangPolis.Text = App.CurrentTableDaftar.POLISJABATANTEXT;
                        cboPolisPenghasilan.SetSelection(Convert.ToInt32(App.CurrentTableDaftar.POLISPENGHASILAN_CODE));
                        cboPolisPenghasilan.Visibility = ViewStates.Gone;
                        txtPenghasilanPerThnPemegangPolis.Visibility = ViewStates.Visible;
                        txtPenghasilanPerThnPemegangPolis.Text = cboPolisPenghasilan.SelectedItem.ToString();
                        cboSumberPenghasilanPemegangPolis.Visibility = ViewStates.Gone;
                        txtSumberPenghasilanPemegangPolis.Visibility = ViewStates.Visible;
                        txtSumberPenghasilanPemegangPolis.Text = App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT;
                        txtPolisTinggiBadan.Enabled = false;
                        txtPolisBeratBadan.Enabled = false;
                        chkPolisSamaTertanggung.Enabled = false;
                        txtnamaLengkapTertanggung.Enabled = false;
                        txttempatLahirTertanggung.Enabled = false;
                        txtTglLahirTertanggung.Enabled = false;
                        // The selection comes before the label reads it, as in the other branch.
                        cboJenisKelaminTertanggung.SetSelection(App.CurrentTableDaftar.TERTANGGUNGJK + 1);
                        cboJenisKelaminTertanggung.Visibility = ViewStates.Gone;
                        txtjenisKelaminTertanggung.Visibility = ViewStates.Visible;
                        txtjenisKelaminTertanggung.Text = cboJenisKelaminTertanggung.SelectedItem.ToString();
                        cboAgamaTertanggung.SetSelection(App.CurrentTableDaftar.TERTANGGUNGAGAMA);
                        cboAgamaTertanggung.Visibility = ViewStates.Gone;
                        txtagamaTertanggung.Visibility = ViewStates.Visible;
                        txtagamaTertanggung.Text = cboAgamaTertanggung.SelectedItem.ToString();
                        txtalamatSesuaiKtpTertanggung.Enabled = false;
                        txtrtTertanggung.Enabled = false;
                        txtrwTertanggung.Enabled = false;
                        cboTertanggungPropinsi.Visibility = ViewStates.Gone;
                        txtProvinsiTertanggung.Visibility = ViewStates.Visible;
                        txtProvinsiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI;
                        cboTertanggungKabupaten.Visibility = ViewStates.Gone;
                        txtKabupatenTertanggung.Visibility = ViewStates.Visible;
                        txtKabupatenTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN;
                        cboTertanggungKecamatan.Visibility = ViewStates.Gone;
                        txtKecamatanTertanggung.Visibility = ViewStates.Visible;
                        txtKecamatanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN;
                        cboTertanggungKelurahan.Visibility = ViewStates.Gone;
                        txtKelurahanTertanggung.Visibility = ViewStates.Visible;
                        txtKelurahanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN;
                        txtkodePosTertanggung.Enabled = false;
                        chkTertanggungAlamatSamaKoresponden.Enabled = false;
                        txtTertanggungAlamatKorespondensi.Enabled = false;
                        txtrtKorespondensiTertanggung.Enabled = false;
                        txtrwKorespondensiTertanggung.Enabled = false;
                        cboTertanggungKorespondensiPropinsi.Visibility = ViewStates.Gone;
                        txtProvinsiKorespondensiTertanggung.Visibility = ViewStates.Visible;
                        txtProvinsiKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI;
                        cboTertanggungKorespondensiKabupaten.Visibility = ViewStates.Gone;
                        txtKabupatenKorespondensiTertanggung.Visibility = ViewStates.Visible;
                        txtKabupatenKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN;
                        cboTertanggungKorespondensiKecamatan.Visibility = ViewStates.Gone;
                        txtKecamatanKorespondensiTertanggung.Visibility = ViewStates.Visible;
                        txtKecamatanKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN;
                        cboTertanggungKorespondensiKelurahan.Visibility = ViewStates.Gone;
                        txtKelurahanKorespondensiTertanggung.Visibility = ViewStates.Visible;
                        txtKelurahanKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN;
                        txtKodeposKorespondensiTertanggung.Enabled = false;
                        cboIdentitasTertanggung.Visibility = ViewStates.Gone;
                        txtidentitasTertanggung.Visibility = ViewStates.Visible;
                        if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KTP")
                        {
                            txtidentitasTertanggung.Text = "Kartu Tanda Penduduk";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "AKT")
                        {
                            txtidentitasTertanggung.Text = "Akte Lahir";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KIT")
                        {
                            txtidentitasTertanggung.Text = "Kartu Ijin Tinggal Terbatas";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KK")
                        {
                            txtidentitasTertanggung.Text = "Kartu Keluarga";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KTS")
                        {
                            txtidentitasTertanggung.Text = "Kartu Tanda Siswa";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "N/A")
                        {
                            txtidentitasTertanggung.Text = "Tidak Ada";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "NULL")
                        {
                            txtidentitasTertanggung.Text = "Lain-Lain";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "PAS")
                        {
                            txtidentitasTertanggung.Text = "Paspor";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SA")
                        {
                            txtidentitasTertanggung.Text = "Surat Adopsi";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SB")
                        {
                            txtidentitasTertanggung.Text = "Surat Baptis";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SIM")
                        {
                            txtidentitasTertanggung.Text = "Surat Ijin Mengemudi";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SIU")
                        {
                            txtidentitasTertanggung.Text = "Siup";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SKL")
                        {
                            txtidentitasTertanggung.Text = "Surat Keterangan Lahir";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SKS")
                        {
                            txtidentitasTertanggung.Text = "Surat Keterangan Ktp Sementara";
                        }
                        else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "STB")
                        {
                            txtidentitasTertanggung.Text = "Surat Tanda Tamat Belajar";
                        }
                        txtnikTertanggung.Enabled = false;
                        txtnoHpTertanggung.Enabled = false;
                        txtemailTertanggung.Enabled = false;
                        txtkonfEmailTertanggung.Enabled = false;
                        cboPengirimanPolisTertanggung.SetSelection(App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS);
                        cboPengirimanPolisTertanggung.Visibility = ViewStates.Gone;
                        txtpengirimanPolisTertanggung.Visibility = ViewStates.Visible;
                        txtpengirimanPolisTertanggung.Text = cboPengirimanPolisTertanggung.SelectedItem.ToString();
                        cboTertanggungPekerjaan.Visibility = ViewStates.Gone;
                        txtpekerjaanTertanggung.Visibility = ViewStates.Visible;
                        txtpekerjaanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT;
                        cboTertanggungJabatan.Visibility = ViewStates.Gone;
                        txtjabatanTertanggung.Visibility = ViewStates.Visible;
                        txtjabatanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT;
                        cboTertanggungPenghasilan.SetSelection(Convert.ToInt32(App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE));
                        cboTertanggungPenghasilan.Visibility = ViewStates.Gone;
                        txtpenghasilanPerThnTertanggung.Visibility = ViewStates.Visible;
                        txtpenghasilanPerThnTertanggung.Text = cboTertanggungPenghasilan.SelectedItem.ToString();
                        cboSumberPenghasilanTertanggung.Visibility = ViewStates.Gone;
                        txtsumberPenghasilanTertanggung.Visibility = ViewStates.Visible;
                        txtsumberPenghasilanTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT;
                        txttinggiBdnTertanggung.Enabled = false;
                        txtberatBdnTertanggung.Enabled = false;
                        // As in the other branch, HUBUNGAN_CALONPOLIS_INT is the relationship
                        // spinner position whose text becomes the label.
                        cboHubunganTertanggung.SetSelection(App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_INT);
                        cboHubunganTertanggung.Visibility = ViewStates.Gone;
                        txtHubunganTertanggung.Visibility = ViewStates.Visible;
                        txtHubunganTertanggung.Text = cboHubunganTertanggung.SelectedItem.ToString();
                        cboJenisPertanggungan.Enabled = false;
                        cboPremi.Enabled = false;
                        cboFrekuensiPremi.Enabled = false;
                        cbometodepenawaranspaj.Enabled = false;
                        cboPembayaranSetoranAwal.Enabled = false;
                        cboCaraPembayaran.Visibility = ViewStates.Gone;
                        txtCaraBayar.Visibility = ViewStates.Visible;
                        // Again only "TRF" gives Transfer; every other code shows Auto Debit.
                        if (App.CurrentTableDaftar.CARABAYARPREMI_CODE == "TRF")
                        {
                            txtCaraBayar.Text = "Transfer";
                        }
                        else
                        {
                            txtCaraBayar.Text = "Auto Debit";
                        }
                        btnTambahPenerima.Enabled = false;
                        cboAlamatPengirimanPolis.Enabled = false;
                        cboAlamatAgen.Enabled = false;
                        cboAlamatLancar.Enabled = false;
                        txtAlamatKirimPolis.Enabled = false;
                        txtKelurahanKirimPolis.Enabled = false;
                        txtKecamatanKirimPolis.Enabled = false;
                        txtKabupatenKirimPolis.Enabled = false;
                        txtPropinsiKirimPolis.Enabled = false;
                        txtKodeposKirimPolis.Enabled = false;
                        txtUP.Enabled = false;
                        txtTelpKirimPolis.Enabled = false;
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
                        cboPertanyaan3_17.Enabled = false;
                        cboPertanyaan4.Enabled = false;
                        cboPertanyaan5.Enabled = false;
                        cboPertanyaan6.Enabled = false;
                        txtPernyataanSakit.Enabled = false;
                        txtPenyakitLainnya.Enabled = false;
                        txtBulanHamil.Enabled = false;
                        chkSetujuSyaratKetentuan.Enabled = false;
                    }

                }
            }

            // A stored name equal to the literal text "name" is shown as an empty field.
            txtPolisNama.Text = App.CurrentTableDaftar.POLISNAMA;
            if (App.CurrentTableDaftar.POLISNAMA == "name")
            {
                txtPolisNama.Text = "";
            }
            // From here on, each field gets its stored value before its TextChanged handler is
            // attached, so these initial assignments do not run the handlers; only later edits do.
            txtPolisNama.TextChanged += TxtPolisNama_TextChanged;
            txtPolisNoHP.Text = App.CurrentTableDaftar.POLISNOHP;
            txtPolisNoHP.TextChanged += TxtPolisNoHP_TextChanged;
            txtPolisEmail.Text = App.CurrentTableDaftar.POLISEMAIL;
            txtPolisEmail.TextChanged += TxtPolisEmail_TextChanged;
            txtPolisAlamat.Text = App.CurrentTableDaftar.POLISALAMAT;
            txtPolisAlamat.TextChanged += TxtPolisAlamat_TextChanged;
            txtPolisJabatan.Text = App.CurrentTableDaftar.POLISJABATANTEXT;
            txtPolisJabatan.TextChanged += TxtPolisJabatan_TextChanged;
            txtPolisAlamatRT.Text = App.CurrentTableDaftar.POLISALAMAT_RT;
            txtPolisAlamatRT.TextChanged += TxtPolisAlamatRT_TextChanged;
            txtPolisAlamatRW.Text = App.CurrentTableDaftar.POLISALAMAT_RW;
            txtPolisAlamatRW.TextChanged += TxtPolisAlamatRW_TextChanged;
            txtPolisPekerjaan.Text = App.CurrentTableDaftar.POLISPEKERJAANTEXT;
            txtPolisPekerjaan.TextChanged += TxtPolisPekerjaan_TextChanged;
            txtPolisTmptLahir.Text = App.CurrentTableDaftar.POLISTMPTLAHIR;
            txtPolisTmptLahir.TextChanged += TxtPolisTmptLahir_TextChanged;
            // The numeric body measurements are shown with ToString, so a stored 0 appears as "0"
            // rather than as an empty field.
            txtPolisBeratBadan.Text = App.CurrentTableDaftar.POLISBERATBADAN.ToString();
            txtPolisBeratBadan.TextChanged += TxtPolisBeratBadan_TextChanged;
            // The text is assigned while the handler attached earlier in Init is still subscribed,
            // so this assignment reaches TxtPolisNoIdentitas_TextChanged. The second handler,
            // TxtPolisNoIdentitas_TextChanged1, is added after it.
            txtPolisNoIdentitas.Text = App.CurrentTableDaftar.POLISNOIDENTITAS;
            txtPolisNoIdentitas.TextChanged += TxtPolisNoIdentitas_TextChanged1;
            txtPolisTinggiBadan.Text = App.CurrentTableDaftar.POLISTINGGIBADAN.ToString();
            txtPolisTinggiBadan.TextChanged += TxtPolisTinggiBadan_TextChanged;
            txtPolisSumberPenghasilan.Text = App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT;
            txtPolisSumberPenghasilan.TextChanged += TxtPolisSumberPenghasilan_TextChanged;
            // The policyholder's confirmation email comes from its own stored field,
            // EMAIL_POLIS_KONFIRM, while the insured's confirmation field further down is filled
            // from the insured's email itself.
            txtkonfEmailPemegangPolis.Text = App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM;
            txtkonfEmailPemegangPolis.TextChanged += TxtkonfEmailPemegangPolis_TextChanged;
            txtPolisAlamatKorespondensi.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI;
            txtPolisAlamatKorespondensi.TextChanged += TxtPolisAlamatKorespondensi_TextChanged1;
            txtPolisAlamatKorespondensiRT.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT;
            txtPolisAlamatKorespondensiRT.TextChanged += TxtPolisAlamatKorespondensiRT_TextChanged1;
            txtPolisAlamatKorespondensiRW.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW;
            txtPolisAlamatKorespondensiRW.TextChanged += TxtPolisAlamatKorespondensiRW_TextChanged1;
            txtPolisAlamatKorespondensiKodepos.Text = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS;
            txtPolisAlamatKorespondensiKodepos.TextChanged += TxtPolisAlamatKorespondensiKodepos_TextChanged1;
            // The illness statement field shows PERTANYAAN7_TEXT from the record.
            txtPernyataanSakit.Text = App.CurrentTableDaftar.PERTANYAAN7_TEXT;
            txtPernyataanSakit.TextChanged += TxtPernyataanSakit_TextChanged;
            // txtPertanyaan3_16 and txtBulanHamil are both filled from PERTANYAAN3_16_NEW_TEXT, so
            // they start out showing the same value and each has its own handler.
            txtPertanyaan3_16.Text = App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT.ToString();
            txtPertanyaan3_16.TextChanged += TxtPertanyaan3_16_TextChanged;
            txtBulanHamil.Text = App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT.ToString();
            txtBulanHamil.TextChanged += TxtBulanHamil_TextChanged;
            // Likewise, txtPenyakitLainnya and txtPertanyaan3_17 both start from
            // PERTANYAAN3_17_NEW_TEXT.
            txtPenyakitLainnya.Text = App.CurrentTableDaftar.PERTANYAAN3_17_NEW_TEXT;
            txtPenyakitLainnya.TextChanged += TxtPenyakitLainnya_TextChanged;
            txtPertanyaan3_17.Text = App.CurrentTableDaftar.PERTANYAAN3_17_NEW_TEXT;
            txtPertanyaan3_17.TextChanged += TxtPertanyaan3_17_TextChanged;
            // This is the second assignment of txtUP, made just before its handler is attached, so
            // the handler only sees later edits.
            txtUP.Text = App.CurrentTableDaftar.UPKIRIMPOLIS;
            txtUP.TextChanged += TxtUP_TextChanged;
            txtTelpKirimPolis.Text = App.CurrentTableDaftar.TELPKIRIMPOLIS;
            txtTelpKirimPolis.TextChanged += TxtTelpKirimPolis_TextChanged;
            txtRTKirim.Text = App.CurrentTableDaftar.RTKIRIMPOLIS;
            txtRTKirim.TextChanged += TxtRTKirim_TextChanged;
            txtRWKirim.Text = App.CurrentTableDaftar.RWKIRIMPOLIS;
            txtRWKirim.TextChanged += TxtRWKirim_TextChanged;
            txtNamaKirim.Text = App.CurrentTableDaftar.NAMAKIRIMPOLIS;
            txtNamaKirim.TextChanged += TxtNamaKirim_TextChanged;
            txtEmailKirim.Text = App.CurrentTableDaftar.EMAILKIRIMPOLIS;
            txtEmailKirim.TextChanged += TxtEmailKirim_TextChanged;
            txtAlamatKirimPolis.Text = App.CurrentTableDaftar.ALAMATKIRIMPOLIS;
            txtAlamatKirimPolis.TextChanged += TxtAlamatKirimPolis_TextChanged;
            txtKodeposKirimPolis.Text = App.CurrentTableDaftar.KODEPOSKIRIMPOLIS;
            txtKodeposKirimPolis.TextChanged += TxtKodeposKirimPolis_TextChanged;
            txtPolisAlamatKodepos.Text = App.CurrentTableDaftar.POLISALAMAT_KODEPOS;
            txtPolisAlamatKodepos.TextChanged += TxtPolisAlamatKodepos_TextChanged;
            txtPropinsiKirimPolis.Text = App.CurrentTableDaftar.PROPINSIKIRIMPOLIS;
            txtPropinsiKirimPolis.TextChanged += TxtPropinsiKirimPolis_TextChanged;
            txtKabupatenKirimPolis.Text = App.CurrentTableDaftar.KABUPATENKIRIMPOLIS;
            txtKabupatenKirimPolis.TextChanged += TxtKabupatenKirimPolis_TextChanged;
            txtKecamatanKirimPolis.Text = App.CurrentTableDaftar.KECAMATANKIRIMPOLIS;
            txtKecamatanKirimPolis.TextChanged += TxtKecamatanKirimPolis_TextChanged;
            txtKelurahanKirimPolis.Text = App.CurrentTableDaftar.KELURAHANKIRIMPOLIS;
            txtKelurahanKirimPolis.TextChanged += TxtKelurahanKirimPolis_TextChanged;
            txtnamaLengkapTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGNAMA;
            txtnamaLengkapTertanggung.TextChanged += TxtnamaLengkapTertanggung_TextChanged;
            txttempatLahirTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR;
            txttempatLahirTertanggung.TextChanged += TxttempatLahirTertanggung_TextChanged;
            txtalamatSesuaiKtpTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT;
            txtalamatSesuaiKtpTertanggung.TextChanged += TxtalamatSesuaiKtpTertanggung_TextChanged;
            txtrtTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_RT;
            txtrtTertanggung.TextChanged += TxtrtTertanggung_TextChanged;
            txtrwTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_RW;
            txtrwTertanggung.TextChanged += TxtrwTertanggung_TextChanged;
            txtkodePosTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KODEPOS;
            txtkodePosTertanggung.TextChanged += TxtkodePosTertanggung_TextChanged;
            txtTertanggungAlamatKorespondensi.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSI;
            txtTertanggungAlamatKorespondensi.TextChanged += TxtTertanggungAlamatKorespondensi_TextChanged;
            txtrtKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRT;
            txtrtKorespondensiTertanggung.TextChanged += TxtrtKorespondensiTertanggung_TextChanged;
            txtrwKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRW;
            txtrwKorespondensiTertanggung.TextChanged += TxtrwKorespondensiTertanggung_TextChanged;
            txtnikTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS;
            txtnikTertanggung.TextChanged += TxtnikTertanggung_TextChanged;
            // The stored date goes through Convert.ToDateTime and is shown with the invariant
            // culture, so month names are English. For example, 5 March 1990 shows as "05 March
            // 1990". No TextChanged handler is attached to either birth-date field here.
            txtTglLahirTertanggung.Text = Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR).ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
            txtTertanggungJabatan.Text = App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT;
            txtTertanggungJabatan.TextChanged += TxtTertanggungJabatan_TextChanged;
            txtTertanggungPekerjaan.Text = App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT;
            txtTertanggungPekerjaan.TextChanged += TxtTertanggungPekerjaan_TextChanged;
            txtTertanggungSumberPenghasilan.Text = App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT;
            txtTertanggungSumberPenghasilan.TextChanged += TxtTertanggungSumberPenghasilan_TextChanged;
            txtnoHpTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGNOHP;
            txtnoHpTertanggung.TextChanged += TxtnoHpTertanggung_TextChanged;
            txtemailTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGEMAIL;
            txtemailTertanggung.TextChanged += TxtemailTertanggung_TextChanged;
            // The insured's confirmation email starts as a copy of TERTANGGUNGEMAIL, so the two
            // fields match until one of them is edited.
            txtkonfEmailTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGEMAIL;
            txtkonfEmailTertanggung.TextChanged += TxtkonfEmailTertanggung_TextChanged;
            txttinggiBdnTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN.ToString();
            txttinggiBdnTertanggung.TextChanged += TxttinggiBdnTertanggung_TextChanged;
            txtberatBdnTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGBERATBADAN.ToString();
            txtberatBdnTertanggung.TextChanged += TxtberatBdnTertanggung_TextChanged;
            txtKodeposKorespondensiTertanggung.Text = App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKODEPOS;
            txtKodeposKorespondensiTertanggung.TextChanged += TxtKodeposKorespondensiTertanggung_TextChanged;
            txtTglLahir.Text = Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR).ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
            txtMasaPertanggungan.Text = App.CurrentTableDaftar.MASAPERTANGGUNGAN.ToString();
            txtMasaPertanggungan.TextChanged += TxtMasaPertanggungan_TextChanged;
            txtUangPertanggungan.Text = App.CurrentTableDaftar.UANGPERTANGGUNGAN;
            txtUangPertanggungan.TextChanged += TxtUangPertanggungan_TextChanged;
            txtHubunganCalonPolis.Text = App.CurrentTableDaftar.HUB_CALONPOLIS;
            txtHubunganCalonPolis.TextChanged += TxtHubunganCalonPolis_TextChanged;
            txtNilaiPremi.Text = App.CurrentTableDaftar.NILAIPREMI;
            txtNilaiPremi.TextChanged += TxtNilaiPremi_TextChanged;
            // The agent code comes from App.CurrentUser, not from the record. Its handler is
            // attached only after the assignment, so the record's KODEAGEN is written explicitly
            // on the next lines rather than through the handler.
            txtKodeAgen.Text = App.CurrentUser.KODE_AGEN_AAJI;
            txtKodeAgen.TextChanged += TxtKodeAgen_TextChanged;
            App.CurrentTableDaftar.KODEAGEN = App.CurrentUser.KODE_AGEN_AAJI;
            txtNamaAgen.Text = App.CurrentUser.NAMA_AGEN_AAJI;
            App.CurrentTableDaftar.NAMAAGEN = App.CurrentUser.NAMA_AGEN_AAJI;
            // The licence number is only displayed; unlike the agent code and name, it is not
            // copied into App.CurrentTableDaftar.
            txtNoLisensiAgen.Text = App.CurrentUser.KODE_LISENSI_AAJI;
            // The four checkboxes are set from the stored booleans. In a locked form they were
            // disabled above, but their Checked state still follows the record.
            chkPolisAlamatSamaKoresponden.Checked = App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP;
            chkTertanggungAlamatSamaKoresponden.Checked = App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP;
            chkPolisSamaTertanggung.Checked = App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG;
            chkSetujuSyaratKetentuan.Checked = App.CurrentTableDaftar.SETUJU_SPAJ;
            // These handlers are attached after the gender and religion selections made in the
            // locked-form branch, so those programmatic selections happen before the handlers are
            // listening.
            cboAgama.ItemSelected += CboAgama_ItemSelected;
            cboJenisKelamin.ItemSelected += CboJenisKelamin_ItemSelected;
            cboAgamaTertanggung.ItemSelected += CboagamaTertanggung_ItemSelected;
            cboJenisKelaminTertanggung.ItemSelected += CboJenisKelaminTertanggung_ItemSelected;
            // The delivery selections are applied again here for both locked and unlocked forms,
            // using the same positions as the locked branch; their ItemSelected handlers are
            // attached only further down.
            cboPengirimanPolisPemegangPolis.SetSelection(key_poliskirim_polis);
            cboPengirimanPolisTertanggung.SetSelection(App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS);
            

            // Folds a stored income-source value into the range 1 to 4: values 5 to 8 lose 4 and
            // values 9 to 12 lose 8, so 7 becomes 3 and 10 becomes 2. Values up to 4, and 13 or
            // more, are kept. The folded value is written back into the record.
            if (App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN > 4 && App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN < 9)
            {
                App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN = App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN - 4;
            }
            else if (App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN > 8 && App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN < 13)
            {
                App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN = App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN - 8;
            }

            // Same folding for the insured: for example, a stored 6 becomes 2 and 12 becomes 4.
            if (App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN > 4 && App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN < 9)
            {
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN = App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN - 4;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN > 8 && App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN < 13)
            {
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN = App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN - 8;
            }

            // When the folded value is above jml_adapter_sb_penghasilan_pp, the position wraps by
            // remainder. With 3 in that field, a value of 5 gives remainder 2 and selects position
            // 2, while 6 gives remainder 0 and selects position 3. Otherwise the value is used as
            // the position. jml_adapter_sb_penghasilan_pp must not be 0 when the stored value is
            // positive, since the remainder divides by it.
            int sisa = 0;
            if(jml_adapter_sb_penghasilan_pp < App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN)
            {
                sisa = (App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN % jml_adapter_sb_penghasilan_pp);
                if (sisa == 0)
                {
                    cboSumberPenghasilanPemegangPolis.SetSelection(jml_adapter_sb_penghasilan_pp);
                }else
                {
                    cboSumberPenghasilanPemegangPolis.SetSelection(sisa);
                }
            }else
            {
                cboSumberPenghasilanPemegangPolis.SetSelection(App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN);
            }
            cboSumberPenghasilanPemegangPolis.ItemSelected += CboSumberPenghasilanPemegangPolis_ItemSelected;
            // The insured's income-source spinner gets the folded value directly, with no wrap
            // step like the policyholder's.
            cboSumberPenghasilanTertanggung.SetSelection(App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN);
            cboSumberPenghasilanTertanggung.ItemSelected += CboSumberPenghasilanTertanggung_ItemSelected;
            cboAlamatPengirimanPolis.ItemSelected += CboAlamatPengirimanPolis_ItemSelected;
            cboPremi.ItemSelected += CboPremi_ItemSelected;
            cboJenisPertanggungan.ItemSelected += CboJenisPertanggungan_ItemSelected;
            cboPertanyaan3.ItemSelected += CboPertanyaan3_ItemSelected;
            cboFrekuensiPremi.ItemSelected += CboFrekuensiPremi_ItemSelected;
            cbometodepenawaranspaj.ItemSelected += Cbometodepenawaranspaj_ItemSelected;
            cboIdentitas.ItemSelected += CboIdentitas_ItemSelected;
            cboIdentitasTertanggung.ItemSelected += CboIdentitasTertanggung_ItemSelected;
            cboPengirimanPolisPemegangPolis.ItemSelected += CboPengirimanPolisPemegangPolis_ItemSelected;
            cboPengirimanPolisTertanggung.ItemSelected += CboPengirimanPolisTertanggung_ItemSelected;
            cboHubunganTertanggung.ItemSelected += CboHubunganTertanggung_ItemSelected;
            cboCaraPembayaran.ItemSelected += CboCaraPembayaran_ItemSelected;
            // The premium payment term field is always set to 5 here, whatever the record holds.
            txtmasaPembayaranPremi.Text = "5";

            // This handler is attached before the setoran selections made further down, so those
            // programmatic selections happen with it subscribed.
            cboPembayaranSetoranAwal.ItemSelected += CbopembayaranSetoranAwal_ItemSelected;

            // Each address group's loader is awaited before its four cascade handlers are
            // attached, so whatever selections the loader makes on those spinners happen before
            // the handlers listen. The groups are loaded one after another: policyholder,
            // policyholder correspondence, insured, insured correspondence.
            await cariPolisPropinsi();

            cboPolisPropinsi.ItemSelected += CboPolisPropinsi_ItemSelected;
            cboPolisKabupaten.ItemSelected += CboPolisKabupaten_ItemSelected;
            cboPolisKecamatan.ItemSelected += CboPolisKecamatan_ItemSelected;
            cboPolisKelurahan.ItemSelected += CboPolisKelurahan_ItemSelected;

            await cariPolisPropinsiKorespondensi();
            // Debug output of the two stored province codes after the correspondence loader has
            // run.
            Log.Debug("BISMILLAH", App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE);
            Log.Debug("BISMILLAH 1", App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE);
            cboPolisKorespondensiPropinsi.ItemSelected += CboPolisKorespondensiPropinsi_ItemSelected;
            cboPolisKorespondensiKabupaten.ItemSelected += CboPolisKorespondensiKabupaten_ItemSelected;
            cboPolisKorespondensiKecamatan.ItemSelected += CboPolisKorespondensiKecamatan_ItemSelected;
            cboPolisKorespondensiKelurahan.ItemSelected += CboPolisKorespondensiKelurahan_ItemSelected;

            // The insured's address spinners are loaded only after both policyholder groups are
            // done.
            await cariTertanggungPropinsi();
            cboTertanggungPropinsi.ItemSelected += CboTertanggungPropinsi_ItemSelected;
            cboTertanggungKabupaten.ItemSelected += CboTertanggungKabupaten_ItemSelected;
            cboTertanggungKecamatan.ItemSelected += CboTertanggungKecamatan_ItemSelected;
            cboTertanggungKelurahan.ItemSelected += CboTertanggungKelurahan_ItemSelected;

            // Last of the four address loaders; the insured correspondence cascade handlers follow
            // it.
            await cariTertanggungKorespondensiPropinsi();
            cboTertanggungKorespondensiPropinsi.ItemSelected += CboTertanggungKorespondensiPropinsi_ItemSelected;
            cboTertanggungKorespondensiKabupaten.ItemSelected += CboTertanggungKorespondensiKabupaten_ItemSelected;
            cboTertanggungKorespondensiKecamatan.ItemSelected += CboTertanggungKorespondensiKecamatan_ItemSelected;
            cboTertanggungKorespondensiKelurahan.ItemSelected += CboTertanggungKorespondensiKelurahan_ItemSelected;

            cboPertanyaan1.ItemSelected += CboPertanyaan1_ItemSelected;
            cboPertanyaan2.ItemSelected += CboPertanyaan2_ItemSelected;
            // cboPertanyaan3 already has CboPertanyaan3_ItemSelected from earlier in Init; this
            // adds a second handler, so each selection on that spinner runs both.
            cboPertanyaan3.ItemSelected += CboPertanyaan3_ItemSelected1;
            cboPertanyaan4.ItemSelected += CboPertanyaan4_ItemSelected;
            cboPertanyaan5.ItemSelected += CboPertanyaan5_ItemSelected;
            cboPertanyaan6.ItemSelected += CboPertanyaan6_ItemSelected;
            cboPertanyaan3_1.ItemSelected += CboPertanyaan3_1_ItemSelected;
            cboPertanyaan3_2.ItemSelected += CboPertanyaan3_2_ItemSelected;
            cboPertanyaan3_3.ItemSelected += CboPertanyaan3_3_ItemSelected;
            cboPertanyaan3_4.ItemSelected += CboPertanyaan3_4_ItemSelected;
            cboPertanyaan3_5.ItemSelected += CboPertanyaan3_5_ItemSelected;
            cboPertanyaan3_6.ItemSelected += CboPertanyaan3_6_ItemSelected;
            cboPertanyaan3_7.ItemSelected += CboPertanyaan3_7_ItemSelected;
            cboPertanyaan3_8.ItemSelected += CboPertanyaan3_8_ItemSelected;
            cboPertanyaan3_9.ItemSelected += CboPertanyaan3_9_ItemSelected;
            cboPertanyaan3_10.ItemSelected += CboPertanyaan3_10_ItemSelected;
            cboPertanyaan3_11.ItemSelected += CboPertanyaan3_11_ItemSelected;
            cboPertanyaan3_12.ItemSelected += CboPertanyaan3_12_ItemSelected;
            cboPertanyaan3_13.ItemSelected += CboPertanyaan3_13_ItemSelected;
            cboPertanyaan3_14.ItemSelected += CboPertanyaan3_14_ItemSelected;
            cboPertanyaan3_15.ItemSelected += CboPertanyaan3_15_ItemSelected;
            cboPertanyaan3_16.ItemSelected += CboPertanyaan3_16_ItemSelected;
            cboPertanyaan3_17.ItemSelected += CboPertanyaan3_17_ItemSelected;
            // TxtKodeAgen_TextChanged is already subscribed above, so it is taken off first and
            // runs once for each text change on the agent code.
            txtKodeAgen.TextChanged -= TxtKodeAgen_TextChanged;
            txtKodeAgen.TextChanged += TxtKodeAgen_TextChanged;


            // Chooses the initial-payment and frequency positions from PEMBAYARANSETORANAWAL,
            // FREKUENSIPREMI and JENISPERTANGGUNGAN_INT. A stored 0 goes to the else branch and
            // selects position 0. Values below 12, including negatives, take the first two cases,
            // and 12 or more are converted from months to years.
            if(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL != 0)
            {
                // With a value below 12 and FREKUENSIPREMI of 0, only the frequency spinner is
                // set, to position 0; the initial-payment spinner keeps its current position.
                if(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL < 12 && App.CurrentTableDaftar.FREKUENSIPREMI == 0)
                {
                    cboFrekuensiPremi.SetSelection(0);
                }else if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL < 12 && App.CurrentTableDaftar.FREKUENSIPREMI != 0)
                {
                    // A value of exactly 1 selects position 1 for product type 1. For any other
                    // type it selects position 0 and sets the frequency spinner to 1. Values 2 to
                    // 11 select position 0 without touching the frequency spinner.
                    if(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL == 1)
                    {
                        if(App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                        {
                            cboPembayaranSetoranAwal.SetSelection(1);
                        }else
                        {
                            cboPembayaranSetoranAwal.SetSelection(0);
                            cboFrekuensiPremi.SetSelection(1);
                        }
                    }else
                    {
                        cboPembayaranSetoranAwal.SetSelection(0);
                    }
                }
                else
                {
                    // Here the value is 12 or more and integer division turns months into years.
                    // For type 1 the position is years plus one, so 24 gives 3 and 30 also gives
                    // 3. Types 4 and 5 use the years alone (24 gives 2). Every other type uses the
                    // years and also sets the frequency spinner to 1.
                    if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                    {
                        cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12 + 1);
                    } else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4 || App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                    {
                        cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12);
                    }
                    else
                    {
                        cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL / 12);
                        cboFrekuensiPremi.SetSelection(1);
                    }
                }
            }
            else
            {
                    cboPembayaranSetoranAwal.SetSelection(App.CurrentTableDaftar.PEMBAYARANSETORANAWAL);
            }


            // The click handler is attached in every case; in a locked form the button is
            // disabled, so it delivers no clicks.
            btnTambahPenerima.Click += BtnTambahPenerima_Clicked;

            // Runs only when at least one of the six health questions is stored as 1. In that case
            // the statement field is enabled unless the stat field is 3, 5 or 9. When no answer is
            // 1, the field keeps whatever enabled state it already had.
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

            // The delivery-address selection is applied after its ItemSelected handler was
            // attached above.
            cboAlamatPengirimanPolis.SetSelection(App.CurrentTableDaftar.POLISALAMATPENGIRIMAN);
            // The investment allocation spinner is disabled whether or not the form is locked.
            cboAlokasiInvestasi.Enabled = false;
            // AttachEvent runs after every subscription above, and UpdatePolisDanTertanggung is
            // awaited last but one, after all spinner positions and text fields have been set.
            AttachEvent();
            await UpdatePolisDanTertanggung();

            // Only this exact product name combined with this exact premium text resets the
            // premium spinner, to the position of PembayaranPremi.none cast to int; any other
            // spelling or amount leaves the spinner as it is.
            if (App.CurrentTableDaftar.JENISPERTANGGUNGAN == "Gain Protection" && App.CurrentTableDaftar.NILAIPREMI == "Rp. 1.050.000")
            {
                cboPremi.SetSelection((int)PembayaranPremi.none);
            }
        }
    }
}
