/*
 * Tests App's static entry points against an ApiFixture that serves the API, checking master data
 * loading and its failure, the access-code login, how starter kits map to draft rows, the stream
 * helpers and the version check. Every test in the "app" collection shares the fixture and App's
 * static state, so the constructor resets the app before each test. Failure cases point App.ApiUrl
 * at a port with nothing listening.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using SPAJMobile.Utils.Tables;
using SPAJMobile.ViewModels;
using Xunit;

namespace SPAJMobile.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time and share the fixture, which the static App
    /// state needs.
    /// </summary>
    [Collection("app")]
    public class CoreTests
    {
        private readonly ApiFixture api;

        public CoreTests(ApiFixture api)
        {
            this.api = api;
            // xUnit builds a new instance for each test, so this reset runs before every test and
            // no test sees another's data.
            api.ResetApp();
        }

        [Fact]
        public async Task GetDataMasterFillsTheListsAndTableMasterFromTheApi()
        {
            // The master list is fetched straight from the API first, so the row count is compared
            // with what was served rather than with a fixed number.
            string served = await new HttpClient().GetStringAsync(api.Url + "/api/user/master");
            int rows = Newtonsoft.Json.Linq.JArray.Parse(served).Count;

            Assert.True(await App.GetDataMaster());

            Assert.Equal(rows, App.CARDatabase.Connection.Table<TableMaster>().Count());
            Assert.Equal(new[] { "Islam", "Katolik", "Protestan", "Budha", "Hindu", "Konghutju", "Lainnya" }, App.MASTER_DATA["RELIGION"].Select(p => p.SDESC));
            Assert.Equal(new[] { "M", "F" }, App.MASTER_DATA["GENDER"].Select(p => p.SCODE));
            Assert.NotEmpty(App.MASTER_DATA["PREMMETH"]);
        }

        [Fact]
        public async Task GetDataMasterWithTheApiDownLeavesTheListsEmpty()
        {
            // Loading once first means the failing call below has to empty lists that were filled,
            // not just leave empty ones alone.
            await App.GetDataMaster();
            // Binding to port 0 lets the system pick a free port; the listener is stopped once its
            // number is read, leaving a port where connections are refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            App.ApiUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Assert.False(await App.GetDataMaster());

            Assert.Empty(App.MASTER_DATA);
            Assert.Equal(0, App.CARDatabase.Connection.Table<TableMaster>().Count());
        }

        [Fact]
        public async Task LoggingInAsksTheApiForTheStarterKitOfTheAccessCode()
        {
            var login = new LoginViewModel();

            await login.LoggingIn("AKS1001");
            Assert.Equal(1, login.BindingIdStarterKit.STATUS);
            Assert.Equal("SK1001", login.BindingIdStarterKit.IDSTATERKIT);
            Assert.False(login.IsBusy);

            await login.LoggingIn("NOPE");
            Assert.Equal(0, login.BindingIdStarterKit.STATUS);
            Assert.Null(login.BindingIdStarterKit.IDSTATERKIT);

            // A good login followed by one against an unreachable address shows that a failed
            // lookup sets BindingIdStarterKit to null instead of keeping the earlier result.
            await login.LoggingIn("AKS1001");
            App.ApiUrl = "http://127.0.0.1:1";
            await login.LoggingIn("AKS1002");
            Assert.Null(login.BindingIdStarterKit);
        }

        [Fact]
        public void AssigningAStarterKitCreatesOneDraftAndReusesIt()
        {
            var db = App.CARDatabase.Connection;
            db.Insert(new TableStaterKit() { ID_STATERKIT = "SK1001", ID_SPAJ = "SP-NORMAL" });
            App.CurrentIDStaterKit = "SK1001";
            int id = App.CurrentTableDaftar.ID;
            // Assigning the same starter kit a second time must reuse the draft: the ID stays the
            // same and the table keeps a single row, whose NOSPAJ comes from the starter kit.
            App.CurrentIDStaterKit = "SK1001";

            Assert.Equal(id, App.CurrentTableDaftar.ID);
            Assert.Equal("SP-NORMAL", db.Table<TableDaftar>().Single().NOSPAJ);
        }

        [Fact]
        public void InAdditionalModeTheDraftIsKeyedByTheAccessCode()
        {
            var db = App.CARDatabase.Connection;
            db.Insert(new TableStaterkitSPAJTambahan() { PIN_LOGIN = "AKS1001", NO_SPAJ = "SP-TAMBAHAN" });
            // In additional mode the access code is used as the key: the draft takes PIN_LOGIN
            // from it and NOSPAJ from the matching TableStaterkitSPAJTambahan row.
            App.SPAJ_TAMBAHAN_MODE = true;
            App.CurrentIDStaterKit = "AKS1001";
            App.CurrentIDStaterKit = "AKS1001";

            var draft = db.Table<TableDaftar>().Single();
            Assert.Equal("AKS1001", draft.PIN_LOGIN);
            Assert.Equal("SP-TAMBAHAN", draft.NOSPAJ);
            Assert.Equal(draft.ID, App.CurrentTableDaftar.ID);

            // The additional form keeps its own TableSPAJTambahan row; setting the same code twice
            // still leaves exactly one row.
            App.CurrentIDStaterKitSPAJTambahan = "AKS1001";
            App.CurrentIDStaterKitSPAJTambahan = "AKS1001";
            var tambahan = db.Table<TableSPAJTambahan>().Single();
            Assert.Equal("SP-TAMBAHAN", tambahan.NOSPAJ);
            Assert.Equal(tambahan.ID, App.CurrentTableDaftarSPAJTambahan.ID);

            db.Insert(new TableStaterkitSPAJTambahan() { PIN_LOGIN = "AKS1002", NO_SPAJ = "SP-KEDUA" });
            // Switching to another code loads the row for that code, shown by its different
            // NOSPAJ.
            App.CurrentIDStaterKitSPAJTambahan = "AKS1002";
            Assert.Equal("SP-KEDUA", App.CurrentTableDaftarSPAJTambahan.NOSPAJ);
        }

        [Fact]
        public async Task DownloadAsyncReturnsTheServedBytesRewound()
        {
            byte[] served = await new HttpClient().GetByteArrayAsync(api.Url + "/api/user/master");

            var stream = await App.DownloadAsync(api.Url + "/api/user/master");

            // Position 0 shows the stream is rewound, so a reader starts at the first byte without
            // seeking.
            Assert.Equal(0, stream.Position);
            Assert.Equal(served, stream.ToArray());
        }

        [Fact]
        public async Task OpenPdfBinaryReturnsTheGivenBytesRewound()
        {
            var stream = await App.OpenPdfBinary(new byte[] { 37, 80, 68, 70 });

            Assert.Equal(0, stream.Position);
            Assert.Equal(new byte[] { 37, 80, 68, 70 }, stream.ToArray());
        }

        [Fact]
        public void ValidateVersionAcceptsOnlyTheAssemblysOwnVersion()
        {
            // Only an exact match with App.VERSION passes; any other text, and null, fails.
            App.VERSION_SPAJ = App.VERSION;
            Assert.True(App.ValidateVersion());
            App.VERSION_SPAJ = "0.0.0.1";
            Assert.False(App.ValidateVersion());
            App.VERSION_SPAJ = null;
            Assert.False(App.ValidateVersion());
        }
    }
}
