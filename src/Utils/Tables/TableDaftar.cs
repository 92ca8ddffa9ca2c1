/*
 * Defines SQLite-net row classes for a locally stored application form and its related records,
 * plus integer enums for some of their status and choice columns. TableDaftar holds the whole form
 * as one wide row of flat columns. Its PENERIMA_MANFAAT property queries PenerimaManfaat rows
 * whose NOSPAJ equals either the record's NOSPAJ or its PIN_LOGIN, and App.SPAJ_TAMBAHAN_MODE
 * picks which one at each read. TableDaftar, TableStaterKit and TableStaterkitSPAJTambahan each
 * hold a SQLiteConnection, taken from App.CARDatabase.Connection by the parameterless constructor
 * or passed in by the caller, and each has a method that reads its whole table into a list. The
 * Detail classes only wrap lists of row objects, and the remaining classes are plain rows with no
 * queries of their own.
 */
using System;
using System.Linq;
using SQLite;
using System.Collections.Generic;

namespace SPAJMobile.Utils.Tables
{
    /// <summary>
    /// SQLite-net turns every public property with both a getter and a setter into a column, so a
    /// new, renamed or retyped property means a different column. The _connection field and the
    /// get-only PENERIMA_MANFAAT are not columns. On a new instance, int and bool columns start at
    /// 0 and false, and strings start at null.
    /// </summary>
    public class TableDaftar
    {
        /// <summary>
        /// SQLite-net fills ID on Insert because of AutoIncrement, and it is 0 until then. Update
        /// and Delete find the row by this key.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public int METODEPENAWARANSPAJ { get; set; }

        /// <summary>
        /// TGLREVIEW, TGLEDIT, TGLPENGAJUAN and the two submit dates are plain strings, so whatever
        /// format the caller writes is stored and compared as text. Only TGLINPUT further down is a
        /// DateTime.
        /// </summary>
        public string TGLREVIEW { get; set; }

        public string TGLEDIT { get; set; }

        public string TGLPENGAJUAN { get; set; }

        public string TGLSUBMITAAJI { get; set; }

        public string TGLSUBMITUNDERWRITING { get; set; }

        public string KODELEADER { get; set; }

        public string KODEREFERENSI { get; set; }

        public string KODEAGEN { get; set; }

        public string NAMALEADER { get; set; }

        public string NAMAREFERENSI { get; set; }

        public string NAMAAGEN { get; set; }

        public string NAMA { get; set; }

        public string ALAMAT { get; set; }

        public string TEMPATLAHIR { get; set; }

        public string TGLLAHIR { get; set; }

        /// <summary>
        /// AGAMA and AGAMA_CODE hold the same choice twice, once as an int and once as a string.
        /// Nothing in this class keeps the two in step, and the same holds for the other int and
        /// _CODE pairs below.
        /// </summary>
        public int AGAMA { get; set; }

        public string AGAMA_CODE { get; set; }

        public int JK { get; set; }

        public string NOHP { get; set; }

        public string PINBB { get; set; }

        public string EMAIL { get; set; }

        /// <summary>
        /// EMAIL_KONFIRM is a separate column, and no comparison with EMAIL happens here.
        /// </summary>
        public string EMAIL_KONFIRM { get; set; }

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
        /// SQLite-net stores bools as integer 0 or 1, and both consent flags are false until a
        /// caller sets them.
        /// </summary>
        public bool SETUJU { get; set; }

        public bool SETUJU_SPAJ { get; set; }

        /// <summary>
        /// This is the first of several address blocks: this one, POLIS, POLIS KORESPONDENSI,
        /// KIRIMPOLIS and TERTANGGUNG. Each block has its own name and _CODE columns for the
        /// address parts, and nothing here copies one block into another.
        /// </summary>
        public string ALAMAT_RT { get; set; }

        public string ALAMAT_RW { get; set; }

        public string ALAMAT_KELURAHAN { get; set; }

        public string ALAMAT_KECAMATAN { get; set; }

        public string ALAMAT_KABUPATEN { get; set; }

        public string ALAMAT_KODEPOS { get; set; }

        public string ALAMAT_PROPINSI_CODE { get; set; }

