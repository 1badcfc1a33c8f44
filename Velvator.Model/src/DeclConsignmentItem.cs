/*
 * Models one goods item of a cargo declaration, linked to a house consignment and a declaration,
 * and adds computed and caller-filled values for display. Each mapped scalar property backs a
 * column and reports every assignment through the base OnPropertyChanged. The NotMapped members
 * are ignored by Entity Framework; they are either filled by callers or rebuilt on each read from
 * the child lists. The constructor supplies empty child lists, which the string builders,
 * HasChanges and SetUnchanged all iterate without null checks. HasChanges combines the item's own
 * flag with the direct children's flags, and SetUnchanged clears exactly those flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Velvator.Model
{
    // zbozi v nakladnich deklaracich

    /*CREATE TABLE [DeclConsignmentItem]
    (
     [CIID] Int IDENTITY(1,1) NOT NULL,
     [DHCID] Int NOT NULL,
     [DID] Int NOT NULL,
     [GoodsItemNo] Int NOT NULL,
     [DeclarationType] Nchar(4) NOT NULL,
     [CountryOfDispatch] Nchar(5) NOT NULL,
     [CountryOfDestination] Nchar(5) NOT NULL,
     [RefNoUCR] NVarChar(35) NULL,
     [ItemPriceEUR] Decimal(18,2) NULL,
     [ConsigneeID] NVarChar(17) NULL,
     [ConsigneeName] NVarChar(70) NULL,
     [ConsigneeStreet] NVarChar(70) NULL,
     [ConsigneePostCode] NVarChar(10) NULL,
     [ConsigneeCity] NVarChar(35) NULL,
     [ConsigneeCountry] NChar(5) NULL,
     [DescriptionOfGoods] NVarChar(350) NOT NULL,
     [CusCode] Nchar(8) NOT NULL,
     [HSCode] NChar(6) NOT NULL,
     [CNCode] Nchar(2) NOT NULL,
     [NatCode1] Nchar(2) NULL,
     [NatCode2] Nchar(2) NULL,
     [ExcGoodsQuantity] Int NULL,
     [MsrUnit] NChar(3) NULL,
     [MethodOfPayment] NChar(1) NULL,
     [GrossMass] Decimal(18,3) NULL,
     [NetMass] Decimal(18,3) NULL,
     [SupplementaryUnits] Decimal(18,3) NULL,
     [DeclGoodsItemNo] Int NULL,
     CONSTRAINT [PK_DeclConsigmentItem] PRIMARY KEY([CIID]),
     CONSTRAINT [FK_DeclConsigmentItem_DeclHouseC] FOREIGN KEY ([DHCID])		REFERENCES [DeclHouseC] ([DHCID]) ON UPDATE NO ACTION ON DELETE NO ACTION,
     CONSTRAINT [FK_DeclConsigmentItem_Declarations] FOREIGN KEY ([DID])		REFERENCES [Declarations] ([DID]) ON UPDATE NO ACTION ON DELETE NO ACTION)*/

    [Serializable]
    public class DeclConsignmentItem : StateTrackingEntity
    {
        /// <summary>
        /// This value is not persisted. The bytes are whatever a caller assigns and stay null on a
        /// new instance, and no member here derives them from MRN.
        /// </summary>
        [NotMapped]
        public byte[] MRNBarcode { get; set; }

        [NotMapped]
        public string MRN { get; set; }

        [NotMapped]
        public byte[] LRNBarcode { get; set; }

        [NotMapped]
        public string LRN { get; set; }

        /// <summary>
        /// Rebuilt on each read from the consignee fields: the post code, then "/City" and
        /// "/Country" only when those are non-empty. With post code "A1", city "B" and no country
        /// the result is "A1/B". A null post code concatenates as empty, so city "B" alone yields
        /// "/B".
        /// </summary>
        [NotMapped]
        public string ConsigneeCityCountry { get { return ConsigneePostCode + (string.IsNullOrEmpty(ConsigneeCity) ? "" : "/" + ConsigneeCity) + (string.IsNullOrEmpty(ConsigneeCountry) ? "" : "/" + ConsigneeCountry); } }

        /// <summary>
        /// Follows the same rule as ConsigneeCityCountry, with the street inserted between city and
        /// country. Post code "A1", city "B", street "C" and country "D" give "A1/B/C/D", and any
        /// empty part drops out together with its slash.
        /// </summary>
        [NotMapped]
        public string ConsigneeAddress { get { return ConsigneePostCode + (string.IsNullOrEmpty(ConsigneeCity) ? "" : "/" + ConsigneeCity) + (string.IsNullOrEmpty(ConsigneeStreet) ? "" : "/" + ConsigneeStreet) + (string.IsNullOrEmpty(ConsigneeCountry) ? "" : "/" + ConsigneeCountry); } }

        /// <summary>
        /// The HC-prefixed consignee and consignor values are neither derived here nor persisted.
        /// They hold whatever the caller copies in and stay null otherwise.
        /// </summary>
        [NotMapped]
        public string HCConsigneeID { get; set; }

        [NotMapped]
        public string HCConsigneeName { get; set; }

        [NotMapped]
        public string HCConsigneeCityCountry { get; set; }

        [NotMapped]
        public string HCConsigneeAddress { get; set; }

        [NotMapped]
        public string HCConsignorID { get; set; }

        [NotMapped]
        public string HCConsignorName { get; set; }

        [NotMapped]
        public string HCConsignorCityCountry { get; set; }

        [NotMapped]
        public string HCConsignorAddress { get; set; }

        /// <summary>
        /// Lists each supporting document as "DocType/DocRefNo", one per line separated by CRLF, in
        /// list order. An empty list gives an empty string. Each entry contributes at least the
        /// slash, so every entry after the first is preceded by a separator.
        /// </summary>
        [NotMapped]
        public string DocumentsString
        {
            get
            {
                string vout = "";
                foreach (DeclCISupportingDocument doc in DeclCISupportingDocuments)
                {
                    if (!string.IsNullOrEmpty(vout)) vout += "\r\n";
                    vout += doc.DocType + "/" + doc.DocRefNo;
                }
                return vout;
            }
        }

        /// <summary>
        /// Works like DocumentsString, but over the previous documents and joined by single spaces,
        /// so two entries read "T1/R1 T2/R2".
        /// </summary>
        [NotMapped]
        public string PrevRefsString
        {
            get
            {
                string vout = "";
                foreach (DeclCIPrevDocument doc in DeclCIPrevDocuments)
                {
                    if (!string.IsNullOrEmpty(vout)) vout += " ";
                    vout += doc.DocType + "/" + doc.DocRefNo;
                }
                return vout;
            }
        }

        /// <summary>
        /// Sums NumberOfPackages over all packagings and counts a null as 0. With entries of 3,
        /// null and 2 the result is 5, and with no packagings it is 0.
        /// </summary>
        [NotMapped]
        public int PackageCount
        {
            get
            {
                int vout = 0;
                foreach (DeclCIPackaging packaging in DeclCIPackagings)
                {
                    vout += packaging.NumberOfPackages.GetValueOrDefault();
                }
                return vout;
            }
        }

        [NotMapped]
        public string PackageKind
        {
            get
            {
                // Only the first packaging in list order is described, as TypeOfPackages and
                // ShippingMarks joined by a space. Any further packagings are ignored, and an
                // empty list yields an empty string.
                DeclCIPackaging packaging = DeclCIPackagings.FirstOrDefault();
                return packaging == null ? "" : packaging.TypeOfPackages + " " + packaging.ShippingMarks;
            }
        }

        /// <summary>
        /// The getter returns at most the first 80 characters of DescriptionOfGoods: a
        /// 100-character text comes back cut to 80, and one of 80 or fewer comes back unchanged. A
        /// null description makes the Length access throw, so DescriptionOfGoods must be set before
        /// this is read.
        /// </summary>
        [NotMapped]
        public string GoodsDescShort
        {
            get
            {
                return DescriptionOfGoods.Length > 80 ? DescriptionOfGoods.Substring(0, 80) : DescriptionOfGoods;
            }
            set
            {
                // The setter stores the full value, not a truncated one, so reading back a value
                // longer than 80 characters returns a shorter string. DescriptionOfGoods raises
                // its own notification before this one.
                DescriptionOfGoods = value;
                OnPropertyChanged("GoodsDescShort");
            }
        }

        /// <summary>
        /// Joins each additional info as InfoCode, a space and InfoText, with a single space
        /// between entries. An empty list gives an empty string.
        /// </summary>
        [NotMapped]
        public string AdditionalInfo
        {
            get
            {
                string vout = "";
                foreach (DeclCIAdditionalInfo info in DeclCIAdditionalInfoes)
                {
                    if (!string.IsNullOrEmpty(vout)) vout += " ";
                    vout += info.InfoCode + " " + info.InfoText;
                }
                return vout;
            }
        }

        /// <summary>
        /// Puts supporting documents first and then transport documents into one space-separated
        /// string, each as "DocType DocRefNo". The separator test looks at the accumulated text, so
        /// a transport document that follows supporting ones still gets its leading space.
        /// </summary>
        [NotMapped]
        public string SuportingDocs
        {
            get
            {
                string vout = "";
                foreach (DeclCISupportingDocument doc in DeclCISupportingDocuments)
                {
                    if (!string.IsNullOrEmpty(vout)) vout += " ";
                    vout += doc.DocType + " " + doc.DocRefNo;
                }
                foreach (DeclCITransportDocument doc in DeclCITransportDocuments)
                {
                    if (!string.IsNullOrEmpty(vout)) vout += " ";
                    vout += doc.DocType + " " + doc.DocRefNo;
                }
                return vout;
            }
        }

        /// <summary>
        /// Joins the four code parts with single spaces even when a part is null or empty. HSCode
        /// "847130", CNCode "00" and both national codes null give "847130 00" followed by two
        /// spaces.
        /// </summary>
        [NotMapped]
        public string HSCodeFull { get { return HSCode + " " + CNCode + " " + NatCode1 + " " + NatCode2; } }

        /// <summary>
        /// Holds the same entries as PrevRefsString, but with a space instead of a slash between
        /// type and reference, for example "T1 R1 T2 R2".
        /// </summary>
        [NotMapped]
        public string PrevDocs
        {
            get
            {
                string vout = "";
                foreach (DeclCIPrevDocument doc in DeclCIPrevDocuments)
                {
                    if (!string.IsNullOrEmpty(vout)) vout += " ";
                    vout += doc.DocType + " " + doc.DocRefNo;
                }
                return vout;
            }
        }

        /// <summary>
        /// The container number and the two transport values are filled by the caller and not
        /// persisted.
        /// </summary>
        [NotMapped]
        public string ContainerNo { get; set; }

        [NotMapped]
        public string TransportActiveBorder { get; set; }

        [NotMapped]
        public string TransportDeparture { get; set; }

        ///////////////////////////////////////
        //---- EntityFramework properties ---- 
        ///////////////////////////////////////

        private int _cIID;
        /// <summary>
        /// These are the backing fields for the mapped columns. Value types are nullable exactly
        /// where the matching column allows NULL, so an unset optional number is null rather than
        /// 0.
        /// </summary>
        private int _dHCID;
        private int _dID;
        private int _goodsItemNo;
        private String _declarationType;
        private String _countryOfDispatch;
        private String _countryOfDestination;
        private String _refNoUCR;
        private decimal? _itemPriceEUR;
        private String _consigneeID;
        private String _consigneeName;
        private String _consigneeStreet;
        private String _consigneePostCode;
        private String _consigneeCity;
        private String _consigneeCountry;
        private String _descriptionOfGoods;
        private String _cusCode;
        private String _hSCode;
        private String _cNCode;
        private String _natCode1;
        private String _natCode2;
        private int? _excGoodsQuantity;
        private String _msrUnit;
        private String _methodOfPayment;
        private decimal? _grossMass;
        private decimal? _netMass;
        private decimal? _supplementaryUnits;
        private int? _declGoodsItemNo;

        /// <summary>
        /// Every navigation list starts empty so that the computed strings, PackageCount,
        /// HasChanges and SetUnchanged can enumerate them on a new item. Replacing a list with null
        /// through its public setter would make those members throw.
        /// </summary>
        public DeclConsignmentItem()
        {
            DeclCIAdditionalInfoes = new List<DeclCIAdditionalInfo>();
            DeclCIAdditionalReferences = new List<DeclCIAdditionalReference>();
            DeclCIAdditSCActors = new List<DeclCIAdditSCActor>();
            DeclCIPackagings = new List<DeclCIPackaging>();
            DeclCIPrevDocuments = new List<DeclCIPrevDocument>();
            DeclCISupportingDocuments = new List<DeclCISupportingDocument>();
            DeclCIDangerousGoods = new List<DeclCIDangerousGood>();
            DeclCITransportDocuments = new List<DeclCITransportDocument>();
        }

        public int CIID
        {
            get { return _cIID; }
            set
            {
                _cIID = value;
                // Each setter assigns the field first and then passes its own property name to
                // OnPropertyChanged. It does not compare against the old value, so a repeated
                // assignment still raises the notification.
                OnPropertyChanged("CIID");
            }
        }

        public int DHCID
        {
            get { return _dHCID; }
            set
            {
                _dHCID = value;
                OnPropertyChanged("DHCID");
            }
        }

        public int DID
        {
            get { return _dID; }
            set
            {
                _dID = value;
                OnPropertyChanged("DID");
            }
        }

        public int GoodsItemNo
        {
            get { return _goodsItemNo; }
            set
            {
                _goodsItemNo = value;
                OnPropertyChanged("GoodsItemNo");
            }
        }

        public String DeclarationType
        {
            get { return _declarationType; }
            set
            {
                _declarationType = value;
                OnPropertyChanged("DeclarationType");
            }
        }

        public String CountryOfDispatch
        {
            get { return _countryOfDispatch; }
            set
            {
                _countryOfDispatch = value;
                OnPropertyChanged("CountryOfDispatch");
            }
        }

        public String CountryOfDestination
        {
            get { return _countryOfDestination; }
            set
            {
                _countryOfDestination = value;
                OnPropertyChanged("CountryOfDestination");
            }
        }

        public String RefNoUCR
        {
            get { return _refNoUCR; }
            set
            {
                _refNoUCR = value;
                OnPropertyChanged("RefNoUCR");
            }
        }

        /// <summary>
        /// ItemPriceEUR stays null until it is set, unlike PriceCurrency below, which starts at 0.
        /// </summary>
        public decimal? ItemPriceEUR
        {
            get { return _itemPriceEUR; }
            set
            {
                _itemPriceEUR = value;
                OnPropertyChanged("ItemPriceEUR");
            }
        }

        public String ConsigneeID
        {
            get { return _consigneeID; }
            set
            {
                _consigneeID = value;
                OnPropertyChanged("ConsigneeID");
            }
        }

        public String ConsigneeName
        {
            get { return _consigneeName; }
            set
            {
                _consigneeName = value;
                OnPropertyChanged("ConsigneeName");
            }
        }

        public String ConsigneeStreet
        {
            get { return _consigneeStreet; }
            set
            {
                _consigneeStreet = value;
                OnPropertyChanged("ConsigneeStreet");
            }
        }

        public String ConsigneePostCode
        {
            get { return _consigneePostCode; }
            set
            {
                _consigneePostCode = value;
                OnPropertyChanged("ConsigneePostCode");
            }
        }

        public String ConsigneeCity
        {
            get { return _consigneeCity; }
            set
            {
                _consigneeCity = value;
                OnPropertyChanged("ConsigneeCity");
            }
        }

        public String ConsigneeCountry
        {
            get { return _consigneeCountry; }
            set
            {
                _consigneeCountry = value;
                OnPropertyChanged("ConsigneeCountry");
            }
        }

        /// <summary>
        /// DescriptionOfGoods is also written by the GoodsDescShort setter, which then raises a
        /// second notification under the name GoodsDescShort.
        /// </summary>
        public String DescriptionOfGoods
        {
            get { return _descriptionOfGoods; }
            set
            {
                _descriptionOfGoods = value;
                OnPropertyChanged("DescriptionOfGoods");
            }
        }

        public String CusCode
        {
            get { return _cusCode; }
            set
            {
                _cusCode = value;
                OnPropertyChanged("CusCode");
            }
        }

        /// <summary>
        /// HSCode, CNCode and the two national codes feed HSCodeFull, which is rebuilt from them on
        /// every read.
        /// </summary>
        public String HSCode
        {
            get { return _hSCode; }
            set
            {
                _hSCode = value;
                OnPropertyChanged("HSCode");
            }
        }

        public String CNCode
        {
            get { return _cNCode; }
            set
            {
                _cNCode = value;
                OnPropertyChanged("CNCode");
            }
        }

        public String NatCode1
        {
            get { return _natCode1; }
            set
            {
                _natCode1 = value;
                OnPropertyChanged("NatCode1");
            }
        }

        public String NatCode2
        {
            get { return _natCode2; }
            set
            {
                _natCode2 = value;
                OnPropertyChanged("NatCode2");
            }
        }

        public int? ExcGoodsQuantity
        {
            get { return _excGoodsQuantity; }
            set
            {
                _excGoodsQuantity = value;
                OnPropertyChanged("ExcGoodsQuantity");
            }
        }

        public String MsrUnit
        {
            get { return _msrUnit; }
            set
            {
                _msrUnit = value;
                OnPropertyChanged("MsrUnit");
            }
        }

        public String MethodOfPayment
        {
            get { return _methodOfPayment; }
            set
            {
                _methodOfPayment = value;
                OnPropertyChanged("MethodOfPayment");
            }
        }

        public decimal? GrossMass
        {
            get { return _grossMass; }
            set
            {
                _grossMass = value;
                OnPropertyChanged("GrossMass");
            }
        }

        public decimal? NetMass
        {
            get { return _netMass; }
            set
            {
                _netMass = value;
                OnPropertyChanged("NetMass");
            }
        }

        public decimal? SupplementaryUnits
        {
            get { return _supplementaryUnits; }
            set
            {
                _supplementaryUnits = value;
                OnPropertyChanged("SupplementaryUnits");
            }
        }

        public int? DeclGoodsItemNo
        {
            get { return _declGoodsItemNo; }
            set
            {
                _declGoodsItemNo = value;
                OnPropertyChanged("DeclGoodsItemNo");
            }
        }

        /// <summary>
        /// These money fields carry starting values: Currency is an empty string, and
        /// PriceCurrency, VAT, ExchangeRate and Excise are 0, while DutyFee alone starts null.
        /// </summary>
        private string _currency = "";
        private decimal? _dutyFee;
        private decimal? _priceCurrency = 0;
        private decimal? _vat = 0;
        private decimal? _exchangeRate = 0;
        private decimal? _excise = 0;

        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
            }
        }

        public decimal? DutyFee
        {
            get { return _dutyFee; }
            set
            {
                _dutyFee = value;
                OnPropertyChanged("DutyFee");
            }
        }

        public decimal? PriceCurrency
        {
            get { return _priceCurrency; }
            set
            {
                _priceCurrency = value;
                OnPropertyChanged("PriceCurrency");
            }
        }

        public decimal? VAT
        {
            get { return _vat; }
            set
            {
                _vat = value;
                OnPropertyChanged("VAT");
            }
        }

        public decimal? ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }

        public decimal? Excise
        {
            get { return _excise; }
            set
            {
                _excise = value;
                OnPropertyChanged("Excise");
            }
        }

        ///////////////////////////////////////
        //--- EntityFramework Navigator --- 
        ///////////////////////////////////////

        public virtual List<DeclCIAdditionalInfo> DeclCIAdditionalInfoes { get; set; }
        /// <summary>
        /// These are the item's child collections. All eight are walked by HasChanges and
        /// SetUnchanged, and the string members read the supporting, transport, previous-document,
        /// packaging and additional-info lists.
        /// </summary>
        public virtual List<DeclCIAdditionalReference> DeclCIAdditionalReferences { get; set; }
        public virtual List<DeclCIAdditSCActor> DeclCIAdditSCActors { get; set; }
        public virtual List<DeclCIPackaging> DeclCIPackagings { get; set; }
        public virtual List<DeclCIPrevDocument> DeclCIPrevDocuments { get; set; }
        public virtual List<DeclCISupportingDocument> DeclCISupportingDocuments { get; set; }
        public virtual List<DeclCIDangerousGood> DeclCIDangerousGoods { get; set; }
        public virtual List<DeclCITransportDocument> DeclCITransportDocuments { get; set; }

        public override bool HasChanges()
        {
            // The non-short-circuit | makes every list be scanned even when the item itself is
            // changed. Only each direct child's IsChanged is read, so a change deeper below a
            // child is not seen unless that child's own flag is set.
            return IsChanged | DeclCIAdditionalInfoes.Any(p => p.IsChanged)
                | DeclCIAdditionalReferences.Any(p => p.IsChanged)
                | DeclCIAdditSCActors.Any(p => p.IsChanged)
                | DeclCIPackagings.Any(p => p.IsChanged)
                | DeclCIPrevDocuments.Any(p => p.IsChanged)
                | DeclCISupportingDocuments.Any(p => p.IsChanged)
                | DeclCIDangerousGoods.Any(p => p.IsChanged)
                | DeclCITransportDocuments.Any(p => p.IsChanged);
        }

        public override void SetUnchanged()
        {
            // Clears the item's flag and each direct child's IsChanged by assignment, rather than
            // calling the child's SetUnchanged. Anything a child tracks below itself is left as it
            // was.
            IsChanged = false;
            DeclCIAdditionalInfoes.ForEach(p => p.IsChanged = false);
            DeclCIAdditionalReferences.ForEach(p => p.IsChanged = false);
            DeclCIAdditSCActors.ForEach(p => p.IsChanged = false);
            DeclCIPackagings.ForEach(p => p.IsChanged = false);
            DeclCIPrevDocuments.ForEach(p => p.IsChanged = false);
            DeclCISupportingDocuments.ForEach(p => p.IsChanged = false);
            DeclCIDangerousGoods.ForEach(p => p.IsChanged = false);
            DeclCITransportDocuments.ForEach(p => p.IsChanged = false);
        }
    }
}
