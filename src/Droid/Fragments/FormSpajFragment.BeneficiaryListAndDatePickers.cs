/*
 * Reloads the PenerimaManfaat rows for the current form from the local SQLite database when a
 * child activity returns, and binds them to the RecyclerView through a new PenerimaManfaatAdapter.
 * The two date-picker callbacks write the picked date into their text fields, then await the
 * matching date-changed handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using SPAJMobile.Utils;
using SPAJMobile.Utils.Tables;
using Android.App;
using Android.Support.Design.Widget;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Android.Annotation;
using Android.Database.Sqlite;
using SQLite;

namespace SPAJMobile.Droid.Fragments
{
    public partial class FormSpajFragment : Android.Support.V4.App.Fragment, IFragmentVisible
    {
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            Log.Debug("Intent Result", "onActivityResult: " + requestCode + " " + resultCode + " " + data);
            // Only this request code reloads the list, and resultCode is not checked, so the list
            // is re-read even when the child activity was cancelled.
            if (requestCode == App.PENERIMA_MANFAAT_REQUEST_CODE)
            {
                InitPenerimaManfaat();
            }
        }

        private void InitPenerimaManfaat()
        {
            String NoSPAJ = App.CurrentTableDaftar.NOSPAJ;
            // In SPAJ_TAMBAHAN_MODE the rows are keyed by PIN_LOGIN rather than NOSPAJ.
            if (App.SPAJ_TAMBAHAN_MODE)
            {
                NoSPAJ = App.CurrentTableDaftar.PIN_LOGIN;
            }
            List<PenerimaManfaat> pmList = new Database().Connection.Table<PenerimaManfaat>().Where(p => p.NOSPAJ == NoSPAJ).ToList();
            // The shared App.ListPenerimaManfaat is replaced with a new collection, and a new
            // adapter is attached on each call.
            App.ListPenerimaManfaat = new ObservableCollection<PenerimaManfaat>(pmList);

            rvPenerimaManfaat.SetLayoutManager(new LinearLayoutManager(Activity));

            rvPenerimaManfaat.SetAdapter(adapter = new PenerimaManfaatAdapter(Activity, this, App.ListPenerimaManfaat));
        }


        private async void OnDatePemegangPolisSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // InvariantCulture keeps month names in English whatever the device locale, so 5 March
            // 1990 becomes "05 March 1990".
            tglLahirPemegangPolis.Text = e.Date.ToString("dd MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
            await TxtTglLahir_DateChanged();
        }

        private async void OnDateTertanggungSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            txtTglLahirTertanggung.Text = e.Date.ToString("dd MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
            await TxtTglLahirTertanggung_DateChanged();
        }
    }
}