        public string ALAMAT_PROPINSI { get; set; }

        public string BANK_CODE { get; set; }

        public string ALAMAT_KABUPATEN_CODE { get; set; }

        public string ALAMAT_KECAMATAN_CODE { get; set; }

        public string ALAMAT_KELURAHAN_CODE { get; set; }

        //data polis
        public string POLISNAMA { get; set; }

        public string POLISTMPTLAHIR { get; set; }

        public string POLISTGLLAHIR { get; set; }

        public int POLISJK { get; set; }

        public string POLISJK_CODE { get; set; }

        public int POLISAGAMA { get; set; }

        public string POLISAGAMA_CODE { get; set; }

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
        /// ints, not bools, so each can hold more than two values. The KIRIMPOLIS columns that
        /// follow are free strings with no _CODE partners.
        /// </summary>
        public int POLISALAMATPENGIRIMAN { get; set; }

        public int POLISALAMATLANCARPENGIRIMAN { get; set; }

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

        public string POLISIDENTITAS_CODE { get; set; }

        public string POLISNOHP { get; set; }

        public string POLISEMAIL { get; set; }

        public string EMAIL_POLIS_KONFIRM { get; set; }

        public int POLISKIRIM_POLIS { get; set; }

        public int POLISPEKERJAAN { get; set; }

        public string POLISPEKERJAANTEXT { get; set; }

        public int POLISJABATAN { get; set; }

        public string POLISJABATANTEXT { get; set; }

        public int POLISPENGHASILAN { get; set; }

        public string POLISPENGHASILAN_CODE { get; set; }

        public int POLISSUMBER_PENGHASILAN { get; set; }

        public string POLISSUMBER_PENGHASILAN_CODE { get; set; }

        public string POLISSUMBER_PENGHASILANTEXT { get; set; }

        /// <summary>
        /// Body measures are ints, so only whole numbers can be stored.
        /// </summary>
        public int POLISTINGGIBADAN { get; set; }

        public int POLISBERATBADAN { get; set; }

        //TERTANGGUNG
        public bool POLISTERTANGGUNG { get; set; }

        /// <summary>
        /// POLISTERTANGGUNG above and POLISSAMADENGANTERTANGGUNG further down are two separate bool
        /// columns. Setting one does not change the other, and neither fills the TERTANGGUNG
        /// columns.
        /// </summary>
        public string TERTANGGUNGNAMA { get; set; }

        public string TERTANGGUNGTMPTLAHIR { get; set; }

        public string TERTANGGUNGTGLLAHIR { get; set; }

        public int TERTANGGUNGJK { get; set; }

        public string TERTANGGUNGJK_CODE { get; set; }

        public int TERTANGGUNGAGAMA { get; set; }

        public string TERTANGGUNGAGAMA_CODE { get; set; }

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

        public string TERTANGGUNGIDENTITAS_CODE { get; set; }

        public string TERTANGGUNGNOHP { get; set; }

        public string TERTANGGUNGEMAIL { get; set; }

        public int TERTANGGUNGKIRIM_POLIS { get; set; }

        public int TERTANGGUNGPEKERJAAN { get; set; }

        public string TERTANGGUNGPEKERJAANTEXT { get; set; }

        public int TERTANGGUNGJABATAN { get; set; }

        public string TERTANGGUNGJABATANTEXT { get; set; }

        public int TERTANGGUNGPENGHASILAN { get; set; }

        public string TERTANGGUNGPENGHASILAN_CODE { get; set; }

        public int TERTANGGUNGSUMBER_PENGHASILAN { get; set; }

        public string TERTANGGUNGSUMBER_PENGHASILAN_CODE { get; set; }

        public string TERTANGGUNGSUMBER_PENGHASILANTEXT { get; set; }

        public int TERTANGGUNGTINGGIBADAN { get; set; }

        public int TERTANGGUNGBERATBADAN { get; set; }

        public int JENISPERTANGGUNGAN_INT { get; set; }

        public string JENISPERTANGGUNGAN { get; set; }

        /// <summary>
        /// UANGPERTANGGUNGAN, NILAIPREMI and TOTALSETORANAWAL are strings while PREMI is an int. No
        /// arithmetic is done on them here, and any number format the caller writes is kept as
        /// text.
        /// </summary>
        public string UANGPERTANGGUNGAN { get; set; }

