/*
 * Drives the beneficiary screen through the emulated device with text commands such as type,
 * click, pick, date, ok and back. The tests then check both the beneficiary rows MainActivity
 * shows and the PenerimaManfaat rows in the app's database. Each test gets an app and API server
 * reset by the shared ApiFixture, launches MainActivity and logs in with access code AKS1001
 * before doing anything else. The last two tests call SaveToDraft on the UI thread and compare the
 * token the app keeps with the LastToken and drafts the local API server recorded.
 */
using System;
using System.Linq;
using System.Reflection;
using Android.StandIn;
using Android.Widget;
using SPAJMobile.Droid;
using SPAJMobile.Droid.Activities;
using SPAJMobile.Utils.Tables;
using Xunit;

namespace SPAJMobile.Tests
{
    /// <summary>
    /// The beneficiary screen reached from the form on MainActivity, and its SaveToDraft against
    /// the API stand-in.
    /// </summary>
    [Collection("app")]
    public class BeneficiaryTests : IDisposable
    {
        /// <summary>
        /// One device per test, launched in the constructor and disposed in Dispose, so no screen
        /// or dialog carries over; xUnit builds a new instance of this class for every test.
        /// </summary>
        private readonly Device device;

        public BeneficiaryTests(ApiFixture api)
        {
            // The reset runs before the launch so MainActivity starts against empty tables and a
            // reloaded server.
            api.ResetApp();
            device = Device.Launch(typeof(MainActivity));
            // Every test starts logged in with AKS1001, which the saved beneficiary rows carry as
            // their NOSPAJ.
            Run("type txtLoginKodeAkses AKS1001");
            Run("click btnLogin");
        }

        public void Dispose()
        {
            device.Dispose();
        }

        private string Run(string command)
        {
            string output = device.Run(command);
            // Each command's output must end in ok, so a failed step stops the test where it went
            // wrong; the whole output is returned for commands like screen.
            Assert.EndsWith("ok", output);
            return output;
        }

        /// <summary>
        /// Fills the open beneficiary screen (relation 3 = Anak unless told) and presses Simpan.
        /// </summary>
        private void Fill(string name, string share, string relation = "3")
        {
            // An empty name skips typing and leaves the field as opened, which
            // AnEmptyNameGivesItsAlert relies on.
            if (name != "")
            {
                Run("type txtNamaBP " + name);
            }
            // Clicking the birth date field opens a picker that the date command answers;
            // 2010-03-04 shows as 04 March 2010 in the rows.
            Run("click txtTglLahirBP");
            Run("date 2010-03-04");
            Run("pick spnrJenisKelaminBP 2");
            // An empty relation leaves the spinner on its placeholder.
            if (relation != "")
            {
                Run("pick spnrHubunganBP " + relation);
            }
            Run("type txtBagian " + share);
            Run("click btnSimpan");
        }

        private void Add(string name, string share)
        {
            Run("click btnTambahPenerima");
            Fill(name, share);
        }

        private string[] Rows()
        {
            // The screen output lists one view per line; only the beneficiary row views, which
            // carry their row index in brackets, are kept, trimmed.
            return Run("screen").Split('\n').Where(l => l.StartsWith("tvPenerimaManfaat")).Select(l => l.Trim()).ToArray();
        }

        private string[] Messages()
        {
            return device.Dialogs.Select(d => d.Message).ToArray();
        }

