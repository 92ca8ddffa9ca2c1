// Stand-in for the SPAJ API server: answers the app's api/user calls from the made-up data in
// data/*.json and from the drafts and submissions posted while it runs.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SpajApi
{
    /// <summary>
    /// A draft or submission the server accepted: the endpoint, the token it came with, the
    /// starter kit it was matched to and the decoded TableDaftar.
    /// </summary>
    public sealed record Posted(string Api, string Token, string IdStaterKit, JObject Data);

    /// <summary>
    /// A starter kit of data/kits.json. STATUS (1 new, 2 draft saved, 3 submitted), LastToken,
    /// DataDraft and the submit dates change as drafts and submissions arrive.
    /// </summary>
    public class StaterKit
    {
        public string KODEAKSES { get; set; }
        public string IDSTATERKIT { get; set; }
        public string TOKEN { get; set; }
        public string KDAGENPENUTUP { get; set; }
        public string NO_SPAJ { get; set; }
        public string NO_VA { get; set; }
        public string NAMA_BOOKING { get; set; }
        public DateTime TGL_STATERKIT { get; set; }
        public decimal NO_TRANSAKSI { get; set; }
        public bool PREMI_LUNAS { get; set; }
        public int STATUS { get; set; } = 1;
        public string LastToken { get; set; }
        public string DataDraft { get; set; }
        public DateTime? TglSubmitAwal { get; set; }
        public DateTime? TglSubmitAkhir { get; set; }
    }

    public static class SpajApiServer
    {
        static readonly object Gate = new object();
        static JArray master, agents, policyholders, rates;
        static JObject regions, alamat, parameters;
        static List<StaterKit> kits;

        public static readonly ConcurrentQueue<Posted> Submissions = new ConcurrentQueue<Posted>();
        public static readonly ConcurrentQueue<Posted> Drafts = new ConcurrentQueue<Posted>();
        public static IReadOnlyList<StaterKit> Kits => kits;

        static SpajApiServer()
        {
            Reset();
        }

        /// <summary>
        /// Reloads data/*.json and forgets every draft and submission.
        /// </summary>
        public static void Reset()
        {
            lock (Gate)
            {
                master = (JArray)Load("master");
                agents = (JArray)Load("agents");
                policyholders = (JArray)Load("policyholders");
                rates = (JArray)Load("rates");
                regions = (JObject)Load("regions");
                alamat = (JObject)Load("alamat");
                parameters = (JObject)Load("parameters");
                kits = Load("kits").ToObject<List<StaterKit>>();
                Submissions.Clear();
                Drafts.Clear();
            }
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            }
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();
            var api = app.MapGroup("/api/user");

            api.MapGet("master", () => Json(master));
            api.MapGet("getmaster", (HttpRequest r) => Json(Level(Q(r, "kode")).Select(x => new { SCODE = x["CODE"], SDESC = x["DESCRIPTION"] })));
            api.MapGet("MSTKOTAKECKEL", (HttpRequest r) => Json(Level(Q(r, "kode"))
                .Where(x => (string)x["PARENT"] == Q(r, "ID"))
                .Select(x => new { CODE = x["CODE"], DESCRIPTION = x["DESCRIPTION"] })));
            api.MapGet("ValidAgen", (HttpRequest r) => ValidAgen(Q(r, "Token"), Q(r, "UserId")));
            api.MapGet("MasterPH", (HttpRequest r) => MasterPH(Q(r, "noktp")));
            api.MapGet("getAlamatKirimPolis", (HttpRequest r) => AlamatKirimPolis(Q(r, "Token"), Q(r, "kode")));
            api.MapGet("RateGainProtection", (HttpRequest r) => Rate(Q(r, "umur_tertanggung"), Q(r, "masa")));
            api.MapGet("ParameterCarlisya", (HttpRequest r) => Json((string)parameters["ParameterCarlisya"]?[Q(r, "Param")]));
            api.MapGet("LoginKodeAkses", (HttpRequest r) => Login(Q(r, "kode")));
            api.MapGet("RefreshStaterKit", (HttpRequest r) => Json(KitRow(kits.FirstOrDefault(k => Same(k.IDSTATERKIT, Q(r, "ID"))))));
            api.MapGet("RefreshStaterKitSPAJTambahan", (HttpRequest r) => Json(KitRowTambahan(kits.FirstOrDefault(k => Same(k.KODEAKSES, Q(r, "PIN"))))));
            api.MapPost("Submit", async (HttpRequest r) => Submit("Submit", await r.ReadFormAsync()));
            api.MapPost("SubmitSPAJTambahan", async (HttpRequest r) => Submit("SubmitSPAJTambahan", await r.ReadFormAsync()));
            api.MapPost("Draft", async (HttpRequest r) => Draft(await r.ReadFormAsync()));
            return app;
        }

        static IResult ValidAgen(string token, string userId)
        {
            if (FindKit(token) == null)
            {
                return Json(new { Status = false, Result = (object)null, Message = "Token tidak valid" });
            }
            var agen = Agent(userId.Trim());
            if (agen == null)
            {
                return Json(new { Status = false, Result = (object)null, Message = "Kode agen " + userId + " tidak ditemukan" });
            }
            return Json(new { Status = true, Result = agen, Message = "Agen " + agen["NamaAgen"] + " ditemukan" });
        }

        /// <summary>
        /// The relations a policyholder may have with the insured: a known KTP number gets its own
        /// list, any other number the whole RELATIONPH list, in master order.
        /// </summary>
        static IResult MasterPH(string noKtp)
        {
            var ph = policyholders.FirstOrDefault(p => (string)p["NOKTP"] == noKtp.Trim());
            var codes = ph?["RELASI"].Values<string>().ToList();
            return Json(master.Where(m => (string)m["TIPE"] == "RELATIONPH" && (codes == null || codes.Contains((string)m["SCODE"]))));
        }

        static IResult AlamatKirimPolis(string token, string kode)
        {
            var kit = FindKit(token);
            var rows = alamat.GetValue(kode, StringComparison.OrdinalIgnoreCase) as JArray;
            if (kit == null || rows == null)
            {
                return Json(new { MESSAGE = kit == null ? "Token tidak valid" : "Kode alamat " + kode + " tidak dikenal", RESULTS = new JArray(), STATUS = 0 });
            }
            // Agent addresses belong to an agent: a kit sees its closing agent's only.
            var results = rows.Cast<JObject>()
                .Where(a => a["KDAGEN"] == null || (string)a["KDAGEN"] == kit.KDAGENPENUTUP)
                .Select(a => new JObject(a.Properties().Where(p => p.Name != "KDAGEN")))
                .ToList();
            return Json(new { MESSAGE = results.Count + " alamat ditemukan", RESULTS = results, STATUS = 1 });
        }

        /// <summary>
        /// The rate of the band holding the age for the term, as a string; "0" outside the table.
        /// </summary>
        static IResult Rate(string umur, string masa)
        {
            double.TryParse(umur, NumberStyles.Float, CultureInfo.InvariantCulture, out double age);
            int.TryParse(masa, out int term);
            var rate = rates.FirstOrDefault(x => (int)x["MASA"] == term && age >= (double)x["UMUR_MIN"] && age <= (double)x["UMUR_MAX"]);
            return Json((string)rate?["RATE"] ?? "0");
        }

        static IResult Login(string kode)
        {
            var kit = kits.FirstOrDefault(k => Same(k.KODEAKSES, kode.Trim()));
            if (kit == null)
            {
                return Json(new { STATUS = 0 });
            }
            var agen = Agent(kit.KDAGENPENUTUP);
            return Json(new
            {
                STATUS = 1,
                kit.IDSTATERKIT,
                kit.TOKEN,
                kit.KDAGENPENUTUP,
                LISENSIAGENPENUTUP = (string)agen?["NoLisensi"],
                NAMAAGENPENUTUP = (string)agen?["NamaAgen"]
            });
        }

        static object KitRow(StaterKit kit)
        {
            if (kit == null)
            {
                return null;
            }
            lock (Gate)
            {
                return new
                {
                    kit.NO_TRANSAKSI,
                    ID_STATERKIT = kit.IDSTATERKIT,
                    ID_SPAJ = kit.NO_SPAJ,
                    PIN_LOGIN = kit.KODEAKSES,
                    TGL_STATERKIT = kit.TGL_STATERKIT.ToString("yyyy-MM-dd"),
                    kit.NAMA_BOOKING,
                    DATA_DRAFT = kit.DataDraft,
                    kit.STATUS,
                    kit.NO_VA,
                    MESSAGE_PENDING = Pending(kit),
                    NO_SPAJ_VALID = kit.STATUS == 3 ? kit.NO_SPAJ : null,
                    TGL_PERTAMA_SUBMIT = kit.TglSubmitAwal?.ToString("yyyy-MM-dd HH:mm:ss")
                };
            }
        }

        static object KitRowTambahan(StaterKit kit)
        {
            if (kit == null)
            {
                return null;
            }
            lock (Gate)
            {
                // The table's dates are not nullable: a date not yet known is left out.
                var row = new Dictionary<string, object>
                {
                    ["PIN_LOGIN"] = kit.KODEAKSES,
                    ["USERID"] = kit.KDAGENPENUTUP,
                    ["NO_SPAJ"] = kit.NO_SPAJ,
                    ["NOPOLIS"] = null,
                    ["NO_VA"] = kit.NO_VA,
                    ["STATUS"] = kit.STATUS,
                    ["TGL_REQUEST"] = kit.TGL_STATERKIT,
                    ["MESSAGE_PENDING"] = Pending(kit),
                    ["DATA_DRAFT"] = kit.DataDraft
                };
                if (kit.TglSubmitAwal != null)
                {
                    row["TGL_SUBMIT_AWAL"] = kit.TglSubmitAwal;
                    row["TGL_SUBMIT_AKHIR"] = kit.TglSubmitAkhir;
                }
                return row;
            }
        }

        static IResult Submit(string api, IFormCollection form)
        {
            string token = form["Token"];
            var kit = FindKit(token);
            var data = Decode(form["Data"]);
            if (kit == null || data == null)
            {
                return Reply(false, 0, kit == null ? "Token tidak valid" : "Data SPAJ tidak dapat dibaca", null);
            }
            lock (Gate)
            {
                if (!kit.PREMI_LUNAS)
                {
                    return Reply(true, 6, "Premi pertama SPAJ " + kit.NO_SPAJ + " belum dibayar ke Virtual Account " + kit.NO_VA, null);
                }
                kit.STATUS = 3;
                kit.LastToken = Guid.NewGuid().ToString("N");
                kit.TglSubmitAwal ??= DateTime.Now;
                kit.TglSubmitAkhir = DateTime.Now;
                Submissions.Enqueue(new Posted(api, token, kit.IDSTATERKIT, data));
                return Reply(true, 0, "SPAJ " + kit.NO_SPAJ + " sudah diterima.", kit.LastToken);
            }
        }

        /// <summary>
        /// Keeps a draft unless it was made from an older state than the last one kept (its
        /// TOKEN_UPDATE is not the last token given out) and Overwrite is not "1".
        /// </summary>
        static IResult Draft(IFormCollection form)
        {
            string token = form["Token"];
            string id = form["IdStaterKit"];
            var kit = FindKit(token);
            var data = Decode(form["Data"]);
            if (kit == null || !(Same(kit.IDSTATERKIT, id) || Same(kit.KODEAKSES, id)))
            {
                return Reply(false, 0, kit == null ? "Token tidak valid" : "Starter kit " + id + " tidak sesuai dengan token", null);
            }
            if (data == null)
            {
                return Reply(false, 0, "Data SPAJ tidak dapat dibaca", null);
            }
            lock (Gate)
            {
                if (form["Overwrite"] != "1" && ((string)data["TOKEN_UPDATE"] ?? "") != (kit.LastToken ?? ""))
                {
                    return Reply(true, 3, "Data sudah berubah", null);
                }
                kit.STATUS = Math.Max(kit.STATUS, 2);
                kit.LastToken = Guid.NewGuid().ToString("N");
                kit.DataDraft = form["Data"];
                Drafts.Enqueue(new Posted("Draft", token, kit.IDSTATERKIT, data));
                return Reply(true, 0, "Draft SPAJ " + kit.NO_SPAJ + " tersimpan.", kit.LastToken);
            }
        }

        static IResult Reply(bool status, int error, string message, string lastToken)
        {
            return Json(new { Status = status, Error = error, Message = message, LastToken = lastToken });
        }

        /// <summary>
        /// A kit by the token the app sends: its TOKEN, or its access code in any case.
        /// </summary>
        static StaterKit FindKit(string token)
        {
            return string.IsNullOrEmpty(token) ? null : kits.FirstOrDefault(k => k.TOKEN == token || Same(k.KODEAKSES, token));
        }

        static JObject Agent(string userId)
        {
            return agents.Cast<JObject>().FirstOrDefault(a => (string)a["UserId"] == userId);
        }

        static string Pending(StaterKit kit)
        {
            return kit.PREMI_LUNAS ? null : "Menunggu pembayaran premi pertama ke Virtual Account " + kit.NO_VA;
        }

        /// <summary>
        /// Base64 of UTF-8 JSON to a JObject, dates kept as the text sent; null when unreadable.
        /// </summary>
        static JObject Decode(string base64)
        {
            try
            {
                var json = Encoding.UTF8.GetString(Convert.FromBase64String(base64));
                using var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
                return JObject.Load(reader);
            }
            catch (Exception)
            {
                return null;
            }
        }

        static IEnumerable<JToken> Level(string kode)
        {
            return regions.GetValue(kode, StringComparison.OrdinalIgnoreCase) as JArray ?? new JArray();
        }

        static bool Same(string a, string b)
        {
            return !string.IsNullOrEmpty(b) && string.Equals(a, b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        static string Q(HttpRequest r, string key)
        {
            return r.Query[key].ToString();
        }

        static JToken Load(string name)
        {
            return JToken.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", name + ".json")));
        }

        static IResult Json(object value)
        {
            return Results.Content(JsonConvert.SerializeObject(value), "application/json");
        }
    }
}
