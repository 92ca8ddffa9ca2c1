/*
 * Handles a change of the coverage-type spinner (cboJenisPertanggungan) by reconfiguring most of
 * the application form for the chosen position (1, 2, 3 or anything else). Each branch sets
 * section visibility and label wording, chooses the premium and payment-frequency lists, writes
 * the type into the shared App.CurrentTableDaftar record, and fills the coverage amount and term
 * fields. For positions 2 and 3, a remote parameter is queried first, and the branch is cancelled
 * when the reply is "0". Values already stored in the record (PREMI, FREKUENSIPREMI, the previous
 * type code) choose the spinner positions that get restored. Every run that is not cancelled ends
 * by refreshing the attachment fragment held in App.lampiran.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using SPAJMobile.Data;
using SPAJMobile.Droid.Helpers;
using SPAJMobile.Utils;
using System;
using Android.Views.InputMethods;
using Android.Text;
using SPAJMobile.Utils.Tables;
using Android.Content.PM;
using Android.Content;
using Android.Views.Animations;
using static SPAJMobile.Age;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        /// <summary>
        /// The handler is async void so that positions 2 and 3 can await the remote check. Control
        /// returns to the caller at the first await, and the rest of the branch runs when the reply
        /// arrives. It reads only the spinner's SelectedItemPosition, not the event args. It also
        /// runs when code calls SetSelection on this spinner, as in the cancel path below.
        /// </summary>
        private async void CboJenisPertanggungan_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Most record fields are written through tblDaftar. A few are written through
            // App.CurrentTableDaftar directly, as the type code is in each branch that sets it
            // both ways.
            TableDaftar tblDaftar = App.CurrentTableDaftar;
            if (tblDaftar == null)
            {
                tblDaftar = App.CurrentTableDaftar;
            }

            // All three premium adapters are built on every selection, whichever branch runs.
            // Position 1 uses the first one, and positions 2 and 3 use the third. The final else
            // assigns no premium adapter, so cboPremi keeps whatever list was set last.
            CustomSpinnerAdapter adaptSpinnerPremiGain = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPremiGain, "");
            CustomSpinnerAdapter adaptSpinnerPremi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPremi, "");
            CustomSpinnerAdapter adapterSpinnerPremiAsuransiIstikmal = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayPremiAsuransiTstikmal, "");
            // Position 1 drives an age-banded coverage table. The result depends on the premium
            // position, a fixed payment term of 5 and the insured's age taken from
            // TERTANGGUNGTGLLAHIR.
            if (cboJenisPertanggungan.SelectedItemPosition == 1) //Jenis Pertanggungan Gain Protection
            {
                //alokasi dana investasi
                cboAlokasiInvestasi.Visibility = ViewStates.Gone;
                // This group of investment-allocation controls is hidden here and in positions 2
                // and 3. Only the final else shows it again.
                lblalokasiDanaInvestasiDipilih.Visibility = ViewStates.Gone;
                // The allocation spinner is reset to its first item, and the record is given fixed
                // allocation values. The values stored on the record therefore do not depend on
                // what the hidden spinner showed before.
                cboAlokasiInvestasi.SetSelection(0);
                // Positions 1, 2 and 3 write this same pair (5 and "L5"). The final else leaves
                // whatever the record already holds.
                App.CurrentTableDaftar.ALOKASIINVESTASI = 5;
                App.CurrentTableDaftar.ALOKASIINVESTASI_CODE = "L5";

                //iuran peserta asuransi sekaligus
                txtIuranPesertaDasar.Visibility = ViewStates.Gone;
                // The four contribution fields and their labels are hidden in every branch of this
                // handler, including the final else.
                txtIuranPesertaTopUp.Visibility = ViewStates.Gone;
                lblIuranPesertaDasar.Visibility = ViewStates.Gone;
                lblIuranPesertaTopUp.Visibility = ViewStates.Gone;

                //pengiriman polis
                if (App.CurrentTableDaftar.POLISKIRIM_POLIS != 0 && App.CurrentTableDaftar.POLISKIRIM_POLIS != 1)
                {
                    // A stored delivery choice of 0 or 1 is kept as it is. Any other stored value
                    // resets the spinner to its first item. Positions 2 and 3 instead force
                    // position 1.
                    cboPengirimanPolisPemegangPolis.SetSelection(0);
                }
                // Re-enabling is needed because positions 2 and 3 disable this spinner. Without
                // it, switching from them back to position 1 would leave it locked.
                cboPengirimanPolisPemegangPolis.Enabled = true;

                // Every branch rewrites this same block of label texts, so whichever branch ran
                // last decides the wording on screen. Position 2 uses the Peserta/Kontribusi
                // terms. Positions 1, 3 and the final else use Tertanggung/Premi, with small
                // differences in a few headings.
                chkPolisSamaTertanggung.Text = "Calon Pemegang Polis sama dengan Calon Tertanggung";
                Txtpertanggunganyangdiminta.Text = "Pertanggungan yang Diminta";
                Txtjenispertanggunganpokok.Text = "Jenis Pertanggungan Pokok";
                Txt_uang_pertanggungan.Text = "Uang Pertanggungan";
                Txt_masa_pertanggungan.Text = "Masa Pertanggungan";
                Txt_syarat_4.Text = "Pertanggungan hanya akan berlaku apabila pada saat penyerahan Polis, Tertanggung dalam keadaan sehat dan premi pertama sudah dilunasi.";
                Txt_data_pribadi_calon_tertanggung.Text = "Data Pribadi Calon Tertanggung";
                Txt_hubungan_antara_cpp.Text = "Hubungan antara Calon Pemegang Polis dengan Calon Tertanggung";
                Txt_yang_ditunjuk_manfaat_asuransi.Text = "Yang ditunjuk (Penerima Manfaat Asuransi) apabila Tertanggung meninggal dunia:";
                Txt_syarat_5.Text = "Calon Pemegang Polis dan Calon Tertanggung memberi kuasa yang tidak dapat ditarik kembali dan tidak akan berakhir karena terjadinya resiko meninggal dunia pada diri Calon Pemegang Polis dan Calon Tertanggung atau oleh hal-hal yang ditetapkan dalam pasal 1813 Kitab Undang-Undang Hukum Perdata RI kepada dokter, klinik, rumah sakit, perusahaan asuransi, instansi yang berwenang dan organisasi lainnya ataupun perorangan yang mengetahui mengenai riwayat kesehatan Calon Tertanggung untuk memberikan keterangan yang diminta/diperlukan oleh PT Asuransi Jiwa CalneVan.";
                chkSetujuSyaratKetentuan.Text = "Dengan ini Calon Pemegang Polis dan Calon Tertanggung menyatakan setuju dengan Pernyataan dan Kuasa diatas.";
                ChkAlamatKoresPemegangPolisSamaDenganKTP.Text = "Alamat Korespondensi Sama dengan Alamat KTP";
                ChkCalonPemegangPolisSamaDenganCalonTertanggung.Text = "Calon Pemegang Polis sama dengan Calon Tertanggung";
                Txt_premi.Text = "Premi";
                Txt_frek_pembayaran_premi.Text = "Frekuensi Pembayaran Premi";
                Txt_masa_pembayaran_premi.Text = "Masa Pembayaran Premi";
                Txt_cara_pembayaran_premi.Text = "Cara Pembayaran Premi Selanjutnya *";
                Txt_periode_premi.Text = "Periode Premi";
                Txt_syarat_3.Text = "PT Asuransi Jiwa CalneVan telah menjalankan Peraturan Menteri Keuangan (PMK) Nomor 30/PMK.010/2010 tentang Penerapan Prinsip Mengenal Nasabah dan menjamin bahwa sumber dana untuk pembayaran premi bukan berasal dari tindak pidana.";
                Txt_apakah_permohonan_menutup.Text = "Apakah permohonan Anda untuk menutup atau memulihkan asuransi jiwa, penyakit kritis, kecelakaan, kecacatan atau asuransi kesehatan pernah ditolak, ditangguhkan atau dibatalkan atau pernahkah polis Anda diubah persyaratannya, dikenakan premi tambahan, dibatalkan atau ditolak pembaharuannya atau selama 3 tahun terakhir pernah mengajukan klaim pada asuransi manapun?";
                Txt_syarat_1.Text = "Semua pernyataan, keterangan, dan jawaban yang dinyatakan dalam Surat Permintaan Asuransi ini serta apabila dilakukan pemeriksaan kesehatan telah diberikan sesuai dengan apa yang diketahui secara lengkap dan benar oleh Calon Pemegang Polis dan / atau Calon Tertanggung, dan menjadi dasar dan bagian dari kontrak Polis yang akan diterbitkan PT Asuransi Jiwa CalneVan.";
                Txt_syarat_2.Text = "Apabila dikemudian hari diketahui pernyataan/keterangan/data yang diberikan keliru atau tidak benar atau hal-hal yang diketahui oleh Calon Pemegang Polis dan/atau Calon Tertanggung akan tetapi tidak diberitahukan (disembunyikan) kepada PT Asuransi Jiwa CalneVan, maka Polis yang diterbitkan berdasarkan Surat Permintaan Asuransi ini menjadi batal (Pasal 251 KUHD) walaupun sebelum penutupan Polis ini telah dilakukan pemeriksaan kesehatan dan PT Asuransi Jiwa CalneVan tidak berkewajiban membayar klaim yang diajukan atasnya.";

                //persetujuan proposal asuransi
                lLayoutAkadJudul.Visibility = ViewStates.Gone;
                // These numbered akad rows are hidden for position 1. Only position 2 shows the
                // title and rows up to sub5. The sub6–sub15 rows and 8a–8c stay hidden in all
                // branches of this handler.
                lLayoutAkadsub.Visibility = ViewStates.Gone;
                lLayoutAkadsub1.Visibility = ViewStates.Gone;
                lLayoutAkadsub2.Visibility = ViewStates.Gone;
                lLayoutAkadsub3.Visibility = ViewStates.Gone;
                lLayoutAkadsub4.Visibility = ViewStates.Gone;
                lLayoutAkadsub5.Visibility = ViewStates.Gone;
                lLayoutAkadsub6.Visibility = ViewStates.Gone;
                lLayoutAkadsub7.Visibility = ViewStates.Gone;
                lLayoutAkadsub8.Visibility = ViewStates.Gone;
                lLayoutAkadsub8a.Visibility = ViewStates.Gone;
                lLayoutAkadsub8b.Visibility = ViewStates.Gone;
                lLayoutAkadsub8c.Visibility = ViewStates.Gone;
                lLayoutAkadsub9.Visibility = ViewStates.Gone;
                lLayoutAkadsub10.Visibility = ViewStates.Gone;
                lLayoutAkadsub11.Visibility = ViewStates.Gone;
                lLayoutAkadsub12.Visibility = ViewStates.Gone;
                lLayoutAkadsub13.Visibility = ViewStates.Gone;
                lLayoutAkadsub14.Visibility = ViewStates.Gone;
                lLayoutAkadsub15.Visibility = ViewStates.Gone;

                // The five declaration-and-authorisation rows are visible for positions 1 and 3
                // and hidden for position 2 and the final else.
                lLayoutPernyataandankuasa1.Visibility = ViewStates.Visible;
                lLayoutPernyataandankuasa2.Visibility = ViewStates.Visible;
                lLayoutPernyataandankuasa3.Visibility = ViewStates.Visible;
                lLayoutPernyataandankuasa4.Visibility = ViewStates.Visible;
                lLayoutPernyataandankuasa.Visibility = ViewStates.Visible;

                // This block of consent rows is hidden here. Only position 2 makes it visible, and
                // every other branch hides it again.
                lLayoutPersetujuanCarlisya1.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya2.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya3.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya4.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya5.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya6.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya7.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya8.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya9.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya91.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya92.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya11.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya12.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya13.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya10.Visibility = ViewStates.Gone;

                // The three allocation images are hidden in every branch of this handler.
                img_alokasi_sekaligus.Visibility = ViewStates.Gone;
                img_alokasi_reguler.Visibility = ViewStates.Gone;
                img_alokasi_topup.Visibility = ViewStates.Gone;

                // The rows whose names end in istikmal are shown only by position 2. They must be
                // hidden here too, or they would stay visible after switching away from position
                // 2.
                lLayoutAkadsub6istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub7istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub8istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub9istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub10istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub11istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub12istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub13istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub14istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub15istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub16istikmal.Visibility = ViewStates.Gone;

                // Type code 2 is written both to tblDaftar and to App.CurrentTableDaftar.
                // Positions 2 and 3 check the App.CurrentTableDaftar copy to decide which premium
                // index to restore.
                tblDaftar.JENISPERTANGGUNGAN = "Gain Protection";
                tblDaftar.JENISPERTANGGUNGAN_INT = 2;
                App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT = 2;
                // The adapter has to be assigned before SetSelection. Otherwise the stored index
                // would be applied to the previous list.
                cboPremi.Adapter = adaptSpinnerPremiGain;

                // The stored PREMI index is reused as a position in the new list. The branches
                // below read SelectedItemPosition straight after this, so they act on the position
                // just set.
                cboPremi.SetSelection(tblDaftar.PREMI);
                // This is an exact string comparison against the stored premium text. When it
                // matches, position 2 is selected regardless of PREMI. Any other formatting of the
                // text, such as a different separator, does not match.
                if (tblDaftar.NILAIPREMI == "Rp. 1.000.000")
                {
                    cboPremi.Adapter = adaptSpinnerPremiGain;
                    cboPremi.SetSelection(2);
                }
                // Convert.ToDateTime throws FormatException on a birth date string it cannot
                // parse. In that case nothing below runs, and the labels and visibility already
                // changed stay as set.
                int nilMasaPremi = 0;
                double usia = 0;
                // The day count divided by 365.25 is replaced below. The value that feeds
                // the age bands below is the one YearFrac returns for today and the birth date.
                usia = DateTime.Now.Date.Subtract(Convert.ToDateTime(tblDaftar.TERTANGGUNGTGLLAHIR)).TotalDays;
                // This rounded day-based age is computed and then discarded. Only the YearFrac
                // result reaches the comparisons below.
                double usiapolis = Math.Round((usia) / 365.25);
                usia = usiapolis;
                //total year
                usia = YearFrac(DateTime.Now, Convert.ToDateTime(tblDaftar.TERTANGGUNGTGLLAHIR));
                // An age of exactly 0 skips the whole table and blanks both the amount and term
                // fields, as the matching else further down shows.
                if (usia != 0)
                {
                    // Premium position 0 gives the smallest amounts of the three table columns.
                    // For example, age 27 with term 5 lands in the 25–29 band and shows "Rp.
                    // 3.500.000".
                    if (cboPremi.SelectedItemPosition == 0)
                    {
                        // MASAPREMI is written as "5" immediately before it is tested, so this
                        // path runs with nilMasaPremi = 5. The extra nilMasaPremi checks in each
                        // band therefore always hold here.
                        tblDaftar.MASAPREMI = "5";
                        if (tblDaftar.MASAPREMI == "5")
                        {
                            nilMasaPremi = 5;
                            // Ages are compared against closed bands 17–24, 25–29, 30–34, 35–39,
                            // 40–45 and 46–60. YearFrac gives whole years, so only an age outside
                            // 17–60 reaches the last else and shows "Rp. 0".
                            if (usia >= 17 && usia <= 24 && nilMasaPremi == 5)
                            {
                                // ToString("n0") formats with the current culture's group
                                // separator, and Replace turns commas into dots. With a
                                // comma-grouping culture, 4000000 becomes "4,000,000" and then
                                // "Rp. 4.000.000". With a culture that already groups with dots,
                                // the text passes through unchanged.
                                txtUangPertanggungan.Text = "Rp. " + 4000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 25 && usia <= 29 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 3500000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 30 && usia <= 34 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 3000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 35 && usia <= 39 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2250000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 40 && usia <= 45 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 1250000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 46 && usia <= 60 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 500000.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                // An age outside 17–60 shows "Rp. 0" rather than a blank. The term
                                // block below also leaves the term field and MASAPERTANGGUNGAN
                                // untouched for such ages.
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                            //nilMasaPremi 5
                        }
                        else if (tblDaftar.MASAPREMI == "10")
                        {
                            nilMasaPremi = 10;
                            // In this column every amount is exactly twice the matching 5-year
                            // amount above. For example, band 17–24 gives 8,000,000 against
                            // 4,000,000.
                            if (usia >= 17 && usia <= 24 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 8000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 25 && usia <= 29 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 7000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 30 && usia <= 34 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 6000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 35 && usia <= 39 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 4500000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 40 && usia <= 45 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2500000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 46 && usia <= 60 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 1000000.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                            //nilMasaPremi 10
                        }
                        // The age is taken again from the same birth date, and again only the
                        // YearFrac value is kept. It sets the coverage term, which does not depend
                        // on the premium position.
                        double usiax = 0;
                        usia = DateTime.Now.Date.Subtract(Convert.ToDateTime(tblDaftar.TERTANGGUNGTGLLAHIR)).TotalDays;
                        usiapolis = Math.Round((usia) / 365.25);
                        usiax = usiapolis;
                        usiax = YearFrac(DateTime.Now, Convert.ToDateTime(tblDaftar.TERTANGGUNGTGLLAHIR));
                        // Ages 17–45 get a term of 55 minus age. For example, age 30 gives
                        // MASAPERTANGGUNGAN 25 and shows "25". Age 45 gives 10.
                        if (usiax >= 17 && usiax <= 45)
                        {
                            // Convert.ToInt32 on a double rounds to the nearest integer, with
                            // halves going to the even neighbour. For whole-year ages the value
                            // passes through unchanged.
                            tblDaftar.MASAPERTANGGUNGAN = 55 - Convert.ToInt32(usiax);
                            txtMasaPertanggungan.Text = Convert.ToString(55 - Convert.ToInt32(usiax));

                        }
                        else if (usiax >= 46 && usiax <= 60)
                        {
                            // Ages 46–60 get a term of 70 minus age: 46 gives 24 and 60 gives 10.
                            // Any other age matches neither branch, so both the record and the
                            // field keep their previous values.
                            tblDaftar.MASAPERTANGGUNGAN = 70 - Convert.ToInt32(usiax);
                            txtMasaPertanggungan.Text = Convert.ToString(70 - Convert.ToInt32(usiax));

                        }
                    }
                    else if (cboPremi.SelectedItemPosition == 1)
                    {
                        // Premium position 1 uses a column that equals position 0's 10-year
                        // column. For example, age 20 shows "Rp. 8.000.000".
                        tblDaftar.MASAPREMI = "5";
                        if (tblDaftar.MASAPREMI == "5")
                        {
                            nilMasaPremi = 5;
                            if (usia >= 17 && usia <= 24 && nilMasaPremi == 5)
                            {
                                // This is the same band structure and formatting as above, with
                                // each amount twice the position 0 amount for the same band.
                                txtUangPertanggungan.Text = "Rp. " + 8000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 25 && usia <= 29 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 7000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 30 && usia <= 34 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 6000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 35 && usia <= 39 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 4500000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 40 && usia <= 45 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2500000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 46 && usia <= 60 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 1000000.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                            //nilMasaPremi 5
                        }
                        else if (tblDaftar.MASAPREMI == "10")
                        {
                            nilMasaPremi = 10;
                            if (usia >= 17 && usia <= 24 && nilMasaPremi == 10)
                            {
                                // In this 10-year column each amount is again twice its 5-year
                                // counterpart. For example, band 17–24 gives 16,000,000.
                                txtUangPertanggungan.Text = "Rp. " + 16000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 25 && usia <= 29 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 14000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 30 && usia <= 34 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 12000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 35 && usia <= 39 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 9000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 40 && usia <= 45 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 5000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 46 && usia <= 60 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2000000.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                            //nilMasaPremi 10
                        }
                        // This is the same term calculation as in the position 0 path: 55 minus
                        // age for 17–45, 70 minus age for 46–60, and no change otherwise.
                        double usiax = 0;
                        usia = DateTime.Now.Date.Subtract(Convert.ToDateTime(tblDaftar.TERTANGGUNGTGLLAHIR)).TotalDays;
                        usiapolis = Math.Round((usia) / 365.25);
                        usiax = usiapolis;
                        usiax = YearFrac(DateTime.Now, Convert.ToDateTime(tblDaftar.TERTANGGUNGTGLLAHIR));
                        if (usiax >= 17 && usiax <= 45)
                        {
                            tblDaftar.MASAPERTANGGUNGAN = 55 - Convert.ToInt32(usiax);
                            txtMasaPertanggungan.Text = Convert.ToString(55 - Convert.ToInt32(usiax));

                        }
                        else if (usiax >= 46 && usiax <= 60)
                        {
                            tblDaftar.MASAPERTANGGUNGAN = 70 - Convert.ToInt32(usiax);
                            txtMasaPertanggungan.Text = Convert.ToString(70 - Convert.ToInt32(usiax));

                        }
                    }
                    else if (cboPremi.SelectedItemPosition == 2)
                    {
                        //Cek MasaPremi
                        tblDaftar.MASAPREMI = "5";
                        // For premium position 2, the amounts in this column are not round
                        // millions. They are printed exactly as written.
                        if (tblDaftar.MASAPREMI == "5")
                        {
                            nilMasaPremi = 5;
                            if (usia >= 17 && usia <= 24 && nilMasaPremi == 5)
                            {
                                // An integer prints with no decimals under "n0". For example,
                                // 11428571 becomes "11,428,571" and then "Rp. 11.428.571".
                                txtUangPertanggungan.Text = "Rp. " + 11428571.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 25 && usia <= 29 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 10000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 30 && usia <= 34 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 8571429.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 35 && usia <= 39 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 6428571.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 40 && usia <= 45 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 3571429.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 46 && usia <= 60 && nilMasaPremi == 5)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 1428571.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                            //nilMasaPremi 5
                        }
                        else if (tblDaftar.MASAPREMI == "10")
                        {
                            nilMasaPremi = 10;
                            if (usia >= 17 && usia <= 24 && nilMasaPremi == 10)
                            {
                                // Each 10-year amount here is twice, or within one of twice, the
                                // matching 5-year amount. For example, 11428571 × 2 = 22857142
                                // against 22857143.
                                txtUangPertanggungan.Text = "Rp. " + 22857143.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 25 && usia <= 29 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 20000000.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 30 && usia <= 34 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 17142857.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 35 && usia <= 39 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 12857143.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 40 && usia <= 45 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 7142857.ToString("n0").Replace(",", ".");
                            }
                            else if (usia >= 46 && usia <= 60 && nilMasaPremi == 10)
                            {
                                txtUangPertanggungan.Text = "Rp. " + 2857143.ToString("n0").Replace(",", ".");
                            }
                            else
                            {
                                txtUangPertanggungan.Text = "Rp. 0";
                            }
                            //nilMasaPremi 10
                        }
                        // Again the term is recomputed from the birth date with the same bands.
                        // For example, age 50 gives MASAPERTANGGUNGAN 20.
                        double usiax = 0;
                        usia = DateTime.Now.Date.Subtract(Convert.ToDateTime(tblDaftar.TERTANGGUNGTGLLAHIR)).TotalDays;
                        usiapolis = Math.Round((usia) / 365.25);
                        usiax = usiapolis;
                        usiax = YearFrac(DateTime.Now, Convert.ToDateTime(tblDaftar.TERTANGGUNGTGLLAHIR));
                        if (usiax >= 17 && usiax <= 45)
                        {
                            tblDaftar.MASAPERTANGGUNGAN = 55 - Convert.ToInt32(usiax);
                            txtMasaPertanggungan.Text = Convert.ToString(55 - Convert.ToInt32(usiax));

                        }
                        else if (usiax >= 46 && usiax <= 60)
                        {
                            tblDaftar.MASAPERTANGGUNGAN = 70 - Convert.ToInt32(usiax);
                            txtMasaPertanggungan.Text = Convert.ToString(70 - Convert.ToInt32(usiax));

                        }
                    }
                    else
                    {
                        // A premium position other than 0, 1 or 2 blanks both fields. The term
                        // stored on the record is left as it was.
                        txtUangPertanggungan.Text = "Rp. ";
                        txtMasaPertanggungan.Text = "";
                    }
                }
                else
                {
                    // This is the path for an age of 0 described above. Both display fields are
                    // cleared, and the record's MASAPERTANGGUNGAN is not changed.
                    txtUangPertanggungan.Text = "Rp. ";
                    txtMasaPertanggungan.Text = "";
                }
                // Position 1 uses the general frequency list. The stored FREKUENSIPREMI index is
                // then reapplied to it, after the spinner is enabled.
                CustomSpinnerAdapter adapterFrekuensiPremi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayFrekPembayaran, "");
                cboFrekuensiPremi.Adapter = adapterFrekuensiPremi;
                cboFrekuensiPremi.Enabled = true;
                cboFrekuensiPremi.SetSelection(App.CurrentTableDaftar.FREKUENSIPREMI);
                // This position 1 branch is the only one that sets showPeriode. Frequency position
                // 2 shows the period row, and any other position hides it. Other branches leave
                // the row as it was.
                if (cboFrekuensiPremi.SelectedItemPosition == 2)
                {
                    showPeriode.Visibility = ViewStates.Visible;
                }
                else
                {
                    showPeriode.Visibility = ViewStates.Gone;
                }
            }
            else if (cboJenisPertanggungan.SelectedItemPosition == 3) //Jenis Pertanggungan Proteksi 8
            {
                //check CLOSING PRODUCT
                var closingRequest = new HttpRequest();
                // This GET to the "ParameterCarlisya" resource with Param=1 decides whether this
                // type may be chosen. The await suspends the handler, so the spinner can change
                // again before the reply arrives.
                var closingReply = await closingRequest.RequestJSONObject(HttpRequest.RESTServices.User,
                HttpRequest.METHOD.GET,
                "ParameterCarlisya",
                string.Format("Param={0}", "1"), typeof(string));
                // The "as" cast yields null for a null reply or any non-string reply. Null is not
                // "0", so in that case the branch continues as if the type were allowed.
                string valuecls = closingReply as string;
                // A reply of "0" shows a "Coming Soon" alert and puts the type spinner back to
                // position 0. It then returns before any field or record change. The return also
                // skips the attachment refresh at the end of the handler.
                if (valuecls == "0")
                {
                    ShowAlert("Coming Soon", "Coming Soon");
                    // Selecting position 0 on the type spinner makes it report a new selection.
                    // That re-enters this handler, which then takes the final else branch.
                    cboJenisPertanggungan.SetSelection(0);
                    return;
                }

                //alokasi dana investasi
                cboAlokasiInvestasi.Visibility = ViewStates.Gone;
                lblalokasiDanaInvestasiDipilih.Visibility = ViewStates.Gone;
                // These allocation steps match position 1: the spinner is reset, and the record
                // gets 5 and "L5".
                cboAlokasiInvestasi.SetSelection(0);
                App.CurrentTableDaftar.ALOKASIINVESTASI = 5;
                App.CurrentTableDaftar.ALOKASIINVESTASI_CODE = "L5";

                //iuran peserta asuransi sekaligus
                txtIuranPesertaDasar.Visibility = ViewStates.Gone;
                txtIuranPesertaTopUp.Visibility = ViewStates.Gone;
                lblIuranPesertaDasar.Visibility = ViewStates.Gone;
                lblIuranPesertaTopUp.Visibility = ViewStates.Gone;

                //pengiriman polis
                cboPengirimanPolisPemegangPolis.SetSelection(1);
                // Delivery is forced to position 1 and then disabled, so the user cannot change it
                // for this type. Position 1 and the final else re-enable it.
                cboPengirimanPolisPemegangPolis.Enabled = false;

                chkPolisSamaTertanggung.Text = "Calon Pemegang Polis sama dengan Calon Tertanggung";
                // The labels use the "Asuransi" wording and "Periode Premi Tertanggung" heading.
                // The rest matches position 1.
                Txtpertanggunganyangdiminta.Text = "Asuransi yang Diminta";
                Txtjenispertanggunganpokok.Text = "Jenis Asuransi Pokok";
                Txt_uang_pertanggungan.Text = "Uang Pertanggungan";
                Txt_masa_pertanggungan.Text = "Masa Pertanggungan";
                Txt_syarat_4.Text = "Asuransi hanya akan berlaku apabila pada saat penyerahan Polis, Tertanggung dalam keadaan sehat dan premi pertama sudah dilunasi.";
                Txt_data_pribadi_calon_tertanggung.Text = "Data Pribadi Calon Tertanggung";
                Txt_hubungan_antara_cpp.Text = "Hubungan antara Calon Pemegang Polis dengan Calon Tertanggung";
                Txt_yang_ditunjuk_manfaat_asuransi.Text = "Yang ditunjuk (Penerima Manfaat Asuransi) apabila Tertanggung meninggal dunia:";
                Txt_syarat_5.Text = "Calon Pemegang Polis dan Calon Tertanggung memberi kuasa yang tidak dapat ditarik kembali dan tidak akan berakhir karena terjadinya resiko meninggal dunia pada diri Calon Pemegang Polis dan Calon Tertanggung atau oleh hal-hal yang ditetapkan dalam pasal 1813 Kitab Undang-Undang Hukum Perdata RI kepada dokter, klinik, rumah sakit, perusahaan asuransi, instansi yang berwenang dan organisasi lainnya ataupun perorangan yang mengetahui mengenai riwayat kesehatan Calon Tertanggung untuk memberikan keterangan yang diminta/diperlukan oleh PT Asuransi Jiwa CalneVan.";
                chkSetujuSyaratKetentuan.Text = "Dengan ini Calon Pemegang Polis dan Calon Tertanggung menyatakan setuju dengan Pernyataan dan Kuasa diatas.";
                ChkAlamatKoresPemegangPolisSamaDenganKTP.Text = "Alamat Korespondensi Sama dengan Alamat KTP";
                ChkCalonPemegangPolisSamaDenganCalonTertanggung.Text = "Calon Pemegang Polis sama dengan Calon Tertanggung";
                Txt_premi.Text = "Premi";
                Txt_frek_pembayaran_premi.Text = "Frekuensi Pembayaran Premi";
                Txt_masa_pembayaran_premi.Text = "Masa Pembayaran Premi";
                Txt_cara_pembayaran_premi.Text = "Cara Pembayaran Premi Selanjutnya *";
                Txt_periode_premi.Text = "Periode Premi Tertanggung";
                Txt_syarat_3.Text = "PT Asuransi Jiwa CalneVan telah menjalankan Peraturan Menteri Keuangan (PMK) Nomor 30/PMK.010/2010 tentang Penerapan Prinsip Mengenal Nasabah dan menjamin bahwa sumber dana untuk pembayaran premi bukan berasal dari tindak pidana.";
                Txt_apakah_permohonan_menutup.Text = "Apakah permohonan Anda untuk menutup atau memulihkan asuransi jiwa, penyakit kritis, kecelakaan, kecacatan atau asuransi kesehatan pernah ditolak, ditangguhkan atau dibatalkan atau pernahkah polis Anda diubah persyaratannya, dikenakan premi tambahan, dibatalkan atau ditolak pembaharuannya atau selama 3 tahun terakhir pernah mengajukan klaim pada asuransi manapun?";
                Txt_syarat_1.Text = "Semua pernyataan, keterangan, dan jawaban yang dinyatakan dalam Surat Permintaan Asuransi ini serta apabila dilakukan pemeriksaan kesehatan telah diberikan sesuai dengan apa yang diketahui secara lengkap dan benar oleh Calon Pemegang Polis dan / atau Calon Tertanggung, dan menjadi dasar dan bagian dari kontrak Polis yang akan diterbitkan PT Asuransi Jiwa CalneVan.";
                Txt_syarat_2.Text = "Apabila dikemudian hari diketahui pernyataan/keterangan/data yang diberikan keliru atau tidak benar atau hal-hal yang diketahui oleh Calon Pemegang Polis dan/atau Calon Tertanggung akan tetapi tidak diberitahukan (disembunyikan) kepada PT Asuransi Jiwa CalneVan, maka Polis yang diterbitkan berdasarkan Surat Permintaan Asuransi ini menjadi batal (Pasal 251 KUHD) walaupun sebelum penutupan Polis ini telah dilakukan pemeriksaan kesehatan dan PT Asuransi Jiwa CalneVan tidak berkewajiban membayar klaim yang diajukan atasnya.";

                //persetujuan proposal asuransi
                lLayoutAkadJudul.Visibility = ViewStates.Gone;
                lLayoutAkadsub.Visibility = ViewStates.Gone;
                lLayoutAkadsub1.Visibility = ViewStates.Gone;
                lLayoutAkadsub2.Visibility = ViewStates.Gone;
                lLayoutAkadsub3.Visibility = ViewStates.Gone;
                lLayoutAkadsub4.Visibility = ViewStates.Gone;
                lLayoutAkadsub5.Visibility = ViewStates.Gone;
                // These two consent texts use premium wording here. Position 2 sets the same two
                // views with contribution wording, so the last branch to run decides their text.
                txt_persetujuan5.Text =
                    "PT AJ CalneVan telah menjalankan Peraturan Otoritas Jasa Keuangan (POJK) terkait Anti Pencucian Uang " +
                    "dan Pencegahan Pendanaan Terorisme (APU dan PPT) dan menjamin bahwa sumber dana untuk pembayaran premi bukan berasal dari tindak pidana.";
                txt_persetujuan6.Text =
                    "Kepesertaan hanya berlaku apabila pada saat penyerahan polis Peserta dalam keadaan sehat dan premi pertama sudah dibayar lunas.";
                // From sub6 on, the akad rows are hidden exactly as in position 1.
                lLayoutAkadsub6.Visibility = ViewStates.Gone;
                lLayoutAkadsub7.Visibility = ViewStates.Gone;
                lLayoutAkadsub8.Visibility = ViewStates.Gone;
                lLayoutAkadsub8a.Visibility = ViewStates.Gone;
                lLayoutAkadsub8b.Visibility = ViewStates.Gone;
                lLayoutAkadsub8c.Visibility = ViewStates.Gone;
                lLayoutAkadsub9.Visibility = ViewStates.Gone;
                lLayoutAkadsub10.Visibility = ViewStates.Gone;
                lLayoutAkadsub11.Visibility = ViewStates.Gone;
                lLayoutAkadsub12.Visibility = ViewStates.Gone;
                lLayoutAkadsub13.Visibility = ViewStates.Gone;
                lLayoutAkadsub14.Visibility = ViewStates.Gone;
                lLayoutAkadsub15.Visibility = ViewStates.Gone;

                // The istikmal rows are hidden here and shown only by position 2.
                lLayoutAkadsub6istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub7istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub8istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub9istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub10istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub11istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub12istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub13istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub14istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub15istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub16istikmal.Visibility = ViewStates.Gone;

                // The declaration rows are visible here, as for position 1.
                lLayoutPernyataandankuasa1.Visibility = ViewStates.Visible;
                lLayoutPernyataandankuasa2.Visibility = ViewStates.Visible;
                lLayoutPernyataandankuasa3.Visibility = ViewStates.Visible;
                lLayoutPernyataandankuasa4.Visibility = ViewStates.Visible;
                lLayoutPernyataandankuasa.Visibility = ViewStates.Visible;

                // The consent rows are hidden here, as for position 1.
                lLayoutPersetujuanCarlisya1.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya2.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya3.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya4.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya5.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya6.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya7.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya8.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya9.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya91.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya92.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya11.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya12.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya13.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya10.Visibility = ViewStates.Gone;

                // The allocation images are hidden here as well.
                img_alokasi_sekaligus.Visibility = ViewStates.Gone;
                img_alokasi_reguler.Visibility = ViewStates.Gone;
                img_alokasi_topup.Visibility = ViewStates.Gone;
                // This premium list is the same one position 2 uses, so a stored PREMI index means
                // the same item in both types.
                cboPremi.Adapter = adapterSpinnerPremiAsuransiIstikmal;
                // This check must run before JENISPERTANGGUNGAN_INT is overwritten below. When the
                // record previously held type 0 or 1, the stored PREMI index belongs to another
                // list, so position 5 is selected instead. Otherwise the stored index is reused.
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 0 || App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                {
                    // Position 5 matches none of the amount cases below. It therefore falls to the
                    // else, and the amount field shows only "Rp. ".
                    cboPremi.SetSelection(5);
                }
                else
                {
                    cboPremi.SetSelection(tblDaftar.PREMI);
                }
                tblDaftar.JENISPERTANGGUNGAN = "Proteksi 8";
                // Type code 5 is written to both copies. Switching between positions 2 and 3 keeps
                // the stored premium index, because neither code is 0 or 1.
                tblDaftar.JENISPERTANGGUNGAN_INT = 5;
                App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT = 5;
                //Manfaat Asuransi Proteksi 8
                if (cboPremi.SelectedItemPosition == 0)
                {
                    // The amount depends only on the premium position, not on age. Position 0
                    // gives "Rp. 21.000.000", and position 4 gives "Rp. 120.000.000".
                    txtUangPertanggungan.Text = "Rp. " + 21000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 1)
                {
                    txtUangPertanggungan.Text = "Rp. " + 30000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 2)
                {
                    txtUangPertanggungan.Text = "Rp. " + 42000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 3)
                {
                    txtUangPertanggungan.Text = "Rp. " + 60000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 4)
                {
                    txtUangPertanggungan.Text = "Rp. " + 120000000.ToString("n0").Replace(",", ".");
                }
                else
                {
                    // Any position other than 0–4 leaves just the prefix.
                    txtUangPertanggungan.Text = "Rp. ";
                }
                // The birth date is parsed with TryParse, which does not throw the way
                // Convert.ToDateTime does in position 1. On failure, dateLahirx becomes
                // DateTime.MinValue. An empty or null string skips parsing and leaves the current
                // time.
                DateTime dateLahirx = DateTime.Now;
                if (!string.IsNullOrEmpty(tblDaftar.TERTANGGUNGTGLLAHIR))
                {
                    DateTime.TryParse(tblDaftar.TERTANGGUNGTGLLAHIR, out dateLahirx);
                }

                // The term is a fixed 8, whatever the age. Only the display field is set here, and
                // MASAPERTANGGUNGAN on the record is not written.
                txtMasaPertanggungan.Text = "8";

                // Positions 2 and 3 share this frequency list. Position 1 uses the general list,
                // so the same FREKUENSIPREMI index may name different items depending on the type.
                CustomSpinnerAdapter adapterFrekuensiPremi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayFrekPembayaranIstikmal, "");
                cboFrekuensiPremi.Adapter = adapterFrekuensiPremi;
                cboFrekuensiPremi.SetSelection(App.CurrentTableDaftar.FREKUENSIPREMI);
                cboFrekuensiPremi.Enabled = true;
            }
            else if (cboJenisPertanggungan.SelectedItemPosition == 2) //Jenis Pertanggungan Asuransi Istikmal
            {
                //check CLOSING PRODUCT
                var closingRequest = new HttpRequest();
                // This is the same availability check as position 3, against the same resource and
                // parameter. A "0" reply cancels and resets the spinner in the same way.
                var closingReply = await closingRequest.RequestJSONObject(HttpRequest.RESTServices.User,
                HttpRequest.METHOD.GET,
                "ParameterCarlisya",
                string.Format("Param={0}", "1"), typeof(string));
                string valuecls = closingReply as string;
                if (valuecls == "0")
                {
                    ShowAlert("Coming Soon", "Coming Soon");
                    cboJenisPertanggungan.SetSelection(0);
                    return;
                }
                //alokasi dana investasi
                cboAlokasiInvestasi.Visibility = ViewStates.Gone;
                // These allocation steps match positions 1 and 3.
                lblalokasiDanaInvestasiDipilih.Visibility = ViewStates.Gone;
                cboAlokasiInvestasi.SetSelection(0);
                App.CurrentTableDaftar.ALOKASIINVESTASI = 5;
                App.CurrentTableDaftar.ALOKASIINVESTASI_CODE = "L5";

                //iuran peserta asuransi sekaligus
                txtIuranPesertaDasar.Visibility = ViewStates.Gone;
                txtIuranPesertaTopUp.Visibility = ViewStates.Gone;
                lblIuranPesertaDasar.Visibility = ViewStates.Gone;
                lblIuranPesertaTopUp.Visibility = ViewStates.Gone;

                //pengiriman polis
                cboPengirimanPolisPemegangPolis.SetSelection(1);
                // Delivery is locked to position 1, as in position 3.
                cboPengirimanPolisPemegangPolis.Enabled = false;

                // Position 2 switches the labels to the Peserta/Kontribusi terms. Any later switch
                // to another position writes the Tertanggung/Premi terms back.
                chkPolisSamaTertanggung.Text = "Calon Pemegang Polis sama dengan Calon Peserta";
                Txtpertanggunganyangdiminta.Text = "Asuransi yang Diminta";
                Txtjenispertanggunganpokok.Text = "Jenis Asuransi Pokok";
                // The amount and term headings change as well, so the values computed below appear
                // under these headings.
                Txt_uang_pertanggungan.Text = "Santunan Asuransi";
                Txt_masa_pertanggungan.Text = "Masa Kepesertaan";
                Txt_syarat_4.Text = "Asuransi hanya akan berlaku apabila pada saat penyerahan Polis, Peserta dalam keadaan sehat dan kontribusi pertama sudah dilunasi.";
                Txt_data_pribadi_calon_tertanggung.Text = "Data Pribadi Calon Peserta";
                Txt_hubungan_antara_cpp.Text = "Hubungan antara Calon Pemegang Polis dengan Calon Peserta";
                Txt_yang_ditunjuk_manfaat_asuransi.Text = "Yang ditunjuk (Penerima Manfaat Asuransi) apabila Peserta meninggal dunia:";
                Txt_syarat_5.Text = "Calon Pemegang Polis dan Calon Peserta memberi kuasa yang tidak dapat ditarik kembali dan tidak akan berakhir karena terjadinya resiko meninggal dunia pada diri Calon Pemegang Polis dan Calon Peserta atau oleh hal-hal yang ditetapkan dalam pasal 1813 Kitab Undang-Undang Hukum Perdata RI kepada dokter, klinik, rumah sakit, perusahaan asuransi, instansi yang berwenang dan organisasi lainnya ataupun perorangan yang mengetahui mengenai riwayat kesehatan Calon Peserta untuk memberikan keterangan yang diminta/diperlukan oleh PT Asuransi Jiwa CalneVan.";
                chkSetujuSyaratKetentuan.Text = "Dengan ini Calon Pemegang Polis dan Calon Peserta menyatakan setuju dengan Pernyataan dan Kuasa diatas.";
                ChkAlamatKoresPemegangPolisSamaDenganKTP.Text = "Alamat Korespondensi Sama dengan Alamat KTP";
                ChkCalonPemegangPolisSamaDenganCalonTertanggung.Text = "Calon Pemegang Polis sama dengan Calon Peserta";
                // The premium-related headings all switch to "Kontribusi" here.
                Txt_premi.Text = "Kontribusi";
                Txt_frek_pembayaran_premi.Text = "Frekuensi Pembayaran Kontribusi";
                Txt_masa_pembayaran_premi.Text = "Masa Pembayaran Kontribusi";
                Txt_cara_pembayaran_premi.Text = "Cara Pembayaran Kontribusi Selanjutnya *";
                Txt_periode_premi.Text = "Periode Kontribusi Peserta";
                Txt_syarat_3.Text = "PT Asuransi Jiwa CalneVan telah menjalankan Peraturan Menteri Keuangan (PMK) Nomor 30/PMK.010/2010 tentang Penerapan Prinsip Mengenal Nasabah dan menjamin bahwa sumber dana untuk pembayaran kontribusi bukan berasal dari tindak pidana.";
                Txt_apakah_permohonan_menutup.Text = "Apakah permohonan Anda untuk menutup atau memulihkan asuransi jiwa, penyakit kritis, kecelakaan, kecacatan atau asuransi kesehatan pernah ditolak, ditangguhkan atau dibatalkan atau pernahkah polis Anda diubah persyaratannya, dikenakan kontribusi tambahan, dibatalkan atau ditolak pembaharuannya atau selama 3 tahun terakhir pernah mengajukan klaim pada asuransi manapun?";
                Txt_syarat_1.Text = "Semua pernyataan, keterangan, dan jawaban yang dinyatakan dalam Surat Permintaan Asuransi ini serta apabila dilakukan pemeriksaan kesehatan telah diberikan sesuai dengan apa yang diketahui secara lengkap dan benar oleh Calon Pemegang Polis dan / atau Calon Peserta, dan menjadi dasar dan bagian dari kontrak Polis yang akan diterbitkan PT Asuransi Jiwa CalneVan.";
                Txt_syarat_2.Text = "Apabila dikemudian hari diketahui pernyataan/keterangan/data yang diberikan keliru atau tidak benar atau hal-hal yang diketahui oleh Calon Pemegang Polis dan/atau Calon Peserta akan tetapi tidak diberitahukan (disembunyikan) kepada PT Asuransi Jiwa CalneVan, maka Polis yang diterbitkan berdasarkan Surat Permintaan Asuransi ini menjadi batal (Pasal 251 KUHD) walaupun sebelum penutupan Polis ini telah dilakukan pemeriksaan kesehatan dan PT Asuransi Jiwa CalneVan tidak berkewajiban membayar klaim yang diajukan atasnya.";

                //persetujuan proposal asuransi
                lLayoutAkadJudul.Visibility = ViewStates.Visible;
                // Position 2 is the only branch that shows the akad title and the rows up to sub5.
                lLayoutAkadsub.Visibility = ViewStates.Visible;
                lLayoutAkadsub1.Visibility = ViewStates.Visible;
                lLayoutAkadsub2.Visibility = ViewStates.Visible;
                lLayoutAkadsub3.Visibility = ViewStates.Visible;
                lLayoutAkadsub4.Visibility = ViewStates.Visible;
                lLayoutAkadsub5.Visibility = ViewStates.Visible;
                // The three akad texts are set only in this branch. The other branches never
                // change them and keep the akad rows hidden.
                txt_akad_4.Text =
                    "Akad Tabarru’, selaku Pemegang Polis menghibahkan dananya dengan tujuan kebajikan dan tolong menolong di " +
                    "antara para peseta dalam hal Peserta mendapat musibah sebagaimana ketentuan polisl, serta tidak bersifat dan bukan tujuan komersial;";
                txt_akad_5.Text =
                    "Akad wakalah bil ujrah, selaku Pemegang Polis menunjuk Perusahaan untuk tujuan komersil melakukan kegiatan " +
                    "administrasi, pengelolaan dana, pembayaran klaim, underwriting, pengelolaan portofolio risiko, dan pemasaran;";
                txt_akad_6.Text =
                    "Akad mudharabah, untuk pengelolaan investasi Dana Tabarru’ dan Dana Investasi Peserta.";
                // These are the contribution-worded versions of the two consent texts that
                // position 3 writes with premium wording.
                txt_persetujuan5.Text =
                    "PT AJ CalneVan telah menjalankan Peraturan Otoritas Jasa Keuangan (POJK) terkait " +
                    "Anti Pencucian Uang dan Pencegahan Pendanaan Terorisme (APU dan PPT) " +
                    "dan menjamin bahwa sumber dana untuk pembayaran kontribusi bukan berasal dari tindak pidana.";
                txt_persetujuan6.Text =
                    "Kepesertaan hanya berlaku apabila pada saat penyerahan polis Peserta dalam keadaan sehat dan kontribusi pertama sudah dibayar lunas.";
                // The sub6–sub15 akad rows, including 8a–8c, stay hidden even here.
                lLayoutAkadsub6.Visibility = ViewStates.Gone;
                lLayoutAkadsub7.Visibility = ViewStates.Gone;
                lLayoutAkadsub8.Visibility = ViewStates.Gone;
                lLayoutAkadsub8a.Visibility = ViewStates.Gone;
                lLayoutAkadsub8b.Visibility = ViewStates.Gone;
                lLayoutAkadsub8c.Visibility = ViewStates.Gone;
                lLayoutAkadsub9.Visibility = ViewStates.Gone;
                lLayoutAkadsub10.Visibility = ViewStates.Gone;
                lLayoutAkadsub11.Visibility = ViewStates.Gone;
                lLayoutAkadsub12.Visibility = ViewStates.Gone;
                lLayoutAkadsub13.Visibility = ViewStates.Gone;
                lLayoutAkadsub14.Visibility = ViewStates.Gone;
                lLayoutAkadsub15.Visibility = ViewStates.Gone;

                // This is the only branch that makes the istikmal rows visible. Every other branch
                // hides them.
                lLayoutAkadsub6istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub7istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub8istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub9istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub10istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub11istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub12istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub13istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub14istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub15istikmal.Visibility = ViewStates.Visible;
                lLayoutAkadsub16istikmal.Visibility = ViewStates.Visible;

                // The declaration rows are hidden for this type, unlike positions 1 and 3.
                lLayoutPernyataandankuasa1.Visibility = ViewStates.Gone;
                lLayoutPernyataandankuasa2.Visibility = ViewStates.Gone;
                lLayoutPernyataandankuasa3.Visibility = ViewStates.Gone;
                lLayoutPernyataandankuasa4.Visibility = ViewStates.Gone;
                lLayoutPernyataandankuasa.Visibility = ViewStates.Gone;

                // This is the only branch that shows the consent rows.
                lLayoutPersetujuanCarlisya1.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya2.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya3.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya4.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya5.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya6.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya7.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya8.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya9.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya91.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya92.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya11.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya12.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya13.Visibility = ViewStates.Visible;
                lLayoutPersetujuanCarlisya10.Visibility = ViewStates.Visible;

                // The allocation images are hidden here, as in every branch.
                img_alokasi_sekaligus.Visibility = ViewStates.Gone;
                img_alokasi_reguler.Visibility = ViewStates.Gone;
                img_alokasi_topup.Visibility = ViewStates.Gone;
                cboPremi.Adapter = adapterSpinnerPremiAsuransiIstikmal;
                // As in position 3, this test must come before the type code is overwritten. A
                // record previously typed 0 or 1 gets premium position 5, which shows only "Rp. ".
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 0 || App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                {
                    cboPremi.SetSelection(5);
                }
                else
                {
                    cboPremi.SetSelection(tblDaftar.PREMI);
                }
                tblDaftar.JENISPERTANGGUNGAN = "Asuransi Istikmal";
                // Type code 4 is written to both copies of the record.
                tblDaftar.JENISPERTANGGUNGAN_INT = 4;
                App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT = 4;
                //Manfaat Asuransi Instikmal
                if (cboPremi.SelectedItemPosition == 0)
                {
                    // The amount table is identical to position 3's. For example, premium position
                    // 1 shows "Rp. 30.000.000".
                    txtUangPertanggungan.Text = "Rp. " + 21000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 1)
                {
                    txtUangPertanggungan.Text = "Rp. " + 30000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 2)
                {
                    txtUangPertanggungan.Text = "Rp. " + 42000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 3)
                {
                    txtUangPertanggungan.Text = "Rp. " + 60000000.ToString("n0").Replace(",", ".");
                }
                else if (cboPremi.SelectedItemPosition == 4)
                {
                    txtUangPertanggungan.Text = "Rp. " + 120000000.ToString("n0").Replace(",", ".");
                }
                else
                {
                    txtUangPertanggungan.Text = "Rp. ";
                }
                // This parses the birth date with TryParse, as in position 3, with the same
                // failure result.
                DateTime dateLahirx = DateTime.Now;
                if (!string.IsNullOrEmpty(tblDaftar.TERTANGGUNGTGLLAHIR))
                {
                    DateTime.TryParse(tblDaftar.TERTANGGUNGTGLLAHIR, out dateLahirx);
                }

                // The term is a fixed 7 in the display field only, and the record's
                // MASAPERTANGGUNGAN is not written.
                txtMasaPertanggungan.Text = "7";
                // This uses the same frequency list as position 3 and reapplies the stored
                // FREKUENSIPREMI index to it.
                CustomSpinnerAdapter adapterFrekuensiPremi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayFrekPembayaranIstikmal, "");
                cboFrekuensiPremi.Adapter = adapterFrekuensiPremi;
                cboFrekuensiPremi.SetSelection(App.CurrentTableDaftar.FREKUENSIPREMI);
                cboFrekuensiPremi.Enabled = true;
            }
            else //Jenis Pertanggungan Carlinkpro
            {
                //alokasi dana investasi
                cboAlokasiInvestasi.Visibility = ViewStates.Visible;
                // This branch is the only one that shows the allocation controls. It does not
                // reset the allocation selection or the stored allocation values.
                lblalokasiDanaInvestasiDipilih.Visibility = ViewStates.Visible;

                //iuran peserta asuransi sekaligus
                txtIuranPesertaDasar.Visibility = ViewStates.Gone;
                // The contribution fields stay hidden here too.
                txtIuranPesertaTopUp.Visibility = ViewStates.Gone;
                lblIuranPesertaDasar.Visibility = ViewStates.Gone;
                lblIuranPesertaTopUp.Visibility = ViewStates.Gone;

                // These are the same label texts as position 1, which also undoes position 2's
                // wording.
                chkPolisSamaTertanggung.Text = "Calon Pemegang Polis sama dengan Calon Tertanggung";
                Txtpertanggunganyangdiminta.Text = "Pertanggungan yang Diminta";
                Txtjenispertanggunganpokok.Text = "Jenis Pertanggungan Pokok";
                Txt_uang_pertanggungan.Text = "Uang Pertanggungan";
                Txt_masa_pertanggungan.Text = "Masa Pertanggungan";
                Txt_syarat_4.Text = "Pertanggungan hanya akan berlaku apabila pada saat penyerahan Polis, Tertanggung dalam keadaan sehat dan premi pertama sudah dilunasi.";
                Txt_data_pribadi_calon_tertanggung.Text = "Data Pribadi Calon Tertanggung";
                Txt_hubungan_antara_cpp.Text = "Hubungan antara Calon Pemegang Polis dengan Calon Tertanggung";
                Txt_yang_ditunjuk_manfaat_asuransi.Text = "Yang ditunjuk (Penerima Manfaat Asuransi) apabila Tertanggung meninggal dunia:";
                Txt_syarat_5.Text = "Calon Pemegang Polis dan Calon Tertanggung memberi kuasa yang tidak dapat ditarik kembali dan tidak akan berakhir karena terjadinya resiko meninggal dunia pada diri Calon Pemegang Polis dan Calon Tertanggung atau oleh hal-hal yang ditetapkan dalam pasal 1813 Kitab Undang-Undang Hukum Perdata RI kepada dokter, klinik, rumah sakit, perusahaan asuransi, instansi yang berwenang dan organisasi lainnya ataupun perorangan yang mengetahui mengenai riwayat kesehatan Calon Tertanggung untuk memberikan keterangan yang diminta/diperlukan oleh PT Asuransi Jiwa CalneVan.";
                chkSetujuSyaratKetentuan.Text = "Dengan ini Calon Pemegang Polis dan Calon Tertanggung menyatakan setuju dengan Pernyataan dan Kuasa diatas.";
                ChkAlamatKoresPemegangPolisSamaDenganKTP.Text = "Alamat Korespondensi Sama dengan Alamat KTP";
                ChkCalonPemegangPolisSamaDenganCalonTertanggung.Text = "Calon Pemegang Polis sama dengan Calon Tertanggung";
                Txt_premi.Text = "Premi";
                Txt_frek_pembayaran_premi.Text = "Frekuensi Pembayaran Premi";
                Txt_masa_pembayaran_premi.Text = "Masa Pembayaran Premi";
                Txt_cara_pembayaran_premi.Text = "Cara Pembayaran Premi Selanjutnya *";
                Txt_periode_premi.Text = "Periode Premi";
                Txt_syarat_3.Text = "PT Asuransi Jiwa CalneVan telah menjalankan Peraturan Menteri Keuangan (PMK) Nomor 30/PMK.010/2010 tentang Penerapan Prinsip Mengenal Nasabah dan menjamin bahwa sumber dana untuk pembayaran premi bukan berasal dari tindak pidana.";
                Txt_apakah_permohonan_menutup.Text = "Apakah permohonan Anda untuk menutup atau memulihkan asuransi jiwa, penyakit kritis, kecelakaan, kecacatan atau asuransi kesehatan pernah ditolak, ditangguhkan atau dibatalkan atau pernahkah polis Anda diubah persyaratannya, dikenakan premi tambahan, dibatalkan atau ditolak pembaharuannya atau selama 3 tahun terakhir pernah mengajukan klaim pada asuransi manapun?";
                Txt_syarat_1.Text = "Semua pernyataan, keterangan, dan jawaban yang dinyatakan dalam Surat Permintaan Asuransi ini serta apabila dilakukan pemeriksaan kesehatan telah diberikan sesuai dengan apa yang diketahui secara lengkap dan benar oleh Calon Pemegang Polis dan / atau Calon Tertanggung, dan menjadi dasar dan bagian dari kontrak Polis yang akan diterbitkan PT Asuransi Jiwa CalneVan.";
                Txt_syarat_2.Text = "Apabila dikemudian hari diketahui pernyataan/keterangan/data yang diberikan keliru atau tidak benar atau hal-hal yang diketahui oleh Calon Pemegang Polis dan/atau Calon Tertanggung akan tetapi tidak diberitahukan (disembunyikan) kepada PT Asuransi Jiwa CalneVan, maka Polis yang diterbitkan berdasarkan Surat Permintaan Asuransi ini menjadi batal (Pasal 251 KUHD) walaupun sebelum penutupan Polis ini telah dilakukan pemeriksaan kesehatan dan PT Asuransi Jiwa CalneVan tidak berkewajiban membayar klaim yang diajukan atasnya.";

                //persetujuan proposal asuransi
                lLayoutAkadJudul.Visibility = ViewStates.Gone;
                // All akad rows are hidden, including the title and sub1–sub5 that position 2
                // shows.
                lLayoutAkadsub.Visibility = ViewStates.Gone;
                lLayoutAkadsub1.Visibility = ViewStates.Gone;
                lLayoutAkadsub2.Visibility = ViewStates.Gone;
                lLayoutAkadsub3.Visibility = ViewStates.Gone;
                lLayoutAkadsub4.Visibility = ViewStates.Gone;
                lLayoutAkadsub5.Visibility = ViewStates.Gone;
                lLayoutAkadsub6.Visibility = ViewStates.Gone;
                lLayoutAkadsub7.Visibility = ViewStates.Gone;
                lLayoutAkadsub8.Visibility = ViewStates.Gone;
                lLayoutAkadsub8a.Visibility = ViewStates.Gone;
                lLayoutAkadsub8b.Visibility = ViewStates.Gone;
                lLayoutAkadsub8c.Visibility = ViewStates.Gone;
                lLayoutAkadsub9.Visibility = ViewStates.Gone;
                lLayoutAkadsub10.Visibility = ViewStates.Gone;
                lLayoutAkadsub11.Visibility = ViewStates.Gone;
                lLayoutAkadsub12.Visibility = ViewStates.Gone;
                lLayoutAkadsub13.Visibility = ViewStates.Gone;
                lLayoutAkadsub14.Visibility = ViewStates.Gone;
                lLayoutAkadsub15.Visibility = ViewStates.Gone;

                // The istikmal rows are hidden.
                lLayoutAkadsub6istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub7istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub8istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub9istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub10istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub11istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub12istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub13istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub14istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub15istikmal.Visibility = ViewStates.Gone;
                lLayoutAkadsub16istikmal.Visibility = ViewStates.Gone;

                // Unlike positions 1 and 3, this branch hides the declaration rows.
                lLayoutPernyataandankuasa1.Visibility = ViewStates.Gone;
                lLayoutPernyataandankuasa2.Visibility = ViewStates.Gone;
                lLayoutPernyataandankuasa3.Visibility = ViewStates.Gone;
                lLayoutPernyataandankuasa4.Visibility = ViewStates.Gone;
                lLayoutPernyataandankuasa.Visibility = ViewStates.Gone;

                // The consent rows are hidden.
                lLayoutPersetujuanCarlisya1.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya2.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya3.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya4.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya5.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya6.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya7.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya8.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya9.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya91.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya92.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya11.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya12.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya13.Visibility = ViewStates.Gone;
                lLayoutPersetujuanCarlisya10.Visibility = ViewStates.Gone;

                // The allocation images are hidden.
                img_alokasi_sekaligus.Visibility = ViewStates.Gone;
                img_alokasi_reguler.Visibility = ViewStates.Gone;
                img_alokasi_topup.Visibility = ViewStates.Gone;

                tblDaftar.JENISPERTANGGUNGAN = "Carlinkpro";
                // The type name and code 1 are written through tblDaftar. Positions 2 and 3 treat
                // a stored code 1 as a reason to select premium position 5.
                tblDaftar.JENISPERTANGGUNGAN_INT = 1;
                // No age calculation runs for this type. Both fields are simply cleared, and
                // MASAPERTANGGUNGAN on the record is not changed.
                txtUangPertanggungan.Text = "Rp. ";
                txtMasaPertanggungan.Text = "";
                // Position 3 is applied to whichever premium adapter cboPremi currently holds,
                // because this branch does not assign one.
                cboPremi.SetSelection(3);

                // This branch assigns its own frequency list. It neither restores FREKUENSIPREMI
                // nor changes the spinner's Enabled state, so the first item shows unless
                // something else selects one.
                CustomSpinnerAdapter adapterFrekuensiPremi = new CustomSpinnerAdapter(Context, Resource.Layout.spinner_item, DataCollection.arrayFrekPembayaranCarlinkpro, "");
                cboFrekuensiPremi.Adapter = adapterFrekuensiPremi;
            }
            // The cast throws InvalidCastException if App.lampiran holds another type. The refresh
            // runs after every branch that does not return early, so it sees the record fields
            // written above.
            LampiranFragment lampiranFragment = (LampiranFragment)App.lampiran;
            lampiranFragment.RefreshPage();
        }
    }
}
