/*
 * Holds one goods item of a declaration: scalar fields for parties, masses, codes and amounts, six
 * child lists, and derived text and counts. Each scalar setter stores its value and calls
 * OnPropertyChanged, while the child lists are created empty in the constructor and raise no
 * notification. HasChanges and SetUnchanged combine the item's own IsChanged flag with the flags
 * of every child in all six lists. The NotMapped members either hold MRN and LRN values with their
 * barcode bytes, or derive joined strings, a package count and a shortened description from the
 * stored fields and lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvator.Model
{
    [Serializable]
    [MetadataType(typeof(DeclGoodsItemMetadata))]
    public class DeclGoodsItem : StateTrackingEntity
    {
        /// <summary>
        /// Every list starts empty rather than null because HasChanges, SetUnchanged,
        /// DocumentsString, PrevRefsString, PackageCount and PackageKind iterate them without null
        /// checks. A null assigned later through a list setter makes those members throw
        /// NullReferenceException, so the lists must stay non-null.
        /// </summary>
        public DeclGoodsItem()
        {
            DeclItemContainers = new List<DeclItemContainer>();
            DeclItemDocuments = new List<DeclItemDocument>();
            DeclItemPackages = new List<DeclItemPackage>();
            DeclItemSGIs = new List<DeclItemSGI>();
            DeclItemSpecMnts = new List<DeclItemSpecMnt>();
            DeclPrevRefs = new List<DeclPrevRef>();
        }

        #region Primitive Properties

        /// <summary>
        /// Every scalar property follows the same pattern: the setter stores the value and then
        /// calls OnPropertyChanged with a literal equal to the property's own name. It does not
        /// check whether the value actually differs, so assigning the same value again still
        /// notifies. Renaming a property means updating that literal too.
        /// </summary>
        private int _dGIID;
        public int DGIID
        {
            get { return _dGIID; }
            set { _dGIID = value; OnPropertyChanged("DGIID"); }
        }

        private int _dID;
        public int DID
        {
            get { return _dID; }
            set { _dID = value; OnPropertyChanged("DID"); }
        }

        private string _declType;
        public string DeclType
        {
            get { return _declType; }
            set { _declType = value; OnPropertyChanged("DeclType"); }
        }

        private string _countryDispatch;
        public string CountryDispatch
        {
            get { return _countryDispatch; }
            set { _countryDispatch = value; OnPropertyChanged("CountryDispatch"); }
        }

        private string _countryDest;
        public string CountryDest
        {
            get { return _countryDest; }
            set { _countryDest = value; OnPropertyChanged("CountryDest"); }
        }

        private string _regNoWaste;
        public string RegNoWaste
        {
            get { return _regNoWaste; }
            set { _regNoWaste = value; OnPropertyChanged("RegNoWaste"); }
        }

        private string _wasteMat;
        public string WasteMat
        {
            get { return _wasteMat; }
            set { _wasteMat = value; OnPropertyChanged("WasteMat"); }
        }

        private string _wasteProcForm;
        public string WasteProcForm
        {
            get { return _wasteProcForm; }
            set { _wasteProcForm = value; OnPropertyChanged("WasteProcForm"); }
        }

        /// <summary>
        /// Amounts and masses are nullable decimals, so an absent value stays distinct from zero;
        /// ItemPrice is a nullable int, while ItemNo is a plain int that defaults to 0.
        /// </summary>
        private decimal? _exciseGoodsQtty;
        public decimal? ExciseGoodsQtty
        {
            get { return _exciseGoodsQtty; }
            set { _exciseGoodsQtty = value; OnPropertyChanged("ExciseGoodsQtty"); }
        }

        private int? _itemPrice;
        public int? ItemPrice
        {
            get { return _itemPrice; }
            set { _itemPrice = value; OnPropertyChanged("ItemPrice"); }
        }

        private string _goodsDesc;
        public string GoodsDesc
        {
            get { return _goodsDesc; }
            set { _goodsDesc = value; OnPropertyChanged("GoodsDesc"); }
        }

        private string _cmmdCode;
        public string CmmdCode
        {
            get { return _cmmdCode; }
            set { _cmmdCode = value; OnPropertyChanged("CmmdCode"); }
        }

        private decimal? _grossMass;
        public decimal? GrossMass
        {
            get { return _grossMass; }
            set { _grossMass = value; OnPropertyChanged("GrossMass"); }
        }

        private decimal? _netMass;
        public decimal? NetMass
        {
            get { return _netMass; }
            set { _netMass = value; OnPropertyChanged("NetMass"); }
        }

        private string _uNDG;
        public string UNDG
        {
            get { return _uNDG; }
            set { _uNDG = value; OnPropertyChanged("UNDG"); }
        }

        private string _commRefNo;
        public string CommRefNo
        {
            get { return _commRefNo; }
            set { _commRefNo = value; OnPropertyChanged("CommRefNo"); }
        }

        private string _tCP;
        public string TCP
        {
            get { return _tCP; }
            set { _tCP = value; OnPropertyChanged("TCP"); }
        }

        /// <summary>
        /// Consignor and consignee each have a primary address group here and a second group with
        /// the Sec infix further down. Only the primary groups feed ConsignorCityCountry and
        /// ConsigneeCityCountry.
        /// </summary>
        private string _consignorName;
        public string ConsignorName
        {
            get { return _consignorName; }
            set { _consignorName = value; OnPropertyChanged("ConsignorName"); }
        }

        private string _consignorStreet;
        public string ConsignorStreet
        {
            get { return _consignorStreet; }
            set { _consignorStreet = value; OnPropertyChanged("ConsignorStreet"); }
        }

        private string _consignorPostCode;
        public string ConsignorPostCode
        {
            get { return _consignorPostCode; }
            set { _consignorPostCode = value; OnPropertyChanged("ConsignorPostCode"); }
        }

        private string _consignorCity;
        public string ConsignorCity
        {
            get { return _consignorCity; }
            set { _consignorCity = value; OnPropertyChanged("ConsignorCity"); }
        }

        private string _consignorCountry;
        public string ConsignorCountry
        {
            get { return _consignorCountry; }
            set { _consignorCountry = value; OnPropertyChanged("ConsignorCountry"); }
        }

        private string _consignorTIN;
        public string ConsignorTIN
        {
            get { return _consignorTIN; }
            set { _consignorTIN = value; OnPropertyChanged("ConsignorTIN"); }
        }

        private string _consigneeName;
        public string ConsigneeName
        {
            get { return _consigneeName; }
            set { _consigneeName = value; OnPropertyChanged("ConsigneeName"); }
        }

        private string _consigneeStreet;
        public string ConsigneeStreet
        {
            get { return _consigneeStreet; }
            set { _consigneeStreet = value; OnPropertyChanged("ConsigneeStreet"); }
        }

        private string _consigneePostCode;
        public string ConsigneePostCode
        {
            get { return _consigneePostCode; }
            set { _consigneePostCode = value; OnPropertyChanged("ConsigneePostCode"); }
        }

        private string _consigneeCity;
        public string ConsigneeCity
        {
            get { return _consigneeCity; }
            set { _consigneeCity = value; OnPropertyChanged("ConsigneeCity"); }
        }

        private string _consigneeCountry;
        public string ConsigneeCountry
        {
            get { return _consigneeCountry; }
            set { _consigneeCountry = value; OnPropertyChanged("ConsigneeCountry"); }
        }

        private string _consigneeTIN;
        public string ConsigneeTIN
        {
            get { return _consigneeTIN; }
            set { _consigneeTIN = value; OnPropertyChanged("ConsigneeTIN"); }
        }

        private string _consignorSecName;
        public string ConsignorSecName
        {
            get { return _consignorSecName; }
            set { _consignorSecName = value; OnPropertyChanged("ConsignorSecName"); }
        }

        private string _consignorSecStreet;
        public string ConsignorSecStreet
        {
            get { return _consignorSecStreet; }
            set { _consignorSecStreet = value; OnPropertyChanged("ConsignorSecStreet"); }
        }

        private string _consignorSecPostCode;
        public string ConsignorSecPostCode
        {
            get { return _consignorSecPostCode; }
            set { _consignorSecPostCode = value; OnPropertyChanged("ConsignorSecPostCode"); }
        }

        private string _consignorSecCity;
        public string ConsignorSecCity
        {
            get { return _consignorSecCity; }
            set { _consignorSecCity = value; OnPropertyChanged("ConsignorSecCity"); }
        }

        private string _consignorSecCountry;
        public string ConsignorSecCountry
        {
            get { return _consignorSecCountry; }
            set { _consignorSecCountry = value; OnPropertyChanged("ConsignorSecCountry"); }
        }

        private string _consignorSecTIN;
        public string ConsignorSecTIN
        {
            get { return _consignorSecTIN; }
            set { _consignorSecTIN = value; OnPropertyChanged("ConsignorSecTIN"); }
        }

        private string _consigneeSecName;
        public string ConsigneeSecName
        {
            get { return _consigneeSecName; }
            set { _consigneeSecName = value; OnPropertyChanged("ConsigneeSecName"); }
        }

        private string _consigneeSecStreet;
        public string ConsigneeSecStreet
        {
            get { return _consigneeSecStreet; }
            set { _consigneeSecStreet = value; OnPropertyChanged("ConsigneeSecStreet"); }
        }

        private string _consigneeSecPostCode;
        public string ConsigneeSecPostCode
        {
            get { return _consigneeSecPostCode; }
            set { _consigneeSecPostCode = value; OnPropertyChanged("ConsigneeSecPostCode"); }
        }

        private string _consigneeSecCity;
        public string ConsigneeSecCity
        {
            get { return _consigneeSecCity; }
            set { _consigneeSecCity = value; OnPropertyChanged("ConsigneeSecCity"); }
        }

        private string _consigneeSecCountry;
        public string ConsigneeSecCountry
        {
            get { return _consigneeSecCountry; }
            set { _consigneeSecCountry = value; OnPropertyChanged("ConsigneeSecCountry"); }
        }

        private string _consigneeSecTIN;
        public string ConsigneeSecTIN
        {
            get { return _consigneeSecTIN; }
            set { _consigneeSecTIN = value; OnPropertyChanged("ConsigneeSecTIN"); }
        }

        private int _itemNo;
        public int ItemNo
        {
            get { return _itemNo; }
            set { _itemNo = value; OnPropertyChanged("ItemNo"); }
        }

        private decimal? _priceCurrency;
        public decimal? PriceCurrency
        {
            get { return _priceCurrency; }
            set { _priceCurrency = value; OnPropertyChanged("PriceCurrency"); }
        }

        private string _currency;
        public string Currency
        {
            get { return _currency; }
            set { _currency = value; OnPropertyChanged("Currency"); }
        }

        private decimal? _dutyFee;
        public decimal? DutyFee
        {
            get { return _dutyFee; }
            set { _dutyFee = value; OnPropertyChanged("DutyFee"); }
        }

        private decimal? _vAT;
        public decimal? VAT
        {
            get { return _vAT; }
            set { _vAT = value; OnPropertyChanged("VAT"); }
        }

        private decimal? _exchangeRate;
        public decimal? ExchangeRate
        {
            get { return _exchangeRate; }
            set { _exchangeRate = value; OnPropertyChanged("ExchangeRate"); }
        }

        private decimal? _excise;
        public decimal? Excise
        {
            get { return _excise; }
            set { _excise = value; OnPropertyChanged("Excise"); }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Navigation list setters only replace the reference and, unlike the scalar setters, call
        /// no OnPropertyChanged. Adding or removing children is not reported by this class either;
        /// HasChanges sees only the IsChanged flags of the children currently in the lists.
        /// </summary>
        private List<DeclItemContainer> _DeclItemContainers;
        public virtual List<DeclItemContainer> DeclItemContainers
        {
            get { return _DeclItemContainers; }
            set { _DeclItemContainers = value; }
        }

        private List<DeclItemDocument> _DeclItemDocuments;
        public virtual List<DeclItemDocument> DeclItemDocuments
        {
            get { return _DeclItemDocuments; }
            set { _DeclItemDocuments = value; }
        }

        private List<DeclItemPackage> _DeclItemPackages;
        public virtual List<DeclItemPackage> DeclItemPackages
        {
            get { return _DeclItemPackages; }
            set { _DeclItemPackages = value; }
        }

        private List<DeclItemSGI> _DeclItemSGIs;
        public virtual List<DeclItemSGI> DeclItemSGIs
        {
            get { return _DeclItemSGIs; }
            set { _DeclItemSGIs = value; }
        }

        private List<DeclItemSpecMnt> _DeclItemSpecMnts;
        public virtual List<DeclItemSpecMnt> DeclItemSpecMnts
        {
            get { return _DeclItemSpecMnts; }
            set { _DeclItemSpecMnts = value; }
        }

        private List<DeclPrevRef> _DeclPrevRefs;
        public virtual List<DeclPrevRef> DeclPrevRefs
        {
            get { return _DeclPrevRefs; }
            set { _DeclPrevRefs = value; }
        }

        #endregion

        /// <summary>
        /// Returns true as soon as the item's own flag or any child's flag is set, checking the
        /// lists in the order written and stopping at the first hit. Only each child's IsChanged is
        /// read, not its HasChanges, so the check goes one level deep. For example, an unchanged
        /// item whose only change is one changed document returns true after scanning the
        /// containers and documents. Empty lists contribute false.
        /// </summary>
        public override bool HasChanges()
        {
            return (IsChanged ||
                DeclItemContainers.Any(p => p.IsChanged) ||
                DeclItemDocuments.Any(p => p.IsChanged) ||
                DeclItemPackages.Any(p => p.IsChanged) ||
                DeclItemSGIs.Any(p => p.IsChanged) ||
                DeclItemSpecMnts.Any(p => p.IsChanged) ||
                DeclPrevRefs.Any(p => p.IsChanged));
        }
        /// <summary>
        /// Clears the item's own flag and then sets IsChanged to false directly on every child in
        /// all six lists, without calling the children's SetUnchanged overrides. The lists
        /// themselves are left as they are.
        /// </summary>
        public override void SetUnchanged()
        {
            IsChanged = false;
            DeclItemContainers.ForEach(p => p.IsChanged = false);
            DeclItemDocuments.ForEach(p => p.IsChanged = false);
            DeclItemPackages.ForEach(p => p.IsChanged = false);
            DeclItemSGIs.ForEach(p => p.IsChanged = false);
            DeclItemSpecMnts.ForEach(p => p.IsChanged = false);
            DeclPrevRefs.ForEach(p => p.IsChanged = false);
        }

        /// <summary>
        /// MRN, LRN and their barcode byte arrays are marked NotMapped, which leaves them out of
        /// the data-annotation mapping. Their setters only store the value and call nothing, so
        /// they raise no change notification.
        /// </summary>
        [NotMapped]
        public byte[] MRNBarcode
        {
            get { return _mrnBarcode; }
            set { _mrnBarcode = value; }
        }

        [NotMapped]
        public string MRN
        {
            get { return _mRN; }
            set { _mRN = value; }
        }

        [NotMapped]
        public byte[] LRNBarcode
        {
            get { return _lrnBarcode; }
            set { _lrnBarcode = value; }
        }

        [NotMapped]
        public string LRN
        {
            get { return _lRN; }
            set { _lRN = value; }
        }

        /// <summary>
        /// Joins the postcode, city and country with "/", adding the city and country parts only
        /// when they are non-empty, and a null postcode concatenates as empty text. For example,
        /// postcode "12345", city "Springfield" and country "XX" give "12345/Springfield/XX". With
        /// the city empty the result is "12345/XX", and with the postcode null and the others set
        /// it is "/Springfield/XX".
        /// </summary>
        [NotMapped]
        public string ConsignorCityCountry
        {
            get
            {
                return ConsignorPostCode +
                    (String.IsNullOrEmpty(ConsignorCity) ? "" : "/" + ConsignorCity) +
                    (String.IsNullOrEmpty(ConsignorCountry) ? "" : "/" + ConsignorCountry);
            }
        }
        /// <summary>
        /// Uses the same joining rule as ConsignorCityCountry, applied to the primary consignee
        /// fields; the Sec address fields are not used.
        /// </summary>
        [NotMapped]
        public string ConsigneeCityCountry
        {
            get
            {
                return ConsigneePostCode +
                    (String.IsNullOrEmpty(ConsigneeCity) ? "" : "/" + ConsigneeCity) +
                    (String.IsNullOrEmpty(ConsigneeCountry) ? "" : "/" + ConsigneeCountry);
            }
        }
        /// <summary>
        /// Builds one line per document as DocType/DocRefNo in list order, joined by CRLF, with the
        /// separator added only once the result already has text. For example, documents ("A", "1")
        /// and ("B", "2") give A/1, then a CR LF pair, then B/2, and an empty list gives an empty
        /// string. A document with both parts null still yields "/", so a separator follows it.
        /// </summary>
        [NotMapped]
        public string DocumentsString
        {
            get
            {
                string result = "";
                foreach (DeclItemDocument docs in DeclItemDocuments)
                {
                    if (!string.IsNullOrEmpty(result))
                        result = result + "\r\n";
                    result = result + docs.DocType + "/" + docs.DocRefNo;
                }
                return result;
            }
        }
        /// <summary>
        /// Uses the same format and separator rule as DocumentsString, built from DeclPrevRefs
        /// instead of DeclItemDocuments.
        /// </summary>
        [NotMapped]
        public string PrevRefsString
        {
            get
            {
                string result = "";
                foreach (DeclPrevRef docs in DeclPrevRefs)
                {
                    if (!string.IsNullOrEmpty(result))
                        result = result + "\r\n";
                    result = result + docs.DocType + "/" + docs.DocRefNo;
                }
                return result;
            }
        }

        /// <summary>
        /// Sums over every package in DeclItemPackages, and an empty list gives 0.
        /// </summary>
        [NotMapped]
        public int PackageCount
        {
            get
            {
                int result = 0;
                // A null PackNo or PceNo counts as zero, so the package still adds the other part.
                // For example, PackNo 3 and PceNo 2 add 5, and PackNo 3 and PceNo null add 3.
                foreach (DeclItemPackage item in DeclItemPackages)
                    result += (item.PackNo ?? 0) + (item.PceNo ?? 0);

                return result;
            }
        }

        /// <summary>
        /// Takes KindDescr from the first package in list order only and ignores the rest. With no
        /// packages the result is an empty string, while a first package with a null KindDescr
        /// returns null.
        /// </summary>
        [NotMapped]
        public string PackageKind
        {
            get
            {
                DeclItemPackage first = DeclItemPackages.FirstOrDefault();
                return first == null ? "" : first.KindDescr;
            }
        }

        /// <summary>
        /// The getter cuts GoodsDesc to its first 80 characters when it is longer and otherwise
        /// returns it unchanged, null included; a 100-character description reads back as 80
        /// characters, and one of exactly 80 reads back whole. The setter writes the full value
        /// into GoodsDesc without truncating it, so the GoodsDesc notification fires first and then
        /// GoodsDescShort is notified as well. Reading back a long value set here returns only its
        /// first 80 characters.
        /// </summary>
        [NotMapped]
        public string GoodsDescShort
        {
            get
            {
                return GoodsDesc != null && GoodsDesc.Length > 80 ? GoodsDesc.Substring(0, 80) : GoodsDesc;
            }
            set
            {
                GoodsDesc = value;
                OnPropertyChanged("GoodsDescShort");
            }
        }


        /// <summary>
        /// These are the backing fields for the NotMapped MRN, LRN and barcode properties above,
        /// and they carry no change tracking.
        /// </summary>
        private byte[] _mrnBarcode;
        private string _mRN;
        private byte[] _lrnBarcode;
        private string _lRN;
    }
}
