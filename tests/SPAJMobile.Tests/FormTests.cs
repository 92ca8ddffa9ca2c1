using System;
using System.Globalization;
using System.Linq;
using Android.StandIn;
using Android.Widget;
using SPAJMobile.Droid;
using SPAJMobile.Utils.Tables;
using Xunit;

namespace SPAJMobile.Tests
{
    /// <summary>
    /// The form and the lampiran page after login, driven by the device's commands as a person
    /// fills them in, against the API stand-in.
    /// </summary>
    [Collection("app")]
    public class FormTests : IDisposable
    {
        /// <summary>
        /// Not readonly, because Reopen swaps in a freshly launched device.
        /// </summary>
        private Device device;

        public FormTests(ApiFixture api)
        {
            // Each test starts from a reset app, launches MainActivity and logs in with an access
            // code before its own steps run.
            api.ResetApp();
            device = Device.Launch(typeof(MainActivity));
            Run("type txtLoginKodeAkses AKS1001");
            Run("click btnLogin");
        }

        public void Dispose()
        {
            device.Dispose();
        }

        /// <summary>
        /// Read fresh on each use, so after Reopen it gives the draft the new session loaded.
        /// </summary>
        private static TableDaftar Draft => App.CurrentTableDaftar;

        private void Run(params string[] commands)
        {
            foreach (string command in commands)
            {
                // Each reply must end with "ok"; the first command that fails stops the test at
                // that step.
                Assert.EndsWith("ok", device.Run(command));
            }
        }

        /// <summary>
        /// The line `screen` prints for a view.
        /// </summary>
        private string Shown(string id)
        {
            // The trailing space stops an id from matching a longer one, e.g. "txtTglLahir"
            // against "txtTglLahirTertanggung"; Single fails when the id is missing or printed
            // twice.
            return device.Run("screen").Split('\n').Single(l => l.StartsWith(id + " "));
        }

        /// <summary>
        /// A spinner's labels, without the empty slots of a fixed-size list.
        /// </summary>
        private string[] Items(string id)
        {
            // Resolves the view's numeric id by name through reflection; an unknown name makes
            // GetField return null and the call fails.
            int rid = (int)typeof(Resource.Id).GetField(id).GetValue(null);
            // The spinner is read through OnUi, so its adapter is only touched on the UI thread.
            return device.OnUi(() =>
            {
                var s = device.Foreground.FindViewById<Spinner>(rid);
                // Null or empty labels are dropped, while the "Pilih : " prompt stays at index 0,
                // so index 1 is the first real choice.
                return Enumerable.Range(0, s.Count).Select(i => s.Adapter.GetItem(i)?.ToString()).Where(t => !string.IsNullOrEmpty(t)).ToArray();
            });
        }

