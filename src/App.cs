/*
 * Holds app-wide static state for an SPAJ form flow: API addresses, the current user, the draft
 * rows being edited and the master lookup lists. Setting CurrentIDStaterKit or
 * CurrentIDStaterKitSPAJTambahan loads the matching draft from the local SQLite database through
 * CARDatabase, or inserts a new default draft. Each draft property setter also stores a JSON
 * snapshot of the assigned object in its *Old string. Initialize must run before any of these
 * setters or the API refresh methods, since they all read CARDatabase. GetDataMaster,
 * RefreshStaterKit and RefreshStaterKitSpajTambahan copy server data into local tables, and the
 * classes after App are plain property holders with no behaviour.
 */
using Android.OS;
using Android.Support.V4.App;

using System.Collections.ObjectModel;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using SPAJMobile.Models;
using System.Collections.Generic;
using SPAJMobile.Utils.Tables;
using System.Threading.Tasks;
using SPAJMobile.Services;
using System.Linq;
using SQLite;
using Plugin.Connectivity;
using System;
using SPAJMobile.Utils;
using SPAJMobile.Droid.Helpers;
using System.Reflection;
using Android.Content.PM;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace SPAJMobile
{
    public class App
    {
        public static bool UseMockDataStore = true;
        public static string BackendUrl = "http://localhost:5000";
        public static string ApiUrl = "https://spaj-api.example";

        /// <summary>
        /// Being const, these two values are copied into the calling code at compile time, unlike
        /// the static fields above, which can be reassigned at run time.
        /// </summary>
        public const string IP_ADDRESS = "spaj-api.example";
        public const string REST_URL_API = "https://spaj-api.example/api/";

        public static string VERSION_MOBISS { get; set; }
        /// <summary>
        /// ValidateVersion compares this value to the assembly version, and while it is null or
        /// blank the check fails.
        /// </summary>
        public static string VERSION_SPAJ { get; set; }

        public static double PixelRatioTextSize = 1;
        public static double RatioTextSize = 18;

        /// <summary>
        /// Created only in Initialize; the draft setters, GetDataMaster and both refresh methods
        /// dereference it, so calling any of them first throws NullReferenceException.
        /// </summary>
        public static Database CARDatabase;
        public static Users CurrentUser;
        public static PenerimaManfaat DataPenerimaManfaat { get; set; }
        public static string NO_SPAJ_SELECTED = "";
        public static string Id_StaterKit_Selected = "";
        /// <summary>
        /// GetDataMaster clears this instance at its start and, on success, replaces it with a new
        /// dictionary keyed by TIPE, so a reference taken before the call keeps pointing at the
        /// cleared, empty instance.
        /// </summary>
        public static Dictionary<string, List<TableMaster>> MASTER_DATA = new Dictionary<string, List<TableMaster>>();

        /// <summary>
        /// Each snapshot is written only by the matching property setter, so later edits to fields
        /// of the current object leave it at the values from assignment time; assigning null stores
        /// the JSON text "null".
        /// </summary>
        public static string TableDaftarOld = string.Empty;
        public static string TableDaftarOldTemp = string.Empty;
        public static string TableDaftarSPAJTambahanOld = string.Empty;

        private static TableDaftar currentTableDaftar = null;
        public static bool AllowExit = true;
        public static string MessageExit = "";
        public static string TitleExit = "";
        public static int RecNumFAQ = 0;
        public static string SearchFAQ = "";

        private static TableDaftar currentTableDaftarTemp = null;
        private static TableSPAJTambahan currentTableDaftarSPAJTambahan = null;
        public static int premi = 0;
        public static bool IsFromListPendaftaran = false;
        public static TableDaftar CurrentTableDaftar
        {
            get => currentTableDaftar;
            set
            {
                currentTableDaftar = value;
                // The snapshot is taken on every assignment, including the one made when a draft
                // is loaded or created below, so it always mirrors the object as it was handed
                // over.
                TableDaftarOld = JsonConvert.SerializeObject(value);
            }
        }
        public static TableDaftar CurrentTableDaftarTemp
        {
            get => currentTableDaftarTemp;
            set
            {
                currentTableDaftarTemp = value;
                TableDaftarOldTemp = JsonConvert.SerializeObject(value);
            }
        }
        public static TableSPAJTambahan CurrentTableDaftarSPAJTambahan
        {
            get => currentTableDaftarSPAJTambahan;
            set
            {
                currentTableDaftarSPAJTambahan = value;
                TableDaftarSPAJTambahanOld = JsonConvert.SerializeObject(value);
            }
        }
        private static string currentIDStaterKitSPAJTambahan = null;
        public static string CurrentIDStaterKitSPAJTambahan
        {
            get => currentIDStaterKitSPAJTambahan;
            set
            {
                // These stay empty, so every new draft built by this setter starts with blank
                // KODEREFERENSI and NAMAREFERENSI.
                var REFCODE = "";
                var REFNAME = "";
                // The id is stored before the lookup, so if the query or the insert throws, the
                // getter still returns the new id while the current draft is left unchanged or
                // partly set.
                currentIDStaterKitSPAJTambahan = value;
                // The first row whose PIN_LOGIN equals the value is taken; when several rows
                // match, the rest are ignored.
                var draft = CARDatabase.Connection.Table<TableSPAJTambahan>().Where(p => p.PIN_LOGIN == value).FirstOrDefault();
                if (draft == null)
                {
                    var NOSPAJ = "";
                    // When no kit row exists, NOSPAJ stays as the empty string and the draft is
                    // still created.
                    var kit = CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN == currentIDStaterKitSPAJTambahan).FirstOrDefault();
                    if (kit != null)
                    {
                        NOSPAJ = kit.NO_SPAJ;
                    }
                    // This default differs from the main draft in CurrentIDStaterKit: here only
                    // SETUJU_LAMPIRAN_4 starts true, while the other four lampiran flags start
                    // false.
                    CurrentTableDaftarSPAJTambahan = new TableSPAJTambahan()
                    {
                        IDSTATERKIT = currentIDStaterKitSPAJTambahan,
                        NOSPAJ = NOSPAJ,
                        KODEREFERENSI = REFCODE,
                        NAMAREFERENSI = REFNAME,
                        SETUJU_LAMPIRAN_1 = false,
                        SETUJU_LAMPIRAN_2 = false,
                        SETUJU_LAMPIRAN_3 = false,
                        SETUJU_LAMPIRAN_4 = true,
                        SETUJU_LAMPIRAN_5 = false,
                        POLISPEKERJAAN = 0,
                        TERTANGGUNGPEKERJAAN = 0,
                        POLISJABATAN = 0,
                        TERTANGGUNGJABATAN = 0,
                        HUBUNGAN_INT = 0,
                        HUBUNGAN = "Anak",
                        PIN_LOGIN = currentIDStaterKitSPAJTambahan,
                        SETUJU_LAMPIRAN_GAIN_1 = false,
                        SETUJU_LAMPIRAN_GAIN_2 = false,
                        SETUJU_LAMPIRAN_GAIN_3 = false,
                        JENISPERTANGGUNGAN_INT = 0
                    };
                    // The object is assigned, and its snapshot taken, before Insert runs, so if
                    // Insert throws the property already holds a draft that was never stored.
                    CARDatabase.Connection.Insert(CurrentTableDaftarSPAJTambahan);
                }
                else
                {
                    // An existing draft also goes through the property, so the snapshot is rebuilt
                    // from the stored values.
                    CurrentTableDaftarSPAJTambahan = draft;
                }
            }
        }
        public static bool SPAJ_TAMBAHAN_MODE { get; set; }
        public static string CAMERA_BINARY_TARGET { get; set; }
        private static string currentIDStaterKit = null;
        public static string CurrentIDStaterKit
        {
            get => currentIDStaterKit;
            set
            {
                var REFCODE = "";
                var REFNAME = "";
                currentIDStaterKit = value;
                TableDaftar tableDaftar;
                // SPAJ_TAMBAHAN_MODE must be set before this property because it picks the lookup
                // column: PIN_LOGIN in that mode, IDSTATERKIT otherwise. A draft created with the
                // mode off never gets PIN_LOGIN, so looking it up later with the mode on finds
                // nothing and inserts a second TableDaftar row.
                if (SPAJ_TAMBAHAN_MODE)
                {
                    tableDaftar = CARDatabase.Connection.Table<TableDaftar>().Where(p => p.PIN_LOGIN == currentIDStaterKit).FirstOrDefault();
                    if (tableDaftar == null)
                    {
                        var NOSPAJ = "";
                        // In this mode the SPAJ number comes from
                        // TableStaterkitSPAJTambahan.NO_SPAJ, matched by PIN_LOGIN, not from
                        // TableStaterKit.
                        var kit = CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN == currentIDStaterKit).FirstOrDefault();
                        if (kit != null)
                        {
                            NOSPAJ = kit.NO_SPAJ;
                        }
                        CurrentTableDaftar = new TableDaftar()
                        {
                            IDSTATERKIT = currentIDStaterKit,
                            NOSPAJ = NOSPAJ,
                            KODEREFERENSI = REFCODE,
                            NAMAREFERENSI = REFNAME,
                            SETUJU_LAMPIRAN_1 = true,
                            SETUJU_LAMPIRAN_2 = true,
                            SETUJU_LAMPIRAN_3 = true,
                            SETUJU_LAMPIRAN_4 = true,
                            SETUJU_LAMPIRAN_5 = true,
                            POLISPEKERJAAN = 0,
                            TERTANGGUNGPEKERJAAN = 0,
                            POLISJABATAN = 0,
                            TERTANGGUNGJABATAN = 0,
                            HUBUNGAN_INT = 0,
                            HUBUNGAN = "Anak",
                            PIN_LOGIN = currentIDStaterKit,
                            SETUJU_LAMPIRAN_GAIN_1 = false,
                            SETUJU_LAMPIRAN_GAIN_2 = false,
                            SETUJU_LAMPIRAN_GAIN_3 = false,
                            JENISPERTANGGUNGAN_INT = 0
                        };
                        CARDatabase.Connection.Insert(CurrentTableDaftar);
                    }
                    else
                    {
                        CurrentTableDaftar = tableDaftar;
                    }
                    // Returning here keeps the IDSTATERKIT lookup below from also running and
                    // inserting another draft.
                    return;
                }
                // Drafts made in the mode branch also set IDSTATERKIT to the same id, so this
                // lookup can find them too.
                tableDaftar = CARDatabase.Connection.Table<TableDaftar>().Where(p => p.IDSTATERKIT == value).FirstOrDefault();
                if (tableDaftar == null)
                {
                    var NOSPAJ = "";
                    var kit = CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == currentIDStaterKit).FirstOrDefault();
                    if (kit != null)
                    {
                        NOSPAJ = kit.ID_SPAJ;
                    }
                    // Unlike the mode branch, PIN_LOGIN is left unset here; in both branches all
                    // five SETUJU_LAMPIRAN flags start true and the GAIN flags start false.
                    CurrentTableDaftar = new TableDaftar()
                    {
                        IDSTATERKIT = currentIDStaterKit,
                        NOSPAJ = NOSPAJ,
                        KODEREFERENSI = REFCODE,
                        NAMAREFERENSI = REFNAME,
                        SETUJU_LAMPIRAN_1 = true,
                        SETUJU_LAMPIRAN_2 = true,
                        SETUJU_LAMPIRAN_3 = true,
                        SETUJU_LAMPIRAN_4 = true,
                        SETUJU_LAMPIRAN_5 = true,
                        POLISPEKERJAAN = 0,
                        TERTANGGUNGPEKERJAAN = 0,
                        POLISJABATAN = 0,
                        TERTANGGUNGJABATAN = 0,
                        HUBUNGAN_INT = 0,
                        HUBUNGAN = "Anak",
                        SETUJU_LAMPIRAN_GAIN_1 = false,
                        SETUJU_LAMPIRAN_GAIN_2 = false,
                        SETUJU_LAMPIRAN_GAIN_3 = false,
                        JENISPERTANGGUNGAN_INT = 0
                    };
                    CARDatabase.Connection.Insert(CurrentTableDaftar);
                }
                else
                {
                    CurrentTableDaftar = tableDaftar;
                }
            }
        }

        public static string VERSION
        {
            get
            {
                // The version is parsed from the assembly's full name, and Version.ToString gives
                // all four parts, for example 1.2.0.0.
                var assembly = typeof(App).GetTypeInfo().Assembly;
                var assemblyName = new AssemblyName(assembly.FullName);
                return assemblyName.Version.ToString();
            }
        }

        public static bool EditPenerimaManfaat { get; set; } = false;
        public static int PENERIMA_MANFAAT_REQUEST_CODE { get; set; } = 111;

        public static ObservableCollection<PenerimaManfaat> ListPenerimaManfaat { get; set; }

        public static Android.Net.Uri URI_FOTO_1 { get; set; }
        public static Android.Net.Uri URI_FOTO_2 { get; set; }
        public static Android.Net.Uri URI_FOTO_3 { get; set; }
        public static Android.Net.Uri URI_FOTO_4 { get; set; }
        public static Android.Net.Uri URI_FOTO_5 { get; set; }
        public static Android.Net.Uri URI_FOTO_6 { get; set; }
        public static Fragment lampiran = new Fragment();
        public static Fragment dokumen = new Fragment();

        

        public static bool ValidateVersion()
        {
            if (!string.IsNullOrWhiteSpace(VERSION_SPAJ))
            {
                if (VERSION_SPAJ != VERSION)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }

        public static void Initialize()
        {
            // Both registrations use the same service type, with LoginSpajDataStore registered
            // second; which one resolves depends on how ServiceLocator treats a repeated
            // registration.
            ServiceLocator.Instance.Register<IDataStore<BindingIdStaterKit>, MockDataStore>();

            ServiceLocator.Instance.Register<IDataStore<BindingIdStaterKit>, LoginSpajDataStore>();

            // CARDatabase comes into being here, so this call must come before any draft setter or
            // data method that reads it.
            CARDatabase = new Database();
        }

        /// <summary>
        /// The local table and the in-memory lists are cleared before connectivity is checked. When
        /// offline, or when any step fails, MASTER_DATA stays empty and TableMaster has no rows
        /// until the next successful call; false is then returned, so the caller can tell.
        /// </summary>
        public static async Task<bool> GetDataMaster()
        {
            CARDatabase.Connection.DeleteAll<TableMaster>();
            MASTER_DATA.Clear();


            if (CrossConnectivity.Current.IsConnected)
            {
                try
                {
                    HttpClientHandler clientHandler = new HttpClientHandler();

                    using HttpClient client = new HttpClient(clientHandler);
                    // A new client is made and disposed on every call, and the handler is handed
                    // to it.
                    client.BaseAddress = new Uri(ApiUrl + "/");

                    // GetStringAsync throws on a non-success status, and the catch below turns
                    // that into false with both stores left empty.
                    string result = await client.GetStringAsync("api/user/master");
                    // Deserialization runs on the thread pool, so the caller's thread does not
                    // parse the full reply.
                    var masterRows = await Task.Run(() =>
                    {
                        return JsonConvert.DeserializeObject<List<BindingMaster>>(result);
                    });

                    // A reply body of JSON null deserializes to null; this block is then skipped
                    // and the method falls through to false with both stores empty.
                    if (masterRows != null)
                    {
                        List<TableMaster> rows = new List<TableMaster>();
                        foreach (var p in masterRows)
                        {
                            var tm = new TableMaster()
                            {
                                TIPE = p.TIPE,
                                SCODE = p.SCODE,
                                SDESC = p.SDESC
                            };
                            // Each row is inserted on its own. A failure partway through leaves
                            // the rows before it stored, and the exception is then caught
                            // below and the call returns false.
                            CARDatabase.Connection.Insert(tm);
                            rows.Add(tm);
                        }

                        // Rows with TIPE GENDER, GENDER and RELIGION give two keys holding lists
                        // of 2 and 1. A row with a null TIPE makes ToDictionary throw, which is
                        // caught and gives false; by then every row is already stored in
                        // TableMaster while MASTER_DATA stays empty.
                        MASTER_DATA = rows.GroupBy(p => p.TIPE)
                                         .ToDictionary(item => item.Key, item => item.ToList());

                        //OVERRIDDEN LOCALLY
                        MASTER_DATA["RELIGION"].Clear();
                        // The religion and gender lists are replaced only in memory, so the
                        // TableMaster rows keep the server's values. If the server sends no
                        // RELIGION or GENDER group, the indexer throws. That exception is caught
                        // below and the call returns false, and the lists grouped from the server
                        // are kept without these replacements.
                        MASTER_DATA["RELIGION"].Add(new TableMaster() { SCODE = "I", SDESC = "Islam", TIPE = "RELIGION" });
                        MASTER_DATA["RELIGION"].Add(new TableMaster() { SCODE = "K", SDESC = "Katolik", TIPE = "RELIGION" });
                        MASTER_DATA["RELIGION"].Add(new TableMaster() { SCODE = "P", SDESC = "Protestan", TIPE = "RELIGION" });
                        MASTER_DATA["RELIGION"].Add(new TableMaster() { SCODE = "B", SDESC = "Budha", TIPE = "RELIGION" });
                        MASTER_DATA["RELIGION"].Add(new TableMaster() { SCODE = "H", SDESC = "Hindu", TIPE = "RELIGION" });
                        MASTER_DATA["RELIGION"].Add(new TableMaster() { SCODE = "C", SDESC = "Konghutju", TIPE = "RELIGION" });
                        MASTER_DATA["RELIGION"].Add(new TableMaster() { SCODE = "N/A", SDESC = "Lainnya", TIPE = "RELIGION" });

                        MASTER_DATA["GENDER"].Clear();
                        MASTER_DATA["GENDER"].Add(new TableMaster() { SCODE = "M", SDESC = "Laki-Laki", TIPE = "GENDER" });
                        MASTER_DATA["GENDER"].Add(new TableMaster() { SCODE = "F", SDESC = "Wanita", TIPE = "GENDER" });
                        return true;
                    }
                }
                catch (Exception)
                {

                }
            }
            // Reached when offline, when the reply deserializes to null, or after any caught
            // exception.
            return false;
        }

        /// <summary>
        /// Downloads the whole file into memory. sFilePath must be an absolute URI, or the Uri
        /// constructor throws and the returned task faults; HTTP errors also fault it, since
        /// nothing is caught.
        /// </summary>
        public static async Task<MemoryStream> DownloadAsync(string sFilePath)
        {
            Uri uriResult = new Uri(sFilePath);

            HttpClientHandler clientHandler = new HttpClientHandler();

            using HttpClient client = new HttpClient(clientHandler);
            client.BaseAddress = uriResult;
            byte[] data = await client.GetByteArrayAsync(uriResult);
            MemoryStream stream = new MemoryStream();

            stream.Write(data, 0, data.Length);
            // The stream is rewound so the caller reads from the first byte; the client is
            // disposed on return but the stream is not, so the caller must dispose it.
            stream.Seek(0, SeekOrigin.Begin);

            return stream;
        }

        /// <summary>
        /// Copies the array into a new stream on the thread pool and rewinds it to position 0; a
        /// null array throws inside the task and surfaces when awaited.
        /// </summary>
        public static async Task<MemoryStream> OpenPdfBinary(byte[] Data)
        {
            MemoryStream stream = new MemoryStream();
            await Task.Run(() =>
            {
                stream.Write(Data, 0, Data.Length);
                stream.Seek(0, SeekOrigin.Begin);
                return;
            });
            return stream;
        }

        /// <summary>
        /// Reloads a starter kit from the API into TableStaterKit. Offline, or when the server does
        /// not know the kit, the local row stays as it is.
        /// </summary>
        public static async Task RefreshStaterKit(string idStaterKit)
        {
            // The id goes into the query string as written, so an id of SK01 sends ID=SK01.
            var kit = await GetFromApi<TableStaterKit>("RefreshStaterKit", "ID=" + idStaterKit);
            if (kit != null)
            {
                // The local row is matched on ID_STATERKIT exactly, while the SPAJ tambahan
                // refresh matches its key ignoring case.
                var local = CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == idStaterKit).FirstOrDefault();
                if (local == null)
                {
                    CARDatabase.Connection.Insert(kit);
                }
                else
                {
                    // The fetched object takes the local row's ID before Update, so the update is
                    // keyed to the row already stored here instead of to whatever ID the server
                    // sent.
                    kit.ID = local.ID;
                    CARDatabase.Connection.Update(kit);
                }
            }
        }

        /// <summary>
        /// Reloads an additional-SPAJ starter kit, keyed by its access code, into
        /// TableStaterkitSPAJTambahan, as RefreshStaterKit does.
        /// </summary>
        public static async Task RefreshStaterKitSpajTambahan(string pinLogin)
        {
            var kit = await GetFromApi<TableStaterkitSPAJTambahan>("RefreshStaterKitSPAJTambahan", "PIN=" + pinLogin);
            if (kit != null)
            {
                // Both sides are upper-cased, so a stored PIN_LOGIN of ABC1 matches a call with
                // abc1 and that row is updated, not duplicated.
                var local = CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN.ToUpper() == pinLogin.ToUpper()).FirstOrDefault();
                if (local == null)
                {
                    CARDatabase.Connection.Insert(kit);
                }
                else
                {
                    kit.ID = local.ID;
                    CARDatabase.Connection.Update(kit);
                }
            }
        }

        /// <summary>
        /// Returns null when offline or when anything throws, including a reply that cannot be cast
        /// to T, so callers cannot tell offline, a failed request and an unknown key apart.
        /// </summary>
        private static async Task<T> GetFromApi<T>(string action, string query) where T : class
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                return null;
            }
            try
            {
                return (T)await new HttpRequest().RequestJSONObject(HttpRequest.RESTServices.User, HttpRequest.METHOD.GET, action, query, typeof(T));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class RejectModelView
    {
        public int STATUS { get; set; }
    }
    public class BindingViewModel
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public string NewPass { get; set; }
    }


    public class BindingGetPortofolio
    {
        public List<ModelPortofolio> Result { get; set; }
    }

    public class ModelPortofolio
    {
        public string NOMEMBER { get; set; }
        public string NOPOLIS { get; set; }
        public string PATHFILE { get; set; }
        public int STATUS { get; set; }
    }
    public class BindingGetNetworkViewModel
    {

        public bool Status { get; set; }
        public int Total { get; set; }
        public Jaringan[] Result { get; set; }
    }
    
    /// <summary>
    /// One node of a tree: CHILDREN holds nested nodes of the same type, and PARENTID, IS_LAST,
    /// HAVE_CHILDREN and JUMLAHDOWNLINE are separate fields that nothing here keeps consistent with
    /// CHILDREN.
    /// </summary>
    public class Jaringan
    {
        public string ID { get; set; }
        public string NAMA { get; set; }
        public string PARENTID { get; set; }
        public int STATUS { get; set; }
        public bool IS_LAST { get; set; }
        public bool HAVE_CHILDREN { get; set; }
        public decimal FPREMIGROUP { get; set; }
        public decimal FPREMIGROUPSYSTEM { get; set; }
        public decimal FPREMIPRIBADI { get; set; }
        public decimal FPREMIPRIBADISYSTEM { get; set; }
        public string STATUSMEMBER { get; set; }
        public string PERINGKAT { get; set; }
        public string BONUSPOSISI { get; set; }
        public string NOPOLIS { get; set; }
        public int JUMLAHDOWNLINE { get; set; }
        public Jaringan[] CHILDREN { get; set; }

    }
    
    public class BindingModelParamAgent
    {
        public bool Status { get; set; }
        public List<ModelParamAgent> Result { get; set; }
    }

    public class ModelParamAgent
    {
        public int STATUS { get; set; }
        public string KODEAGENT { get; set; }
        public string NAMAAGENT { get; set; }
        public string NOIDAGENT { get; set; }
        public string NOLISENSI { get; set; }
    }
    
    public class MasterListPLResult
    {
        public string SCODE { get; set; }
        public string SDESC { get; set; }
    }
    /// <summary>
    /// This class and ModelIuran are internal, unlike the public classes around them, so only this
    /// assembly can use them.
    /// </summary>
    class ModelMasterKotaKecKel
    {
        public string CODE { get; set; }
        public string DESCRIPTION { get; set; }
    }
    class ModelIuran
    {
        public string iuran_peserta_dasar { get; set; }
        public string iuran_peserta_top_up { get; set; }
    }

    public class NewsBindingViewModel
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public List<NewsViewModel> Result { get; set; }
    }

    public class NewsViewModel
    {
        public string Title { get; set; }
        public DateTime Tanggal { get; set; }
        public string Deskripsi { get; set; }
        public string Konten { get; set; }
        public bool Publish { get; set; }
    }
    public class BindingNoSPAJViewModel
    {
        public string Message { get; set; }
    }
    public class BindingLoginViewModelAgen
    {
        public bool Status { get; set; }
        public LoginInfoViewModelAgen Result { get; set; }
        public string Message { get; set; }
    }
    public class LoginInfoViewModelAgen
    {
        public string UserId { get; set; }
        public string NamaAgen { get; set; }
        public string NoLisensi { get; set; }
    }
    /// <summary>
    /// Reply of Submit, SubmitSPAJTambahan and Draft. Error is only read when Status is true, and a
    /// success gives the token the next draft must carry in TOKEN_UPDATE.
    /// </summary>
    public class SubmitViewModel
    {
        public bool Status { get; set; }
        public int Error { get; set; }
        public string Message { get; set; }
        public string LastToken { get; set; }
    }
    public class ModelLoginAgen
    {
        public int STATUS { get; set; }
        public string TOKENLOGIN { get; set; }
        public string KODEAGENT { get; set; }
        public string NAMAAGENT { get; set; }
        public string NOLISENSIAGENT { get; set; }
    }

    public class BindingFile
    {
        /// <summary>
        /// With Newtonsoft.Json, a byte array property like this is read from and written as a
        /// base64 string.
        /// </summary>
        public byte[] DATA { get; set; }
        public int STATUS { get; set; }
    }

}
