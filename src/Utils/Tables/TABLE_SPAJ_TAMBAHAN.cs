/*
 * Local SQLite tables written as sqlite-net entity classes; every type except TableIdSPAJ has an
 * auto-incrementing integer primary key. Most types only hold columns, while TableBonus,
 * TablePembinaan, TableSPAJTambahan and Users also keep a private connection and a method that
 * loads their whole table into a list. The first three take that connection from the constructor
 * argument or from App.CARDatabase.Connection. sqlite-net runs the parameterless constructor for
 * every row it loads, so App.CARDatabase must be set before those tables are read.
 * TableSPAJTambahan also exposes its PenerimaManfaat rows through a property that queries on each
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace SPAJMobile.Utils.Tables
{
    public class TableAgent
    {
        /// <summary>
        /// With AutoIncrement, SQLite assigns ID on insert and sqlite-net writes the new key back
        /// to the object, so a row not yet inserted has ID 0.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int STATUS { get; set; }
        public string KODEAGENT { get; set; }
        public string NAMAAGENT { get; set; }
        public string NOIDAGENT { get; set; }
        public string NOLISENSI { get; set; }
    }

    /// <summary>
    /// No unique index is declared, so several rows may share the same USERID, BULAN and TAHUN;
    /// GetTableBonus returns all of them.
    /// </summary>
    public class TableBonus
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string USERID { get; set; }
        public int BULAN { get; set; }
        public int TAHUN { get; set; }
        public string REPORT { get; set; }

        /// <summary>
        /// A field rather than a property, so sqlite-net does not map it to a column; only
        /// GetTableBonus uses it.
        /// </summary>
        SQLiteConnection _connection;

        /// <summary>
        /// sqlite-net also calls this constructor for each row it loads, so every loaded TableBonus
        /// captures App.CARDatabase.Connection, and a null App.CARDatabase makes both construction
        /// and loading throw.
        /// </summary>
        public TableBonus()
        {
            _connection = App.CARDatabase.Connection;
        }

        /// <summary>
        /// Uses the given connection for GetTableBonus; rows that query returns are still built
        /// through the parameterless constructor and so hold the app-wide connection.
        /// </summary>
        public TableBonus(SQLiteConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Loads every row with no filter or ordering; ToList runs the query at once, so the result
        /// is a snapshot unaffected by later inserts, and an empty table yields an empty list.
        /// </summary>
        public IEnumerable<TableBonus> GetTableBonus()
        {
            return (from t in _connection.Table<TableBonus>()
                    select t).ToList();
        }
    }

    /// <summary>
    /// Keyed by RECNUM instead of ID; TANYA, JAWAB, CONTENT and LINK are unchecked strings that may
    /// be null.
    /// </summary>
    public class TableFaq
    {
        [PrimaryKey, AutoIncrement]
        public int RECNUM { get; set; }
        public string TANYA { get; set; }
        public string JAWAB { get; set; }
        public string CONTENT { get; set; }
        public string LINK { get; set; }
    }

    /// <summary>
    /// Internal, with no primary key and one ID_SPAJ string; sqlite-net's Update and Delete by
    /// object need a primary key, so they cannot be used on it.
    /// </summary>
    class TableIdSPAJ
    {
        public string ID_SPAJ { get; set; }
    }

    /// <summary>
    /// Keyed by RECNUM; ID_ANGGOTA, ID_PARENT_ANGGOTA and LEVEL_JARINGAN are stored as given, and
    /// nothing here checks that a parent id refers to an existing row.
    /// </summary>
    public class TableJaringan
    {
        [PrimaryKey, AutoIncrement]
        public int RECNUM { get; set; }
        public int LEVEL_JARINGAN { get; set; }
        public string ID_PARENT_ANGGOTA { get; set; }
        public string ID_ANGGOTA { get; set; }
        public string NAMA_ANGGOTA { get; set; }
        /// <summary>
        /// The four F* amounts are decimal and independent columns; this type derives none of them
        /// from another.
        /// </summary>
        public decimal FPREMIGROUP { get; set; }
        public decimal FPREMIGROUPSYSTEM { get; set; }
        public decimal FPREMIPRIBADI { get; set; }
        public decimal FPREMIPRIBADISYSTEM { get; set; }
        public int STATUS { get; set; }
        public string STATUSMEMBER { get; set; }
        public string PERINGKAT { get; set; }
        public string BONUSPOSISI { get; set; }
        public string NOPOLIS { get; set; }
        /// <summary>
        /// JUMLAHDOWNLINE is a stored int, not counted from other rows by this type.
        /// </summary>
        public int JUMLAHDOWNLINE { get; set; }
    }

    /// <summary>
    /// Rows of TIPE, SCODE and SDESC strings with no connection or query method of their own.
    /// </summary>
    public class TableMaster
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string TIPE { get; set; }
        public string SCODE { get; set; }
        public string SDESC { get; set; }
    }

    /// <summary>
    /// One wide row per form: agent and member data, two personal and address blocks prefixed POLIS
    /// and TERTANGGUNG, coverage, question answers, document strings and consent flags.
    /// </summary>
    public class TableSPAJTambahan
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        /// <summary>
        /// These *_CODE strings sit beside int fields further down, such as POLISAGAMA_CODE beside
        /// POLISAGAMA; nothing here keeps a pair in step, so they agree only if the writer sets
        /// both.
        /// </summary>
        public string AGAMA_CODE { get; set; }
        public string POLISAGAMA_CODE { get; set; }
        public string TERTANGGUNGAGAMA_CODE { get; set; }
        public string POLISJK_CODE { get; set; }
        public string TERTANGGUNGJK_CODE { get; set; }
        public string HUBUNGAN_CALONPOLIS_CODE { get; set; }
        public string POLISIDENTITAS_CODE { get; set; }
        public string TERTANGGUNGIDENTITAS_CODE { get; set; }
        public string POLISPENGHASILAN_CODE { get; set; }
        public string TERTANGGUNGPENGHASILAN_CODE { get; set; }
        public string POLISSUMBER_PENGHASILAN_CODE { get; set; }
        public string TERTANGGUNGSUMBER_PENGHASILAN_CODE { get; set; }
        public string FREKUENSIPREMI_CODE { get; set; }
        public string CARABAYARPREMI_CODE { get; set; }
        public string ALOKASIINVESTASI_CODE { get; set; }

        /// <summary>
        /// Plain strings; nothing here compares them with EMAIL or POLISEMAIL.
        /// </summary>
        public string EMAIL_KONFIRM { get; set; }
        public string EMAIL_POLIS_KONFIRM { get; set; }
        public string TOKEN_UPDATE { get; set; }
        public string IDSTATERKIT { get; set; }
        public string NOSPAJ { get; set; }
        /// <summary>
        /// PIN_LOGIN is also the value PENERIMA_MANFAAT matches against PenerimaManfaat.NOSPAJ, so
        /// changing it changes which rows that property returns.
        /// </summary>
        public string PIN_LOGIN { get; set; }
        public int HUBUNGAN_CALONPOLIS_INT { get; set; }
        public string HUB_CALONPOLIS { get; set; }
        public int IDENTITAS { get; set; }
        /// <summary>
        /// PREMI is an int, while NILAIPREMI and TOTALSETORANAWAL further down are strings stored
        /// as typed.
        /// </summary>
        public int PREMI { get; set; }
        /// <summary>
        /// These dates are strings, unlike TGLINPUT which is a DateTime, so their format is
        /// whatever the writer used and they sort as text.
        /// </summary>
        public string TGLREVIEW { get; set; }
        public string TGLEDIT { get; set; }
        public string TGLPENGAJUAN { get; set; }
        public string TGLSUBMITAAJI { get; set; }
        public string TGLSUBMITUNDERWRITING { get; set; }
        // data agen
        public string KODELEADER { get; set; }
        public string KODEREFERENSI { get; set; }
        public string KODEAGEN { get; set; }
        public string NAMALEADER { get; set; }
        public string NAMAREFERENSI { get; set; }
        public string NAMAAGEN { get; set; }
        // data member
        public string NAMA { get; set; }
        public string ALAMAT { get; set; }
        public string TEMPATLAHIR { get; set; }
        public string TGLLAHIR { get; set; }
        /// <summary>
        /// AGAMA, JK, STATUSPAJAK and the other int choices carry codes this type does not define;
        /// an unset int reads as 0, the same as a stored 0.
        /// </summary>
        public int AGAMA { get; set; }
        public int JK { get; set; }
        public string NOHP { get; set; }
        public string PINBB { get; set; }
        public string EMAIL { get; set; }
        public string NPWP { get; set; }
        public string NAMANPWP { get; set; }
        public string NOKTP { get; set; }
        public string NOREK { get; set; }
        public string NAMAREKENING { get; set; }
        public string BANK { get; set; }
        public int STATUSPAJAK { get; set; }
        public string AHLIWARIS { get; set; }
        public int JUMLAHTANGGUNG { get; set; }
        public string HUBUNGAN { get; set; }
        public int HUBUNGAN_INT { get; set; }
        /// <summary>
        /// Bools default to false, so an unset consent reads the same as one explicitly set to
        /// false.
        /// </summary>
        public bool SETUJU { get; set; }
        public bool SETUJU_SPAJ { get; set; }
        // data alamat tinggal
        public string ALAMAT_RT { get; set; }
        public string ALAMAT_RW { get; set; }
        public string ALAMAT_KELURAHAN { get; set; }
        public string ALAMAT_KECAMATAN { get; set; }
        public string ALAMAT_KABUPATEN { get; set; }
        public string ALAMAT_KODEPOS { get; set; }
        /// <summary>
        /// Address parts come as display strings plus, for the PROPINSI, KABUPATEN, KECAMATAN and
        /// KELURAHAN parts, a separate _CODE string; each is its own column with no link between
        /// them.
        /// </summary>
        public string ALAMAT_PROPINSI_CODE { get; set; }
        public string ALAMAT_PROPINSI { get; set; }
        public string BANK_CODE { get; set; }
        public string ALAMAT_KABUPATEN_CODE { get; set; }
        public string ALAMAT_KECAMATAN_CODE { get; set; }
        public string ALAMAT_KELURAHAN_CODE { get; set; }
        // data calon Pemegang Polis
        public string POLISNAMA { get; set; }
        public string POLISTMPTLAHIR { get; set; }
        public string POLISTGLLAHIR { get; set; }
        public int POLISJK { get; set; }
        public int POLISAGAMA { get; set; }
        public string POLISALAMAT { get; set; }
        public string POLISALAMAT_RT { get; set; }
        public string POLISALAMAT_RW { get; set; }
        public string POLISALAMAT_KELURAHAN { get; set; }
        public string POLISALAMAT_KECAMATAN { get; set; }
        public string POLISALAMAT_KABUPATEN { get; set; }
        public string POLISALAMAT_KODEPOS { get; set; }
        public string POLISALAMAT_PROPINSI { get; set; }
        public string POLISALAMAT_PROPINSI_CODE { get; set; }
        public string POLISALAMAT_KELURAHAN_CODE { get; set; }
        public string POLISALAMAT_KECAMATAN_CODE { get; set; }
        public string POLISALAMAT_KABUPATEN_CODE { get; set; }
        /// <summary>
        /// The KORESPONDENSI fields repeat the address layout; the
        /// DATA_POLISKORESPONDENSISAMADENGANKTP flag further down is only a stored bool and copies
        /// nothing into them.
        /// </summary>
        public string POLISALAMAT_KORESPONDENSI { get; set; }
        public string POLISALAMAT_KORESPONDENSIRT { get; set; }
        public string POLISALAMAT_KORESPONDENSIRW { get; set; }
        public string POLISALAMAT_KORESPONDENSIKELURAHAN { get; set; }
        public string POLISALAMAT_KORESPONDENSIKECAMATAN { get; set; }
        public string POLISALAMAT_KORESPONDENSIKABUPATEN { get; set; }
        public string POLISALAMAT_KORESPONDENSIKODEPOS { get; set; }
        public string POLISALAMAT_KORESPONDENSIPROPINSI { get; set; }
        public string POLISALAMAT_KORESPONDENSIPROPINSI_CODE { get; set; }
        public string POLISALAMAT_KORESPONDENSIKELURAHAN_CODE { get; set; }
        public string POLISALAMAT_KORESPONDENSIKECAMATAN_CODE { get; set; }
        public string POLISALAMAT_KORESPONDENSIKABUPATEN_CODE { get; set; }
        /// <summary>
        /// POLISALAMATPENGIRIMAN, POLISALAMATLANCARPENGIRIMAN and POLISALAMATAGENPENGIRIMAN are
        /// separate int columns; nothing here keeps them consistent with one another.
        /// </summary>
        public int POLISALAMATPENGIRIMAN { get; set; }
        public int POLISALAMATLANCARPENGIRIMAN { get; set; }
        /// <summary>
        /// The *KIRIMPOLIS strings mirror the fields of DataAlamatKirimPolis, except that this side
        /// adds RT and RW and has KABUPATEN where that type has KOTA, so an entry can be copied
        /// across field by field.
        /// </summary>
        public string ALAMATKIRIMPOLIS { get; set; }
        public string RTKIRIMPOLIS { get; set; }
        public string RWKIRIMPOLIS { get; set; }
        public string KELURAHANKIRIMPOLIS { get; set; }
        public string KECAMATANKIRIMPOLIS { get; set; }
        public string KABUPATENKIRIMPOLIS { get; set; }
        public string KODEPOSKIRIMPOLIS { get; set; }
        public string PROPINSIKIRIMPOLIS { get; set; }
        public string NAMAKIRIMPOLIS { get; set; }
        public string EMAILKIRIMPOLIS { get; set; }
        public string UPKIRIMPOLIS { get; set; }
        public string TELPKIRIMPOLIS { get; set; }
        public int POLISALAMATAGENPENGIRIMAN { get; set; }
        public string POLISNOIDENTITAS { get; set; }
        public int POLISIDENTITAS { get; set; }
        public string POLISNOHP { get; set; }
        public string POLISEMAIL { get; set; }
        public int POLISKIRIM_POLIS { get; set; }
        public int POLISPEKERJAAN { get; set; }
        /// <summary>
        /// Coded choices such as POLISPEKERJAAN, POLISJABATAN and POLISSUMBER_PENGHASILAN each have
        /// a *TEXT string beside them, stored and set independently.
        /// </summary>
        public string POLISPEKERJAANTEXT { get; set; }
        public int POLISJABATAN { get; set; }
        public string POLISJABATANTEXT { get; set; }
        public int POLISPENGHASILAN { get; set; }
        public int POLISSUMBER_PENGHASILAN { get; set; }
        public string POLISSUMBER_PENGHASILANTEXT { get; set; }
        public int POLISTINGGIBADAN { get; set; }
        public int POLISSTATUS_KAWIN { get; set; }
        public string POLISNPWP { get; set; }
        /// <summary>
        /// POLISPENDIDIKAN_INT and POLISPENDIDIKAN are int and string columns for one item,
        /// likewise set independently.
        /// </summary>
        public int POLISPENDIDIKAN_INT { get; set; }
        public string POLISPENDIDIKAN { get; set; }
        public int POLISBERATBADAN { get; set; }
        /// <summary>
        /// POLISSAMADENGANTERTANGGUNG and POLISTERTANGGUNG are stored flags only; this type copies
        /// nothing from the POLIS block into the TERTANGGUNG block.
        /// </summary>
        public bool POLISSAMADENGANTERTANGGUNG { get; set; }
        public bool POLISTERTANGGUNG { get; set; }
        // data tertanggung
        public string TERTANGGUNGNAMA { get; set; }
        public string TERTANGGUNGTMPTLAHIR { get; set; }
        public string TERTANGGUNGTGLLAHIR { get; set; }
        public int TERTANGGUNGJK { get; set; }
        public int TERTANGGUNGAGAMA { get; set; }
        public string TERTANGGUNGALAMAT { get; set; }
        public string TERTANGGUNGALAMAT_RT { get; set; }
        public string TERTANGGUNGALAMAT_RW { get; set; }
        public string TERTANGGUNGALAMAT_KELURAHAN { get; set; }
        public string TERTANGGUNGALAMAT_KECAMATAN { get; set; }
        public string TERTANGGUNGALAMAT_KABUPATEN { get; set; }
        public string TERTANGGUNGALAMAT_KODEPOS { get; set; }
        public string TERTANGGUNGALAMAT_PROPINSI { get; set; }
        public string TERTANGGUNGALAMAT_PROPINSI_CODE { get; set; }
        public string TERTANGGUNGALAMAT_KELURAHAN_CODE { get; set; }
        public string TERTANGGUNGALAMAT_KECAMATAN_CODE { get; set; }
        public string TERTANGGUNGALAMAT_KABUPATEN_CODE { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSI { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIRT { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIRW { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIKODEPOS { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIPROPINSI_CODE { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIKELURAHAN_CODE { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIKECAMATAN_CODE { get; set; }
        public string TERTANGGUNGALAMAT_KORESPONDENSIKABUPATEN_CODE { get; set; }
        public string TERTANGGUNGNOIDENTITAS { get; set; }
        public int TERTANGGUNGIDENTITAS { get; set; }
        public string TERTANGGUNGNOHP { get; set; }
        public string TERTANGGUNGEMAIL { get; set; }
        public int TERTANGGUNGKIRIM_POLIS { get; set; }
        public int TERTANGGUNGPEKERJAAN { get; set; }
        public string TERTANGGUNGPEKERJAANTEXT { get; set; }
        public int TERTANGGUNGJABATAN { get; set; }
        public string TERTANGGUNGJABATANTEXT { get; set; }
        public int TERTANGGUNGPENGHASILAN { get; set; }
        public int TERTANGGUNGSUMBER_PENGHASILAN { get; set; }
        public string TERTANGGUNGSUMBER_PENGHASILANTEXT { get; set; }
        public int TERTANGGUNGTINGGIBADAN { get; set; }
        public int TERTANGGUNGSTATUS_KAWIN { get; set; }
        public string TERTANGGUNGNPWP { get; set; }
        public int TERTANGGUNGPENDIDIKAN_INT { get; set; }
        public string TERTANGGUNGPENDIDIKAN { get; set; }
        public int TERTANGGUNGBERATBADAN { get; set; }
        // Data Pertanggungan
        public int JENISPERTANGGUNGAN_INT { get; set; }
        public string JENISPERTANGGUNGAN { get; set; }
        /// <summary>
        /// UANGPERTANGGUNGAN and NILAIPREMI are strings, so 1.000.000 and 1000000 are stored as two
        /// different values and compare as text, not as numbers.
        /// </summary>
        public string UANGPERTANGGUNGAN { get; set; }
        public string NILAIPREMI { get; set; }
        public int MASAPERTANGGUNGAN { get; set; }
        public int ALOKASIINVESTASI { get; set; }
        /// <summary>
        /// MASAPREMI is a string while MASAPERTANGGUNGAN above is an int, so comparing the two
        /// needs parsing first.
        /// </summary>
        public string MASAPREMI { get; set; }
        public int FREKUENSIPREMI { get; set; }
        public int CARABAYARPREMI { get; set; }
        public int PEMBAYARANSETORANAWAL { get; set; }
        public string TOTALSETORANAWAL { get; set; }
        /// <summary>
        /// These DATA_* flags only record a choice; this type does not copy member or KTP address
        /// values into other fields when they are true.
        /// </summary>
        public bool DATA_SAMADENGANMEMBER { get; set; }
        public bool DATA_POLISKORESPONDENSISAMADENGANKTP { get; set; }
        public bool DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP { get; set; }
        // Data Pernyataan
        public bool PERTANYAAN1 { get; set; }
        public bool PERTANYAAN2 { get; set; }
        public bool PERTANYAAN3 { get; set; }
        public bool PERTANYAAN3_1 { get; set; }
        public bool PERTANYAAN3_2 { get; set; }
        public bool PERTANYAAN3_3 { get; set; }
        public bool PERTANYAAN3_4 { get; set; }
        public bool PERTANYAAN3_5 { get; set; }
        public bool PERTANYAAN3_6 { get; set; }
        public bool PERTANYAAN3_7 { get; set; }
        public bool PERTANYAAN3_8 { get; set; }
        public bool PERTANYAAN3_9 { get; set; }
        public bool PERTANYAAN3_10 { get; set; }
        public bool PERTANYAAN3_11 { get; set; }
        public bool PERTANYAAN3_12 { get; set; }
        public bool PERTANYAAN3_13 { get; set; }
        public bool PERTANYAAN3_14 { get; set; }
        public bool PERTANYAAN3_15 { get; set; }
        public bool PERTANYAAN3_16 { get; set; }
        /// <summary>
        /// PERTANYAAN3_16_TEXT is an int despite its name, so only a whole number fits, while
        /// PERTANYAAN3_17_TEXT is a string.
        /// </summary>
        public int PERTANYAAN3_16_TEXT { get; set; }
        public bool PERTANYAAN3_17 { get; set; }
        public string PERTANYAAN3_17_TEXT { get; set; }
        public bool PERTANYAAN4 { get; set; }
        public bool PERTANYAAN5 { get; set; }
        public bool PERTANYAAN6 { get; set; }
        public string PERTANYAAN7_TEXT { get; set; }
        // Data Pertanyaan New
        public int PERTANYAAN_NEW { get; set; }
        public int PERTANYAAN1_NEW { get; set; }
        public int PERTANYAAN2_NEW { get; set; }
        public int PERTANYAAN3_NEW { get; set; }
        public int PERTANYAAN3_1_NEW { get; set; }
        public int PERTANYAAN3_2_NEW { get; set; }
        public int PERTANYAAN3_3_NEW { get; set; }
        public int PERTANYAAN3_4_NEW { get; set; }
        public int PERTANYAAN3_5_NEW { get; set; }
        public int PERTANYAAN3_6_NEW { get; set; }
        public int PERTANYAAN3_7_NEW { get; set; }
        public int PERTANYAAN3_8_NEW { get; set; }
        public int PERTANYAAN3_9_NEW { get; set; }
        public int PERTANYAAN3_10_NEW { get; set; }
        public int PERTANYAAN3_11_NEW { get; set; }
        public int PERTANYAAN3_12_NEW { get; set; }
        public int PERTANYAAN3_13_NEW { get; set; }
        public int PERTANYAAN3_14_NEW { get; set; }
        public int PERTANYAAN3_15_NEW { get; set; }
        public int PERTANYAAN3_16_NEW { get; set; }
        /// <summary>
        /// Like PERTANYAAN3_16_TEXT, this _TEXT field is an int, while PERTANYAAN3_17_NEW_TEXT is a
        /// string.
        /// </summary>
        public int PERTANYAAN3_16_NEW_TEXT { get; set; }
        public int PERTANYAAN3_17_NEW { get; set; }
        public string PERTANYAAN3_17_NEW_TEXT { get; set; }
        public int PERTANYAAN4_NEW { get; set; }
        public int PERTANYAAN5_NEW { get; set; }
        public int PERTANYAAN6_NEW { get; set; }
        // KTP
        public string f_KTP { get; set; }
        public string BINARY_PERSETUJUAN { get; set; }
        public string BINARY_KTP_POLIS { get; set; }
        public string BINARY_KTP_PENANGGUNG { get; set; }
        public string BINARY_AKTE_LAHIR { get; set; }
        public string BINARY_KK_TERTANGGUNG { get; set; }
        public string BINARY_TRANSFER_PREMI { get; set; }
        public string BINARY_DOKUMEN_LAIN { get; set; }
        public string BINARY_DOKUMEN_FORM { get; set; }
        public string BINARY_KTP { get; set; }
        public string BINARY_KTP_URL { get; set; }
        public string BINARY_PERSETUJUAN_URL { get; set; }
        public string BINARY_KTP_POLIS_URL { get; set; }
        public string BINARY_KTP_PENANGGUNG_URL { get; set; }
        public string BINARY_AKTE_LAHIR_URL { get; set; }
        public string BINARY_KK_TERTANGGUNG_URL { get; set; }
        public string BINARY_TRANSFER_PREMI_URL { get; set; }
        public string BINARY_DOKUMEN_LAIN_URL { get; set; }
        public string BINARY_DOKUMEN_FORM_URL { get; set; }
        public string BINARY_NPWP { get; set; }
        public string BINARY_NPWP_URL { get; set; }
        public string BINARY_TABUNGAN { get; set; }
        public string BINARY_TABUNGAN_URL { get; set; }
        public string BINARY_KK_PAJAK { get; set; }
        public string BINARY_KK_PAJAK_URL { get; set; }
        public string BINARY_SK_PAJAK { get; set; }
        public string BINARY_SK_PAJAK_URL { get; set; }
        // setuju dan tanda tangan
        public bool SETUJU_LAMPIRAN_1 { get; set; }
        public bool SETUJU_LAMPIRAN_2 { get; set; }
        public bool SETUJU_LAMPIRAN_3 { get; set; }
        public bool SETUJU_LAMPIRAN_4 { get; set; }
        public bool SETUJU_LAMPIRAN_5 { get; set; }
        public bool SETUJU_LAMPIRAN_GAIN_1 { get; set; }
        public bool SETUJU_LAMPIRAN_GAIN_2 { get; set; }
        public bool SETUJU_LAMPIRAN_GAIN_3 { get; set; }

        /// <summary>
        /// Computed on every read: it queries App.CARDatabase.Connection, not _connection, for
        /// PenerimaManfaat rows whose NOSPAJ equals this row's PIN_LOGIN. It returns a new list
        /// each time, so edits to that list are not saved and each read repeats the query.
        /// </summary>
        public List<PenerimaManfaat> PENERIMA_MANFAAT
        {
            get
            {
                return App.CARDatabase.Connection.Table<PenerimaManfaat>().Where(p => p.NOSPAJ == PIN_LOGIN).ToList();
            }
        }

        public DateTime TGLINPUT { get; set; }

        /// <summary>
        /// A field, so sqlite-net maps no column for it; only GetTableSPAJTambahans uses it.
        /// </summary>
        SQLiteConnection _connection;

        /// <summary>
        /// Also run by sqlite-net for each loaded row, so every loaded TableSPAJTambahan captures
        /// App.CARDatabase.Connection.
        /// </summary>
        public TableSPAJTambahan()
        {
            _connection = App.CARDatabase.Connection;
        }

        public TableSPAJTambahan(SQLiteConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Loads all rows and all their mapped columns at once, including every BINARY_* string; an
        /// empty table yields an empty list.
        /// </summary>
        public IEnumerable<TableSPAJTambahan> GetTableSPAJTambahans()
        {
            return (from t in _connection.Table<TableSPAJTambahan>()
                    select t).ToList();
        }
    }

    /// <summary>
    /// Coaching report rows per user.
    /// </summary>
    public class TablePembinaan
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        /// <summary>
        /// Rows hold a USERID and one REPORT string with no date columns, so several rows for one
        /// user are told apart only by ID.
        /// </summary>
        public string USERID { get; set; }
        public string REPORT { get; set; }

        SQLiteConnection _connection;

        /// <summary>
        /// As with TableBonus, sqlite-net runs this for every loaded row, so App.CARDatabase must
        /// be set before this table is read.
        /// </summary>
        public TablePembinaan()
        {
            _connection = App.CARDatabase.Connection;
        }

        public TablePembinaan(SQLiteConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Returns the rows of every USERID together; it applies no filter.
        /// </summary>
        public IEnumerable<TablePembinaan> GetTablePembinaans()
        {
            return (from t in _connection.Table<TablePembinaan>()
                    select t).ToList();
        }
    }

    /// <summary>
    /// Row with no connection or query method; NO_TRANSAKSI and HARGA are decimal, TOTAL an int and
    /// NO_VA a string.
    /// </summary>
    public class TableTransaksiStaterKit
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string NO_VA { get; set; }
        public decimal NO_TRANSAKSI { get; set; }
        public int TOTAL { get; set; }
        public decimal HARGA { get; set; }
        public int STATUS { get; set; }
        /// <summary>
        /// A DateTime that holds DateTime.MinValue if never set, unlike the string dates in
        /// TableSPAJTambahan.
        /// </summary>
        public DateTime TGL_TRANSAKSI { get; set; }
    }

    public class Users
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string USERID { get; set; }
        public string PASSWORD { get; set; }
        public string NAMA_AGEN { get; set; }
        public string TOKEN_AGEN { get; set; }
        public string TOKEN { get; set; }
        public string TGL_JOIN { get; set; }
        public int AKSES_USER { get; set; }
        public string KODE_REFENENSI { get; set; }
        public string NAMA_REFERENSI { get; set; }
        public string KODE_AGEN { get; set; }
        public string KODE_AGEN_AAJI { get; set; }
        public string NAMA_AGEN_AAJI { get; set; }
        public string KODE_LISENSI_AAJI { get; set; }
        public string VERSION { get; set; }
        SQLiteConnection _connection;

        /// <summary>
        /// Assigns nothing, so _connection stays null on this path; sqlite-net also uses this
        /// constructor for each row it loads, so loaded Users carry no connection.
        /// </summary>
        public Users()
        {

        }

        public Users(SQLiteConnection connection)
        {
            _connection = connection;
        }
        /// <summary>
        /// Needs an instance made with the connection constructor; on one from the parameterless
        /// constructor _connection is null and this call throws NullReferenceException.
        /// </summary>
        public IEnumerable<Users> GetUsers()
        {
            return (from t in _connection.Table<Users>()
                    select t).ToList();
        }
    }
}