        [Fact]
        public void TwoBeneficiariesShowInTheFormsList()
        {
            Add("ANI", "40");
            Add("BUDI", "60");

            // After Simpan the beneficiary screen has closed, so MainActivity is in front again.
            Assert.Equal("MainActivity", device.Foreground.GetType().Name);
            Assert.Equal(new[]
            {
                "tvPenerimaManfaatNama[0] TextView \"Nama : ANI\"",
                "tvPenerimaManfaatTanggalLahir[0] TextView \"Tgl. Lahir : 04 March 2010\"",
                "tvPenerimaManfaatHubungan[0] TextView \"Hubungan : Anak\"",
                "tvPenerimaManfaatBagian[0] TextView \"Bagian : 40 %\"",
                "tvPenerimaManfaatNama[1] TextView \"Nama : BUDI\"",
                "tvPenerimaManfaatTanggalLahir[1] TextView \"Tgl. Lahir : 04 March 2010\"",
                "tvPenerimaManfaatHubungan[1] TextView \"Hubungan : Anak\"",
                "tvPenerimaManfaatBagian[1] TextView \"Bagian : 60 %\"",
            }, Rows());
            var saved = App.CARDatabase.Connection.Table<PenerimaManfaat>().ToList();
            // Relation pick 3 (Anak) is stored as code 03 and sex pick 2 as 1, for both rows.
            Assert.All(saved, p => Assert.Equal(("AKS1001", "03", 1), (p.NOSPAJ, p.HUBUNGAN_CODE, p.JENISKELAMIN)));
        }

        [Fact]
        public void AThirdShareOverTheTotalGivesTheTotalAlertAndSavesNothing()
        {
            Add("ANI", "40");
            Add("BUDI", "60");

            // 40 + 60 already make 100, so another 10 would make 110 and is refused.
            Add("CICI", "10");

            Assert.Equal(new[] { "Total Besar Bagian (%) semua penerima manfaat tidak boleh lebih dari 100%" }, Messages());
            // The refused third beneficiary is not stored.
            Assert.Equal(2, App.CARDatabase.Connection.Table<PenerimaManfaat>().Count());
        }

        [Fact]
        public void AnEmptyNameGivesItsAlert()
        {
            Add("", "40");

            Assert.Equal(new[] { "Nama Lengkap harus diisi!" }, Messages());
            Assert.Equal(0, App.CARDatabase.Connection.Table<PenerimaManfaat>().Count());
        }

        [Fact]
        public void ARelationLeftOnThePlaceholderGivesItsAlert()
        {
            Run("click btnTambahPenerima");
            // A share of 100 alone is within the total, so only the missing relation can raise the
            // alert.
            Fill("ANI", "100", "");

            Assert.Equal(new[] { "Hubungan Tertanggung harus diisi!" }, Messages());
            Assert.Equal(0, App.CARDatabase.Connection.Table<PenerimaManfaat>().Count());
        }

        [Fact]
        public void EditingOneChangesItsRow()
        {
            Add("ANI", "40");
            Add("BUDI", "60");

            // The number after the view id picks the row: 1 is BUDI, the second one added.
            Run("click btnPenerimaManfaatEdit 1");
            Assert.Equal("BUDI", device.OnUi(() => device.Foreground.FindViewById<EditText>(Resource.Id.txtNamaBP).Text));
            Run("type txtBagian 50");
            // Relation pick 4 shows as Orang Tua.
            Run("pick spnrHubunganBP 4");
            Run("click btnSimpan");

            var rows = Rows();
            Assert.Contains("tvPenerimaManfaatBagian[1] TextView \"Bagian : 50 %\"", rows);
            Assert.Contains("tvPenerimaManfaatHubungan[1] TextView \"Hubungan : Orang Tua\"", rows);
            Assert.Contains("tvPenerimaManfaatBagian[0] TextView \"Bagian : 40 %\"", rows);
            // Editing replaces the row instead of adding a third.
            Assert.Equal(2, App.CARDatabase.Connection.Table<PenerimaManfaat>().Count());
        }

        [Fact]
        public void AnEditStaysAnEditWhenTheAppWasInTheBackground()
        {
            Add("ANI", "40");
            Run("click btnPenerimaManfaatEdit 0");
            var screen = device.Foreground;
            // OnStop is not public, so reflection calls it on the UI thread as if the app went to
            // the background mid-edit.
            device.OnUi(() => screen.GetType().GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null));

            Run("type txtBagian 50");
            Run("click btnSimpan");