        public string NILAIPREMI { get; set; }

        public int MASAPERTANGGUNGAN { get; set; }

        public string HUBUNGAN_CALONPOLIS_CODE { get; set; }

        public int HUBUNGAN_CALONPOLIS_INT { get; set; }

        public string HUB_CALONPOLIS { get; set; }

        public int ALOKASIINVESTASI { get; set; }

        public string ALOKASIINVESTASI_CODE { get; set; }

        /// <summary>
        /// MASAPREMI is a string, whereas MASAPERTANGGUNGAN above is an int.
        /// </summary>
        public string MASAPREMI { get; set; }

        public int IDENTITAS { get; set; }

        public int FREKUENSIPREMI { get; set; }

        public string FREKUENSIPREMI_CODE { get; set; }

        public int CARABAYARPREMI { get; set; }

        public string CARABAYARPREMI_CODE { get; set; }

        public int PEMBAYARANSETORANAWAL { get; set; }

        public string TOTALSETORANAWAL { get; set; }

        public int PREMI { get; set; }

        /// <summary>
        /// The three SAMADENGAN flags only record a choice; no column here is copied or cleared
        /// when they change.
        /// </summary>
        public bool DATA_SAMADENGANMEMBER { get; set; }

        public bool DATA_POLISKORESPONDENSISAMADENGANKTP { get; set; }

        public bool DATA_TERTANGGUNGKORESPONDENSISAMADENGANKTP { get; set; }

        //data medis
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
        /// PERTANYAAN3_16_TEXT is an int column despite its suffix, so only a whole number fits,
        /// while PERTANYAAN3_17_TEXT below holds a string.
        /// </summary>
        public int PERTANYAAN3_16_TEXT { get; set; }

        public bool PERTANYAAN3_17 { get; set; }

        public string PERTANYAAN3_17_TEXT { get; set; }

        public bool PERTANYAAN4 { get; set; }

        public bool PERTANYAAN5 { get; set; }

        public bool PERTANYAAN6 { get; set; }

        public string PERTANYAAN7_TEXT { get; set; }

        /// <summary>
        /// The _NEW answers repeat the question set as ints instead of bools, so each can hold more
        /// than yes or no. Both sets are stored side by side, and nothing here converts one into
        /// the other.
        /// </summary>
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
        /// As in the older set, PERTANYAAN3_16_NEW_TEXT is an int and PERTANYAAN3_17_NEW_TEXT is a
        /// string.
        /// </summary>
        public int PERTANYAAN3_16_NEW_TEXT { get; set; }

        public int PERTANYAAN3_17_NEW { get; set; }

        public string PERTANYAAN3_17_NEW_TEXT { get; set; }

        public int PERTANYAAN4_NEW { get; set; }

        public int PERTANYAAN5_NEW { get; set; }

        public int PERTANYAAN6_NEW { get; set; }

        public bool POLISSAMADENGANTERTANGGUNG { get; set; }

        /// <summary>
        /// Each BINARY_ column is a string with a matching _URL string. The class stores both as
        /// text and does no encoding, decoding or upload itself.
        /// </summary>
        public string BINARY_KTP { get; set; }

        public string BINARY_PERSETUJUAN { get; set; }

        public string BINARY_KTP_POLIS { get; set; }

        public string BINARY_KTP_PENANGGUNG { get; set; }

        public string BINARY_AKTE_LAHIR { get; set; }

        public string BINARY_KK_TERTANGGUNG { get; set; }

        public string BINARY_TRANSFER_PREMI { get; set; }

        public string BINARY_DOKUMEN_LAIN { get; set; }

        public string BINARY_DOKUMEN_LAIN_2 { get; set; }

        public string BINARY_DOKUMEN_LAIN_3 { get; set; }

        public string BINARY_DOKUMEN_LAIN_4 { get; set; }

        public string BINARY_DOKUMEN_FORM { get; set; }

        public string BINARY_KTP_URL { get; set; }

        public string BINARY_PERSETUJUAN_URL { get; set; }