        private void PickDate(string field, DateTime date)
        {
            Run("click " + field);
            // Checks that the click opened a date picker before the date is sent to it.
            Assert.True(device.Dialogs.Last().IsDatePicker);
            // The invariant culture keeps the sent text in "yyyy-MM-dd" whatever the machine's
            // culture is.
            Run("date " + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Closes the app and starts it again with the same access code, so the form opens the
        /// draft as it was saved.
        /// </summary>
        private void Reopen()
        {
            // The old device is disposed before the new launch, so the form can only show what
            // reached the database, not what was in memory.
            device.Dispose();
            device = Device.Launch(typeof(MainActivity));
            Run("type txtLoginKodeAkses AKS1001", "click btnLogin");
        }

        [Fact]
        public void TheFormShowsTheMasterListsAndTheProvinces()
        {
            // A screen line is the view id, its type, the selected index and the shown text in
            // quotes.
            Assert.Contains("cboAgama Spinner 0 \"Pilih : \"", device.Run("screen"));
            // Each master list appears behind the prompt, in the order App.MASTER_DATA holds.
            Assert.Equal(new[] { "Pilih : " }.Concat(App.MASTER_DATA["RELIGION"].Select(m => m.SDESC)), Items("cboAgama"));
            Assert.Equal(new[] { "Pilih : " }.Concat(App.MASTER_DATA["PEKERJAAN"].Select(m => m.SDESC)), Items("cboPolisPekerjaan"));
            Assert.Equal(new[] { "Pilih : ", "Laki-Laki", "Wanita" }, Items("cboJenisKelamin"));
            Assert.Equal(new[] { "Pilih : ", "DKI JAKARTA", "JAWA BARAT", "BANTEN" }, Items("cboPolisPropinsi"));
            Assert.Equal(new[] { "Pilih : ", "DKI JAKARTA", "JAWA BARAT", "BANTEN" }, Items("cboTertanggungPropinsi"));
        }

        [Fact]
        public void TheNameTheKtpNumberAndThePickedBirthDateGoIntoTheDraft()
        {
            Run("type txtPolisNama RINA KARTIKA", "type txtPolisNoIdentitas 3171014506900002");
            PickDate("txtTglLahir", new DateTime(1990, 6, 5));

            // The picked date is shown as "05 June 1990" but stored in the draft as "1990/06/05
            // 00:00:00".
            Assert.Contains("\"05 June 1990\"", Shown("txtTglLahir"));
            Assert.Equal("RINA KARTIKA", Draft.POLISNAMA);
            Assert.Equal("3171014506900002", Draft.POLISNOIDENTITAS);
            Assert.Equal("1990/06/05 00:00:00", Draft.POLISTGLLAHIR);
        }

        [Fact]
        public void EachRegionFillsTheNextListFromTheApi()
        {
            Run("type txtPolisNama RINA KARTIKA", "pick cboPolisPropinsi 1");
            // Each pick fills the next level's list: picking index 1 of the provinces gives the
            // regencies of that province, and so on down to the villages.
            Assert.Equal(new[] { "Pilih : ", "KOTA JAKARTA SELATAN", "KOTA JAKARTA PUSAT" }, Items("cboPolisKabupaten"));
            Run("pick cboPolisKabupaten 1");
            Assert.Equal(new[] { "Pilih : ", "TEBET", "SETIABUDI" }, Items("cboPolisKecamatan"));
            Run("pick cboPolisKecamatan 1");
            Assert.Equal(new[] { "Pilih : ", "TEBET BARAT", "MANGGARAI" }, Items("cboPolisKelurahan"));
            // Index 2 picks the second village, MANGGARAI, so the stored village code is
            // 3171011002 under the codes of the levels above.
            Run("pick cboPolisKelurahan 2");

            Assert.Contains("\"MANGGARAI\"", Shown("txtKelurahanPemegangPolis"));
            Assert.Equal(new[] { "31", "3171", "317101", "3171011002" }, new[] { Draft.POLISALAMAT_PROPINSI_CODE,
                Draft.POLISALAMAT_KABUPATEN_CODE, Draft.POLISALAMAT_KECAMATAN_CODE, Draft.POLISALAMAT_KELURAHAN_CODE });
        }

        [Fact]
        public void AnAgentCodeFillsTheNameAndLicenceAndAnUnknownOneClearsThem()
        {
            Run("type txtKodeAgen 10010002");
            Assert.Contains("\"SITI RAHMAWATI\"", Shown("txtNamaAgen"));
            Assert.Contains("\"AAJI-22-0067890\"", Shown("txtNoLisensiAgen"));
            Assert.Equal("SITI RAHMAWATI", Draft.NAMAAGEN);

            // An unknown code leaves both agent fields empty, not holding the earlier agent.
            Run("type txtKodeAgen 99999999");
            Assert.Contains("\"\"", Shown("txtNamaAgen"));
            Assert.Contains("\"\"", Shown("txtNoLisensiAgen"));
        }

        [Fact]
        public void GainProtectionWithAPremiumFillsTheSumAssuredTheTermAndTheDeposit()
        {
            // Aged 42 and a quarter: the 40-45 band, covered until 55.
            PickDate("txtTglLahirTertanggung", DateTime.Today.AddYears(-42).AddMonths(-3));
            // Index 1 on each spinner is its first choice after the prompt.
            Run("pick cboJenisPertanggungan 1", "pick cboPremi 1", "pick cboFrekuensiPremi 1");

            Assert.Contains("\"Rp. 2.500.000\"", Shown("txtUangPertanggungan"));
            // The term is the cover age minus the whole age: 55 - 42 = 13.
            Assert.Contains("\"13\"", Shown("txtMasaPertanggungan"));
            Assert.Contains("\"Rp. 8.400.000\"", Shown("txtTotalSetoranAwal"));
            Assert.Equal(2, Draft.JENISPERTANGGUNGAN_INT);
            Assert.Equal(13, Draft.MASAPERTANGGUNGAN);
            Assert.Equal("Rp. 2.500.000", Draft.UANGPERTANGGUNGAN);
            Assert.Equal("Rp. 8.400.000", Draft.TOTALSETORANAWAL);
        }

        [Fact]
        public void PolicyholderIsTheInsuredCopiesTheDataToTheInsured()
        {
            Run("type txtPolisNama RINA KARTIKA", "type txtPolisNoIdentitas 3171014506900002", "pick cboJenisKelamin 2");
            PickDate("txtTglLahir", new DateTime(1990, 6, 5));

            // Checking the box copies the policyholder's name, identity number, gender and birth
            // date to the insured and disables the insured's name field.
            Run("check chkPolisSamaTertanggung");

            Assert.Contains("\"RINA KARTIKA\" disabled", Shown("txtnamaLengkapTertanggung"));
            Assert.Contains("\"Wanita\"", Shown("txtjenisKelaminTertanggung"));
            Assert.True(Draft.POLISSAMADENGANTERTANGGUNG);
            Assert.Equal("RINA KARTIKA", Draft.TERTANGGUNGNAMA);
            Assert.Equal("3171014506900002", Draft.TERTANGGUNGNOIDENTITAS);
            Assert.Equal("1990/06/05 00:00:00", Draft.TERTANGGUNGTGLLAHIR);
        }

        [Fact]
        public void DeliveryToTheAgentFillsTheAddressFromTheApi()
        {
            // Delivery choice 1 sends the policy to an agent, so the agent addresses are loaded
            // from the API into cboAlamatAgen.
            Run("pick cboAlamatPengirimanPolis 1");
            Assert.Equal(new[] { "Pilih : ", "BUDI SANTOSO" }, Items("cboAlamatAgen"));
            Run("pick cboAlamatAgen 1");

            Assert.Contains("\"JL. TEBET RAYA NO. 12\"", Shown("txtAlamatKirimPolis"));
            Assert.Contains("\"KOTA JAKARTA SELATAN\"", Shown("txtKabupatenKirimPolis"));
            // The choice index itself is stored, along with the agent's address and name.
            Assert.Equal(1, Draft.POLISALAMATPENGIRIMAN);
            Assert.Equal("JL. TEBET RAYA NO. 12", Draft.ALAMATKIRIMPOLIS);
            Assert.Equal("BUDI SANTOSO", Draft.NAMAKIRIMPOLIS);
        }

        [Fact]
        public void TheLampiranConsentSetsTheProductsFlagAndSavesTheDraft()
        {
            Run("type txtPolisNama RINA KARTIKA", "pick cboJenisPertanggungan 1");
            Assert.Contains("\"Lampiran Gain Protection\"", Shown("txtLampiranJudul"));

            Run("check chkSetujuLampiran");

            // The row read from the database shows that checking the consent saved the draft, with
            // both the flag and the earlier typed name.
            var row = App.CARDatabase.Connection.Table<TableDaftar>().Single();
            Assert.True(Draft.SETUJU_LAMPIRAN_GAIN_1);
            Assert.True(row.SETUJU_LAMPIRAN_GAIN_1);
            Assert.Equal("RINA KARTIKA", row.POLISNAMA);
        }

        [Fact]
        public void AFutureBirthDateGivesTheAlert()
        {
            Run("type txtPolisNama RINA KARTIKA");
            PickDate("txtTglLahir", new DateTime(1990, 6, 5));
            PickDate("txtTglLahir", DateTime.Today.AddYears(1));

            // Exactly one dialog is open, the alert; the earlier date stays on screen and in the
            // draft.
            Assert.Equal("Tanggal Lahir Pemegang Polis harus lebih kecil dari tanggal sekarang", device.Dialogs.Single().Message);
            Assert.Contains("\"05 June 1990\"", Shown("txtTglLahir"));
            Assert.Equal("1990/06/05 00:00:00", Draft.POLISTGLLAHIR);
        }

        [Fact]
        public void ChangingTheProvinceRefillsTheRegenciesAndResetsTheLowerChoices()
        {
            Run("type txtPolisNama RINA KARTIKA", "pick cboPolisPropinsi 1", "pick cboPolisKabupaten 1", "pick cboPolisKecamatan 1", "pick cboPolisKelurahan 1");

            Run("pick cboPolisPropinsi 2");

            // A new province gives its own regencies, and the three lower spinners go back to the
            // prompt at index 0.
            Assert.Equal(new[] { "Pilih : ", "KOTA BANDUNG", "KOTA DEPOK" }, Items("cboPolisKabupaten"));
            string screen = device.Run("screen");
            Assert.Contains("cboPolisKabupaten Spinner 0 ", screen);
            Assert.Contains("cboPolisKecamatan Spinner 0 ", screen);
            Assert.Contains("cboPolisKelurahan Spinner 0 ", screen);
            Assert.Equal("32", Draft.POLISALAMAT_PROPINSI_CODE);
            // None of the lower codes may still start with "31", so the old province's choices are
            // gone from the draft.
            Assert.DoesNotContain(new[] { Draft.POLISALAMAT_KABUPATEN_CODE, Draft.POLISALAMAT_KECAMATAN_CODE, Draft.POLISALAMAT_KELURAHAN_CODE },
                code => code.StartsWith("31"));
        }

        [Fact]
        public void ThePolicyholdersLaterChangesFollowToTheInsured()
        {
            Run("type txtPolisNama RINA KARTIKA", "check chkPolisSamaTertanggung");

            // These changes come after the box was checked, so they show that copying goes on with
            // later edits, not only at the moment of checking.
            Run("type txtPolisNama ANI", "type txtPolisNoIdentitas 3276015506950003", "pick cboPolisPropinsi 2", "pick cboPolisKabupaten 2");

            Assert.Contains("\"ANI\" disabled", Shown("txtnamaLengkapTertanggung"));
            Assert.Contains("\"KOTA DEPOK\"", Shown("txtKabupatenTertanggung"));
            Assert.Equal(new[] { "ANI", "3276015506950003", "JAWA BARAT", "KOTA DEPOK" }, new[] { Draft.TERTANGGUNGNAMA,
                Draft.TERTANGGUNGNOIDENTITAS, Draft.TERTANGGUNGALAMAT_PROPINSI, Draft.TERTANGGUNGALAMAT_KABUPATEN });
        }

        [Fact]
        public void AKnownKtpNumberRebuildsTheRelationListAfterThePrompt()
        {
            Run("type txtPolisNoIdentitas 3273011203850002");

            // An identity number the API knows leads to the relation list being rebuilt with these
            // four choices.
            Assert.Equal(new[] { "Pilih : ", "Suami/Istri", "Anak Kandung", "Orang Tua", "Saudara Kandung" }, Items("cboHubunganTertanggung"));
        }

        [Fact]
        public void ThePaymentPeriodBackAtThePromptClearsTheTotal()
        {
            Run("pick cboPremi 1", "pick cboPembayaranSetoranAwal 2");
            Assert.Equal("Rp. 16.800.000", Draft.TOTALSETORANAWAL);

            Run("pick cboPembayaranSetoranAwal 0");

            // Going back to the prompt sets the total to an empty string.
            Assert.Equal("", Draft.TOTALSETORANAWAL);
        }

        [Fact]
        public void AMonthlyIstikmalPremiumIsStoredWithOneCurrencyPrefix()
        {
            // Picking frequency 1, then the prompt, then 1 again must still give one "Rp. " prefix
            // on the total.
            Run("pick cboJenisPertanggungan 2", "pick cboPremi 0", "pick cboFrekuensiPremi 1", "pick cboFrekuensiPremi 0", "pick cboFrekuensiPremi 1");

            Assert.Equal("Rp. 350.000", Draft.TOTALSETORANAWAL);
        }

        [Fact]
        public void SwitchingFromGainProtectionToCarlinkproStoresCarlinkpro()
        {
            Run("type txtPolisNama RINA KARTIKA", "pick cboJenisPertanggungan 1", "pick cboJenisPertanggungan 4");

            Assert.Equal("Carlinkpro", Draft.JENISPERTANGGUNGAN);
            // Index 4 of the product spinner stores "Carlinkpro" with index 1 and swaps the
            // lampiran title to unit link.
            Assert.Equal(1, Draft.JENISPERTANGGUNGAN_INT);
            Assert.Contains("\"Lampiran Unit Link\"", Shown("txtLampiranJudul"));
        }

        [Fact]
        public void TheInsuredsTypedPositionAndOccupationSurviveReopeningTheDraft()
        {
            // The position of "LAIN-LAIN" in the read labels is used as the pick index, which
            // holds while empty slots come after the labels.
            Run("type txtPolisNama RINA KARTIKA", "pick cboTertanggungJabatan " + Array.IndexOf(Items("cboTertanggungJabatan"), "LAIN-LAIN"),
                "type txtTertanggungJabatan KONSULTAN", "pick cboTertanggungPekerjaan " + Array.IndexOf(Items("cboTertanggungPekerjaan"), "LAIN-LAIN"),
                "type txtTertanggungPekerjaan PENULIS");
            // The draft is written to the database here, because Reopen only brings back what was
            // saved.
            App.CARDatabase.Connection.Update(Draft);

            Reopen();

            Assert.Contains("\"KONSULTAN\"", Shown("txtTertanggungJabatan"));
            Assert.Contains("\"PENULIS\"", Shown("txtTertanggungPekerjaan"));
            Assert.Equal(new[] { "KONSULTAN", "PENULIS" }, new[] { Draft.TERTANGGUNGJABATANTEXT, Draft.TERTANGGUNGPEKERJAANTEXT });
        }

        [Fact]
        public void LookupsAndTheDeliveryAddressesShowAnAlertWhenTheApiIsDown()
        {
            // A separate server on a free port is used, so stopping it leaves the shared fixture
            // running for other tests.
            using var api = SpajApi.SpajApiServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
            api.StartAsync().GetAwaiter().GetResult();
            App.ApiUrl = api.Urls.First();
            // Reopening logs in again through the new server; once it stops, each lookup below
            // fails.
            Reopen();
            Run("type txtPolisNama RINA KARTIKA");
            api.StopAsync().GetAwaiter().GetResult();

            Run("type txtPolisNoIdentitas 3273011203850002");
            Assert.StartsWith("Telah terjadi kegagalan", device.Dialogs.Single().Message);
            // Each "ok" dismisses the alert, so the next Single sees only the new one.
            Run("ok", "type txtKodeAgen 10010002");
            Assert.StartsWith("Telah terjadi kegagalan", device.Dialogs.Single().Message);
            Run("ok", "pick cboAlamatPengirimanPolis 2");
            Assert.StartsWith("Telah terjadi kegagalan", device.Dialogs.Single().Message);
            Run("ok", "pick cboAlamatPengirimanPolis 1");
            Assert.StartsWith("Telah terjadi kegagalan", device.Dialogs.Single().Message);
        }
    }
}
