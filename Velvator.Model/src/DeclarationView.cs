/*
 * Flat set of a declaration's values as plain auto-properties. Unlike the entity classes it has no
 * base class, no change notification, no change tracking and no Serializable attribute.
 */
using System;

namespace Velvator.Model
{
    /// <summary>
    /// Setting any property here only stores the value. Nothing records that the object changed, so
    /// HasChanges-style checks don't apply to it.
    /// </summary>
    public class DeclarationView
    {
        public int DID { get; set; }
        public string OUID { get; set; }
        public DateTime CrtDT { get; set; }
        public DateTime UpdDT { get; set; }
        public string EmpID { get; set; }
        public string LRN { get; set; }
        /// <summary>
        /// FallBack, SimplProcDept, BindIntern, Security, TotalItems and TotalPack are
        /// non-nullable. An instance that never assigned them reads false or 0, which can't be told
        /// apart from a real false or zero.
        /// </summary>
        public bool FallBack { get; set; }
        public string MRN { get; set; }
        /// <summary>
        /// IssueDT and DateLimit are nullable and can hold null, while CrtDT, UpdDT and DeclDate
        /// are non-nullable and read DateTime.MinValue until set.
        /// </summary>
        public DateTime? IssueDT { get; set; }
        public DateTime DeclDate { get; set; }
        public DateTime? DateLimit { get; set; }

        public string StatusID { get; set; }
        public string DeclPlace { get; set; }

        public string DeclType { get; set; }
        public bool SimplProcDept { get; set; }
        public string SimplProcID { get; set; }
        public string RepType { get; set; }
        public int Security { get; set; }
        public bool BindIntern { get; set; }
        public string BindInternDesc { get; set; }
        public string NCTSDocLangCode { get; set; }
        public int TotalItems { get; set; }
        public int TotalPack { get; set; }
        public string ComRefNo { get; set; }
        public string CountryDispatch { get; set; }
        public string CountryDest { get; set; }

        public string IdentMeanDept { get; set; }
        public string NatMeanDept { get; set; }
        public string IdentMeanBorder { get; set; }
        public string NatMeanBorder { get; set; }

        /// <summary>
        /// TranspModeInland is a non-nullable int while TranspModeBorder and TranspTypeBorder are
        /// int?, so only the border values can be null.
        /// </summary>
        public int TranspModeInland { get; set; }
        public int? TranspModeBorder { get; set; }
        public int? TranspTypeBorder { get; set; }

        public string ConvRefNo { get; set; }
        public string LoadingPlace { get; set; }
        public string UnloadingPlace { get; set; }
        public string AgreedLocCode { get; set; }
        public string AgreedLocation { get; set; }
        public string AuthLocation { get; set; }
        public string CustomsSubplace { get; set; }
        /// <summary>
        /// TotalGrossMass is decimal? and EstCustDebt is int?; both are null when no value is held.
        /// </summary>
        public decimal? TotalGrossMass { get; set; }
        public int? EstCustDebt { get; set; }
        public string SpecCircum { get; set; }
        public string TranspChargPay { get; set; }

        /// <summary>
        /// Each party block (Holder, Rep, Consignor, Consignee, their Sec variants and Carrier)
        /// repeats the same pattern of string fields. The blocks share nothing, so filling one
        /// leaves the others untouched.
        /// </summary>
        public string HolderName { get; set; }
        public string HolderStreet { get; set; }
        public string HolderPostCode { get; set; }
        public string HolderCity { get; set; }
        public string HolderCountry { get; set; }
        public string HolderID { get; set; }
        public string HolderTHID { get; set; }

        public string RepNamePerson { get; set; }
        public string RepCapacity { get; set; }
        public string RepName { get; set; }
        public string RepStreet { get; set; }
        public string RepPostCode { get; set; }
        public string RepCity { get; set; }
        public string RepCountry { get; set; }

        public string ConsignorName { get; set; }
        public string ConsignorStreet { get; set; }
        public string ConsignorPostCode { get; set; }
        public string ConsignorCity { get; set; }
        public string ConsignorCountry { get; set; }
        public string ConsignorTIN { get; set; }

        public string ConsigneeName { get; set; }
        public string ConsigneeStreet { get; set; }
        public string ConsigneePostCode { get; set; }
        public string ConsigneeCity { get; set; }
        public string ConsigneeCountry { get; set; }
        public string ConsigneeTIN { get; set; }

        /// <summary>
        /// The Sec blocks are separate properties from the Consignor and Consignee blocks above,
        /// and nothing copies values between them.
        /// </summary>
        public string ConsignorSecName { get; set; }
        public string ConsignorSecStreet { get; set; }
        public string ConsignorSecPostCode { get; set; }
        public string ConsignorSecCity { get; set; }
        public string ConsignorSecCountry { get; set; }
        public string ConsignorSecTIN { get; set; }

        public string ConsigneeSecName { get; set; }
        public string ConsigneeSecStreet { get; set; }
        public string ConsigneeSecPostCode { get; set; }
        public string ConsigneeSecCity { get; set; }
        public string ConsigneeSecCountry { get; set; }
        public string ConsigneeSecTIN { get; set; }

        public string CarrierName { get; set; }
        public string CarrierStreet { get; set; }
        public string CarrierPostCode { get; set; }
        public string CarrierCity { get; set; }
        public string CarrierCountry { get; set; }
        public string CarrierTIN { get; set; }

        public string AuthConsigneeTIN { get; set; }

        /// <summary>
        /// CODept and CODest are plain strings, and no lookup against CustomsOffice or COCORole
        /// happens here.
        /// </summary>
        public string CODept { get; set; }
        public string CODest { get; set; }

        public string GuaranteeType { get; set; }
        public string Descr { get; set; }
        public string PositionMark { get; set; }
        public string Remark { get; set; }


    }
}
