/*
 * Recalculates the policy figures whenever the premium spinner changes: the coverage type spinner
 * picks which table applies, and the chosen premium position picks the row. For one coverage type
 * it also derives the insured's age from the stored birth date, then sets a coverage term and an
 * age-banded sum assured. Each path sets the shared total_setoran_awal field, which the handler
 * then groups into dot-separated thousands. The result goes to the screen and is written back into
 * App.CurrentTableDaftar. A separate handler forwards updates to UpdatePolisDanTertanggung unless
 * IsCopyFrom3I is set.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using SPAJMobile.Utils;
using SPAJMobile.Utils.Tables;
using static SPAJMobile.Age;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// Gate read by CboPremi_ItemSelected: only the value 0 lets the spinner position be copied
        /// into PREMI.
        /// </summary>
        public int formLocked = 0;

        /// <summary>
        /// Deposit total rebuilt from scratch on every premium selection. It is the chosen premium
        /// amount times PEMBAYARANSETORANAWAL, or 0 when the position has no amount. It stays
        /// public after the handler returns.
        /// </summary>
        public double total_setoran_awal;

        /// <summary>
        /// ItemSelected handler for cboPremi. Being async void, it returns to the spinner at its
        /// first await. Any exception after that point is not seen by the caller.
        /// </summary>
        private async void CboPremi_ItemSelected(
            object sender,
            AdapterView.ItemSelectedEventArgs e)
        {
            // Local alias of the current record, used only to read PEMBAYARANSETORANAWAL in the
            // deposit formulas.
            var tblDaftar = App.CurrentTableDaftar ?? App.CurrentTableDaftar;

            // Stays 0 unless PREMI was negative on entry. When it is 1, coverage types 2 and 3
            // blank the amounts instead of filling them from the premium tables.
            int EditSPAJ = 0;

            // A negative PREMI is replaced by PembayaranPremi.none and marks the call as an edit.
            // That branch skips copying the spinner position, so this call keeps PREMI at none.
            if(App.CurrentTableDaftar.PREMI < 0)
            {
                App.CurrentTableDaftar.PREMI = (int)PembayaranPremi.none;
                EditSPAJ = 1;
            }
            else if(App.CurrentTableDaftar != null && formLocked == 0)
            {
                // The spinner position is written back only while formLocked is 0. Any other value
                // of formLocked leaves the stored PREMI as it is.
                App.CurrentTableDaftar.PREMI = cboPremi.SelectedItemPosition;
            }

            // Coverage type position 1 gets the age-based term and sum-assured bands. Positions 2
            // and 3 share one five-row premium table. Every other position falls to a three-row
            // table.
            if (cboJenisPertanggungan.SelectedItemPosition == 1)
            {
                //Perhitungan Masa Pertanggungan
                double UmurTertanggung;

                TimeSpan diff1 = DateTime.Now.Date - Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR);
                UmurTertanggung = Math.Round(diff1.Days / 365.25, 0, MidpointRounding.AwayFromZero);
                // From here the age is the YearFrac result between today and the birth date, in
                // whole years. Outside 17–60 it falls in neither band below, and
                // MASAPERTANGGUNGAN and the text box keep their previous values.
                UmurTertanggung = YearFrac(DateTime.Now, Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR));

                // Term to age 55 for ages 17–45. For example, an insured aged 30 gets 55 − 30 =
                // 25, stored as an int and shown as "25".
                if (UmurTertanggung >= 17 && UmurTertanggung <= 45)
                {
                    // The same difference is computed twice, once for the record and once for the
                    // text box, so both always carry the same number.
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 55 - Convert.ToInt32(UmurTertanggung);
                    txtMasaPertanggungan.Text = (55 - Convert.ToInt32(UmurTertanggung)).ToString();
                }
                else if (UmurTertanggung >= 46 && UmurTertanggung <= 60)
                {
                    App.CurrentTableDaftar.MASAPERTANGGUNGAN = 70 - Convert.ToInt32(UmurTertanggung);
                    txtMasaPertanggungan.Text = (70 - Convert.ToInt32(UmurTertanggung)).ToString();
                }

                // Only this coverage type hides the allocation spinner and its label. The other
                // branches here do not change their visibility.
                cboAlokasiInvestasi.Visibility = ViewStates.Gone;
                lblalokasiDanaInvestasiDipilih.Visibility = ViewStates.Gone;

                int masa = 0;
                double rate = 0;

                //Perhitungan Manfaat Asuransi

                TimeSpan diff2 = DateTime.Now.Date - Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR);
                double UmurTertanggung2 = Math.Round(diff2.Days / 365.25, 0, MidpointRounding.AwayFromZero);
                // Age for the sum-assured bands, taken again from YearFrac with the same inputs as
                // UmurTertanggung.
                UmurTertanggung2 = YearFrac(DateTime.Now, Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR));

                // An age of 0 or below skips the whole sum-assured block, so txtUangPertanggungan
                // keeps whatever it showed before.
                if (UmurTertanggung2 > 0)
                {
                    // Premium position 0 stores a premium term of "5" in the record before the
                    // band lookup.
                    if (cboPremi.SelectedItemPosition == 0)
                    {
                        App.CurrentTableDaftar.MASAPREMI = "5";
                        if (App.CurrentTableDaftar.MASAPREMI == "5")
                        {
                            masa = 5;
                            // The bands are contiguous whole-year ranges from 17 to 60. For
                            // example, age 27 falls in 25–29 and shows "Rp. 3.500.000".
                            if (UmurTertanggung2 >= 17 && UmurTertanggung2 <= 24 && masa == 5)
                            {
                                // The sum assured falls as the age band rises. Ages below 17
                                // or above 60 show "Rp. 0".
                                txtUangPertanggungan.Text = "Rp. " + 4000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 25 && UmurTertanggung2 <= 29 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 3500000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 30 && UmurTertanggung2 <= 34 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 3000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 35 && UmurTertanggung2 <= 39 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2250000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 40 && UmurTertanggung2 <= 45 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 1250000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 46 && UmurTertanggung2 <= 60 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 500000.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                // Ages that reach this point are positive but outside 17–60.
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                        }
                        else if (App.CurrentTableDaftar.MASAPREMI == "10")
                        {
                            masa = 10;

                            var response = await client.GetStringAsync($"api/user/RateGainProtection?umur_tertanggung={UmurTertanggung2}&masa={masa}");

                            var Result = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<string>(response));

                            if (Result != "0")
                            {
                                rate = Convert.ToDouble(Result);
                            }

                            if (UmurTertanggung2 >= 17 && UmurTertanggung2 <= 24 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 8000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 25 && UmurTertanggung2 <= 29 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 7000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 30 && UmurTertanggung2 <= 34 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 6000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 35 && UmurTertanggung2 <= 39 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 4500000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 40 && UmurTertanggung2 <= 45 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2500000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 46 && UmurTertanggung2 <= 60 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 1000000.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                        }
                    }
                    else if (cboPremi.SelectedItemPosition == 1)
                    {
                        App.CurrentTableDaftar.MASAPREMI = "5";
                        if (App.CurrentTableDaftar.MASAPREMI == "5")
                        {
                            masa = 5;
                            // Same band edges as position 0, so a maintainer changing one table's
                            // edges must change all of them to keep the positions consistent.
                            if (UmurTertanggung2 >= 17 && UmurTertanggung2 <= 24 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 8000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 25 && UmurTertanggung2 <= 29 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 7000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 30 && UmurTertanggung2 <= 34 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 6000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 35 && UmurTertanggung2 <= 39 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 4500000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 40 && UmurTertanggung2 <= 45 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2500000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 46 && UmurTertanggung2 <= 60 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 1000000.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                        }
                        else if (App.CurrentTableDaftar.MASAPREMI == "10")
                        {
                            masa = 10;

                            var response = await client.GetStringAsync($"api/user/RateGainProtection?umur_tertanggung={UmurTertanggung2}&masa={masa}");

                            var Result = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<string>(response));

                            if (Result != "0")
                            {
                                rate = Convert.ToDouble(Result);
                            }

                            if (UmurTertanggung2 >= 17 && UmurTertanggung2 <= 24 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 16000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 25 && UmurTertanggung2 <= 29 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 14000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 30 && UmurTertanggung2 <= 34 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 12000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 35 && UmurTertanggung2 <= 39 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 9000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 40 && UmurTertanggung2 <= 45 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 5000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 46 && UmurTertanggung2 <= 60 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2000000.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                        }
                    }
                    else if (cboPremi.SelectedItemPosition == 2)
                    {
                        App.CurrentTableDaftar.MASAPREMI = "5";
                        if (App.CurrentTableDaftar.MASAPREMI == "5")
                        {
                            masa = 5;
                            // Each figure here is the position-0 figure scaled by 1.000.000 /
                            // 350.000 and rounded. For example, 4.000.000 × 1.000.000 / 350.000 =
                            // 11.428.571,4, shown as 11.428.571, and 3.000.000 gives 8.571.428,6,
                            // shown as 8.571.429.
                            if (UmurTertanggung2 >= 17 && UmurTertanggung2 <= 24 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 11428571.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 25 && UmurTertanggung2 <= 29 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 10000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 30 && UmurTertanggung2 <= 34 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 8571429.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 35 && UmurTertanggung2 <= 39 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 6428571.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 40 && UmurTertanggung2 <= 45 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 3571429.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 46 && UmurTertanggung2 <= 60 && masa == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 1428571.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                // As in the other premium positions, ages outside 17–60 show a
                                // zero amount rather than an empty one.
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                        }
                        else if (App.CurrentTableDaftar.MASAPREMI == "10")
                        {
                            masa = 10;

                            var response = await client.GetStringAsync($"api/user/RateGainProtection?umur_tertanggung={UmurTertanggung2}&masa={masa}");

                            var Result = await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<string>(response));

                            if (Result != "0")
                            {
                                rate = Convert.ToDouble(Result);
                            }

                            if (UmurTertanggung2 >= 17 && UmurTertanggung2 <= 24 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 22857143.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 25 && UmurTertanggung2 <= 29 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 20000000.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 30 && UmurTertanggung2 <= 34 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 17142857.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 35 && UmurTertanggung2 <= 39 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 12857143.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 40 && UmurTertanggung2 <= 45 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 7142857.ToString("n0").Replace(",", ".");
                            }
                            else if (UmurTertanggung2 >= 46 && UmurTertanggung2 <= 60 && masa == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2857143.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                        }
                    }
                    else
                    {
                        txtUangPertanggungan.Text = "Rp. ";
                    }
                }

                // Deposit for coverage type 1 uses three premium rows. For example, position 1
                // with PEMBAYARANSETORANAWAL of 2 gives 700000 × 2 = 1400000.
                if (cboPremi.SelectedItemPosition == 0)
                {
                    total_setoran_awal = 350000 * tblDaftar.PEMBAYARANSETORANAWAL;
                }
                else if (cboPremi.SelectedItemPosition == 1)
                {
                    total_setoran_awal = 700000 * tblDaftar.PEMBAYARANSETORANAWAL;
                }
                else if (cboPremi.SelectedItemPosition == 2)
                {
                    total_setoran_awal = 1000000 * tblDaftar.PEMBAYARANSETORANAWAL;
                }
                else
                {
                    // Any other premium position zeroes the deposit, which the formatting below
                    // shows as "Rp. 0".
                    total_setoran_awal = 0;
                }
                
            }
            else if (cboJenisPertanggungan.SelectedItemPosition == 2)
            {
                // Only when PREMI was not reset on entry are the premium, sum-assured and deposit
                // figures filled from the five-row table.
                if(EditSPAJ == 0)
                {
                    if (cboPremi.SelectedItemPosition == 0)
                    {
                        total_setoran_awal = 350000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        // In this table the sum assured is always 60 times the premium. For
                        // example, 350.000 × 60 = 21.000.000 and 2.000.000 × 60 = 120.000.000.
                        txtUangPertanggungan.Text = "Rp. " + 21000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 350000.ToString("n0").Replace(",", ".");
                    }
                    else if (cboPremi.SelectedItemPosition == 1)
                    {
                        total_setoran_awal = 500000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 30000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 500000.ToString("n0").Replace(",", ".");
                    }
                    else if (cboPremi.SelectedItemPosition == 2)
                    {
                        total_setoran_awal = 700000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 42000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 700000.ToString("n0").Replace(",", ".");
                    }
                    else if (cboPremi.SelectedItemPosition == 3)
                    {
                        total_setoran_awal = 1000000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 60000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 1000000.ToString("n0").Replace(",", ".");
                    }
                    else if (cboPremi.SelectedItemPosition == 4)
                    {
                        total_setoran_awal = 2000000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 120000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 2000000.ToString("n0").Replace(",", ".");
                    }
                    else
                    {
                        total_setoran_awal = 0;
                        txtUangPertanggungan.Text = "Rp. ";
                        txtNilaiPremi.Text = "Rp. ";
                    }
                }
                else
                {
                    total_setoran_awal = 0;
                    txtUangPertanggungan.Text = "Rp. ";
                }

            } else if (cboJenisPertanggungan.SelectedItemPosition == 3) {
                // Coverage type 3 repeats the coverage type 2 table and the same EditSPAJ handling
                // line for line, so changes to one must be mirrored in the other.
                if(EditSPAJ == 0)
                {
                    if (cboPremi.SelectedItemPosition == 0)
                    {
                        total_setoran_awal = 350000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 21000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 350000.ToString("n0").Replace(",", ".");
                    }
                    else if (cboPremi.SelectedItemPosition == 1)
                    {
                        total_setoran_awal = 500000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 30000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 500000.ToString("n0").Replace(",", ".");
                    }
                    else if (cboPremi.SelectedItemPosition == 2)
                    {
                        total_setoran_awal = 700000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 42000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 700000.ToString("n0").Replace(",", ".");
                    }
                    else if (cboPremi.SelectedItemPosition == 3)
                    {
                        total_setoran_awal = 1000000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 60000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 1000000.ToString("n0").Replace(",", ".");
                    }
                    else if (cboPremi.SelectedItemPosition == 4)
                    {
                        total_setoran_awal = 2000000 * tblDaftar.PEMBAYARANSETORANAWAL;
                        txtUangPertanggungan.Text = "Rp. " + 120000000.ToString("n0").Replace(",", ".");
                        txtNilaiPremi.Text = "Rp. " + 2000000.ToString("n0").Replace(",", ".");
                    }
                    else
                    {
                        total_setoran_awal = 0;
                        txtUangPertanggungan.Text = "Rp. ";
                        txtNilaiPremi.Text = "Rp. ";
                    }
                }
                else
                {
                    total_setoran_awal = 0;
                    txtUangPertanggungan.Text = "Rp. ";
                }
                
            }
            else
            {
                // Fallback table for coverage type 0 and any position past 3. It ignores EditSPAJ
                // and never writes txtNilaiPremi.
                if (cboPremi.SelectedItemPosition == 0)
                {
                    total_setoran_awal = 350000 * tblDaftar.PEMBAYARANSETORANAWAL;
                    // The same 60× premium-to-sum ratio holds here. For example, 700.000 gives
                    // 42.000.000 and 1.000.000 gives 60.000.000.
                    txtUangPertanggungan.Text = "Rp. " + 21000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 1)
                {
                    total_setoran_awal = 700000 * tblDaftar.PEMBAYARANSETORANAWAL;
                    txtUangPertanggungan.Text = "Rp. " + 42000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 2)
                {
                    total_setoran_awal = 1000000 * tblDaftar.PEMBAYARANSETORANAWAL;
                    txtUangPertanggungan.Text = "Rp. " + 60000000.ToString("n0").Replace(",", ".");
                }
                else
                {
                    total_setoran_awal = 0;
                    txtUangPertanggungan.Text = "Rp. ";
                }
            }

            // Builds dot-grouped thousands by hand from the default ToString of the double,
            // choosing the split by string length.
            var tot = "";

            // A 9-character string splits 3-3-3. For example, 120000000 becomes "120.000.000".
            if (total_setoran_awal.ToString().Length == 9)
            {
                tot = total_setoran_awal.ToString().Substring(0, 3) + "." + total_setoran_awal.ToString().Substring(3, 3)
                    + "." + total_setoran_awal.ToString().Substring(6, 3);
            }
            else if (total_setoran_awal.ToString().Length == 8)
            {
                tot = total_setoran_awal.ToString().Substring(0, 2) + "." + total_setoran_awal.ToString().Substring(2, 3)
                    + "." + total_setoran_awal.ToString().Substring(5, 3);
            }
            else if (total_setoran_awal.ToString().Length == 7)
            {
                tot = total_setoran_awal.ToString().Substring(0, 1) + "." + total_setoran_awal.ToString().Substring(1, 3)
                    + "." + total_setoran_awal.ToString().Substring(4, 3);
            }
            else if (total_setoran_awal.ToString().Length == 6)
            {
                tot = total_setoran_awal.ToString().Substring(0, 3) + "." + total_setoran_awal.ToString().Substring(3, 3);
            }
            else
            {
                // Any other length is shown as produced by ToString. For example, a zero deposit
                // becomes "0" and the label reads "Rp. 0".
                tot = total_setoran_awal.ToString();
            }

            // The label always gets the "Rp. " prefix, even when tot is the unformatted fallback.
            txtTotalSetoranAwal.Text = "Rp. " + tot;
            // The record stores the display string itself, prefix and dots included, not the
            // numeric total.
            App.CurrentTableDaftar.TOTALSETORANAWAL = txtTotalSetoranAwal.Text;
        }

        /// <summary>
        /// Event handler that saves policy and insured data. Being async void, the caller does not
        /// wait for the save, and a failure after the await is not returned to the caller.
        /// </summary>
        private async void UpdateData(object sender, EventArgs e)
        {
            // When IsCopyFrom3I is set, the event is ignored and nothing is saved.
            if (IsCopyFrom3I) return;
            // Awaiting here keeps the save's continuation inside this handler rather than firing
            // it and moving on.
            await UpdatePolisDanTertanggung();
        }
    }
}
