/*
 * Checks the in-progress registration record in App.CurrentTableDaftar in a fixed sequence of
 * stages and returns whether every stage passed. If the policyholder is also the insured person,
 * it first copies the policyholder's identity, address, income and KTP-image fields onto the
 * insured fields, so the later insured checks read those copies. Each failing check shows an
 * alert, calls balik() and clears isValid. Later stages run only while isValid is still true.
 * Beneficiary rows and starter-kit rows are read from SQLite connections. SPAJ_TAMBAHAN_MODE skips
 * the agent/member stage and changes the key used to find beneficiaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPAJMobile.Utils;
using SPAJMobile.Utils.Tables;
using SQLite;
using static SPAJMobile.Age;

namespace SPAJMobile.Droid
{
    public partial class MainActivity : BaseActivity
    {
        /// <summary>
        /// Returns true only when every stage below passes. It also changes App.CurrentTableDaftar:
        /// insured fields are overwritten at the start when POLISSAMADENGANTERTANGGUNG is set, and
        /// TGLPENGAJUAN is stamped at the end on success. ShowAlert does not stop execution, so the
        /// method does not return early. It relies on isValid gating to skip later stages. Callers
        /// should expect zero, one or several alerts and balik() calls from one invocation.
        /// </summary>
        private bool DataIsValid()
        {
            // This single flag carries the outcome through all stages. Most stages start with "if
            // (isValid)", and inside a stage the else-if chains report only the first failing
            // field. Where a stage uses separate if statements instead of else-if, several alerts
            // can fire in one call.
            bool isValid = true;
            // When the policyholder and the insured are the same person, the policyholder values
            // are copied over before any check runs. The insured address and correspondence checks
            // further down therefore test these copies. The copy does not touch
            // TERTANGGUNGPEKERJAAN/TERTANGGUNGPEKERJAANTEXT or the
            // DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP flag, so those keep whatever the record
            // already holds.
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                // Both the code fields and, below, their display-text counterparts are copied, so
                // the insured code/text pairs stay consistent with the policyholder's.
                App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE = App.CurrentTableDaftar.POLISAGAMA_CODE;
                App.CurrentTableDaftar.TERTANGGUNGJK_CODE = App.CurrentTableDaftar.POLISJK_CODE;
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE = App.CurrentTableDaftar.POLISIDENTITAS_CODE;
                App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE = App.CurrentTableDaftar.POLISPENGHASILAN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE = App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE;

                App.CurrentTableDaftar.TERTANGGUNGAGAMA = App.CurrentTableDaftar.POLISAGAMA;
                App.CurrentTableDaftar.TERTANGGUNGJK = App.CurrentTableDaftar.POLISJK;
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = App.CurrentTableDaftar.POLISIDENTITAS;
                App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN = App.CurrentTableDaftar.POLISPENGHASILAN;
                App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN = App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN;

                // The KTP image and its URL are copied as a pair. The later "Foto KTP Tertanggung"
                // checks are skipped for the same-person case anyway, because they require
                // POLISSAMADENGANTERTANGGUNG to be false.
                App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG = App.CurrentTableDaftar.BINARY_KTP_POLIS;
                App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG_URL = App.CurrentTableDaftar.BINARY_KTP_POLIS_URL;

                // Name, birth data, the KTP address and the correspondence address (with RT, RW,
                // postcode and region names) are copied field by field. No trimming or normalising
                // happens here, so any whitespace or line breaks in the policyholder values carry
                // over to the insured fields.
                App.CurrentTableDaftar.TERTANGGUNGNAMA = App.CurrentTableDaftar.POLISNAMA;
                App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR = App.CurrentTableDaftar.POLISTGLLAHIR;
                App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR = App.CurrentTableDaftar.POLISTMPTLAHIR;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT = App.CurrentTableDaftar.POLISALAMAT;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KODEPOS = App.CurrentTableDaftar.POLISALAMAT_KODEPOS;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_RT = App.CurrentTableDaftar.POLISALAMAT_RT;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_RW = App.CurrentTableDaftar.POLISALAMAT_RW;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSI = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKODEPOS = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRT = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRW = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW;
                // Contact, identity number, position, policy-delivery and body-measurement fields
                // are copied in the same way. Height and weight are numeric, so a policyholder
                // value of 0 becomes an insured value of 0.
                App.CurrentTableDaftar.TERTANGGUNGNOHP = App.CurrentTableDaftar.POLISNOHP;
                App.CurrentTableDaftar.TERTANGGUNGEMAIL = App.CurrentTableDaftar.POLISEMAIL;
                App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS = App.CurrentTableDaftar.POLISNOIDENTITAS;
                App.CurrentTableDaftar.TERTANGGUNGJABATAN = App.CurrentTableDaftar.POLISJABATAN;
                App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = App.CurrentTableDaftar.POLISJABATANTEXT;
                App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS = App.CurrentTableDaftar.POLISKIRIM_POLIS;
                App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN = App.CurrentTableDaftar.POLISTINGGIBADAN;
                App.CurrentTableDaftar.TERTANGGUNGBERATBADAN = App.CurrentTableDaftar.POLISBERATBADAN;
                // Province names and codes, plus the region codes for both addresses, are copied
                // last. This makes every insured region field checked against "Pilih : " below
                // equal to the matching policyholder field.
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI = App.CurrentTableDaftar.POLISALAMAT_PROPINSI;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE = App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE;
                App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE = App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE;
            }

            // These are shared scratch variables for the line-break scans further down. Each scan
            // resets breakFirstLoop to 0 and reloads scannedText before it loops, so one scan
            // leaves nothing behind for the next.
            string scannedText = "";
            int breakFirstLoop = 0;

            // A null, empty or whitespace-only relation becomes "-", so the later check only has
            // to compare against "-". For example, "  " becomes "-" and fails, while "Anak" stays
            // as it is and passes.
            string hubungan = string.IsNullOrWhiteSpace(App.CurrentTableDaftar.HUBUNGAN) ? "-" : App.CurrentTableDaftar.HUBUNGAN;
            // The same normalisation applies to the policyholder-to-insured relation code. This
            // value is tested near the end in every mode, whereas hubungan is tested only in the
            // non-tambahan block.
            string hubunganCalonPolis = string.IsNullOrWhiteSpace(App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_CODE) ? "-" : App.CurrentTableDaftar.HUBUNGAN_CALONPOLIS_CODE;

            // This agent/member stage runs only when SPAJ_TAMBAHAN_MODE is off. It covers leader
            // and agent codes, the member's own identity and bank data, tax documents and the
            // agreement flag. In tambahan mode, execution goes straight to the policyholder
            // address checks.
            if (!App.SPAJ_TAMBAHAN_MODE)
            {
                // KODELEADER is checked in two steps. First, null or empty is rejected. Then the
                // next branch trims the value, so a whitespace-only code such as "   " is also
                // rejected. The two branches show the same alert.
                if (string.IsNullOrEmpty(App.CurrentTableDaftar.KODELEADER))
                {
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.KODELEADER.Trim() == "")
                {
                    // This is reached only when KODELEADER is non-null and non-empty, so calling
                    // Trim() here cannot throw.
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.NAMA) || App.CurrentTableDaftar.NAMA.Trim() == "")
                {
                    // NAMA is rejected when it is null, empty or only spaces. The Trim() call is
                    // evaluated only after IsNullOrEmpty returns false.
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.ALAMAT))
                {
                    // ALAMAT, TEMPATLAHIR, TGLLAHIR, AGAMA_CODE and NOHP are each tested only for
                    // null or empty. A value made of spaces passes these branches.
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TEMPATLAHIR))
                {
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TGLLAHIR))
                {
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.AGAMA_CODE))
                {
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.NOHP))
                {
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.NOKTP) || App.CurrentTableDaftar.NOKTP == "0")
                {
                    // A KTP number of exactly "0" is treated as missing, the same as null or
                    // empty. Other all-zero strings such as "000000" are not caught here.
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.NOKTP.Trim().Length < 6)
                {
                    // The trimmed KTP number must have at least six characters. For example, "
                    // 12345 " trims to five characters and fails, while "123456" passes.
                    ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.BANK_CODE != "NOREK")
                {
                    // Account number and account name are required only when BANK_CODE is not the
                    // literal "NOREK". A null BANK_CODE also enters this branch, because null !=
                    // "NOREK" is true.
                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.NOREK))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (No. Rekening) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.NAMAREKENING))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Nama Rekening) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.BANK_CODE == "Pilih : ")
                    {
                        // The literal "Pilih : " in either the bank code or the bank name counts
                        // as no bank chosen. These two checks exist only inside the non-"NOREK"
                        // branch.
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Bank belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.BANK == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Bank belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                }
                if (isValid)
                {
                    // This runs even when BANK_CODE is "NOREK". It requires both the bank name and
                    // the bank code to be non-empty, so a null BANK_CODE that reached the branch
                    // above is caught here.
                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.BANK))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Bank belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.BANK_CODE))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Bank belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                }
                if (isValid)
                {
                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.KODEAGEN))
                    {
                        // The two agent checks are separate if statements, not else-if. An empty
                        // KODEAGEN together with an empty NAMAAGEN gives two alerts and two
                        // balik() calls.
                        ShowAlert("Pendaftaran SPAJ", "Kode Agen harus diisi", false, "");
                        balik();
                        isValid = false;
                    }
                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.NAMAAGEN))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Kode Agen tidak valid", false, "");
                        balik();
                        isValid = false;
                    }
                }
                if (isValid)
                {
                    // Each region level (province, regency, district, village) is checked in both
                    // its display field and its code field for the literal "Pilih : ". Either one
                    // still holding it fails that level.
                    if (App.CurrentTableDaftar.ALAMAT_PROPINSI == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Propinsi belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.ALAMAT_PROPINSI_CODE == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Propinsi belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.ALAMAT_KABUPATEN == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Kabupaten belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.ALAMAT_KABUPATEN_CODE == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Kabupaten belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.ALAMAT_KECAMATAN == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Kecamatan belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.ALAMAT_KECAMATAN_CODE == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Kecamatan belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.ALAMAT_KELURAHAN == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Kelurahan belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.ALAMAT_KELURAHAN_CODE == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Kelurahan belum dipilih) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.EMAIL))
                    {
                        // Both email fields must be non-empty before they are compared.
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.EMAIL_KONFIRM))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.EMAIL != App.CurrentTableDaftar.EMAIL_KONFIRM)
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.AHLIWARIS))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (hubungan == "-")
                    {
                        // This is where the normalised hubungan value is used. A null, empty or
                        // whitespace relation has already been turned into "-" and fails here.
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.SETUJU == false)
                    {
                        // The agreement flag must be true. Its default false value fails.
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL == 0)
                    {
                        // The first-payment period must be positive. Zero and negative values give
                        // the same alert through two separate branches.
                        ShowAlert("Pendaftaran SPAJ", "Periode Premi Pembayaran Setoran Awal harus dipilih", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL < 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", "Periode Premi Pembayaran Setoran Awal harus dipilih", false, "");
                        balik();
                        isValid = false;
                    }
                }

                if (isValid)
                {
                    // The & operator binds tighter than &&, so this reads as (NPWP non-empty &
                    // isValid) && NPWP.Length < 15. With a null NPWP the left side is false, and
                    // Length is never read. A 14-character NPWP fails; a 15-character one passes.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.NPWP) & isValid && App.CurrentTableDaftar.NPWP.Length < 15)
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }

                    // Only an exactly empty NAMANPWP triggers this. A null NAMANPWP is not equal
                    // to "" and passes, as does a name made of spaces.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.NPWP) & isValid && App.CurrentTableDaftar.NAMANPWP == "")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap di 3i Mobiss (Nama NPWP belum diisi)", false, "");
                        balik();
                        isValid = false;
                    }
                }

                if (isValid)
                {
                    // STATUSPAJAK 3 means no tax status has been chosen and is rejected. The
                    // following block runs independently for statuses 0 and 1.
                    if (App.CurrentTableDaftar.STATUSPAJAK == 3)
                    {
                        ShowAlert("Pendaftaran Network", "Status PTKP harus dipilih.", false, "");
                        balik();
                        isValid = false;
                    }

                    // Statuses 0 and 1 require three documents. Each one can be satisfied either
                    // by the binary field or by its URL field. The three checks are independent
                    // ifs, so missing all three gives three alerts. Other status values need none
                    // of these documents.
                    if (App.CurrentTableDaftar.STATUSPAJAK == 0 || App.CurrentTableDaftar.STATUSPAJAK == 1)
                    {
                        if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_NPWP) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_NPWP_URL))
                        {
                            ShowAlert("Dokumen Pendaftaran Network", string.Format("{0} harus diisi!", "Foto NPWP"), false, "");
                            balik();
                            isValid = false;
                        }

                        if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KK_PAJAK) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KK_PAJAK_URL))
                        {
                            ShowAlert("Dokumen Pendaftaran Network", string.Format("{0} harus diisi!", "Foto Kartu Keluarga"), false, "");
                            balik();
                            isValid = false;
                        }

                        if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_SK_PAJAK) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_SK_PAJAK_URL))
                        {
                            ShowAlert("Dokumen Pendaftaran Network", string.Format("{0} harus diisi!", "Foto Surat Keterangan Pajak"), false, "");
                            balik();
                            isValid = false;
                        }
                    }
                }
            }

            //Covering for null data POLIS
            if (isValid)
            {
                //propinsi
                if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_PROPINSI))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_PROPINSI == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kelurahan
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KELURAHAN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KELURAHAN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kecamatan
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KECAMATAN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KECAMATAN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kabupaten
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KABUPATEN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KABUPATEN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //propinsi korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    // Each correspondence-address check applies only when
                    // DATA_POLISKORESPONDENSISAMADENGANKTP is false. When that flag is set, empty
                    // or "Pilih : " correspondence fields pass.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kelurahan korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kecamatan korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kabupaten korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //propinsi tertanggung
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI))
                {
                    // The insured KTP-address levels are checked here whether or not the insured
                    // is the policyholder. In the same-person case these hold the values copied at
                    // the top of the method.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                //kelurahan tertanggung
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                //kecamatan tertanggung
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                //kabupaten tertanggung
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                //propinsi korespondensi tertanggung
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    // The insured correspondence levels follow the same rule, controlled by
                    // DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP. The copy at the top does not set
                    // this flag.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                //kelurahan korespondensi tertanggung
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                //kecamatan korespondensi tertanggung
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                //kabupaten korespondensi tertanggung
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
            }

            //rest of data validation
            if (isValid)
            {
                //nama
                if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISNAMA))
                {
                    // The general-data stage runs in both modes and is one long else-if chain.
                    // Policyholder identity, address, correspondence and contact fields are
                    // checked in this order, and only the first failure is reported.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Nama Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISNAMA) || App.CurrentTableDaftar.POLISNAMA.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                {
                    // This branch is entered when the name is whitespace-only or contains a CR or
                    // LF. Whitespace-only gets the "harus diisi" alert. Otherwise IndexOfAny has
                    // already found a line break, so the scan below always raises exactly one
                    // alert. For example, "AB\nC" stops at index 2.
                    if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISNAMA))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Nama Pemegang Polis harus diisi", false, "");
                        balik();
                        isValid = false;
                    }
                    else
                    {
                        // The scan flag is reset before each use because breakFirstLoop is shared
                        // with the other line-break scans in this method.
                        breakFirstLoop = 0;
                        scannedText = App.CurrentTableDaftar.POLISNAMA;
                        foreach (char letter in scannedText.ToCharArray())
                        {
                            if (letter == '\r' || letter == '\n')
                            {
                                ShowAlert("Pendaftaran SPAJ", "Nama Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                                balik();
                                isValid = false;
                                // The flag makes the loop stop after the first CR or LF. A "\r\n"
                                // pair therefore gives one alert, not two.
                                breakFirstLoop = 1;
                            }
                            if (breakFirstLoop == 1)
                                break;
                        }
                    }
                }
                //tempatlahir
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISTMPTLAHIR))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Tempat Lahir Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISTMPTLAHIR) || App.CurrentTableDaftar.POLISTMPTLAHIR.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                {
                    // The birthplace gets the same two-way check as the name: whitespace-only
                    // values and values containing CR or LF are rejected.
                    if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISTMPTLAHIR))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Tempat lahir Pemegang Polis harus diisi", false, "");
                        balik();
                        isValid = false;
                    }
                    else
                    {
                        breakFirstLoop = 0;
                        scannedText = App.CurrentTableDaftar.POLISTMPTLAHIR;
                        foreach (char letter in scannedText.ToCharArray())
                        {
                            if (letter == '\r' || letter == '\n')
                            {
                                ShowAlert("Pendaftaran SPAJ", "Tempat lahir Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                                balik();
                                isValid = false;
                                breakFirstLoop = 1;
                            }
                            if (breakFirstLoop == 1)
                                break;
                        }
                    }
                }
                //tgllahir
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISTGLLAHIR))
                {
                    // Only emptiness is checked for the birth date. Its format is first used in
                    // the age stage near the end, where Convert.ToDateTime throws a
                    // FormatException for text it cannot parse.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Tanggal Lahir Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //agama
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISAGAMA_CODE))
                {
                    // These code fields are checked only for null or empty. Unlike the identity
                    // code below, a "Pilih" prefix is not tested for religion or gender.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Agama Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //jk
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISJK_CODE))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Jenis Kelamin Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //identitas
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISIDENTITAS_CODE))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Identitas Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE.StartsWith("Pilih"))
                {
                    // A prefix match is used here, so "Pilih : " and any other value beginning
                    // with "Pilih" count as no identity type chosen.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Identitas Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //penghasilan
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISPENGHASILAN_CODE))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Penghasilan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //sumber penghasilan
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISSUMBER_PENGHASILAN_CODE))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Sumber Penghasilan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //alamat
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT))
                {
                    // The KTP address line and its RT and RW parts are required in this order.
                    // Each accepts any non-empty text, including spaces.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Alamat Sesuai KTP Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //alamat rt
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_RT))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "RT Sesuai KTP Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //alamat rw
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_RW))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "RW Sesuai KTP Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //propinsi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_PROPINSI))
                {
                    // The policyholder region levels are checked again in this chain, with the
                    // same order and messages as in the earlier address stage.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_PROPINSI == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_PROPINSI_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kelurahan
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KELURAHAN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KELURAHAN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KELURAHAN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kecamatan
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KECAMATAN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KECAMATAN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KECAMATAN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kabupaten
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KABUPATEN))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KABUPATEN == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KABUPATEN_CODE == "Pilih : ")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kodepos
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KODEPOS))
                {
                    // The postcode is required for the KTP address only through this emptiness
                    // test. No length or digit rule is applied.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kode Pos Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //alamat korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSI) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    // All correspondence-address parts, down to the postcode, are skipped when
                    // DATA_POLISKORESPONDENSISAMADENGANKTP is true.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Alamat Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //alamat rt korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRT) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "RT Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //alamat rw korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIRW) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "RW Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //propinsi korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIPROPINSI_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kelurahan korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKELURAHAN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kecamatan korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKECAMATAN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kabupaten korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKABUPATEN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //kodepos korespondensi
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISALAMAT_KORESPONDENSIKODEPOS) && !App.CurrentTableDaftar.DATA_POLISKORESPONDENSISAMADENGANKTP)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kode Pos Korespondensi Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //noidentitas
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISNOIDENTITAS))
                {
                    // The identity number (NIK) gets the same empty, whitespace and line-break
                    // treatment as the name. No length rule applies here, unlike the six-character
                    // minimum on NOKTP in the agent stage.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "No. Identitas Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISNOIDENTITAS) || App.CurrentTableDaftar.POLISNOIDENTITAS.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                {
                    if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISNOIDENTITAS))
                    {
                        ShowAlert("Pendaftaran SPAJ", "NIK Pemegang Polis harus diisi", false, "");
                        balik();
                        isValid = false;
                    }
                    else
                    {
                        breakFirstLoop = 0;
                        scannedText = App.CurrentTableDaftar.POLISNOIDENTITAS;
                        foreach (char letter in scannedText.ToCharArray())
                        {
                            if (letter == '\r' || letter == '\n')
                            {
                                ShowAlert("Pendaftaran SPAJ", "NIK Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                                balik();
                                isValid = false;
                                breakFirstLoop = 1;
                            }
                            if (breakFirstLoop == 1)
                                break;
                        }
                    }
                }
                //nohp
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISNOHP))
                {
                    // Mobile number and email need only be non-empty at this point. The email's
                    // contents are examined in the next block.
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "No. HP (GSM) Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                //email
                else if (string.IsNullOrEmpty(App.CurrentTableDaftar.POLISEMAIL))
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Email Calon Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }

                if (isValid)
                {
                    // POLISEMAIL is already known to be non-empty, so this branch fires only for
                    // whitespace-only text or text containing CR or LF. If the email is fine,
                    // control falls to the confirmation-presence check.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISEMAIL) && (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISEMAIL) || App.CurrentTableDaftar.POLISEMAIL.IndexOfAny(new[] { '\r', '\n' }) >= 0))
                    {
                        if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISEMAIL))
                        {
                            ShowAlert("Pendaftaran SPAJ", "Email Pemegang Polis harus diisi", false, "");
                            balik();
                            isValid = false;
                        }
                        else
                        {
                            breakFirstLoop = 0;
                            scannedText = App.CurrentTableDaftar.POLISEMAIL;
                            foreach (char letter in scannedText.ToCharArray())
                            {
                                if (letter == '\r' || letter == '\n')
                                {
                                    ShowAlert("Pendaftaran SPAJ", "Email Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                                    balik();
                                    isValid = false;
                                    breakFirstLoop = 1;
                                }
                                if (breakFirstLoop == 1)
                                    break;
                            }
                        }
                    }
                    //konfirmasiemail
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM))
                    {
                        // The confirmation email is reported as missing only after the email
                        // itself has passed its content check.
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Konfirmasi Email Calon Pemegang Polis"), false, "");
                        balik();
                        isValid = false;
                    }
                }

                if (isValid)
                {
                    // The confirmation email gets the same whitespace and line-break checks as the
                    // email itself, before the two are compared.
                    if (!string.IsNullOrEmpty(App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM) && (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM) || App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM.IndexOfAny(new[] { '\r', '\n' }) >= 0))
                    {
                        if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM))
                        {
                            ShowAlert("Pendaftaran SPAJ", "Email Konfirmasi Pemegang Polis harus diisi", false, "");
                            balik();
                            isValid = false;
                        }
                        else
                        {
                            breakFirstLoop = 0;
                            scannedText = App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM;
                            foreach (char letter in scannedText.ToCharArray())
                            {
                                if (letter == '\r' || letter == '\n')
                                {
                                    ShowAlert("Pendaftaran SPAJ", "Email Konfirmasi Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                                    balik();
                                    isValid = false;
                                    breakFirstLoop = 1;
                                }
                                if (breakFirstLoop == 1)
                                    break;
                            }
                        }
                    }
                    else if (App.CurrentTableDaftar.POLISEMAIL != App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM)
                    {
                        // The comparison is an exact, case-sensitive string comparison. Trailing
                        // spaces or different letter case make the two emails differ.
                        ShowAlert("Pendaftaran SPAJ", "Konfirmasi Email Calon Pemegang Polis harus sama dengan Email Calon Pemegang Polis", false, "");
                        balik();
                        isValid = false;
                    }
                    //pekerjaan
                    else if (App.CurrentTableDaftar.POLISPEKERJAAN == 0)
                    {
                        // For these numeric fields, 0 is the "not set" value. Occupation,
                        // position, height, weight and premium payment method each fail on exactly
                        // 0. Any non-zero value, including a negative one, passes.
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Pekerjaan Calon Pemegang Polis"), false, "");
                        balik();
                        isValid = false;
                    }
                    //jabatan
                    else if (App.CurrentTableDaftar.POLISJABATAN == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Jabatan Calon Pemegang Polis"), false, "");
                        balik();
                        isValid = false;
                    }
                    //tinggibadan
                    else if (App.CurrentTableDaftar.POLISTINGGIBADAN == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Tinggi Badan Calon Pemegang Polis"), false, "");
                        balik();
                        isValid = false;
                    }
                    //beratbadan
                    else if (App.CurrentTableDaftar.POLISBERATBADAN == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Berat Badan Calon Pemegang Polis"), false, "");
                        balik();
                        isValid = false;
                    }
                    //carabayarpremi
                    else if (App.CurrentTableDaftar.CARABAYARPREMI == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Cara Pembayaran Premi Selanjutnya"), false, "");
                        balik();
                        isValid = false;
                    }
                    //pernyataan dan kuasa
                    else if (App.CurrentTableDaftar.SETUJU_SPAJ == false)
                    {
                        // The statement-and-authorisation agreement must be ticked.
                        ShowAlert("Pendaftaran SPAJ", "Anda belum menyetujui Pernyataan dan Kuasa.", false, "");
                        balik();
                        isValid = false;
                    }
                    //agama tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE))
                    {
                        // The insured religion code is required here in every case. In the
                        // same-person case it holds the policyholder's code copied at the top.
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Agama Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                }
            }

            //pekerjaan polis
            if (isValid)
            {
                // Occupation must be non-zero, and its display text must not be exactly "Pilih".
                // This is an exact match with no colon, unlike the "Pilih : " region checks. A
                // text of "Pilih : " would pass this test.
                if (App.CurrentTableDaftar.POLISPEKERJAAN == 0)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Pekerjaan Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISPEKERJAANTEXT == "Pilih")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Pekerjaan Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
            }

            //jabatan polis
            if (isValid)
            {
                // The policyholder position uses the same rule: a code of 0 or a display text
                // equal to "Pilih" fails.
                if (App.CurrentTableDaftar.POLISJABATAN == 0)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Jabatan Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.POLISJABATANTEXT == "Pilih")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Jabatan Pemegang Polis"), false, "");
                    balik();
                    isValid = false;
                }
            }

            //pekerjaan tertanggung
            if (isValid)
            {
                // The insured occupation is checked even in the same-person case. Because the copy
                // at the top does not include TERTANGGUNGPEKERJAAN or its text, these must already
                // be set on the record.
                if (App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN == 0)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Pekerjaan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGPEKERJAANTEXT == "Pilih")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Pekerjaan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
            }

            //jabatan tertanggung
            if (isValid)
            {
                // The insured position is checked the same way. In the same-person case
                // TERTANGGUNGJABATAN and its text come from the copy at the top.
                if (App.CurrentTableDaftar.TERTANGGUNGJABATAN == 0)
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Jabatan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT == "Pilih")
                {
                    ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Jabatan Tertanggung"), false, "");
                    balik();
                    isValid = false;
                }
            }

            if (isValid)
            {
                // The full insured profile is checked only when the insured is a different person.
                // Beneficiaries are checked after that block in both cases, once every earlier
                // check has passed.
                if (!App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
                {
                    #region profiling tertanggung

                    //nama
                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGNAMA))
                    {
                        // The insured profile is an else-if chain in the same order as the
                        // policyholder chain: name, birthplace, birth date, codes, KTP address,
                        // correspondence address, identity number, email, phone, then numeric
                        // fields.
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Nama Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGNAMA) || App.CurrentTableDaftar.TERTANGGUNGNAMA.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                    {
                        // The insured name uses the same whitespace and line-break handling as the
                        // policyholder name. A value containing a line break produces exactly one
                        // alert.
                        if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGNAMA))
                        {
                            ShowAlert("Pendaftaran SPAJ", "Nama Tertanggung harus diisi", false, "");
                            balik();
                            isValid = false;
                        }
                        else
                        {
                            breakFirstLoop = 0;
                            scannedText = App.CurrentTableDaftar.TERTANGGUNGNAMA;
                            foreach (char letter in scannedText.ToCharArray())
                            {
                                if (letter == '\r' || letter == '\n')
                                {
                                    ShowAlert("Pendaftaran SPAJ", "Nama Tertanggung tidak boleh terdapat karakter enter", false, "");
                                    balik();
                                    isValid = false;
                                    breakFirstLoop = 1;
                                }
                                if (breakFirstLoop == 1)
                                    break;
                            }
                        }
                    }
                    //tempat lahir
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Tempat Lahir Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR) || App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                    {
                        if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR))
                        {
                            ShowAlert("Pendaftaran SPAJ", "Tempat lahir Tertanggung harus diisi", false, "");
                            balik();
                            isValid = false;
                        }
                        else
                        {
                            breakFirstLoop = 0;
                            scannedText = App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR;
                            foreach (char letter in scannedText.ToCharArray())
                            {
                                if (letter == '\r' || letter == '\n')
                                {
                                    ShowAlert("Pendaftaran SPAJ", "Tempat lahir Tertanggung tidak boleh terdapat karakter enter", false, "");
                                    balik();
                                    isValid = false;
                                    breakFirstLoop = 1;
                                }
                                if (breakFirstLoop == 1)
                                    break;
                            }
                        }
                    }
                    //tgllahir tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Tanggal Lahir Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //agama tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGAGAMA_CODE))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Agama Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //jk tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGJK_CODE))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Jenis Kelamin Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //identitas tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Identitas Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE.StartsWith("Pilih"))
                    {
                        // As for the policyholder, any identity code starting with "Pilih" counts
                        // as no selection.
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Identitas Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //penghasilan tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGPENGHASILAN_CODE))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Penghasilan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //sumber penghasilan tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGSUMBER_PENGHASILAN_CODE))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Sumber Penghasilan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //alamat tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Alamat Sesuai KTP Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //alamat rt tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_RT))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "RT Sesuai KTP Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //alamat rw tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_RW))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "RW Sesuai KTP Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //propinsi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_PROPINSI_CODE == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //kelurahan tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KELURAHAN_CODE == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //kecamatan tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KECAMATAN_CODE == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //kabupaten tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KABUPATEN_CODE == "Pilih : ")
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //kodepos tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KODEPOS))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kode Pos Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //alamat korespondensi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSI) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        // The insured correspondence fields are required only while
                        // DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP is false.
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Alamat Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //alamat rt korespondensi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRT) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "RT Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //alamat rw korespondensi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIRW) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "RW Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //propinsi korespondensi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Propinsi Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //kelurahan korespondensi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kelurahan Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //kecamatan korespondensi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kecamatan Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //kabupaten korespondensi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE == "Pilih : " && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kabupaten/Kota Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //kodepos korespondensi tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGALAMAT_KORESPONDENSIKODEPOS) && !App.CurrentTableDaftar.DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Kode Pos Korespondensi Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //noidentitas tertanggung
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS))
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "No. Identitas Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    else if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS) || App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                    {
                        if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS))
                        {
                            ShowAlert("Pendaftaran SPAJ", "NIK Tertanggung harus diisi", false, "");
                            balik();
                            isValid = false;
                        }
                        else
                        {
                            breakFirstLoop = 0;
                            scannedText = App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS;
                            foreach (char letter in scannedText.ToCharArray())
                            {
                                if (letter == '\r' || letter == '\n')
                                {
                                    ShowAlert("Pendaftaran SPAJ", "NIK Tertanggung tidak boleh terdapat karakter enter", false, "");
                                    balik();
                                    isValid = false;
                                    breakFirstLoop = 1;
                                }
                                if (breakFirstLoop == 1)
                                    break;
                            }
                        }
                    }
                    //email tertanggung
                    else if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGEMAIL) && (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGEMAIL) || App.CurrentTableDaftar.TERTANGGUNGEMAIL.IndexOfAny(new[] { '\r', '\n' }) >= 0))
                    {
                        // The insured email is optional. An empty or null value skips this branch.
                        // A whitespace-only value or one containing CR or LF is rejected. Nothing
                        // here requires a confirmation email or checks the format.
                        if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGEMAIL))
                        {
                            ShowAlert("Pendaftaran SPAJ", "Email Tertanggung harus diisi", false, "");
                            balik();
                            isValid = false;
                        }
                        else
                        {
                            breakFirstLoop = 0;
                            scannedText = App.CurrentTableDaftar.TERTANGGUNGEMAIL;
                            foreach (char letter in scannedText.ToCharArray())
                            {
                                if (letter == '\r' || letter == '\n')
                                {
                                    ShowAlert("Pendaftaran SPAJ", "Email Tertanggung tidak boleh terdapat karakter enter", false, "");
                                    balik();
                                    isValid = false;
                                    breakFirstLoop = 1;
                                }
                                if (breakFirstLoop == 1)
                                    break;
                            }
                        }
                    }
                    //nohp
                    else if (string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGNOHP))
                    {
                        // Phone, occupation, position, height and weight end the insured chain. As
                        // elsewhere, each numeric field fails only when it is exactly 0.
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "No. HP (GSM) Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //pekerjaan
                    else if (App.CurrentTableDaftar.TERTANGGUNGPEKERJAAN == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Pekerjaan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //jabatan
                    else if (App.CurrentTableDaftar.TERTANGGUNGJABATAN == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Jabatan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //tinggibadan
                    else if (App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Tinggi Badan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    //beratbadan
                    else if (App.CurrentTableDaftar.TERTANGGUNGBERATBADAN == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Berat Badan Tertanggung"), false, "");
                        balik();
                        isValid = false;
                    }
                    #endregion
                }

                    #region PENERIMAMANFAAT
                    // Beneficiaries are checked in both the same-person and separate-person cases,
                    // but only when every earlier check has passed.
                    if (isValid)
                    {
                        // Beneficiary rows are keyed by PIN_LOGIN in tambahan mode and by NOSPAJ
                        // otherwise. This key must match how the rows were saved.
                        string spaj = "";
                        if (App.SPAJ_TAMBAHAN_MODE)
                        {
                            spaj = App.CurrentTableDaftar.PIN_LOGIN;
                        }
                        else
                        {
                            spaj = App.CurrentTableDaftar.NOSPAJ;
                        }

                        // A fresh Database connection is opened for this query. SQLite-net
                        // translates the Where predicate on NOSPAJ into SQL, and the result is
                        // loaded into a list.
                        List<PenerimaManfaat> penerimamanfaat = new Database()
                            .Connection
                            .Table<PenerimaManfaat>()
                            .Where(p => p.NOSPAJ == spaj)
                            .ToList();

                        // An empty list fails immediately with the "Penerima Manfaat harus diisi"
                        // alert. Otherwise the shares are summed and each row's relation code is
                        // checked.
                        if (penerimamanfaat.Count > 0)
                        {
                            int totalBagian = 0;
                            foreach (PenerimaManfaat pm in penerimamanfaat)
                            {
                                // The shares are summed across every row, including rows that fail
                                // the relation check, but the total is judged only when all
                                // relations are present.
                                totalBagian += pm.BAGIAN;
                                if (string.IsNullOrWhiteSpace(pm.HUBUNGAN_CODE))
                                {
                                    // Each beneficiary without a relation code gets its own alert,
                                    // naming them with NAMALENGKAP. Two such rows produce two
                                    // alerts and two balik() calls.
                                    ShowAlert("Penerima Manfaat", "Hubungan untuk penerima manfaat harus diisi (" + pm.NAMALENGKAP + ").", false, "");
                                    balik();
                                    isValid = false;
                                }
                            }

                            if (isValid)
                            {
                                // The shares must total exactly 100. For example, shares of 60
                                // and 30 give 90 and fail, and so do 60 and 50, giving 110.
                                if (totalBagian != 100)
                                {
                                    ShowAlert("Penerima Manfaat", "Total Besar Bagian (%) semua penerima manfaat masih belum 100%", false, "");
                                    balik();
                                    isValid = false;
                                }
                            }
                        }
                        else
                        {
                            // This alert appears when no beneficiary row exists for the chosen
                            // key.
                            ShowAlert("Penerima Manfaat", string.Format("{0} harus diisi!", "Penerima Manfaat"), false, "");
                            balik();
                            isValid = false;
                        }
                    }
                    #endregion

                if (isValid)
                {
                    // The policyholder-to-insured relation is required in every mode, including
                    // the same-person case. Its value was normalised to "-" at the top when blank.
                    if (hubunganCalonPolis == "-")
                    {
                        ShowAlert("Pendaftaran SPAJ", "Hubungan Calon Pemegang Polis dengan Tertanggung harus diisi.", false, "");
                        balik();
                        isValid = false;
                    }
                }
            }

            //pertanyaan kesehatan
            if (isValid)
            {
                // Each of the six health questions must have a non-zero answer, and 0 means
                // unanswered. The all-zero case and the any-zero case show the same alert. For
                // example, answers 1,2,0,2,2,2 fail on question 3.
                if (App.CurrentTableDaftar.PERTANYAAN1_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN2_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN4_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN5_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN6_NEW == 0)
                {
                    ShowAlert("Pendaftaran SPAJ", "Pertanyaan kesehatan belum dipilih.", false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.PERTANYAAN1_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN2_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN4_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN5_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN6_NEW == 0)
                {
                    ShowAlert("Pendaftaran SPAJ", "Pertanyaan kesehatan belum dipilih.", false, "");
                    balik();
                    isValid = false;
                }
                else if (App.CurrentTableDaftar.PERTANYAAN3_NEW == 1)
                {
                    if (App.CurrentTableDaftar.PERTANYAAN3_1_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_2_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_3_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_4_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_5_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_6_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_7_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_8_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_9_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_10_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_11_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_12_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_13_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_14_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_15_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_16_NEW == 0 && App.CurrentTableDaftar.PERTANYAAN3_17_NEW == 0)
                    {
                        // All 17 sub-answers must be non-zero. One unanswered item is enough to
                        // fail, with the same message as when all are unanswered.
                        ShowAlert("Pendaftaran SPAJ", "Salah satu atau beberapa keadaan / gejala gangguan belum dipilih.", false, "");
                        balik();
                        isValid = false;
                    }
                    else if (App.CurrentTableDaftar.PERTANYAAN3_1_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_2_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_3_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_4_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_5_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_6_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_7_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_8_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_9_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_10_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_11_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_12_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_13_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_14_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_15_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_16_NEW == 0 || App.CurrentTableDaftar.PERTANYAAN3_17_NEW == 0)
                    {
                        ShowAlert("Pendaftaran SPAJ", "Salah satu atau beberapa keadaan / gejala gangguan belum dipilih.", false, "");
                        balik();
                        isValid = false;
                    }
                }
            }

            //lampiran
            if (isValid)
            {
                // The product type selects which attachment consent is required: 1 and any value
                // other than 2, 4 or 5 need SETUJU_LAMPIRAN_1, 2 needs the gain flag, 4 the
                // Istikmal flag and 5 the Proteksi 8 flag. For example, type 3 falls to the Unit
                // Link consent.
                if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 1)
                {
                    if (App.CurrentTableDaftar.SETUJU_LAMPIRAN_1 == false)
                    {
                        ShowAlert("Lampiran", "Lampiran Unit Link harus disetujui terlebih dahulu.", false, "");
                        balik();
                        isValid = false;
                    }
                }
                else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
                {
                    if (App.CurrentTableDaftar.SETUJU_LAMPIRAN_GAIN_1 == false)
                    {
                        ShowAlert("Lampiran", "Lampiran Gain Protection harus disetujui terlebih dahulu.", false, "");
                        balik();
                        isValid = false;
                    }
                }
                else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 4)
                {
                    if (App.CurrentTableDaftar.SETUJU_LAMPIRAN_ISTIKMAL == false)
                    {
                        ShowAlert("Lampiran", "Lampiran Asuransi Istikmal harus disetujui terlebih dahulu.", false, "");
                        balik();
                        isValid = false;
                    }
                }
                else if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 5)
                {
                    if (App.CurrentTableDaftar.SETUJU_LAMPIRAN_PROTEKSI8 == false)
                    {
                        ShowAlert("Lampiran", "Lampiran Asuransi Proteksi 8 harus disetujui terlebih dahulu.", false, "");
                        balik();
                        isValid = false;
                    }
                }
                else
                {
                    if (App.CurrentTableDaftar.SETUJU_LAMPIRAN_1 == false)
                    {
                        ShowAlert("Lampiran", "Lampiran Unit Link harus disetujui terlebih dahulu.", false, "");
                        balik();
                        isValid = false;
                    }
                }
            }

            //dokumen form
            if (isValid)
            {
                // The starter-kit row is looked up by NOSPAJ in App.CARDatabase, in every mode,
                // unlike the beneficiary key. If no row exists, this check is skipped entirely.
                TableStaterKit staterKit = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_SPAJ == App.CurrentTableDaftar.NOSPAJ).FirstOrDefault();
                if (staterKit != null)
                {
                    // Only a starter kit with STATUS 10 requires the form document. Either the
                    // binary or the URL satisfies it.
                    if (staterKit.STATUS == 10)
                    {
                        if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_DOKUMEN_FORM) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_DOKUMEN_FORM_URL))
                        {
                            ShowAlert("Pendaftaran SPAJ", "Dokumen Form harus diisi", false, "");
                            balik();
                            isValid = false;
                        }
                    }
                }
            }

            //ktp utama
            if (isValid)
            {
                if (!App.SPAJ_TAMBAHAN_MODE)
                {
                    // The member's own KTP photo is required only outside tambahan mode. Either
                    // the binary or the URL field satisfies it.
                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KTP) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KTP_URL))
                    {
                        ShowAlert("Pendaftaran SPAJ", "Data Belum Lengkap (Foto KTP) di 3i Mobiss", false, "");
                        balik();
                        isValid = false;
                    }
                }

                //ktp polis
                if (isValid && !App.CurrentTableDaftar.DATA_SAMADENGANMEMBER)
                {
                    // The policyholder e-KTP photo is required unless DATA_SAMADENGANMEMBER is
                    // set, in which case this check is skipped.
                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KTP_POLIS) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KTP_POLIS_URL))
                    {
                        ShowAlert("Dokumen", string.Format("{0} harus diisi!", "Foto e-KTP Calon Pemegang Polis"), false, "");
                        balik();
                        isValid = false;
                    }
                }

                if (isValid)
                {
                    // Product type 2 uses an age range of 17 to 60 inclusive, based on YearFrac.
                    // Every other type uses the calendar-year rule in the else branch.
                    if (App.CurrentTableDaftar.JENISPERTANGGUNGAN_INT == 2)
                    {
                        //Calculate Age
                        if (isValid)
                        {
                            TimeSpan elapsedTimeTertanggung = DateTime.Now.Date - Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR);
                            double differenceTertanggung = Math.Round(elapsedTimeTertanggung.Days / 365.25, 0, MidpointRounding.AwayFromZero);
                            int ageTertanggung = Convert.ToInt32(differenceTertanggung);
                            // The insured age used below is the integer returned by YearFrac,
                            // which comes from the statically imported Age class. It takes the
                            // current moment and the parsed birth date.
                            ageTertanggung = YearFrac(DateTime.Now, Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR));

                            TimeSpan elapsedTimePolis = DateTime.Now.Date - Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR);
                            double differencePolis = Math.Round(elapsedTimePolis.Days / 365.25, 0, MidpointRounding.AwayFromZero);
                            int agePolis = Convert.ToInt32(differencePolis);
                            // The policyholder age is computed the same way. The range checks
                            // below test only the insured age.
                            agePolis = YearFrac(DateTime.Now, Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR));

                            if (isValid)
                            {
                                // For product type 2, an age of 16 fails and 17 passes; 60 passes
                                // and 61 fails. The insured KTP photo is then required if the
                                // insured is a different person.
                                if (ageTertanggung < 17)
                                {
                                    ShowAlert("Pendaftaran SPAJ", "Calon tertanggung harus 17 tahun keatas", false, "");
                                    balik();
                                    isValid = false;
                                }
                                else if (ageTertanggung > 60)
                                {
                                    ShowAlert("Pendaftaran SPAJ", "Calon tertanggung harus 60 tahun kebawah", false, "");
                                    balik();
                                    isValid = false;
                                }

                                if (isValid && !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
                                {
                                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG_URL))
                                    {
                                        ShowAlert("Dokumen", string.Format("{0} harus diisi!", "Foto KTP Tertanggung"), false, "");
                                        balik();
                                        isValid = false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (isValid)
                        {
                            // Here the age is the difference in calendar years only. Someone born
                            // in December of the year 60 years before the current one counts as 60
                            // even in January, which is why the month logic below treats 60
                            // specially.
                            int ageTertanggung = DateTime.Now.Year - Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR).Year;
                            int agePolis = DateTime.Now.Year - Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR).Year;

                            if (isValid)
                            {
                                // A year difference of 61 or more always fails. Exactly 60 is
                                // allowed only through the month test below. A year difference of
                                // 59 or less passes this part.
                                if (ageTertanggung > 59)
                                {
                                    if (ageTertanggung == 60)
                                    {
                                        if (Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR).Month > DateTime.Now.Month)
                                        {
                                            // When the birth month is later than the current
                                            // month, the person has not yet had this year's
                                            // birthday, and selisihBulan counts the months since
                                            // the last one. For example, born in November, now
                                            // March: 12-11+3 = 4, which passes. Born in August:
                                            // 12-8+3 = 7, which fails.
                                            int selisihBulan = (12 - Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR).Month) + DateTime.Now.Month;

                                            if (selisihBulan > 5)
                                            {
                                                ShowAlert("Pendaftaran SPAJ", "Calon tertanggung harus 59 tahun 5 bulan kebawah", false, "");
                                                balik();
                                                isValid = false;
                                            }
                                        }
                                        else
                                        {
                                            // With a year difference of 60 and the birth month
                                            // equal to or earlier than the current month, the
                                            // insured has already reached 60 this year and is
                                            // rejected. This includes the birthday month itself.
                                            ShowAlert("Pendaftaran SPAJ", "Calon tertanggung harus 59 tahun kebawah", false, "");
                                            balik();
                                            isValid = false;
                                        }
                                    }
                                    else
                                    {
                                        ShowAlert("Pendaftaran SPAJ", "Calon tertanggung harus 59 tahun kebawah", false, "");
                                        balik();
                                        isValid = false;
                                    }
                                }
                                // This runs even after the age checks above have failed. An
                                // insured under 17 needs both a birth-certificate photo and a
                                // family-card photo, checked separately, so both missing gives two
                                // alerts.
                                if (ageTertanggung < 17)
                                {
                                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_AKTE_LAHIR) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_AKTE_LAHIR_URL))
                                    {
                                        ShowAlert("Dokumen", string.Format("{0} harus diisi!", "Foto Akte Lahir"), false, "");
                                        balik();
                                        isValid = false;
                                    }

                                    if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KK_TERTANGGUNG) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KK_TERTANGGUNG_URL))
                                    {
                                        ShowAlert("Dokumen", string.Format("{0} harus diisi!", "Foto Kartu Keluarga"), false, "");
                                        balik();
                                        isValid = false;
                                    }
                                }
                                else
                                {
                                    // For an insured aged 17 or more who is a different person
                                    // from the policyholder, the insured KTP photo (binary or URL)
                                    // is required.
                                    if (isValid && !App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
                                    {
                                        if (string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG) && string.IsNullOrEmpty(App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG_URL))
                                        {
                                            ShowAlert("Dokumen", string.Format("{0} harus diisi!", "Foto KTP Tertanggung"), false, "");
                                            balik();
                                            isValid = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (isValid)
            {
                // The submission date is set only when every check passed. In a custom format
                // string the "/" stands for the current culture's date separator, so the stored
                // text follows that culture's separator.
                App.CurrentTableDaftar.TGLPENGAJUAN = DateTime.Now.ToString("yyyy/MM/dd");
            }

            // True means every stage passed and TGLPENGAJUAN was stamped. False means at least one
            // alert was shown and balik() was called.
            return isValid;
        }
    }
}
