/*
 * Exercises MainActivity end to end. Each test resets app state through the shared ApiFixture and
 * launches the activity on a Device. It then drives the activity with text commands such as
 * "type", "click", "ok" and "screen". Finally it checks the dialogs shown, the static App state,
 * the CARDatabase rows and what SpajApi.SpajApiServer recorded. Tests call Login before
 * CompleteTheDraft, and both before submitting. App and the server state are static, and the "app"
 * collection keeps these tests from running in parallel with the others in that collection.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.StandIn;
using SPAJMobile.Droid;
using SPAJMobile.Models;
using SPAJMobile.Services;
using SPAJMobile.Utils.Tables;
using Xunit;

namespace SPAJMobile.Tests
{
    /// <summary>
    /// MainActivity on the stand-in device, driven by the device's commands, against the API
    /// stand-in.
    /// </summary>
    [Collection("app")]
    public class MainActivityTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own launched
        /// device, and Dispose closes it afterwards.
        /// </summary>
        private readonly Device device;

        public MainActivityTests(ApiFixture api)
        {
            // The reset comes before the launch so the new activity starts from cleared state, not
            // from what an earlier test left behind.
            api.ResetApp();
            device = Device.Launch(typeof(MainActivity));
        }

        public void Dispose()
        {
            device.Dispose();
        }

        private void Login(string code)
        {
            // Each reply is trimmed and must end in "ok". The code is typed into
            // txtLoginKodeAkses, and the click then runs the login with it.
            Assert.EndsWith("ok", device.Run("type txtLoginKodeAkses " + code).Trim());
            Assert.EndsWith("ok", device.Run("click btnLogin").Trim());
        }

        /// <summary>
        /// Fills the draft as the completed form leaves it, with one beneficiary and the appendix
        /// consent of its product.
        /// </summary>
        private void CompleteTheDraft()
        {
            device.OnUi(() =>
            {
                CompleteDraft.Fill(App.CurrentTableDaftar);
                App.CurrentTableDaftar.SETUJU_LAMPIRAN_GAIN_1 = true;
                // The row's NOSPAJ is the draft's PIN_LOGIN. It carries BAGIAN 100, which is the
                // total the submit check accepts, as SharesNotTotalling100AreRefused shows.
                App.CARDatabase.Connection.Insert(new PenerimaManfaat() { NOSPAJ = App.CurrentTableDaftar.PIN_LOGIN, NAMALENGKAP = "ANI", HUBUNGAN_CODE = "03", BAGIAN = 100 });
            });
        }

        [Fact]
        public void AnUnknownAccessCodeShowsTheAlertAndStaysOnTheLogin()
        {
            Login("NOPE");

            Assert.Contains(device.Dialogs, d => d.Message == "Kode akses tidak ditemukan.");
            // The failed login leaves the mode off and creates no draft.
            Assert.False(App.SPAJ_TAMBAHAN_MODE);
            Assert.Null(App.CurrentTableDaftar);
        }

        /// <summary>
        /// Answers every lookup with a kit of STATUS 1, whatever the id. This lets the login pass
        /// the code check and reach the master-data step.
        /// </summary>
        private class KitFoundStore : IDataStore<BindingIdStaterKit>
        {
            public Task<BindingIdStaterKit> GetItemAsync(string id)
            {
                return Task.FromResult(new BindingIdStaterKit() { STATUS = 1 });
            }
        }

        [Fact]
        public void AFoundCodeWhoseMasterDataFailsShowsTheAlertAndStaysOnTheLogin()
        {
            ServiceLocator.Instance.Register<IDataStore<BindingIdStaterKit>, KitFoundStore>();
            // Port 1 on the loopback address leaves the master-data request nothing to connect to,
            // so it fails and the alert appears.
            App.ApiUrl = "http://127.0.0.1:1";

            Login("AKS1001");

            Assert.Contains(device.Dialogs, d => d.Message == "Data master gagal diambil dari server.");
            Assert.Null(App.CurrentTableDaftar);
        }

        [Fact]
        public void AKnownAccessCodeStartsTheAdditionalModeDraft()
        {
            // The code is typed in lower case. NO_SPAJ_SELECTED ends up upper-cased while
            // PIN_LOGIN keeps the typed form. The token and the single kit row come from the
            // server's data for that code.
            Login("aks1001");

            Assert.True(App.SPAJ_TAMBAHAN_MODE);
            Assert.Equal("AKS1001", App.NO_SPAJ_SELECTED);
            Assert.Equal("aks1001", App.CurrentTableDaftar.PIN_LOGIN);
            Assert.Equal("tk1001a7f3c9", App.CurrentUser.TOKEN);
            var kit = App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Single();
            Assert.Equal("SP2026000101", kit.NO_SPAJ);
            Assert.NotEmpty(App.MASTER_DATA);
            // "screen" lists the views, which shows that the submit button is displayed.
            Assert.Contains("btnSubmit Button", device.Run("screen"));
        }

        [Fact]
        public void SubmittingAFreshDraftShowsTheAppsAlertsAndPostsNothing()
        {
            Login("AKS1001");

            device.Run("click btnSubmit");

            // A fresh draft fails two checks, and both messages appear in this order without
            // anything being posted.
            Assert.Equal(new[] { "Metode Penawaran SPAJ harus dipilih", "Penerima manfaat harus diisi" }, device.Dialogs.Select(d => d.Message));
            Assert.Empty(SpajApi.SpajApiServer.Submissions);
        }

        [Fact]
        public void ACompleteDraftIsSubmittedOnConfirmation()
        {
            Login("AKS1001");
            CompleteTheDraft();

            device.Run("click btnSubmit");
            Assert.Equal("Apakah anda sudah yakin untuk melakukan submit data ini?", device.Dialogs.Single().Message);
            // Accepting the confirmation is what sends the draft.
            device.Run("ok");

            Assert.StartsWith("Submit Berhasil.", device.Dialogs.Single().Message);
            var posted = SpajApi.SpajApiServer.Submissions.Single();
            Assert.Equal("SubmitSPAJTambahan", posted.Api);
            Assert.Equal("BUDI SANTOSO", (string)posted.Data["POLISNAMA"]);
            // After the accepted submit, the local kit row's STATUS becomes 3.
            Assert.Equal(3, App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Single().STATUS);
        }

        /// <summary>
        /// The policyholder is the insured here too, and the shares must total exactly 100.
        /// </summary>
        [Fact]
        public void SharesNotTotalling100AreRefused()
        {
            Login("AKS1001");
            CompleteTheDraft();
            var rows = App.CARDatabase.Connection;
            string[] refused = { "Total Besar Bagian (%) semua penerima manfaat masih belum 100%" };
            device.OnUi(() =>
            {
                var ani = rows.Table<PenerimaManfaat>().Single();
                // With only ANI, a share of 60 totals 60. The later BUDI row at 50 brings the
                // total to 110. So totals both under and over 100 get the same refusal.
                ani.BAGIAN = 60;
                rows.Update(ani);
            });

            device.Run("click btnSubmit");
            Assert.Equal(refused, device.Dialogs.Select(d => d.Message));
            // Dismisses the refusal before the second attempt.
            device.Run("ok");
            device.OnUi(() => rows.Insert(new PenerimaManfaat() { NOSPAJ = App.CurrentTableDaftar.PIN_LOGIN, NAMALENGKAP = "BUDI", HUBUNGAN_CODE = "03", BAGIAN = 50 }));
            device.Run("click btnSubmit");

            Assert.Equal(refused, device.Dialogs.Select(d => d.Message));
            Assert.Empty(SpajApi.SpajApiServer.Submissions);
        }

        [Fact]
        public void ASubmitTheServerRefusesShowsItsMessage()
        {
            Login("AKS1001");
            CompleteTheDraft();
            // Renaming the server's kit after login makes the server reject the submit. Its reason
            // follows "Submit Gagal." in the dialog.
            SpajApi.SpajApiServer.Kits.Single(k => k.KODEAKSES == "AKS1001").KODEAKSES = "AKS1001-LAMA";

            device.Run("click btnSubmit");
            device.Run("ok");

            Assert.Equal("Submit Gagal. Token tidak valid", device.Dialogs.Single().Message);
            Assert.Empty(SpajApi.SpajApiServer.Submissions);
        }

        [Fact]
        public void TheReadmesExampleFillsInTheFormAndSubmitsIt()
        {
            string script = System.IO.Path.Combine(AppContext.BaseDirectory, "submit-spaj.txt");
            // The script sits in the test output folder, and blank and "#" lines are skipped.
            // Login is not called first, so the script itself must log in, fill the form and
            // confirm the submit.
            foreach (string line in System.IO.File.ReadLines(script).Where(l => l != "" && !l.StartsWith("#")))
            {
                Assert.EndsWith("ok", device.Run(line).Trim());
            }

            Assert.StartsWith("Submit Berhasil.", device.Dialogs.Single().Message);
            var posted = SpajApi.SpajApiServer.Submissions.Single();
            Assert.Equal("BUDI SANTOSO", (string)posted.Data["TERTANGGUNGNAMA"]);
            Assert.Equal(2, (int)posted.Data["JENISPERTANGGUNGAN_INT"]);
        }

        [Fact]
        public void AnUnpaidKitGivesTheVirtualAccountToPay()
        {
            // For AKS1003 the answer carries a virtual account and no submission is recorded. Even
            // so, the local STATUS still becomes 3.
            Login("AKS1003");
            CompleteTheDraft();

            device.Run("click btnSubmit");
            device.Run("ok");

            Assert.Contains("Virtual Account : 8808120026000103", device.Dialogs.Single().Message);
            Assert.Empty(SpajApi.SpajApiServer.Submissions);
            Assert.Equal(3, App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Single().STATUS);
        }
    }
}