        public string BINARY_KTP_POLIS_URL { get; set; }

        public string BINARY_KTP_PENANGGUNG_URL { get; set; }

        public string BINARY_AKTE_LAHIR_URL { get; set; }

        public string BINARY_KK_TERTANGGUNG_URL { get; set; }

        public string BINARY_TRANSFER_PREMI_URL { get; set; }

        public string BINARY_DOKUMEN_LAIN_URL { get; set; }

        /// <summary>
        /// Here the numeral follows _URL, so BINARY_DOKUMEN_LAIN_2 pairs with
        /// BINARY_DOKUMEN_LAIN_URL_2, not with a BINARY_DOKUMEN_LAIN_2_URL.
        /// </summary>
        public string BINARY_DOKUMEN_LAIN_URL_2 { get; set; }

        public string BINARY_DOKUMEN_LAIN_URL_3 { get; set; }

        public string BINARY_DOKUMEN_LAIN_URL_4 { get; set; }

        public string BINARY_DOKUMEN_FORM_URL { get; set; }
        
        public string BINARY_NPWP { get; set; }

        public string BINARY_NPWP_URL { get; set; }

        public string BINARY_TABUNGAN { get; set; }

        public string BINARY_TABUNGAN_URL { get; set; }

        public string BINARY_KK_PAJAK { get; set; }

        public string BINARY_KK_PAJAK_URL { get; set; }

        public string BINARY_SK_PAJAK { get; set; }

        public string BINARY_SK_PAJAK_URL { get; set; }

        //TABEL LAMPIRAN
        public bool SETUJU_LAMPIRAN_1 { get; set; }

        public bool SETUJU_LAMPIRAN_2 { get; set; }

        public bool SETUJU_LAMPIRAN_3 { get; set; }

        public bool SETUJU_LAMPIRAN_4 { get; set; }

        public bool SETUJU_LAMPIRAN_5 { get; set; }

        public bool SETUJU_LAMPIRAN_GAIN_1 { get; set; }

        public bool SETUJU_LAMPIRAN_GAIN_2 { get; set; }

        public bool SETUJU_LAMPIRAN_GAIN_3 { get; set; }

        public bool SETUJU_LAMPIRAN_ISTIKMAL { get; set; }

        public bool SETUJU_LAMPIRAN_PROTEKSI8 { get; set; }

        public bool SETUJU_LAMPIRAN_RENSAZO { get; set; }

        public bool SETUJU_LAMPIRAN_CARLISYA { get; set; }

        /// <summary>
        /// KUESIONER_1 to KUESIONER_9 are int answers, and SETUJU_KUESIONER is a separate bool.
        /// Nothing here derives the flag from the answers.
        /// </summary>
        public int KUESIONER_1 { get; set; }

        public int KUESIONER_2 { get; set; }

        public int KUESIONER_3 { get; set; }

        public int KUESIONER_4 { get; set; }

        public int KUESIONER_5 { get; set; }

        public int KUESIONER_6 { get; set; }

        public int KUESIONER_7 { get; set; }

        public int KUESIONER_8 { get; set; }

        public int KUESIONER_9 { get; set; }

        public bool SETUJU_KUESIONER { get; set; }

        /// <summary>
        /// This property is read-only and not a column. Each get runs a new query against
        /// App.CARDatabase.Connection and returns a fresh list, so changes made to the returned
        /// list are not saved. Two reads can differ if the PenerimaManfaat table changes between
        /// them. It uses the app connection rather than _connection, even on an instance built with
        /// the other constructor.
        /// </summary>
        public List<PenerimaManfaat> PENERIMA_MANFAAT
        {
            get
            {
                // The mode flag is read on every get, so the same record switches between matching
                // PIN_LOGIN and matching NOSPAJ if App.SPAJ_TAMBAHAN_MODE changes.
                if (App.SPAJ_TAMBAHAN_MODE)
                {
                    // In this mode a record with PIN_LOGIN "A1" returns every PenerimaManfaat
                    // whose NOSPAJ is "A1", whatever this record's own NOSPAJ holds.
                    return App.CARDatabase.Connection.Table<PenerimaManfaat>().Where(p => p.NOSPAJ == PIN_LOGIN). ToList();
                }
                else
                {
                    // Otherwise rows match on this record's NOSPAJ. With no matching rows the
                    // result is an empty list, not null.
                    return App.CARDatabase.Connection.Table<PenerimaManfaat>().Where(p => p.NOSPAJ == NOSPAJ).ToList();
                }
            }
        }
        public string TOKEN_UPDATE { get; set; }