            // A single row with share 50 shows the save still updated the edited row instead of
            // inserting a new one.
            Assert.Equal(50, App.CARDatabase.Connection.Table<PenerimaManfaat>().Single().BAGIAN);
        }

        [Fact]
        public void ARowWithoutARelationCodeOpensForEditing()
        {
            // A row inserted straight into the database has no HUBUNGAN_CODE, unlike rows saved
            // through the screen.
            device.OnUi(() => App.CARDatabase.Connection.Insert(new PenerimaManfaat() { NOSPAJ = "AKS1001", NAMALENGKAP = "ANI", TANGGALLAHIR = "04 March 2010", BAGIAN = 100 }));
            Run("click btnTambahPenerima");
            Run("back");

            Run("click btnPenerimaManfaatEdit 0");

            Assert.Equal("ANI", device.OnUi(() => device.Foreground.FindViewById<EditText>(Resource.Id.txtNamaBP).Text));
        }

        [Fact]
        public void DeletingOneAsksAndRemovesItOnOk()
        {
            Add("ANI", "40");
            Add("BUDI", "60");

            Run("click btnPenerimaManfaatHapus 0");
            Assert.Equal(new[] { "Anda yakin untuk hapus data penerima manfaat ?" }, Messages());
            // ok confirms the delete: ANI at index 0 goes, and BUDI moves up to index 0.
            Run("ok");

            Assert.Equal(new[] { "tvPenerimaManfaatNama[0] TextView \"Nama : BUDI\"" }, Rows().Where(r => r.StartsWith("tvPenerimaManfaatNama")));
            Assert.Equal("BUDI", App.CARDatabase.Connection.Table<PenerimaManfaat>().Single().NAMALENGKAP);
        }

        /// <summary>
        /// At most five: a sixth is refused, while one of five can still be edited.
        /// </summary>
        [Fact]
        public void FiveAtMostButOneOfFiveCanBeEdited()
        {
            for (int i = 0; i < 4; i++)
            {
                Add("ANAK" + i, "10");
            }
            Add("IBU", "20");

            // Four shares of 10 and one of 20 make five beneficiaries at 60 %, so this sixth share
            // of 10 (70 % in all) is refused for the count, not the total.
            Add("AYAH", "10");
            Assert.Equal(new[] { "Penerima besar manfaat maksimal hanya 5 orang" }, Messages());
            // ok closes the alert, and back leaves the beneficiary screen for MainActivity.
            Run("ok");
            Run("back");

            // Row 4 is IBU; raising its share from 20 to 60 gives 40 + 60 = 100, so the edit
            // passes both the count and the total check.
            Run("click btnPenerimaManfaatEdit 4");
            Run("type txtBagian 60");
            Run("click btnSimpan");

            Assert.Empty(device.Dialogs);
            Assert.Equal(5, App.CARDatabase.Connection.Table<PenerimaManfaat>().Count());
            Assert.Contains("tvPenerimaManfaatBagian[4] TextView \"Bagian : 60 %\"", Rows());
        }

        /// <summary>
        /// Opens the beneficiary screen and makes the draft a complete one of starter kit SK1001,
        /// the mode in which SaveToDraft keeps its kit in TableStaterKit.
        /// </summary>
        private TambahPenerimaManfaatActivity OpenWithKitDraft()
        {
            Run("click btnTambahPenerima");
            // Switches the app to a normal starter-kit draft for SK1001 and fills it, with the
            // insured's birth date set to the policyholder's and the agent code of a known agent.
            device.OnUi(async () =>
            {
                App.SPAJ_TAMBAHAN_MODE = false;
                await App.RefreshStaterKit("SK1001");
                App.CurrentIDStaterKit = "SK1001";
                var d = App.CurrentTableDaftar;
                CompleteDraft.Fill(d);
                d.TERTANGGUNGTGLLAHIR = d.POLISTGLLAHIR;
                d.KODEAGEN = "10010001";
                d.NAMAAGEN = "BUDI SANTOSO";
                d.PEMBAYARANSETORANAWAL = 12;
            });
            // The cast holds because the screen opened by btnTambahPenerima is still in front.
            return (TambahPenerimaManfaatActivity)device.Foreground;
        }

