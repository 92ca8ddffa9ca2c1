using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using SPAJMobile.Utils.Tables;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPAJMobile.Tests
{
    /// <summary>
    /// Starts the API stand-in on a free loopback port, points App.ApiUrl at it and gives the app a
    /// fresh personal folder, as the example does with SPAJ_API_URL.
    /// </summary>
    public sealed class ApiFixture : IDisposable
    {
        public WebApplication Api { get; }
        public string Url { get; }

        public ApiFixture()
        {
            string home = Path.Combine(Path.GetTempPath(), "spaj-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Api = SpajApi.SpajApiServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
            Api.StartAsync().GetAwaiter().GetResult();
            Url = Api.Urls.First();
            App.ApiUrl = Url;
        }

        /// <summary>
        /// Empties the app's tables and state so each test starts from a new install.
        /// </summary>
        public void ResetApp()
        {
            SpajApi.SpajApiServer.Reset();
            App.ApiUrl = Url;
            App.SPAJ_TAMBAHAN_MODE = false;
            App.CurrentTableDaftar = null;
            App.CurrentUser = null;
            App.MASTER_DATA.Clear();
            App.Initialize();
            var c = App.CARDatabase.Connection;
            c.DeleteAll<TableDaftar>();
            c.DeleteAll<TableStaterKit>();
            c.DeleteAll<TableStaterkitSPAJTambahan>();
            c.DeleteAll<TableSPAJTambahan>();
            c.DeleteAll<PenerimaManfaat>();
            c.DeleteAll<TableMaster>();
            c.DeleteAll<Users>();
        }

        public void Dispose()
        {
            Api.StopAsync().GetAwaiter().GetResult();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<ApiFixture>
    {
    }
}