        public string IDSTATERKIT { get; set; }

        /// <summary>
        /// NOSPAJ is a plain column, not a key. Nothing here stops two TableDaftar rows sharing it,
        /// and if they do, both see the same PENERIMA_MANFAAT rows outside SPAJ_TAMBAHAN_MODE.
        /// </summary>
        public string NOSPAJ { get; set; }

        public string PIN_LOGIN { get; set; }

        /// <summary>
        /// TGLINPUT is the only DateTime column in TableDaftar, and on a new instance it is
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime TGLINPUT { get; set; }


        /// <summary>
        /// This is a field, not a property, so SQLite-net does not map it to a column. The
        /// constructors set it, and GetTableDaftars reads through it.
        /// </summary>
        SQLiteConnection _connection;

        /// <summary>
        /// SQLite-net builds a new instance through this parameterless constructor for every row it
        /// reads back, so each loaded record also picks up App.CARDatabase.Connection here. The app
        /// connection must already exist before any TableDaftar is created or read.
        /// </summary>
        public TableDaftar()
        {
            this._connection = App.CARDatabase.Connection;
        }

        /// <summary>
        /// Lets a caller supply its own connection, which GetTableDaftars then uses. The rows that
        /// query returns are still built by SQLite-net with the parameterless constructor, so they
        /// hold App.CARDatabase.Connection.
        /// </summary>
        public TableDaftar(SQLiteConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Reads every row with no filter or ORDER BY, so row order is whatever SQLite returns.
        /// ToList runs the query at once, and an empty table gives an empty list. The instance this
        /// is called on only supplies the connection.
        /// </summary>
        public IEnumerable<TableDaftar> GetTableDaftars()
        {
            return (from t in _connection.Table<TableDaftar>()
                    select t).ToList();
        }

        /// <summary>
        /// These columns sit after the methods but map like the rest. POLISPENDIDIKAN_INT and
        /// TERTANGGUNGPENDIDIKAN_INT again have string partners kept separately, while the
        /// STATUS_KAWIN columns are ints with no partner.
        /// </summary>
        public int POLISSTATUS_KAWIN { get; set; }

        public string POLISNPWP { get; set; }

        public int POLISPENDIDIKAN_INT { get; set; }

        public string POLISPENDIDIKAN { get; set; }

        public int TERTANGGUNGSTATUS_KAWIN { get; set; }

        public string TERTANGGUNGNPWP { get; set; }

        public int TERTANGGUNGPENDIDIKAN_INT { get; set; }

        public string TERTANGGUNGPENDIDIKAN { get; set; }
    }

    /// <summary>
    /// A plain holder for a list of DataAsuransi, with no key or query of its own. The list is null
    /// until a caller sets it.
    /// </summary>
    public class DetailDataAsuransi
    {
        public List<DataAsuransi> DATAASURANSI { get; set; }
    }

    /// <summary>
    /// These rows link to a form only through NOSPAJ, which is not a key, so a form can have any
    /// number of them. Nothing here loads them.
    /// </summary>
    public class DataAsuransi
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string NOSPAJ { get; set; }

        public string PERUSAHAAN { get; set; }

        public string JENISASURANSI { get; set; }

        /// <summary>
        /// This is an int column, so the largest amount it holds is 2,147,483,647. The similar
        /// UANGPERTANGGUNGAN in TableDaftar is a string.
        /// </summary>
        public int UANGPERTANGUNGAN { get; set; }

        /// <summary>
        /// MASIHBERLAKU, SEDANGDALAMPROSES, BATAL and DITOLAK are strings, not bools, so any text
        /// the caller writes is kept as is.
        /// </summary>
        public string MASIHBERLAKU { get; set; }

        public string SEDANGDALAMPROSES { get; set; }

        public string BATAL { get; set; }

