/*
 * Copies the choices on the SPAJ form's spinners and text boxes into App.CurrentTableDaftar, the
 * shared record being filled in, as each control raises its event. Most spinner handlers store the
 * selected position. Coded spinners also look up a code in a matching scode_ array, and fall back
 * to the first code when the position runs past that array. When POLISSAMADENGANTERTANGGUNG is
 * set, some policyholder handlers copy their answer onto the insured fields or spinners. The
 * initial-deposit handler works out a premium from two spinners and the coverage type, then writes
 * a formatted total. Most handlers use App.CurrentTableDaftar without a null check, so a record
 * must be loaded before any control fires.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Timers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SPAJMobile.Droid;
using SPAJMobile.Utils;
using SPAJMobile.Utils.Tables;
using static Android.Widget.AdapterView;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Records the chosen offer method, reads the starter-kit status into stat, and may show a
        /// notice. Because stat is not a local, a lookup that finds no row leaves stat holding
        /// whatever value it already had, and the check at the end uses that value.
        /// </summary>
        private void Cbometodepenawaranspaj_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            // Only the position store is skipped when no record is loaded.
            if (App.CurrentTableDaftar != null)
            {
                App.CurrentTableDaftar.METODEPENAWARANSPAJ = cbometodepenawaranspaj.SelectedItemPosition;
            }

            // When App.SPAJ_TAMBAHAN_MODE is set, the status comes from
            // TableStaterkitSPAJTambahan, matched on PIN_LOGIN against the upper-cased
            // App.NO_SPAJ_SELECTED. Otherwise it comes from TableStaterKit, matched on the
            // record's IDSTATERKIT. FirstOrDefault yields null when nothing matches, which is why
            // each branch checks before reading STATUS.
            if (App.SPAJ_TAMBAHAN_MODE)
            {
                TableStaterkitSPAJTambahan staterkit = App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN == App.NO_SPAJ_SELECTED.ToUpper()).FirstOrDefault();
                if (staterkit != null)
                {
                    stat = staterkit.STATUS;
                }
            }
            else
            {

                TableStaterKit staterkit = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == App.CurrentTableDaftar.IDSTATERKIT).FirstOrDefault();
                if (staterkit != null)
                {
                    stat = staterkit.STATUS;
                }
            }

            // The notice appears only for position 2 while stat is none of 3, 5 or 9. For example,
            // stat 1 with position 2 shows it, and stat 5 with position 2 does not. The handler
            // changes nothing else, and the selection stands.
            if (cbometodepenawaranspaj.SelectedItemPosition == 2 && (stat != 3 && stat != 5 && stat != 9))
            {
                ShowAlert("Perhatian", "Dengan memilih metode tatap muka dengan rekaman online, pemegang polis wajib melakukan konfirmasi yang dikirimkan ke email dan melakukan perekaman video dengan agent.", false, "");
            }
        }

        /// <summary>
        /// This handler and the other question handlers through CboPertanyaan3_17 each copy the raw
        /// spinner position into the matching PERTANYAAN3_x_NEW field. None of them checks for -1,
        /// so a spinner with nothing selected stores -1.
        /// </summary>
        private void CboPertanyaan3_13_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_13_NEW = cboPertanyaan3_13.SelectedItemPosition;
        }

        /// <summary>
        /// Copied as typed on every change, with no formatting or validation here.
        /// </summary>
        private void TxtTelpKirimPolis_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TELPKIRIMPOLIS = txtTelpKirimPolis.Text;
        }

        /// <summary>
        /// Empty text is mapped to 0 instead of being parsed, because Convert.ToInt32 does not
        /// accept an empty string. Any other text is parsed as a whole number, so "7" stores 7.
        /// </summary>
        private void TxtBulanHamil_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (txtBulanHamil.Text == "")
            {
                App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT = 0;
            }
            else
            {
                App.CurrentTableDaftar.PERTANYAAN3_16_NEW_TEXT = Convert.ToInt32(txtBulanHamil.Text);
            }
        }

        private void TxtPenyakitLainnya_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_17_NEW_TEXT = txtPenyakitLainnya.Text;
        }

        private void CboPertanyaan3_1_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_1_NEW = cboPertanyaan3_1.SelectedItemPosition;
        }

        private void CboPertanyaan3_2_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_2_NEW = cboPertanyaan3_2.SelectedItemPosition;
        }

        private void CboPertanyaan3_3_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_3_NEW = cboPertanyaan3_3.SelectedItemPosition;
        }

        private void CboPertanyaan3_4_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_4_NEW = cboPertanyaan3_4.SelectedItemPosition;
        }

        private void CboPertanyaan3_5_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_5_NEW = cboPertanyaan3_5.SelectedItemPosition;
        }

        private void CboPertanyaan3_6_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_6_NEW = cboPertanyaan3_6.SelectedItemPosition;
        }

        private void CboPertanyaan3_7_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_7_NEW = cboPertanyaan3_7.SelectedItemPosition;
        }

        private void CboPertanyaan3_8_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_8_NEW = cboPertanyaan3_8.SelectedItemPosition;
        }

        private void CboPertanyaan3_9_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_9_NEW = cboPertanyaan3_9.SelectedItemPosition;
        }

        private void CboPertanyaan3_10_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_10_NEW = cboPertanyaan3_10.SelectedItemPosition;
        }

        private void CboPertanyaan3_11_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_11_NEW = cboPertanyaan3_11.SelectedItemPosition;
        }

        private void CboPertanyaan3_12_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_12_NEW = cboPertanyaan3_12.SelectedItemPosition;
        }

        private void CboPertanyaan3_14_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_14_NEW = cboPertanyaan3_14.SelectedItemPosition;
        }

        private void CboPertanyaan3_15_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_15_NEW = cboPertanyaan3_15.SelectedItemPosition;
        }

        private void CboPertanyaan3_16_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_16_NEW = cboPertanyaan3_16.SelectedItemPosition;
        }

        private void CboPertanyaan3_17_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.PERTANYAAN3_17_NEW = cboPertanyaan3_17.SelectedItemPosition;
        }

        /// <summary>
        /// Derives three values from the deposit spinner, the premium spinner and
        /// JENISPERTANGGUNGAN_INT: the deposit period in PEMBAYARANSETORANAWAL, a fixed
        /// MASAPERTANGGUNGAN for types 4 and 5, and the formatted total deposit. tpremi stays 0
        /// when no premium row applies to the type, and that leaves the total blank.
        /// </summary>
        private void CbopembayaranSetoranAwal_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            var tpremi = 0;

            if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
            {
                // The -1 guard keeps an empty selection from overwriting the stored period. Types
                // 2, 4 and 5 all store position × 12, so position 3 stores 36.
                if (cboPembayaranSetoranAwal.SelectedItemPosition != -1)
                {
                    App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = cboPembayaranSetoranAwal.SelectedItemPosition * 12;
                }
             
            }
            else
            {
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    if (cboPembayaranSetoranAwal.SelectedItemPosition != -1)
                    {
                        App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = cboPembayaranSetoranAwal.SelectedItemPosition * 12;
                    }

                    // Type 4 fixes MASAPERTANGGUNGAN at 7 and type 5 at 8, replacing anything
                    // typed into txtMasaPertanggungan. Each premium branch below that handles
                    // these types sets the same values again.
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 7;
                }
                else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                {
                    if (cboPembayaranSetoranAwal.SelectedItemPosition != -1)
                    {
                        App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = cboPembayaranSetoranAwal.SelectedItemPosition * 12;
                    }

                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 8;
                }
                else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                {
                    // Type 1 is offset by one row: position 1 stores 1, and any other position p
                    // stores (p - 1) × 12, so position 3 stores 24. Types other than 1, 2, 4 and 5
                    // leave PEMBAYARANSETORANAWAL unchanged.
                    if (cboPembayaranSetoranAwal.SelectedItemPosition == 1)
                    {
                        App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = 1;
                    }
                    else
                    {
                        App.CurrentTableDaftar.PEMBAYARANSETORANAWAL = (cboPembayaranSetoranAwal.SelectedItemPosition - 1) * 12;
                    }
                }
            }

            // Premium by position and type. Position 0 gives 350000 for every type. Position 1
            // gives 700000, or 500000 for types 4 and 5. Position 2 gives 1000000, or 700000 for
            // types 4 and 5. Positions 3 and 4 give 1000000 and 2000000 only for types 4 and 5,
            // and leave 0 for the rest.
            if (cboPremi.SelectedItemPosition == 0)
            {
                tpremi = 350000;
            }
            else if (cboPremi.SelectedItemPosition == 1)
            {
                tpremi = 700000;

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    tpremi = 500000;
                     App.CurrentTableDaftar.MASAPERTANGGUNGAN = 7;
                }

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                {
                    tpremi = 500000;
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 8;
                }
            }
            else if (cboPremi.SelectedItemPosition == 2)
            {
                // Every type starts at 1000000 here, and the checks below then lower types 4 and 5
                // to 700000. Those checks must stay after this assignment.
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                {
                    tpremi = 1000000;
                }
                else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
                {
                    tpremi = 1000000;
                }
                else
                {
                    tpremi = 1000000;
                }

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    tpremi = 700000;
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 7;
                }

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                {
                    tpremi = 700000;
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 8;
                }
            }
            else if(cboPremi.SelectedItemPosition == 3)
            {
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    tpremi = 1000000;
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 7;
                }

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                {
                    tpremi = 1000000;
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 8;
                }
            }
            else if (cboPremi.SelectedItemPosition == 4)
            {
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    tpremi = 2000000;
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 7;
                }

                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                {
                    tpremi = 2000000;
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 8;
                }
            }

            var totalpremi = "";

            // Deposit position k, from 1 to 5, multiplies the premium by 12k, so position 3 with
            // 1000000 gives 36000000. Position 0, -1 or any position above 5 leaves totalpremi
            // empty. The largest product, 2000000 × 60 = 120000000, stays inside int range.
            if (cboPembayaranSetoranAwal.SelectedItemPosition == 1)
            {
                totalpremi = Convert.ToString(tpremi * 12);
            }
            else if (cboPembayaranSetoranAwal.SelectedItemPosition == 2)
            {
                totalpremi = Convert.ToString(tpremi * 24);
            }
            else if (cboPembayaranSetoranAwal.SelectedItemPosition == 3)
            {
                totalpremi = Convert.ToString(tpremi * 36);
            }
            else if (cboPembayaranSetoranAwal.SelectedItemPosition == 4)
            {
                totalpremi = Convert.ToString(tpremi * 48);
            }
            else if (cboPembayaranSetoranAwal.SelectedItemPosition == 5)
            {
                totalpremi = Convert.ToString(tpremi * 60);
            }

            // Thousands separators are inserted by hand according to the digit count. 16800000 has
            // 8 digits and shows as "Rp. 16.800.000", and 4200000 has 7 digits and shows as "Rp.
            // 4.200.000". An empty total or "0", the only other lengths, clears the text.
            if (totalpremi.Length == 9)
            {
                // A 9-digit total splits three-three-three, so 120000000 shows as "Rp.
                // 120.000.000".
                txtTotalSetoranAwal.Text = "Rp. " + totalpremi.Substring(0, 3) + "." + totalpremi.Substring(3, 3) + "." + totalpremi.Substring(6, 3);
            }
            else if (totalpremi.Length == 8)
            {
                txtTotalSetoranAwal.Text = "Rp. " + totalpremi.Substring(0, 2) + "." + totalpremi.Substring(2, 3) + "." + totalpremi.Substring(5, 3);
            }
            else if (totalpremi.Length == 7)
            {
                txtTotalSetoranAwal.Text = "Rp. " + totalpremi.Substring(0, 1) + "." + totalpremi.Substring(1, 3) + "." + totalpremi.Substring(4, 3);
            }
            else if (totalpremi.Length == 6)
            {
                txtTotalSetoranAwal.Text = "Rp. " + totalpremi.Substring(0, 3) + "." + totalpremi.Substring(3, 3);
            }
            else
            {
                txtTotalSetoranAwal.Text = "";
            }

            // The saved total is whatever the TextView shows, formatted string included.
            App.CurrentTableDaftar.TOTALSETORANAWAL = txtTotalSetoranAwal.Text;
        }

        /// <summary>
        /// Stores both the position and the code from scode_CaraBayar, whose entries line up with
        /// the spinner rows. Nothing is saved when the code array is empty or nothing is selected.
        /// A position past the end of the array falls back to the first code while the position
        /// itself is still stored. With three codes, position 4 saves CARABAYARPREMI 4 and the code
        /// scode_CaraBayar[0].
        /// </summary>
        private void CboCaraPembayaran_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (scode_CaraBayar.Length != 0 && cboCaraPembayaran.SelectedItemPosition != -1)
            {
                if (cboCaraPembayaran.SelectedItemPosition >= scode_CaraBayar.Length)
                {
                    App.CurrentTableDaftar.CARABAYARPREMI = cboCaraPembayaran.SelectedItemPosition;
                    App.CurrentTableDaftar.CARABAYARPREMI_CODE = scode_CaraBayar[0];
                }
                else
                {
                    App.CurrentTableDaftar.CARABAYARPREMI = cboCaraPembayaran.SelectedItemPosition;
                    App.CurrentTableDaftar.CARABAYARPREMI_CODE = scode_CaraBayar[cboCaraPembayaran.SelectedItemPosition];
                }
            }
        }

        /// <summary>
        /// Uses the same guarded lookup against scode_Hubungan, with the same fallback to index 0.
        /// HUBUNGAN_CALONPOLIS_INT stores the position unshifted.
        /// </summary>
        private void CboHubunganTertanggung_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (cboHubunganTertanggung.SelectedItemPosition != -1 && scode_Hubungan.Length != 0)
            {
                if (cboHubunganTertanggung.SelectedItemPosition >= scode_Hubungan.Length)
                {
                    App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_CODE = scode_Hubungan[0];
                    App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_INT = cboHubunganTertanggung.SelectedItemPosition;
                }
                else
                {
                    App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_CODE = scode_Hubungan[cboHubunganTertanggung.SelectedItemPosition];
                    App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_INT = cboHubunganTertanggung.SelectedItemPosition;
                }
            }
        }

        /// <summary>
        /// Also stores the spinner's displayed text, SelectedItem.ToString(), next to the code and
        /// position. The text comes from the spinner in both branches, so it names the chosen row
        /// even when the code falls back to index 0.
        /// </summary>
        private void CboSumberPenghasilanTertanggung_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (cboSumberPenghasilanTertanggung.SelectedItemPosition != -1 && scode_SumberPenghasilanCT.Length != 0)
            {
                if (cboSumberPenghasilanTertanggung.SelectedItemPosition >= scode_SumberPenghasilanCT.Length)
                {
                    App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE = scode_SumberPenghasilanCT[0];
                    App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN = cboSumberPenghasilanTertanggung.SelectedItemPosition;
                    App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT = cboSumberPenghasilanTertanggung.SelectedItem.ToString();
                }
                else
                {
                    App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE = scode_SumberPenghasilanCT[cboSumberPenghasilanTertanggung.SelectedItemPosition];
                    App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN = cboSumberPenghasilanTertanggung.SelectedItemPosition;
                    App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILANTEXT = cboSumberPenghasilanTertanggung.SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// Uses the same guarded code lookup as the insured version, filling the POLIS fields from
        /// scode_SumberPenghasilanPP.
        /// </summary>
        private void CboSumberPenghasilanPemegangPolis_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (cboSumberPenghasilanPemegangPolis.SelectedItemPosition != -1 && scode_SumberPenghasilanPP.Length != 0)
            {
                if (cboSumberPenghasilanPemegangPolis.SelectedItemPosition >= scode_SumberPenghasilanPP.Length)
                {
                    App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE = scode_SumberPenghasilanPP[0];
                    App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN = cboSumberPenghasilanPemegangPolis.SelectedItemPosition;
                    App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT = cboSumberPenghasilanPemegangPolis.SelectedItem.ToString();
                }
                else
                {
                    App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE = scode_SumberPenghasilanPP[cboSumberPenghasilanPemegangPolis.SelectedItemPosition];
                    App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN = cboSumberPenghasilanPemegangPolis.SelectedItemPosition;
                    App.CurrentTableDaftar.POLISSUMBER_PENGHASILANTEXT = cboSumberPenghasilanPemegangPolis.SelectedItem.ToString();
                }
            }
            // When POLISSAMADENGANTERTANGGUNG is set, the insured spinner is moved to the same
            // position, and the insured free text and label are overwritten from the policyholder
            // side. Both sides then show one answer. This block runs even when the lookup above
            // was skipped.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                if (cboSumberPenghasilanPemegangPolis.SelectedItemPosition != -1)
                {
                    cboSumberPenghasilanTertanggung.SetSelection(cboSumberPenghasilanPemegangPolis.SelectedItemPosition);
                }
                txtTertanggungSumberPenghasilan.Text = txtPolisSumberPenghasilan.Text;
                txtsumberPenghasilanTertanggung.Text = cboSumberPenghasilanPemegangPolis.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Saves the insured delivery position first. When POLISSAMADENGANTERTANGGUNG is set, the
        /// spinner is then moved back to the policyholder's position, so the insured choice on
        /// screen matches the policyholder's.
        /// </summary>
        private void CboPengirimanPolisTertanggung_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS = cboPengirimanPolisTertanggung.SelectedItemPosition;
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                if (cboPengirimanPolisPemegangPolis.SelectedItemPosition != -1)
                {
                    cboPengirimanPolisTertanggung.SetSelection(cboPengirimanPolisPemegangPolis.SelectedItemPosition);
                }
                txtpengirimanPolisTertanggung.Text = cboPengirimanPolisPemegangPolis.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// The policyholder delivery value is stored one below the position, so position 1 saves 0
        /// and position 0 saves -1. The insured handler above stores its position unshifted.
        /// </summary>
        private void CboPengirimanPolisPemegangPolis_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            App.CurrentTableDaftar.POLISKIRIM_POLIS = (cboPengirimanPolisPemegangPolis.SelectedItemPosition - 1);
            // Mirrors the insured handler's step, so a change on either spinner leaves both
            // showing this spinner's position.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                if (cboPengirimanPolisPemegangPolis.SelectedItemPosition != -1)
                {
                    cboPengirimanPolisTertanggung.SetSelection(cboPengirimanPolisPemegangPolis.SelectedItemPosition);
                }
                txtpengirimanPolisTertanggung.Text = cboPengirimanPolisPemegangPolis.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// The code comes from the unshifted position, but TERTANGGUNGIDENTITAS stores position
        /// minus one. Position 2 saves scode_IdentitasCT[2] and 1. The fallback to index 0 still
        /// applies past the end of the array.
        /// </summary>
        private void CboIdentitasTertanggung_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (cboIdentitasTertanggung.SelectedItemPosition != -1 && scode_IdentitasCT.Length != 0)
            {
                if (cboIdentitasTertanggung.SelectedItemPosition >= scode_IdentitasCT.Length)
                {
                    App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE = scode_IdentitasCT[0];
                    App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = cboIdentitasTertanggung.SelectedItemPosition - 1;
                }
                else
                {
                    App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE = scode_IdentitasCT[cboIdentitasTertanggung.SelectedItemPosition];
                    App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = cboIdentitasTertanggung.SelectedItemPosition - 1;
                }
            }
        }

        /// <summary>
        /// Policyholder identity stores the position unshifted, with the usual fallback to the
        /// first code.
        /// </summary>
        private void CboIdentitas_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (cboIdentitas.SelectedItemPosition != -1 && scode_IdentitasPP.Length != 0)
            {
                if (cboIdentitas.SelectedItemPosition >= scode_IdentitasPP.Length)
                {
                    App.CurrentTableDaftar.POLISIDENTITAS_CODE = scode_IdentitasPP[0];
                    App.CurrentTableDaftar.POLISIDENTITAS = cboIdentitas.SelectedItemPosition;
                }
                else
                {
                    App.CurrentTableDaftar.POLISIDENTITAS_CODE = scode_IdentitasPP[cboIdentitas.SelectedItemPosition];
                    App.CurrentTableDaftar.POLISIDENTITAS = cboIdentitas.SelectedItemPosition;
                }
            }

            // When POLISSAMADENGANTERTANGGUNG is set, the stored code and number are copied
            // straight into the insured fields rather than through the insured spinner. If the
            // lookup above was skipped, the copy carries whatever values were already on the
            // policyholder fields.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE = App.CurrentTableDaftar.POLISIDENTITAS_CODE;
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = App.CurrentTableDaftar.POLISIDENTITAS;
            }
        }

        /// <summary>
        /// Like the insured identity handler, the code comes from the unshifted position and
        /// TERTANGGUNGJK stores position minus one. Position 1 saves scode_JkCT[1] and 0.
        /// </summary>
        private void CboJenisKelaminTertanggung_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (cboJenisKelaminTertanggung.SelectedItemPosition != -1 && scode_JkCT.Length != 0)
            {
                if (cboJenisKelaminTertanggung.SelectedItemPosition >= scode_JkCT.Length)
                {
                    App.CurrentTableDaftar.TERTANGGUNGJK_CODE = scode_JkCT[0];
                    App.CurrentTableDaftar.TERTANGGUNGJK = cboJenisKelaminTertanggung.SelectedItemPosition - 1;
                }
                else
                {
                    App.CurrentTableDaftar.TERTANGGUNGJK_CODE = scode_JkCT[cboJenisKelaminTertanggung.SelectedItemPosition];
                    App.CurrentTableDaftar.TERTANGGUNGJK = cboJenisKelaminTertanggung.SelectedItemPosition - 1;
                }
            }
        }

        /// <summary>
        /// Religion stores the position unshifted next to its code from scode_AgamaCT.
        /// </summary>
        private void CboagamaTertanggung_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (cboAgamaTertanggung.SelectedItemPosition != -1 && scode_AgamaCT.Length != 0)
            {
                if (cboAgamaTertanggung.SelectedItemPosition >= scode_AgamaCT.Length)
                {
                    App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE = scode_AgamaCT[0];
                    App.CurrentTableDaftar.TERTANGGUNGAGAMA = cboAgamaTertanggung.SelectedItemPosition;
                }
                else
                {
                    App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE = scode_AgamaCT[cboAgamaTertanggung.SelectedItemPosition];
                    App.CurrentTableDaftar.TERTANGGUNGAGAMA = cboAgamaTertanggung.SelectedItemPosition;
                }
            }
        }

        /// <summary>
        /// The same one-row shift as the insured gender handler applies. POLISJK is position minus
        /// one, and the code is looked up at the position itself.
        /// </summary>
        private void CboJenisKelamin_ItemSelected(object sender, ItemSelectedEventArgs e)
        {
            if (cboJenisKelamin.SelectedItemPosition != -1 && scode_JkPP.Length != 0)
            {
                if (cboJenisKelamin.SelectedItemPosition >= scode_JkPP.Length)
                {
                    App.CurrentTableDaftar.POLISJK_CODE = scode_JkPP[0];
                    App.CurrentTableDaftar.POLISJK = cboJenisKelamin.SelectedItemPosition - 1;
                }
                else
                {
                    App.CurrentTableDaftar.POLISJK_CODE = scode_JkPP[cboJenisKelamin.SelectedItemPosition];
                    App.CurrentTableDaftar.POLISJK = cboJenisKelamin.SelectedItemPosition - 1;
                }
            }
        }

        /// <summary>
        /// Stored as the raw text, so the premium keeps whatever separators or characters were
        /// typed.
        /// </summary>
        private void TxtNilaiPremi_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.NILAIPREMI = txtNilaiPremi.Text;
        }

        private void TxtHubunganCalonPolis_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.HUB_CALONPOLIS = txtHubunganCalonPolis.Text;
        }

        private void TxtUangPertanggungan_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.UANGPERTANGGUNGAN = txtUangPertanggungan.Text;
        }

        /// <summary>
        /// CbopembayaranSetoranAwal also writes MASAPERTANGGUNGAN for types 4 and 5, so whichever
        /// handler runs last decides the stored term. Empty text stores 0.
        /// </summary>
        private void TxtMasaPertanggungan_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (txtMasaPertanggungan.Text == "")
            {
                App.CurrentTableDaftar.MASAPERTANGGUNGAN = 0;
            }
            else
            {
                App.CurrentTableDaftar.MASAPERTANGGUNGAN = Convert.ToInt32(txtMasaPertanggungan.Text);
            }
        }

        private void TxtKodeposKorespondensiTertanggung_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKODEPOS = txtKodeposKorespondensiTertanggung.Text;
        }

        /// <summary>
        /// Empty text stores 0. Otherwise the text is parsed as a whole number, so "65" stores 65.
        /// </summary>
        private void TxtberatBdnTertanggung_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (txtberatBdnTertanggung.Text != "")
            {
                App.CurrentTableDaftar.TERTANGGUNGBERATBADAN = Convert.ToInt32(txtberatBdnTertanggung.Text);
            }
            else
            {
                App.CurrentTableDaftar.TERTANGGUNGBERATBADAN = 0;
            }
        }

        /// <summary>
        /// Follows the same rule as weight: empty text stores 0, and otherwise the text is parsed
        /// as a whole number.
        /// </summary>
        private void TxttinggiBdnTertanggung_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (txttinggiBdnTertanggung.Text != "")
            {
                App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN = Convert.ToInt32(txttinggiBdnTertanggung.Text);
            }
            else
            {
                App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN = 0;
            }
        }

        private void TxtkonfEmailTertanggung_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
        }

        private void TxtemailTertanggung_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGEMAIL = txtemailTertanggung.Text;
        }

        private void TxtnoHpTertanggung_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            App.CurrentTableDaftar.TERTANGGUNGNOHP = txtnoHpTertanggung.Text;
        }
    }
}
