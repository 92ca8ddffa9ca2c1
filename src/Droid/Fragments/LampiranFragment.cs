using Android.OS;
using Android.Views;
using Android.Widget;

namespace SPAJMobile.Droid.Fragments
{
    /// <summary>
    /// The attachments page: the appendix of the selected product and its consent box, which sets
    /// the flag MainActivity.DataIsValid requires for that product (JENISPERTANGGUNGAN_INT 2 Gain
    /// Protection, 4 Asuransi Istikmal, 5 Proteksi 8, any other the Unit Link appendix).
    /// </summary>
    public class LampiranFragment : Android.Support.V4.App.Fragment
    {
        private TextView txtLampiranJudul;
        private CheckBox chkSetujuLampiran;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_lampiran, container, false);
            txtLampiranJudul = view.FindViewById<TextView>(Resource.Id.txtLampiranJudul);
            chkSetujuLampiran = view.FindViewById<CheckBox>(Resource.Id.chkSetujuLampiran);
            RefreshPage();
            chkSetujuLampiran.CheckedChange += ChkSetujuLampiran_CheckedChange;
            return view;
        }

        /// <summary>
        /// Shows the appendix of the product now selected, with the consent stored for it. Does
        /// nothing before the page's view exists.
        /// </summary>
        public void RefreshPage()
        {
            var tbl = App.CurrentTableDaftar;
            if (chkSetujuLampiran == null || tbl == null) return;

            switch (tbl.JENISPERTANGGUNGAN_INT)
            {
                case 2:
                    txtLampiranJudul.Text = "Lampiran Gain Protection";
                    chkSetujuLampiran.Checked = tbl.SETUJU_LAMPIRAN_GAIN_1;
                    break;
                case 4:
                    txtLampiranJudul.Text = "Lampiran Asuransi Istikmal";
                    chkSetujuLampiran.Checked = tbl.SETUJU_LAMPIRAN_ISTIKMAL;
                    break;
                case 5:
                    txtLampiranJudul.Text = "Lampiran Asuransi Proteksi 8";
                    chkSetujuLampiran.Checked = tbl.SETUJU_LAMPIRAN_PROTEKSI8;
                    break;
                default:
                    txtLampiranJudul.Text = "Lampiran Unit Link";
                    chkSetujuLampiran.Checked = tbl.SETUJU_LAMPIRAN_1;
                    break;
            }
        }

        private void ChkSetujuLampiran_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var tbl = App.CurrentTableDaftar;
            switch (tbl.JENISPERTANGGUNGAN_INT)
            {
                case 2: tbl.SETUJU_LAMPIRAN_GAIN_1 = chkSetujuLampiran.Checked; break;
                case 4: tbl.SETUJU_LAMPIRAN_ISTIKMAL = chkSetujuLampiran.Checked; break;
                case 5: tbl.SETUJU_LAMPIRAN_PROTEKSI8 = chkSetujuLampiran.Checked; break;
                default: tbl.SETUJU_LAMPIRAN_1 = chkSetujuLampiran.Checked; break;
            }
            App.CARDatabase.Connection.Update(tbl);
        }
    }
}
