/*
 * Runs a form screen that adds or edits one beneficiary row in the local database and can also
 * upload the current registration as a draft. OnCreate fills a gender spinner and a relation
 * spinner from master data, preselects the relation and loads the saved row when
 * App.EditPenerimaManfaat is set, and disables saving when the parent record's status is closed.
 * BtnSimpan_Click runs DataIsValid, then updates or inserts a PenerimaManfaat keyed by PIN_LOGIN
 * or NOSPAJ and closes the screen. SaveToDraft checks App.CurrentTableDaftar, remaps and mirrors
 * its fields, saves it locally and posts a trimmed copy to the server, retrying with an overwrite
 * flag that ConfirmationAlert sets. All state between screens travels through static App fields.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using System.Linq;
using Android.Support.V7.Widget;
using System.Globalization;
using System.Net.Http;
using Android.Views;
using Android.Content;
using SPAJMobile.Data;
using Android.Net.Wifi;
using Java.Net;
using Newtonsoft.Json;
using System.Text;
using SPAJMobile.Utils.Tables;
using SPAJMobile.Utils;

namespace SPAJMobile.Droid.Activities
{
    [Activity(Label = "TambahPenerimaManfaatActivity")]
    public class TambahPenerimaManfaatActivity : AppCompatActivity
    {
        /// <summary>
        /// Used by SaveToDraft. OnCreate gives it a BaseAddress that ends in "/", so the relative
        /// path "api/user/Draft" is appended to App.ApiUrl instead of replacing its last path
        /// segment.
        /// </summary>
        private HttpClient client = new HttpClient();


        /// <summary>
        /// Gender spinner. The saved JENISKELAMIN is its position minus one.
        /// </summary>
        private Spinner cboJenisKelamin;
        private Spinner cboHubungan;
        /// <summary>
        /// Relation codes indexed by spinner position, parallel to the display array that cariHub
        /// builds. Slot 0 holds the placeholder text rather than a code.
        /// </summary>
        public string[] scode_Hubungan = new string[500];
        /// <summary>
        /// Next free index in the relation display array. It advances together with kunci_Hubungan,
        /// so the two always hold the same value.
        /// </summary>
        public int key_Hubungan = 1;
        /// <summary>
        /// Next free index in scode_Hubungan. This value is also what becomes posisiTerpilih when
        /// the saved relation code matches.
        /// </summary>
        public int kunci_Hubungan = 1;
        /// <summary>
        /// Stays null until the relation spinner first raises ItemSelected. It is the value saved
        /// as HUBUNGAN_CODE on both insert and update.
        /// </summary>
        public string kodeHubungan;

        private Android.Support.V7.Widget.Toolbar toolbar;
        private Button btnSimpan;
        private EditText txtTglLahir;
        private EditText txtNamaLengkap;
        private EditText txtBagian;
        /// <summary>
        /// The loading dialog. ShowLoadingDialog replaces it on every call, and HideLoadingDialog
        /// dismisses only the latest one.
        /// </summary>
        private Dialog dialog;
        /// <summary>
        /// Both flags are set by ConfirmationAlert's OK handler. SaveToDraft reads and clears
        /// retOverwriteResult to switch the "Overwrite" form field from "0" to "1".
        /// </summary>
        private bool showResult,
            retOverwriteResult;


        /// <summary>
        /// SetContentView must come before every FindViewById. The relation spinner must be filled
        /// before GetEditedDataPenerimManfaat runs, because the edit path sets text fields and the
        /// gender selection but leaves the relation preselection to cariHub.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Sets the base address here, once, so the upload in SaveToDraft can post to a
            // relative path.
            client.BaseAddress = new Uri(App.ApiUrl + "/");
            SetContentView(Resource.Layout.TambahPenerimaManfaat);

            this.toolbar = this.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            this.toolbar.Title = "Tambah Penerima Manfaat";
            this.btnSimpan = this.FindViewById<Button>(Resource.Id.btnSimpan);
            this.btnSimpan.Click += BtnSimpan_Click;
            this.txtTglLahir = this.FindViewById<EditText>(Resource.Id.txtTglLahirBP);
            // Each tap on the date field opens a new picker set to today, whatever date is already
            // in the field.
            this.txtTglLahir.Click += delegate
            {
                DateTime today = DateTime.Today;
                // DatePickerDialog takes a zero-based month, hence Month - 1. For example, 15
                // March opens with year 2024-style year, month index 2 and day 15.
                DatePickerDialog dialog = new DatePickerDialog(this, OnDatePenerimaManfaat, today.Year, today.Month - 1, today.Day);
                dialog.Show();
            };
            this.txtNamaLengkap = this.FindViewById<EditText>(Resource.Id.txtNamaBP);
            this.txtBagian = this.FindViewById<EditText>(Resource.Id.txtBagian);

            this.cboJenisKelamin = FindViewById<Spinner>(Resource.Id.spnrJenisKelaminBP);
            this.cboHubungan = FindViewById<Spinner>(Resource.Id.spnrHubunganBP);

            // The relation adapter uses the same spinner_item layout.
            SPAJMobile.Droid.Helpers.CustomSpinnerAdapter adapterJenisKelamin = new SPAJMobile.Droid.Helpers.CustomSpinnerAdapter(this, Resource.Layout.spinner_item, DataCollection.arrayJenisKelamin, "");
            // Gender positions map to stored values with an offset of one. Position 1 saves 0, and
            // GetEditedDataPenerimManfaat turns a stored 0 back into position 1.
            this.cboJenisKelamin.Adapter = adapterJenisKelamin;
            // cariHub reads App.DataPenerimaManfaat to choose the preselected relation, so that
            // field must already hold the row being edited when the screen opens.
            cariHub();
            // The handler is attached after cariHub has set the adapter and selection.
            // SetSelection still fires ItemSelected asynchronously, and that sets kodeHubungan for
            // the preselected relation.
            this.cboHubungan.ItemSelected += CboHubungan_ItemSelected;
            // Disables saving only when a matching status row exists and is in a closed state. If
            // no row is found, or App.CurrentTableDaftar is null, the button stays enabled.
            if (App.CurrentTableDaftar != null)
            {
                if (App.SPAJ_TAMBAHAN_MODE)
                {
                    // In additional-SPAJ mode the status row is looked up by PIN_LOGIN against
                    // App.NO_SPAJ_SELECTED. A CANCELED or POLISISSUED status locks the form.
                    var stsTambahan = App.CARDatabase.Connection.Table<TableStaterkitSPAJTambahan>().Where(p => p.PIN_LOGIN == App.NO_SPAJ_SELECTED).FirstOrDefault();
                    if (stsTambahan != null)
                    {
                        if (stsTambahan.STATUS == (int)TableStaterkitSPAJTambahanStatus.CANCELED || stsTambahan.STATUS == (int)TableStaterkitSPAJTambahanStatus.POLISISSUED)
                        {
                            this.btnSimpan.Enabled = false;
                        }
                    }
                }
                else
                {
                    // In normal mode the TableStaterKit row is found by ID_SPAJ equal to the
                    // current NOSPAJ. A VERIFIED or POLISSUED status locks the form.
                    var sts = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_SPAJ == App.CurrentTableDaftar.NOSPAJ).FirstOrDefault();
                    if (sts != null)
                    {
                        if (sts.STATUS == (int)TableStaterKitStatus.VERIFIED ||
                            sts.STATUS == (int)TableStaterKitStatus.POLISSUED)
                        {
                            this.btnSimpan.Enabled = false;
                        }
                    }
                }

            }



            // Edit mode runs only after both spinners have adapters, so the gender SetSelection
            // inside GetEditedDataPenerimManfaat lands on a populated list.
            if (App.EditPenerimaManfaat)
            {
                GetEditedDataPenerimManfaat();
            }
        }

        /// <summary>
        /// kodeHubungan holds the relation SCODE for the selected spinner position.
        /// scode_Hubungan[0] is "Pilih : ", the placeholder's text, which DataIsValid refuses to save.
        /// </summary>
        private void CboHubungan_ItemSelected(object sender, EventArgs e)
        {
            // Uses the selected position directly as the array index. This works because cariHub
            // writes each code at the same index as its display text.
            kodeHubungan = scode_Hubungan[cboHubungan.SelectedItemPosition];
        }

        /// <summary>
        /// Fills the relation spinner from the RELATIONBEN master list, with a placeholder at index
        /// 0. Each master item i goes to index i+1 in both the display array and scode_Hubungan, so a
        /// spinner position maps straight to its code.
        /// </summary>
        public void cariHub()
        {
            // Stays 0, the placeholder, when adding a row or when no master SCODE equals the saved
            // HUBUNGAN_CODE.
            int posisiTerpilih = 0;
            scode_Hubungan[0] = "Pilih : ";
            var relasiBaru = App.MASTER_DATA["RELATIONBEN"];

            // With an empty master list nothing is rebuilt. The spinner keeps whatever adapter it
            // had, and scode_Hubungan holds only the placeholder.
            if (relasiBaru.Count > 0)
            {
                // Detaches the old adapter before the arrays are refilled, so the spinner never
                // shows a half-built list.
                this.cboHubungan.Adapter = null;
                // scode_Hubungan has a fixed 500 slots, so a master list of more than 499 entries
                // overflows it. The display array is sized exactly.
                string[] arrayHubungan = new string[relasiBaru.Count + 1];
                arrayHubungan[0] = "Pilih : ";
                foreach (var item in relasiBaru)
                {
                    // key_Hubungan and kunci_Hubungan are fields, start at 1 and are never reset.
                    // Calling cariHub a second time on the same instance would write past the
                    // display array's end.
                    arrayHubungan[key_Hubungan] = item.SDESC;
                    scode_Hubungan[kunci_Hubungan] = item.SCODE;
                    // Worked example: master items A, B, C land at indexes 1, 2, 3. If the saved
                    // HUBUNGAN_CODE equals B's SCODE, posisiTerpilih becomes 2 and B is shown
                    // selected. If two items share that code, the later index wins.
                    if (App.DataPenerimaManfaat != null)
                    {
                        if (!string.IsNullOrEmpty(App.DataPenerimaManfaat.HUBUNGAN_CODE))
                        {
                            if (App.DataPenerimaManfaat.HUBUNGAN_CODE == item.SCODE)
                            {
                                posisiTerpilih = kunci_Hubungan;
                            }
                        }
                    }
                    kunci_Hubungan = kunci_Hubungan + 1;
                    key_Hubungan = key_Hubungan + 1;
                }
                // Built only after the loop, so the adapter sees the full array with the
                // placeholder at 0.
                SPAJMobile.Droid.Helpers.CustomSpinnerAdapter adapterHubungan = new SPAJMobile.Droid.Helpers.CustomSpinnerAdapter(this, Resource.Layout.spinner_item, arrayHubungan, "");
                this.cboHubungan.Adapter = adapterHubungan;
                // Selects the saved relation, or the placeholder. This also triggers ItemSelected
                // later, which fills kodeHubungan.
                this.cboHubungan.SetSelection(posisiTerpilih);
            }
        }

        /// <summary>
        /// Needs App.DataPenerimaManfaat to be non-null. The stored date text is parsed with
        /// Convert.ToDateTime and shown again as "dd MMMM yyyy", for example "05 March 1990", the
        /// same format the date picker writes.
        /// </summary>
        private void GetEditedDataPenerimManfaat()
        {
            this.txtNamaLengkap.Text = App.DataPenerimaManfaat.NAMALENGKAP;
            this.txtTglLahir.Text = Convert.ToDateTime(App.DataPenerimaManfaat.TANGGALLAHIR).ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
            // Reverses the save-time offset. A stored JENISKELAMIN of 1 selects position 2.
            this.cboJenisKelamin.SetSelection(App.DataPenerimaManfaat.JENISKELAMIN + 1);
            this.txtBagian.Text = App.DataPenerimaManfaat.BAGIAN.ToString();
        }

        /// <summary>
        /// Shows a modal alert that neither a back press nor an outside touch can dismiss. OK
        /// simply closes it, unless openUri is true, in which case OK also opens uri with a view
        /// intent in a new task.
        /// </summary>
        private void ShowAlert(string title, string msg, bool openUri, string uri)
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(this);
            builder.SetTitle(title);
            builder.SetMessage(msg);

            builder.SetPositiveButton("OK", (senderAlert, args) =>
            {
                if (openUri)
                {
                    var tokopediaIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
                    tokopediaIntent.AddFlags(ActivityFlags.NewTask);
                    StartActivity(tokopediaIntent);
                    return;
                }
            });

            var dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetCancelable(false);
            dialog.Show();
        }

        /// <summary>
        /// Shows a non-cancelable dialog with the LoadingDialog layout and keeps it in the dialog
        /// field so it can be dismissed later.
        /// </summary>
        private void ShowLoadingDialog()
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(this);
            builder.SetView(Resource.Layout.LoadingDialog);

            dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetCancelable(false);
            dialog.Show();
        }

        /// <summary>
        /// Does nothing before the first ShowLoadingDialog. After a dismiss the field still points
        /// to the closed dialog, so a second call only dismisses that dialog again.
        /// </summary>
        private void HideLoadingDialog()
        {
            if (dialog != null)
            {
                dialog.Dismiss();
            }
        }

        private void OnDatePenerimaManfaat(object sender, DatePickerDialog.DateSetEventArgs e)
        {

            // Writes the same invariant format that edit mode uses, so DataIsValid can parse this
            // text back with Convert.ToDateTime.
            this.txtTglLahir.Text = e.Date.ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shows the loading dialog first. Every exit path then either hides it or calls Close,
        /// which hides it too.
        /// </summary>
        private async void BtnSimpan_Click(object sender, EventArgs e)
        {
            ShowLoadingDialog();

            // Keeps the current registration so Close can put it back into App.CurrentTableDaftar
            // after Finish.
            App.CurrentTableDaftarTemp = App.CurrentTableDaftar;

            try
            {
                // DataIsValid shows its own alerts, so a false result here only needs the loading
                // dialog hidden.
                bool isValid = this.DataIsValid();

                if (isValid)
                {
                    string nospaj = "";
                    // The same key that DataIsValid uses to count existing rows: PIN_LOGIN in
                    // additional-SPAJ mode, otherwise NOSPAJ.
                    if (App.SPAJ_TAMBAHAN_MODE)
                    {
                        nospaj = App.CurrentTableDaftar.PIN_LOGIN;
                    }
                    else
                    {
                        nospaj = App.CurrentTableDaftar.NOSPAJ;
                    }

                    // HUBUNGAN stores the relation's display text, while HUBUNGAN_CODE stores the
                    // code taken from kodeHubungan. BAGIAN was already parsed once in DataIsValid,
                    // so text that is not a number throws there first and ends up in the catch
                    // below.
                    var penerimaManfaat = new PenerimaManfaat()
                    {
                        NAMALENGKAP = this.txtNamaLengkap.Text,
                        TANGGALLAHIR = this.txtTglLahir.Text,
                        HUBUNGAN = this.cboHubungan.SelectedItem.ToString(),
                        HUBUNGAN_CODE = kodeHubungan,
                        JENISKELAMIN = this.cboJenisKelamin.SelectedItemPosition - 1,
                        BAGIAN = Convert.ToInt32(this.txtBagian.Text),
                        NOSPAJ = nospaj
                    };

                    if (App.EditPenerimaManfaat)
                    {
                        // Reloads the stored row by the edited ID and copies the form values onto
                        // it. If the row no longer exists, the next assignment throws and the
                        // catch shows a toast.
                        var updatedPenerimaManfaat =
                            App.CARDatabase.Connection.Table<PenerimaManfaat>().Where(p => p.ID == App.DataPenerimaManfaat.ID).FirstOrDefault();
                        updatedPenerimaManfaat.BAGIAN = penerimaManfaat.BAGIAN;
                        updatedPenerimaManfaat.HUBUNGAN = penerimaManfaat.HUBUNGAN;
                        updatedPenerimaManfaat.JENISKELAMIN = penerimaManfaat.JENISKELAMIN;
                        updatedPenerimaManfaat.NAMALENGKAP = penerimaManfaat.NAMALENGKAP;
                        updatedPenerimaManfaat.NOSPAJ = nospaj;
                        updatedPenerimaManfaat.TANGGALLAHIR = penerimaManfaat.TANGGALLAHIR;
                        // The form has no birthplace field, so this copies whatever default
                        // TEMPATLAHIR has on the new PenerimaManfaat object.
                        updatedPenerimaManfaat.TEMPATLAHIR = penerimaManfaat.TEMPATLAHIR;
                        updatedPenerimaManfaat.HUBUNGAN_CODE = kodeHubungan;

                        App.CARDatabase.Connection.Update(updatedPenerimaManfaat);
                    }
                    else
                    {

                        // Builds a fresh object without an ID, so the insert creates a new row
                        // rather than touching the one used for validation.
                        var newPenerimaManfaat = new PenerimaManfaat()
                        {
                            NOSPAJ = nospaj,
                            NAMALENGKAP = penerimaManfaat.NAMALENGKAP,
                            TEMPATLAHIR = penerimaManfaat.TEMPATLAHIR,
                            TANGGALLAHIR = penerimaManfaat.TANGGALLAHIR,
                            JENISKELAMIN = penerimaManfaat.JENISKELAMIN,
                            HUBUNGAN = penerimaManfaat.HUBUNGAN,
                            HUBUNGAN_CODE = penerimaManfaat.HUBUNGAN_CODE,
                            BAGIAN = penerimaManfaat.BAGIAN
                        };
                        App.CARDatabase.Connection.Insert(newPenerimaManfaat);
                    }

                    // Close hides the loading dialog and finishes the activity, so nothing else
                    // runs on this screen after the save.
                    await this.Close();
                }
                else
                {
                    HideLoadingDialog();
                }

            }
            catch (Exception ex)
            {
                // Catches parse failures, database errors and a null row. The loading dialog is
                // hidden before the toast shows the exception message.
                HideLoadingDialog();
                Toast.MakeText(this, "Telah terjadi kegagalan " + ex.Message, ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Returns false after showing an alert for the first failing field check. The row count
        /// and share total check below runs no matter what the field checks found, so a second
        /// alert can appear on top of the first.
        /// </summary>
        public bool DataIsValid()
        {
            bool validation = true;
            int id = 0;
            // The ID is nonzero only in edit mode with a loaded row. Every add-mode path yields 0,
            // which the count and total logic below treat as "new row".
            if (App.EditPenerimaManfaat)
            {
                if (App.DataPenerimaManfaat == null)
                {
                    id = 0;
                }
                else
                {
                    id = App.DataPenerimaManfaat.ID;
                }
            }
            else
            {
                if (App.DataPenerimaManfaat == null)
                {
                    id = 0;
                }
                else
                {
                    id = 0;
                }
            }
            // This object is used only for validation. JENISKELAMIN here is the raw spinner
            // position, and HUBUNGAN_CODE is the position as text, so it is never blank and "0" is
            // the placeholder. The code saved by BtnSimpan_Click comes from kodeHubungan instead.
            var penerimaManfaat = new PenerimaManfaat()
            {
                ID = id,
                JENISKELAMIN = this.cboJenisKelamin.SelectedItemPosition,
                NAMALENGKAP = this.txtNamaLengkap.Text,
                TANGGALLAHIR = this.txtTglLahir.Text,
                HUBUNGAN = this.cboHubungan.SelectedItem.ToString(),
                HUBUNGAN_CODE = this.cboHubungan.SelectedItemPosition.ToString(),
                BAGIAN = string.IsNullOrEmpty(this.txtBagian.Text) ? 0 : Convert.ToInt32(this.txtBagian.Text),
                NOSPAJ = App.SPAJ_TAMBAHAN_MODE ? App.CurrentTableDaftar.PIN_LOGIN : App.CurrentTableDaftar.NOSPAJ
            };

            if (string.IsNullOrEmpty(penerimaManfaat.NAMALENGKAP))
            {
                this.ShowAlert("Penerima Manfaat", string.Format("{0} harus diisi!", "Nama Lengkap"), false, "");
                validation = false;
            }
            else if (string.IsNullOrEmpty(penerimaManfaat.TANGGALLAHIR))
            {
                this.ShowAlert("Penerima Manfaat", string.Format("{0} harus diisi!", "Tanggal Lahir"), false, "");
                validation = false;
            }
            else if (string.IsNullOrEmpty(penerimaManfaat.HUBUNGAN))
            {
                this.ShowAlert("Penerima Manfaat", string.Format("{0} harus diisi!", "Hubungan Tertanggung"), false, "");
                validation = false;
            }
            else if (string.IsNullOrWhiteSpace(penerimaManfaat.HUBUNGAN_CODE) || penerimaManfaat.HUBUNGAN_CODE == "0")
            {
                this.ShowAlert("Penerima Manfaat", string.Format("{0} harus diisi!", "Hubungan Tertanggung"), false, "");
                validation = false;
            }
            else if (penerimaManfaat.BAGIAN == 0)
            {
                this.ShowAlert("Penerima Manfaat", string.Format("{0} harus diisi!", "Besar Bagian (%)"), false, "");
                validation = false;
            }
            else if (penerimaManfaat.BAGIAN > 100)
            {
                this.ShowAlert("Penerima Manfaat", "Besar Bagian (%) tidak boleh melebihi 100%", false, "");
                validation = false;
            }
            else if (penerimaManfaat.BAGIAN < 0)
            {
                this.ShowAlert("Penerima Manfaat", "Besar Bagian (%) tidak boleh kurang dari 0%", false, "");
                validation = false;
            }
            else if (Convert.ToDateTime(penerimaManfaat.TANGGALLAHIR) >= DateTime.Now)
            {
                this.ShowAlert("Penerima Manfaat", "Tanggal lahir penerima manfaat harus lebih kecil dari tanggal sekarang", false, "");
                validation = false;
            }

            string nospaj = "";
            if (App.SPAJ_TAMBAHAN_MODE)
            {
                nospaj = App.CurrentTableDaftar.PIN_LOGIN;
            }
            else
            {
                nospaj = App.CurrentTableDaftar.NOSPAJ;
            }
            int totalBagianSebelumnya = 0;
            // Counts existing rows through a new Database instance rather than App.CARDatabase,
            // but with the same PIN_LOGIN or NOSPAJ key as the save.
            var database = new Database();
            List<PenerimaManfaat> listPenerimaManfaatSebelumnya = database.Connection.Table<PenerimaManfaat>().Where(p => p.NOSPAJ == nospaj).ToList();

            if (listPenerimaManfaatSebelumnya.Count > 0)
            {
                // The limit is tested on rows already saved: a new one is refused once five
                // exist, while editing one of them still passes. The count alert and the total
                // alert never both appear.
                if (listPenerimaManfaatSebelumnya.Count >= 5 && penerimaManfaat.ID == 0)
                {
                    this.ShowAlert("Penerima Manfaat", "Penerima besar manfaat maksimal hanya 5 orang", false, "");
                    validation = false;
                }
                else
                {
                    // In edit mode, the edited row's stored share is replaced by the new value.
                    // Example: stored shares 40, 30 and 20, and the 30 row is edited to 50. The
                    // total becomes 40 + 50 + 20 = 110, which is refused.
                    foreach (var item in listPenerimaManfaatSebelumnya)
                    {
                        if (item.ID == penerimaManfaat.ID)
                        {
                            totalBagianSebelumnya += penerimaManfaat.BAGIAN;
                        }
                        else
                        {
                            totalBagianSebelumnya += item.BAGIAN;
                        }
                    }

                    // A new row adds its share on top of every stored row. With stored shares 40,
                    // 30 and 20, adding 10 gives 100, which is allowed, while adding 11 gives 101,
                    // which is refused.
                    if (penerimaManfaat.ID == 0)
                    {
                        totalBagianSebelumnya += penerimaManfaat.BAGIAN;
                    }

                    if (totalBagianSebelumnya > 100)
                    {
                        this.ShowAlert("Penerima Manfaat", "Total Besar Bagian (%) semua penerima manfaat tidak boleh lebih dari 100%", false, "");
                        validation = false;
                    }
                }
            }

            return validation;
        }

        /// <summary>
        /// The edit flag is cleared when the screen stops to close, so reopening it afterwards
        /// starts in add mode. A stop in the background keeps it for the save on return.
        /// </summary>
        protected override void OnStop()
        {
            if (IsFinishing)
            {
                App.EditPenerimaManfaat = false;
            }
            base.OnStop();
        }

        /// <summary>
        /// Contains no await, so it runs synchronously to the end. It clears the edit and list
        /// flags and restores the stater kit ID from App.Id_StaterKit_Selected before the screen
        /// closes.
        /// </summary>
        private async Task Close()
        {
            App.EditPenerimaManfaat = false;
            App.CurrentIDStaterKit = App.Id_StaterKit_Selected;
            App.IsFromListPendaftaran = false;

            this.HideLoadingDialog();
            // Finish only schedules the activity's destruction, so the assignment after it still
            // runs in this call.
            Finish();

            App.CurrentTableDaftar = App.CurrentTableDaftarTemp;
        }


        /// <summary>
        /// Checks App.CurrentTableDaftar and shows an alert for each problem, without stopping at
        /// the first. It then remaps code-based indices and mirrors the policyholder data. When no
        /// check failed, it saves locally and posts the draft, returning whether the whole run
        /// succeeded.
        /// </summary>
        public async Task<bool> SaveToDraft()
        {
            bool ret = true;
            var tPenerimaManfaat = App.CARDatabase.Connection.Table<PenerimaManfaat>().Select(p =>
              {
                  return p;
              }).FirstOrDefault();
            // Ages are year differences only. Someone born in December 2000 counts as 17 in
            // January 2017; the month handling below refines only the upper limits.
            int ageMember = DateTime.Now.Year - Convert.ToDateTime(App.CurrentTableDaftar.TGLLAHIR).Year;
            int ageTertanggung = DateTime.Now.Year - Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR).Year;
            int agePolis = DateTime.Now.Year - Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR).Year;


            // These two agent checks are independent. An empty agent name shows the "not valid"
            // alert even when the code is present.
            if (string.IsNullOrEmpty(App.CurrentTableDaftar.KODEAGEN))
            {
                ShowAlert("Pendaftaran SPAJ", "Kode Agen harus diisi", false, "");
                ret = false;
            }

            if (string.IsNullOrEmpty(App.CurrentTableDaftar.NAMAAGEN))
            {
                ShowAlert("Pendaftaran SPAJ", "Kode Agen tidak valid", false, "");
                ret = false;
            }
            string scannedText;


            // Pattern for this and the following text fields: null or empty skips every check,
            // text that is only whitespace gets "must be filled", and any other text is scanned
            // for a carriage return or line feed.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISNAMA))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISNAMA))
                {
                    ShowAlert("Pendaftaran SPAJ", "Nama Pemegang Polis harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.POLISNAMA;
                    // The scan stops at the first line break, so each field shows at most one
                    // line-break alert.
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "Nama Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }

                }
            }

            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISTMPTLAHIR))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISTMPTLAHIR))
                {
                    ShowAlert("Pendaftaran SPAJ", "Tempat lahir Pemegang Polis harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.POLISTMPTLAHIR;
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "Tempat lahir Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }

                }
            }

            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISEMAIL))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISEMAIL))
                {
                    ShowAlert("Pendaftaran SPAJ", "Email Pemegang Polis harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.POLISEMAIL;
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "Email Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }
                }
            }

            // The confirmation email gets the same line-break check here and is compared with
            // POLISEMAIL further down.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM))
                {
                    ShowAlert("Pendaftaran SPAJ", "Email Konfirmasi Pemegang Polis harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM;
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "Email Konfirmasi Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }

                }
            }

            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISNOIDENTITAS))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.POLISNOIDENTITAS))
                {
                    ShowAlert("Pendaftaran SPAJ", "NIK Pemegang Polis harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.POLISNOIDENTITAS;
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "NIK Pemegang Polis tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }
                }
            }

            // The insured fields are checked as they are stored now. Copying from the policyholder
            // when POLISSAMADENGANTERTANGGUNG is set happens only after these checks.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGNAMA))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGNAMA))
                {
                    ShowAlert("Pendaftaran SPAJ", "Nama Tertanggung harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.TERTANGGUNGNAMA;
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "Nama Tertanggung tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR))
                {
                    ShowAlert("Pendaftaran SPAJ", "Tempat lahir Tertanggung harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.TERTANGGUNGTMPTLAHIR;
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "Tempat lahir Tertanggung tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS))
                {
                    ShowAlert("Pendaftaran SPAJ", "NIK Tertanggung harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS;
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "NIK Tertanggung tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.TERTANGGUNGEMAIL))
            {
                if (string.IsNullOrWhiteSpace(App.CurrentTableDaftar.TERTANGGUNGEMAIL))
                {
                    ShowAlert("Pendaftaran SPAJ", "Email Tertanggung harus diisi", false, "");
                    ret = false;
                }
                else
                {
                    var stopLoop = 0;
                    scannedText = App.CurrentTableDaftar.TERTANGGUNGEMAIL;
                    foreach (var ch in scannedText.ToCharArray())
                    {
                        if (ch == '\r' || ch == '\n')
                        {
                            ShowAlert("Pendaftaran SPAJ", "Email Tertanggung tidak boleh terdapat karakter enter", false, "");
                            ret = false;
                            stopLoop = 1;
                        }
                        if (stopLoop == 1)
                        {
                            break;
                        }
                    }
                }
            }

            // Compares the premium choice with the none value of PembayaranPremi, so a premium
            // that was never picked is refused.
            if (App.CurrentTableDaftar.PREMI == (int)PembayaranPremi.none)
            {
                ShowAlert("Pendaftaran SPAJ", "Premi harus dipilih", false, "");
                ret = false;
            }

            // The initial payment period must also differ from its none value.
            if (App.CurrentTableDaftar.PEMBAYARANSETORANAWAL == (int)PembayaranPremiPeriode.none)
            {
                ShowAlert("Pendaftaran SPAJ", "Periode Premi Pembayaran Setoran Awal harus dipilih", false, "");
                ret = false;
            }

            // Uses a strict comparison, so a birth date equal to the current instant passes and
            // only later dates fail.
            if (Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR) > DateTime.Now)
            {
                ShowAlert("Pendaftaran", "Tanggal Lahir Tertanggung harus lebih kecil dari tanggal sekarang", false, "");
                ret = false;
            }

            // Policyholder age: a year difference under 17 fails, as does one over 76. At exactly
            // 76 with the birth month still ahead, the months past 75 are 12 minus the birth month
            // plus the current month. Born in November, checked in March: 1 + 3 = 4, allowed. Born
            // in June: 6 + 3 = 9, more than 5, refused.
            if (agePolis < 17)
            {
                ShowAlert("Pendaftaran SPAJ", "Calon pemegang polis harus 17 tahun keatas", false, "");
                ret = false;
            }
            else if (agePolis > 75)
            {
                if (agePolis == 76)
                {
                    // At 76 with a birth month equal to or before the current month, the person is
                    // already fully 76, so the else branch refuses.
                    if (Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR).Month > DateTime.Now.Month)
                    {
                        int selisihBulan = (12 - Convert.ToDateTime(App.CurrentTableDaftar.POLISTGLLAHIR).Month) + DateTime.Now.Month;
                        if (selisihBulan > 5)
                        {
                            ShowAlert("Pendaftaran SPAJ", "Calon pemegang polis harus 75 tahun 5 bulan kebawah", false, "");
                            ret = false;
                        }
                    }
                    else
                    {
                        ShowAlert("Pendaftaran SPAJ", "Calon pemegang polis harus 75 tahun kebawah", false, "");
                        ret = false;
                    }
                }
                else
                {
                    ShowAlert("Pendaftaran SPAJ", "Calon pemegang polis harus 75 tahun kebawah", false, "");
                    ret = false;
                }
            }

            // Runs only if nothing before has failed, so the insured age alert never stacks on
            // other alerts.
            if (ret)
            {
                if (ageTertanggung > 59)
                {
                    // Same month rule with a limit of 59 years and 5 months. Born in October,
                    // checked in February, gives (12 - 10) + 2 = 4 and is allowed.
                    if (ageTertanggung == 60)
                    {
                        if (Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR).Month > DateTime.Now.Month)
                        {
                            int selisihBulan = (12 - Convert.ToDateTime(App.CurrentTableDaftar.TERTANGGUNGTGLLAHIR).Month) + DateTime.Now.Month;
                            if (selisihBulan > 5)
                            {
                                ShowAlert("Pendaftaran SPAJ", "Calon tertanggung harus 59 tahun 5 bulan kebawah", false, "");
                                ret = false;
                            }
                        }
                        else
                        {
                            ShowAlert("Pendaftaran SPAJ", "Calon tertanggung harus 59 tahun kebawah", false, "");
                            ret = false;
                        }
                    }
                    else
                    {
                        ShowAlert("Pendaftaran SPAJ", "Calon tertanggung harus 59 tahun kebawah", false, "");
                        ret = false;
                    }
                }
            }


            // Applies only when a policyholder email exists. The comparison is exact and
            // case-sensitive.
            if (!string.IsNullOrEmpty(App.CurrentTableDaftar.POLISEMAIL))
            {
                if (string.IsNullOrEmpty(App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM))
                {
                    this.ShowAlert("Pendaftaran SPAJ", string.Format("{0} harus diisi!", "Konfirmasi Email Pemegang Polis"), false, "");
                    ret = false;
                }
                else if (App.CurrentTableDaftar.POLISEMAIL != App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM)
                {
                    this.ShowAlert("Pendaftaran SPAJ", "Konfirmasi Email Pemegang Polis harus sama dengan Email Pemegang Polis", false, "");
                    ret = false;
                }
            }


            // Turns a one-based index into a zero-based one only when the index and the code
            // agree. POLISJK 1 with "M" becomes 0 and 2 with "F" becomes 1. Because the remapped
            // pair no longer matches, a second run leaves the value alone. These edits happen even
            // when ret is already false.
            if (App.CurrentTableDaftar.POLISJK == 1 && App.CurrentTableDaftar.POLISJK_CODE == "M")
            {
                App.CurrentTableDaftar.POLISJK = 0;
            }
            else if (App.CurrentTableDaftar.POLISJK == 2 && App.CurrentTableDaftar.POLISJK_CODE == "F")
            {
                App.CurrentTableDaftar.POLISJK = 1;
            }

            if (App.CurrentTableDaftar.TERTANGGUNGJK == 1 && App.CurrentTableDaftar.TERTANGGUNGJK_CODE == "M")
            {
                App.CurrentTableDaftar.TERTANGGUNGJK = 0;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGJK == 2 && App.CurrentTableDaftar.TERTANGGUNGJK_CODE == "F")
            {
                App.CurrentTableDaftar.TERTANGGUNGJK = 1;
            }

            // Identity type mapping: KTP 1 becomes 0, SIM 2 becomes 1 and PAS 3 becomes 2. Other
            // pairings are kept as they are.
            if (App.CurrentTableDaftar.POLISIDENTITAS == 1 && App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KTP")
            {
                App.CurrentTableDaftar.POLISIDENTITAS = 0;
            }
            else if (App.CurrentTableDaftar.POLISIDENTITAS == 2 && App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SIM")
            {
                App.CurrentTableDaftar.POLISIDENTITAS = 1;
            }
            else if (App.CurrentTableDaftar.POLISIDENTITAS == 3 && App.CurrentTableDaftar.POLISIDENTITAS_CODE == "PAS")
            {
                App.CurrentTableDaftar.POLISIDENTITAS = 2;
            }

            // The insured has a fourth identity type, AKT 4, which becomes 3.
            if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS == 1 && App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "KTP")
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 0;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS == 2 && App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "SIM")
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 1;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS == 3 && App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "PAS")
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 2;
            }
            else if (App.CurrentTableDaftar.TERTANGGUNGIDENTITAS == 4 && App.CurrentTableDaftar.TERTANGGUNGIDENTITAS_CODE == "AKT")
            {
                App.CurrentTableDaftar.TERTANGGUNGIDENTITAS = 3;
            }

            // Fills the member fields from the policyholder. JK and IDENTITAS are set from the
            // codes directly, so a code outside the listed ones keeps the member's previous value.
            if (App.CurrentTableDaftar.DATA_SAMADENGANMEMBER)
            {
                App.CurrentTableDaftar.NAMA = App.CurrentTableDaftar.POLISNAMA;
                App.CurrentTableDaftar.TEMPATLAHIR = App.CurrentTableDaftar.POLISTMPTLAHIR;
                if (App.CurrentTableDaftar.POLISJK_CODE == "M")
                {
                    App.CurrentTableDaftar.JK = 0;
                }
                else if (App.CurrentTableDaftar.POLISJK_CODE == "F")
                {
                    App.CurrentTableDaftar.JK = 1;
                }
                if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "KTP")
                {
                    App.CurrentTableDaftar.IDENTITAS = 0;
                }
                else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "SIM")
                {
                    App.CurrentTableDaftar.IDENTITAS = 1;
                }
                else if (App.CurrentTableDaftar.POLISIDENTITAS_CODE == "PAS")
                {
                    App.CurrentTableDaftar.IDENTITAS = 2;
                }

                App.CurrentTableDaftar.NOKTP = App.CurrentTableDaftar.POLISNOIDENTITAS;
                App.CurrentTableDaftar.TGLLAHIR = App.CurrentTableDaftar.POLISTGLLAHIR;
                App.CurrentTableDaftar.AGAMA = App.CurrentTableDaftar.POLISAGAMA;
                App.CurrentTableDaftar.AGAMA_CODE = App.CurrentTableDaftar.POLISAGAMA_CODE;
                App.CurrentTableDaftar.ALAMAT = App.CurrentTableDaftar.POLISALAMAT;
                App.CurrentTableDaftar.NOHP = App.CurrentTableDaftar.POLISNOHP;
                App.CurrentTableDaftar.EMAIL = App.CurrentTableDaftar.POLISEMAIL;
                App.CurrentTableDaftar.EMAIL_KONFIRM = App.CurrentTableDaftar.EMAIL_POLIS_KONFIRM;
                App.CurrentTableDaftar.ALAMAT_KABUPATEN = App.CurrentTableDaftar.POLISALAMAT_KABUPATEN;
                App.CurrentTableDaftar.ALAMAT_KECAMATAN = App.CurrentTableDaftar.POLISALAMAT_KECAMATAN;
                App.CurrentTableDaftar.ALAMAT_KELURAHAN = App.CurrentTableDaftar.POLISALAMAT_KELURAHAN;
                App.CurrentTableDaftar.ALAMAT_KODEPOS = App.CurrentTableDaftar.POLISALAMAT_KODEPOS;
                App.CurrentTableDaftar.ALAMAT_RT = App.CurrentTableDaftar.POLISALAMAT_RT;
                App.CurrentTableDaftar.ALAMAT_RW = App.CurrentTableDaftar.POLISALAMAT_RW;

                App.CurrentTableDaftar.BINARY_KTP = App.CurrentTableDaftar.BINARY_KTP_POLIS;
                App.CurrentTableDaftar.BINARY_KTP_URL = App.CurrentTableDaftar.BINARY_KTP_POLIS_URL;
            }

            //TERTANGGUNG ADALAH POLIS HOLDER
            if (App.CurrentTableDaftar.POLISSAMADENGANTERTANGGUNG)
            {
                // Runs after the remapping above, so the insured receives the policyholder's
                // already zero-based JK and IDENTITAS values along with their codes.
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


                App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG = App.CurrentTableDaftar.BINARY_KTP_POLIS;
                App.CurrentTableDaftar.BINARY_KTP_PENANGGUNG_URL = App.CurrentTableDaftar.BINARY_KTP_POLIS_URL;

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

                App.CurrentTableDaftar.TERTANGGUNGNOHP = App.CurrentTableDaftar.POLISNOHP;
                App.CurrentTableDaftar.TERTANGGUNGEMAIL = App.CurrentTableDaftar.POLISEMAIL;
                App.CurrentTableDaftar.TERTANGGUNGNOIDENTITAS = App.CurrentTableDaftar.POLISNOIDENTITAS;
                App.CurrentTableDaftar.TERTANGGUNGJABATAN = App.CurrentTableDaftar.POLISJABATAN;
                App.CurrentTableDaftar.TERTANGGUNGJABATANTEXT = App.CurrentTableDaftar.POLISJABATANTEXT;
                App.CurrentTableDaftar.TERTANGGUNGKIRIM_POLIS = App.CurrentTableDaftar.POLISKIRIM_POLIS;
                App.CurrentTableDaftar.TERTANGGUNGTINGGIBADAN = App.CurrentTableDaftar.POLISTINGGIBADAN;
                App.CurrentTableDaftar.TERTANGGUNGBERATBADAN = App.CurrentTableDaftar.POLISBERATBADAN;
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






            // The local save and upload happen only if every check passed. The field remapping and
            // mirroring above stay in memory either way.
            if (ret)
            {
                string resultString;
                // Saves locally before any network call, so the local row keeps the edits even
                // when the upload fails or throws.
                App.CARDatabase.Connection.Update(App.CurrentTableDaftar);
                // Looked up before the loop because every successful branch sets this row's
                // STATUS. A missing row makes those branches throw.
                var tblStaterKitDraft = App.CARDatabase.Connection.Table<TableStaterKit>().Where(p => p.ID_STATERKIT == App.CurrentTableDaftar.IDSTATERKIT).FirstOrDefault();


                var base64Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(App.CurrentTableDaftar)));
                // The JSON round trip creates a separate object, so blanking the binary and
                // shipping-address fields changes only the uploaded payload and not
                // App.CurrentTableDaftar.
                var clone = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(App.CurrentTableDaftar), typeof(TableDaftar)) as TableDaftar;
                clone.BINARY_AKTE_LAHIR = "";
                clone.BINARY_KK_TERTANGGUNG = "";
                clone.BINARY_KTP = "";
                clone.BINARY_KTP_PENANGGUNG = "";
                clone.BINARY_KTP_POLIS = "";
                clone.BINARY_PERSETUJUAN = "";
                clone.BINARY_TRANSFER_PREMI = "";
                clone.BINARY_DOKUMEN_LAIN = "";
                clone.BINARY_NPWP = "";
                clone.BINARY_TABUNGAN = "";
                clone.ALAMATKIRIMPOLIS = "";
                clone.KABUPATENKIRIMPOLIS = "";
                clone.KECAMATANKIRIMPOLIS = "";
                clone.KELURAHANKIRIMPOLIS = "";
                clone.RTKIRIMPOLIS = "";
                clone.RWKIRIMPOLIS = "";

                // The payload is the trimmed copy serialized to JSON, encoded as UTF-8 and then as
                // base64.
                base64Data = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(clone)));

                // The order matters: "Overwrite" must stay the last pair, because the overwrite
                // branch replaces the last element of the list.
                var postData = new List<KeyValuePair<string, string>>();
                postData.Add(new KeyValuePair<string, string>("Token", App.CurrentUser.TOKEN));
                postData.Add(new KeyValuePair<string, string>("IdStaterKit", App.CurrentTableDaftar.IDSTATERKIT));
                postData.Add(new KeyValuePair<string, string>("Data", base64Data));
                postData.Add(new KeyValuePair<string, string>("App", "2"));

                postData.Add(new KeyValuePair<string, string>("Overwrite", "0"));


                // Each pass posts the form once. Every outcome ends with break except the
                // overwrite-confirmed branch, which swaps in Overwrite=1 and loops to post again.
                while (true)
                {
                    ret = true;
                    var content = new FormUrlEncodedContent(postData);
                    var responseDraft = await client.PostAsync("api/user/Draft", content);

                    // A non-success HTTP status throws HttpRequestException out of SaveToDraft.
                    // Nothing in this method catches it.
                    responseDraft.EnsureSuccessStatusCode();
                    resultString = await responseDraft.Content.ReadAsStringAsync();

                    // Deserializes on a pool thread, and the code continues on the awaiting
                    // context with the parsed SubmitViewModel.
                    var resultDraft = await Task.Run(() =>
                    {
                        return JsonConvert.DeserializeObject<SubmitViewModel>(resultString);
                    }
                    );

                    // A null result is treated like success, marking the row DRAFT, but without
                    // storing LastToken or a TableDaftarOld snapshot.
                    if (resultDraft != null)
                    {
                        if (resultDraft.Status)
                        {
                            // Status true with Error 0 is success. Error 3 takes the overwrite
                            // path, and any other error shows the server message.
                            if (resultDraft.Error > 0)
                            {
                                if (resultDraft.Error == 3)
                                {
                                    // ConfirmationAlert only shows the dialog and returns at once,
                                    // so the user is asked and this save ends unsaved. Its OK sets
                                    // retOverwriteResult and runs SaveToDraft again, and that run
                                    // takes this branch and clears the flag, so every later error 3
                                    // asks again.
                                    if (retOverwriteResult)
                                    {
                                        retOverwriteResult = false;
                                        // Replaces the trailing "Overwrite" "0" pair with "1". ret
                                        // is set to false here but reset to true at the top of the
                                        // next pass.
                                        postData.RemoveAt(postData.Count - 1);
                                        postData.Add(new KeyValuePair<string, string>("Overwrite", "1"));
                                        ret = false;
                                    }
                                    else
                                    {
                                        this.ConfirmationAlert("Pendaftaran", "Data sudah berubah, apakah anda ingin simpan dengan data ini ?", "Overwrite");
                                        ret = false;
                                        break;
                                    }

                                }
                                else
                                {
                                    ShowAlert("Pendaftaran", "Submit Draft Gagal. " + resultDraft.Message, false, "");
                                    ret = false;
                                    break;
                                }
                            }
                            else
                            {
                                // Marks the stater kit as a draft, stores the server's LastToken
                                // on the registration and saves both rows.
                                tblStaterKitDraft.STATUS = (int)TableStaterKitStatus.DRAFT;
                                App.CurrentTableDaftar.TOKEN_UPDATE = resultDraft.LastToken;
                                App.CARDatabase.Connection.Update(tblStaterKitDraft);
                                App.CARDatabase.Connection.Update(App.CurrentTableDaftar);
                                // Keeps a JSON snapshot of the registration as it was uploaded.
                                App.TableDaftarOld = JsonConvert.SerializeObject(App.CurrentTableDaftar);
                                break;
                            }
                        }
                        else
                        {
                            ShowAlert("Pendaftaran", "Submit Draft Gagal. " + resultDraft.Message, false, "");
                            ret = false;
                            break;
                        }
                    }
                    else
                    {
                        tblStaterKitDraft.STATUS = (int)TableStaterKitStatus.DRAFT;
                        App.CARDatabase.Connection.Update(tblStaterKitDraft);
                        App.CARDatabase.Connection.Update(App.CurrentTableDaftar);
                        break;
                    }
                }
            }

            // True only if every check passed and the upload ended in success or a null result. A
            // pending overwrite confirmation returns false.
            return ret;
        }


        /// <summary>
        /// The dialog does not block. The caller goes on right after Show, and the OK handler runs
        /// later on the UI thread. "SaveToDraft" starts an upload whose result lands in showResult.
        /// "Overwrite" sets the flag and runs the upload again, which then overwrites.
        /// </summary>
        private void ConfirmationAlert(string title, string msg, string action)
        {
            var builder = new Android.Support.V7.App.AlertDialog.Builder(this);
            builder.SetTitle(title);
            builder.SetMessage(msg);

            // The handler is async, so an exception thrown from SaveToDraft here, such as a failed
            // HTTP status, is not caught by any code in this method.
            builder.SetPositiveButton("OK", async delegate
            {
                if (action.Equals("SaveToDraft"))
                {
                    showResult = await SaveToDraft();
                }
                else if (action.Equals("Overwrite"))
                {
                    // Set before the call so the next error 3 inside SaveToDraft takes the
                    // overwrite branch instead of asking again.
                    retOverwriteResult = true;
                    showResult = await SaveToDraft();
                }
            });


            // Batal only closes the dialog. retOverwriteResult stays false and the draft remains
            // unsaved on the server.
            builder.SetNegativeButton("Batal", delegate
            {
            });

            var dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.SetCancelable(false);
            dialog.Show();
        }
    }
}
