/*
 * Plain data classes holding only public get/set auto-properties, with no constructors, methods or
 * validation, so every value is whatever a caller assigns. BindingLoginViewModel is the only one
 * that nests another class, carrying a LoginInfoViewModel in Result. Unset members keep .NET
 * defaults: null for strings and Result, zero for numbers, false for bools.
 */
using System;

namespace SPAJMobile
{
    /// <summary>
    /// The many decimal amounts are independent properties, so no total such as TOTALBONUS is
    /// computed from the others here; a caller must set each one, parts and totals alike.
    /// </summary>
    public class BindingGetBonus
    {
        public string BANK { get; set; }
        public decimal BONUSBULANINI { get; set; }
        public string BONUSELITE { get; set; }
        public decimal BONUSKELUAR { get; set; }
        public decimal BONUSLEVEL { get; set; }
        public decimal BONUSLEVEL_15JT { get; set; }
        public decimal BONUSLEVEL_1JT { get; set; }
        public decimal BONUSLEVEL_30JT { get; set; }
        public decimal BONUSLEVEL_350 { get; set; }
        public decimal BONUSLEVEL_3JT { get; set; }
        public decimal BONUSLEVEL_700 { get; set; }
        public decimal BONUSLEVEL_7JT { get; set; }
        public decimal BONUSPOSISI { get; set; }
        public string BONUSPOSISI_1 { get; set; }
        public string BONUSPOSISI_2 { get; set; }
        public decimal BONUSPROMO { get; set; }
        public decimal BONUSREFERENCE { get; set; }
        public decimal BONUSREFERENCE_TAHUN1 { get; set; }
        public decimal BONUSREFERENCE_TAHUN2 { get; set; }
        public decimal BONUSREFERENCE_TAHUN3 { get; set; }
        public decimal BONUSROYALTY { get; set; }
        public decimal BONUSSTLHPAJAK { get; set; }
        public decimal BONUSTITIK { get; set; }
        public string LEADER { get; set; }
        public string LEADER1 { get; set; }
        public string NAMAREK { get; set; }
        public string NOREK { get; set; }
        public decimal NPV { get; set; }
        public decimal OMZETBONUS { get; set; }
        public decimal OMZETPREMI { get; set; }
        public decimal PAJAKPPH { get; set; }
        public string PERINGKAT { get; set; }
        public decimal PREMIGROUP { get; set; }
        public decimal PREMIGROUPSYSTEM { get; set; }
        public decimal PREMIPRIBADI { get; set; }
        public decimal PREMIPRIBADISYSTEM { get; set; }
        public string REFERENCE { get; set; }
        /// <summary>
        /// STATUS is an int here and in ModelForgotPass, while BindingUpload uses a bool under the
        /// same name, so the classes cannot be tested for status the same way.
        /// </summary>
        public int STATUS { get; set; }
        /// <summary>
        /// Because DateTime is a value type, an unset TANGGALDAFTAR holds DateTime.MinValue rather
        /// than null, and a missing date cannot be told apart from that minimum.
        /// </summary>
        public DateTime TANGGALDAFTAR { get; set; }
        public decimal TOTALBONUS { get; set; }
    }

    public class BindingChangePasswordViewModel
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }

    public class BindingUpload
    {
        public bool STATUS { get; set; }
        public string PATH { get; set; }
    }

    public class ModelForgotPass
    {
        public int STATUS { get; set; }
        public string NOVERIFIKASI { get; set; }
    }

    public class BindingVerifyModel
    {
        public int Status { get; set; }
        public string Data { get; set; }
        public string Message { get; set; }
    }

    public class BindingLoginViewModel
    {
        public bool Status { get; set; }
        /// <summary>
        /// Result is null until assigned, and setting Status to true does not fill it, so readers
        /// need to check both.
        /// </summary>
        public LoginInfoViewModel Result { get; set; }
    }

    public class LoginInfoViewModel
    {
        public string UserId { get; set; }
        public string Token { get; set; }
        public string NamaAgen { get; set; }
        /// <summary>
        /// TglJoin is a string and is never parsed here, unlike the DateTime field in
        /// BindingGetBonus, so its format is whatever the assigner supplies.
        /// </summary>
        public string TglJoin { get; set; }
        public int AksesUser { get; set; }
        public string KodeReferensi { get; set; }
        public string NamaReferensi { get; set; }
        public string KodeAgen { get; set; }
        public string KodeAgenAAJI { get; set; }
        public string NamaAgenAAJI { get; set; }
        public string KodeLisensiAAJI { get; set; }
    }

    public class BindingMaster
    {
        public string TIPE { get; set; }
        public string SCODE { get; set; }
        public string SDESC { get; set; }
    }
}