        private bool SaveToDraft(TambahPenerimaManfaatActivity tpm)
        {
            // SaveToDraft runs on the UI thread, and Result waits for the task it returned.
            return device.OnUi(() => tpm.SaveToDraft()).Result;
        }

        [Fact]
        public void SaveToDraftStoresTheNewTokenAndMarksTheKitDraft()
        {
            var tpm = OpenWithKitDraft();

            Assert.True(SaveToDraft(tpm));

            // The server's LastToken after the draft must match the TOKEN_UPDATE both in memory
            // and in the stored TableDaftar, which is what lets the next draft through.
            var kit = SpajApi.SpajApiServer.Kits.Single(k => k.IDSTATERKIT == "SK1001");
            Assert.NotNull(kit.LastToken);
            Assert.Equal(kit.LastToken, App.CurrentTableDaftar.TOKEN_UPDATE);
            Assert.Equal(kit.LastToken, App.CARDatabase.Connection.Table<TableDaftar>().Single(t => t.IDSTATERKIT == "SK1001").TOKEN_UPDATE);
            Assert.Equal((int)TableStaterKitStatus.DRAFT, App.CARDatabase.Connection.Table<TableStaterKit>().Single().STATUS);
            // The server decodes the posted Data, so its fields can be read back from Drafts.
            Assert.Equal("BUDI SANTOSO", (string)SpajApi.SpajApiServer.Drafts.Single().Data["POLISNAMA"]);
            Assert.Empty(device.Dialogs);

            // The token just given is the current one, so the next draft is kept as well.
            Assert.True(SaveToDraft(tpm));
            Assert.Equal(2, SpajApi.SpajApiServer.Drafts.Count);

            // PREMI 3 is the "Pilih : " prompt: no premium chosen, nothing posted.
            device.OnUi(() => App.CurrentTableDaftar.PREMI = 3);
            Assert.False(SaveToDraft(tpm));
            Assert.Equal(new[] { "Premi harus dipilih" }, Messages());
            // A count still at 2 shows the check stops the post before it reaches the server.
            Assert.Equal(2, SpajApi.SpajApiServer.Drafts.Count);
        }

        /// <summary>
        /// Error 3 asks first: OK keeps the draft, and the next stale one asks again.
        /// </summary>
        [Fact]
        public void AStaleTokenAnswersError3AndIsKeptOnlyAfterOverwrite()
        {
            var tpm = OpenWithKitDraft();
            SaveToDraft(tpm);
            string kept = App.CurrentTableDaftar.TOKEN_UPDATE;
            // Clearing TOKEN_UPDATE makes the next draft stale, because the server compares it
            // with the last token it gave out.
            device.OnUi(() => App.CurrentTableDaftar.TOKEN_UPDATE = "");

            // SaveToDraft reports false while the overwrite question is open; the draft count and
            // the emptied token stay as they were until it is answered.
            Assert.False(SaveToDraft(tpm));

            Assert.Equal(new[] { "Data sudah berubah, apakah anda ingin simpan dengan data ini ?" }, Messages());
            Assert.Single(SpajApi.SpajApiServer.Drafts);
            Assert.Equal("", App.CurrentTableDaftar.TOKEN_UPDATE);

            // ok resends with Overwrite, so the server keeps the draft and gives out a new token,
            // which replaces both the empty one and the one kept earlier.
            Run("ok");
            Assert.Equal(2, SpajApi.SpajApiServer.Drafts.Count);
            Assert.NotEqual(kept, App.CurrentTableDaftar.TOKEN_UPDATE);

            device.OnUi(() => App.CurrentTableDaftar.TOKEN_UPDATE = "");
            Assert.False(SaveToDraft(tpm));
            // cancel drops the stale draft, so the count stays at 2.
            Run("cancel");
            Assert.Equal(2, SpajApi.SpajApiServer.Drafts.Count);
        }
    }
}