        public string DITOLAK { get; set; }
    }

    public class DetailDataDokter
    {
        public List<DataDokter> DATADOKTER { get; set; }
    }

    /// <summary>
    /// Same shape as DataAsuransi: linked by a non-key NOSPAJ, with no query of its own.
    /// </summary>
    public class DataDokter
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string NOSPAJ { get; set; }

        public string NAMA { get; set; }

        public string ALAMAT { get; set; }

        public string ALASAN { get; set; }
    }

    /// <summary>
    /// PUBLISH is only stored, and no query here filters on it. TGL is a DateTime, while most form
    /// dates are strings.
    /// </summary>
    public class TableNews
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string TITLE { get; set; }

        public DateTime TGL { get; set; }

        public string DESKRIPSI { get; set; }

        public string KONTEN { get; set; }

        public bool PUBLISH { get; set; }
    }

    /// <summary>
    /// DATA is one string column whose content this class does not parse. PREMI is an int, and the
    /// pending date is a string.
    /// </summary>
    public class TablePendingApprove
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string ID_STATERKIT { get; set; }

        public string ID_SPAJ { get; set; }

        public string DATA { get; set; }

        public string NAMA { get; set; }

        public int PREMI { get; set; }

        public string APPROVAL_TGL_PENDING { get; set; }
    }

    public class DetailPenerimaManfaat
    {
        public List<PenerimaManfaat> PENERIMA_MANFAAT { get; set; }
    }

    /// <summary>
    /// Unlike DataAsuransi and DataDokter rows, these are read by TableDaftar.PENERIMA_MANFAAT,
    /// which matches NOSPAJ against either the form's NOSPAJ or its PIN_LOGIN.
    /// </summary>
    public class PenerimaManfaat
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string NOSPAJ { get; set; }

        public string NAMALENGKAP { get; set; }

        public string TEMPATLAHIR { get; set; }

        public string TANGGALLAHIR { get; set; }

        public int JENISKELAMIN { get; set; }

        public string HUBUNGAN { get; set; }

        public string HUBUNGAN_CODE { get; set; }

        /// <summary>
        /// BAGIAN is an int per row, and nothing here checks it against the other rows of the same
        /// form.
        /// </summary>
        public int BAGIAN { get; set; }
    }

    public class DetailPenerimaManfaatSPAJTambahan
    {
        public List<PenerimaManfaatSPAJTambahan> PENERIMA_MANFAAT { get; set; }
    }

    /// <summary>
    /// This class has the same columns as PenerimaManfaat, but it is a separate class and so, under
    /// SQLite-net's default naming, a separate table. TableDaftar.PENERIMA_MANFAAT reads
    /// PenerimaManfaat even in SPAJ_TAMBAHAN_MODE and never reads this table.
    /// </summary>
    public class PenerimaManfaatSPAJTambahan
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string NOSPAJ { get; set; }

        public string NAMALENGKAP { get; set; }

        public string TEMPATLAHIR { get; set; }

        public string TANGGALLAHIR { get; set; }

        public int JENISKELAMIN { get; set; }

        public string HUBUNGAN { get; set; }

        public string HUBUNGAN_CODE { get; set; }

        public int BAGIAN { get; set; }
    }

    /// <summary>
    /// One starter-kit record. The connection field and constructors follow the same pattern as
    /// TableDaftar, so each row read here also grabs App.CARDatabase.Connection.
    /// </summary>
    public class TableStaterKit
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// SQLite-net keeps decimal values in a floating-point column, so a transaction number
        /// beyond about 15 significant digits may not read back exactly.
        /// </summary>
        public decimal NO_TRANSAKSI { get; set; }

        public string ID_STATERKIT { get; set; }

        public string ID_SPAJ { get; set; }

        public string PIN_LOGIN { get; set; }

        public string TGL_STATERKIT { get; set; }

        public string NAMA_BOOKING { get; set; }

        public string DATA_DRAFT { get; set; }

        public string ID_TUJUAN_TRANSFER { get; set; }

        /// <summary>
        /// STATUS is a plain int, so any int can be stored, whether or not TableStaterKitStatus
        /// names it. Comparing against the enum needs a cast.
        /// </summary>
        public int STATUS { get; set; }

        public string NO_VA { get; set; }

        public string MESSAGE_PENDING { get; set; }

        public int APPROVAL_AAJI { get; set; }

        public string NAMA_TRANSFER { get; set; }

        public string NO_SPAJ_VALID { get; set; }

        public string TGL_PERTAMA_SUBMIT { get; set; }

        public int CLOSING_PERIOD { get; set; }

        public int FLAGEDIT { get; set; }


        SQLiteConnection _connection;

        public TableStaterKit()
        {
            this._connection = App.CARDatabase.Connection;
        }

        public TableStaterKit(SQLiteConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Orders by ID_STATERKIT, a string, so SQLite sorts it as text. For example, "10" comes
        /// before "9", and null ids sort first.
        /// </summary>
        public IEnumerable<TableStaterKit> GetStaterKits()
        {
            return _connection.Table<TableStaterKit>().OrderBy(t => t.ID_STATERKIT).ToList();
        }
    }

    /// <summary>
    /// TableStaterKit.STATUS values; 3 (submitted), 5 and 9 are final, and the form is locked
    /// then.
    /// </summary>
    public enum TableStaterKitStatus
    {
        /// <summary>
        /// These numbers are what STATUS holds in stored rows, so changing one changes the meaning
        /// of every existing row with that value.
        /// </summary>
        DRAFT = 2,
        VERIFIED = 5,
        POLISSUED = 9
    }

    /// <summary>
    /// TableStaterkitSPAJTambahan.STATUS values that end an additional application.
    /// </summary>
    public enum TableStaterkitSPAJTambahanStatus
    {
        /// <summary>
        /// As with TableStaterKitStatus, these values are what STATUS holds in stored rows, so they
        /// cannot change without changing what existing rows mean.
        /// </summary>
        CANCELED = 5,
        POLISISSUED = 9
    }

    /// <summary>
    /// TableDaftar.PREMI and PEMBAYARANSETORANAWAL before a choice is made.
    /// </summary>
    public enum PembayaranPremi
    {
        // Position of the "Pilih : " prompt in arrayPremi and arrayPremiGain, as MainActivity.Submit reads it.
        none = 3
    }

    /// <summary>
    /// none is 0, the default of an int, so a field that is never set already reads as none when
    /// cast to this enum. PembayaranPremi is different: its none is 3, while an unset int field
    /// holds 0.
    /// </summary>
    public enum PembayaranPremiPeriode
    {
        none = 0
    }

    /// <summary>
    /// Rows for additional applications, keyed by ID. They follow the same connection pattern as
    /// TableStaterKit, so each row read also takes App.CARDatabase.Connection through the
    /// parameterless constructor.
    /// </summary>
    public class TableStaterkitSPAJTambahan
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string PIN_LOGIN { get; set; }

        public string USERID { get; set; }

        public string NO_SPAJ { get; set; }

        public string NOPOLIS { get; set; }

        public string NO_VA { get; set; }

        public int STATUS { get; set; }

        /// <summary>
        /// The four DateTime columns start at DateTime.MinValue on a new instance, so an unset date
        /// reads as that value rather than null.
        /// </summary>
        public DateTime TGL_REQUEST { get; set; }

        public DateTime TGL_SUBMIT_AWAL { get; set; }

        public DateTime TGL_SUBMIT_AKHIR { get; set; }

        public DateTime TGL_APPROVE { get; set; }
    
        public string MESSAGE_PENDING { get; set; }

        public string DATA_DRAFT { get; set; }


        SQLiteConnection _connection;

        public TableStaterkitSPAJTambahan()
        {
            this._connection = App.CARDatabase.Connection;
        }

        public TableStaterkitSPAJTambahan(SQLiteConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Orders by PIN_LOGIN as text, with nulls first. Rows that share a PIN have no further
        /// ordering, and an empty table gives an empty list.
        /// </summary>
        public IEnumerable<TableStaterkitSPAJTambahan> GetStaterKitSPAJTambahans()
        {
            return _connection.Table<TableStaterkitSPAJTambahan>().OrderBy(t => t.PIN_LOGIN).ToList();
        }
    }
}
