/*
 * Exposes the fields of a loaded transit declaration (TDeclaration) and of the current goods item
 * and house consignment as bindable properties. Getters show an empty string, or 0 for numbers,
 * when their source object is absent. Setters write through to the model with no null check, so
 * they need that source loaded, and then raise a change notification under the property's own
 * name. Description properties resolve a stored code against ReferenceDataCatalog, and each code
 * setter also re-notifies its description so the bound text follows the code. TIN setters look the
 * number up in MasterDataCatalog and, on a hit, fill the matching name and address properties
 * through their own setters.
 */
using System;
using System.Linq;
using Velvator.Model;
using Velvator.Shared;
using Velvator.ReferenceData;
using Velvator.MasterData;

namespace Velvator.ViewModels
{
    public partial class TDeclarationVM : WorkspaceViewModel,
        IEventMessagesViewModel
    {
        #region TDeclaration mapping attributes

        /// <summary>
        /// Bridges the model's nullable debt value and a plain Int32 for binding. A null stored
        /// value and a missing declaration both read as 0, so the view cannot tell "not entered"
        /// from an entered zero.
        /// </summary>
        public Int32 EstCustDebt
        {
            get
            {
                if (TDeclaration != null)
                    return (Int32)TDeclaration.EstCustDebt.GetValueOrDefault();
                else
                    return (Int32)0;
            }
            set
            {
                // Writing always stores a non-null number: entering 0 stores 0, not null. This
                // needs a loaded declaration, because TDeclaration is dereferenced directly.
                TDeclaration.EstCustDebt = (int?)value;
                this.RaisePropertyChanged("EstCustDebt");
            }
        }

        /// <summary>
        /// A plain pass-through to the declaration, with the usual empty string when no declaration
        /// is loaded.
        /// </summary>
        public String SpecCircum
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.SpecCircum;
            }
            set
            {
                TDeclaration.SpecCircum = value;
                this.RaisePropertyChanged("SpecCircum");
            }
        }
        public String TranspChargPay
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.TranspChargPay;
            }
            set
            {
                TDeclaration.TranspChargPay = value;
                this.RaisePropertyChanged("TranspChargPay");
            }
        }

        /// <summary>
        /// The principal block maps onto the model's Holder* fields under different names;
        /// PrincipalName reads and writes HolderName.
        /// </summary>
        public string PrincipalName
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.HolderName;
            }
            set
            {
                TDeclaration.HolderName = value;
                this.RaisePropertyChanged("PrincipalName");
            }
        }
        /// <summary>
        /// Stored in HolderStreetAndNumber, so street and house number share one field.
        /// </summary>
        public string PrincipalStreet
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.HolderStreetAndNumber;
            }
            set
            {
                TDeclaration.HolderStreetAndNumber = value;
                this.RaisePropertyChanged("PrincipalStreet");
            }
        }
        public string PrincipalPostCode
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.HolderPostcode;
            }
            set
            {
                TDeclaration.HolderPostcode = value;
                this.RaisePropertyChanged("PrincipalPostCode");
            }
        }
        public string PrincipalCity
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.HolderCity;
            }
            set
            {
                TDeclaration.HolderCity = value;
                this.RaisePropertyChanged("PrincipalCity");
            }
        }
        /// <summary>
        /// The principal's country code, stored as HolderCountry.
        /// </summary>
        public string PrincipalCountry
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.HolderCountry;
            }
            set
            {
                TDeclaration.HolderCountry = value;
                this.RaisePropertyChanged("PrincipalCountry");
                // PrincipalCountryDescr has no setter and is computed from the code, so the view
                // only re-reads it when this second notification is raised.
                this.RaisePropertyChanged("PrincipalCountryDescr");
            }
        }
        /// <summary>
        /// Resolves the principal's country code to its description from the shared reference
        /// catalog. It is recomputed on every read and has no cache.
        /// </summary>
        public string PrincipalCountryDescr
        {
            get
            {
                // FirstOrDefault takes the first country whose Code equals the current code
                // exactly, including case. For example, a stored "DE" matches only an entry coded
                // "DE", not "de".
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.PrincipalCountry);
                
                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// The principal TIN is kept in HolderID. Unlike the consignor and consignee TINs, setting
        /// it triggers no partner lookup.
        /// </summary>
        public string PrincipalTIN
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.HolderID;
            }
            set
            {
                TDeclaration.HolderID = value;
                this.RaisePropertyChanged("PrincipalTIN");
            }
        }
        /// <summary>
        /// Maps to the model's HolderTIRID field.
        /// </summary>
        public string PrincipalTHID
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.HolderTIRID;
            }
            set
            {
                TDeclaration.HolderTIRID = value;
                this.RaisePropertyChanged("PrincipalTHID");
            }
        }
        /// <summary>
        /// Placeholder binding target. The getter always returns an empty string and the setter
        /// discards the value, raising only the notification, so the view re-reads an empty field
        /// after each edit.
        /// </summary>
        public string RepNamePerson
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("RepNamePerson");
            }
        }
        /// <summary>
        /// Same pattern as RepNamePerson: nothing is stored and the field always reads back empty.
        /// </summary>
        public string RepCapacity
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("RepCapacity");
            }
        }
        public string RepName
        {
            get
            {
                // The representative's name has no place in the declaration: it shows empty.
                return "";
            }
            set
            {
                // The name is not stored.
                this.RaisePropertyChanged("RepName");
            }
        }
        /// <summary>
        /// The representative's address fields (street, post code, city, country) all follow the
        /// empty-placeholder pattern.
        /// </summary>
        public string RepStreet
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("RepStreet");
            }
        }
        public string RepPostCode
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("RepPostCode");
            }
        }
        public string RepCity
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("RepCity");
            }
        }
        /// <summary>
        /// The setter discards the value but still raises notifications for the code and for
        /// RepCountryDescr, keeping the pair in step like the stored country fields.
        /// </summary>
        public string RepCountry
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("RepCountry");
                this.RaisePropertyChanged("RepCountryDescr");
            }
        }
        /// <summary>
        /// Looks up whatever RepCountry returns. Because that getter ignores any input, this
        /// description cannot reflect a value the user typed.
        /// </summary>
        public string RepCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.RepCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// The only representative field that is actually stored, written to the declaration's
        /// RepTIN.
        /// </summary>
        public string RepTIN
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.RepTIN;
            }
            set
            {
                TDeclaration.RepTIN = value;
                this.RaisePropertyChanged("RepTIN");
            }
        }
        /* Posiljalac */
        public string ConsignorName
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsignorName;
            }
            set
            {
                TDeclaration.ConsignorName = value;
                this.RaisePropertyChanged("ConsignorName");
            }
        }
        public string ConsignorStreet
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsignorStreet;
            }
            set
            {
                TDeclaration.ConsignorStreet = value;
                this.RaisePropertyChanged("ConsignorStreet");
            }
        }
        public string ConsignorPostCode
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsignorPostCode;
            }
            set
            {
                TDeclaration.ConsignorPostCode = value;
                this.RaisePropertyChanged("ConsignorPostCode");
            }
        }
        public string ConsignorCity
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsignorCity;
            }
            set
            {
                TDeclaration.ConsignorCity = value;
                this.RaisePropertyChanged("ConsignorCity");
            }
        }
        /// <summary>
        /// Setting the consignor country code also refreshes ConsignorCountryDescr.
        /// </summary>
        public string ConsignorCountry
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsignorCountry;
            }
            set
            {
                TDeclaration.ConsignorCountry = value;
                this.RaisePropertyChanged("ConsignorCountry");
                this.RaisePropertyChanged("ConsignorCountryDescr");
            }
        }
        public string ConsignorCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.ConsignorCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// The consignor TIN is stored in ConsignorID. Setting it can also fill the rest of the
        /// consignor block from master data.
        /// </summary>
        public string ConsignorTIN
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsignorID;
            }
            set
            {
                // The TIN is stored before the lookup, so the TIN entered by the user is kept even
                // when no partner matches.
                TDeclaration.ConsignorID = value;

                // A blank or whitespace-only TIN skips the lookup. Because Trim is called on the
                // stored value, the incoming value must be non-null.
                if (TDeclaration.ConsignorID.Trim() != "")
                {
                    // GetPartnerByTIN receives the untrimmed TIN as stored. When it returns null,
                    // the existing consignor name and address are left unchanged.
                    PartnerWrapper partner = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(TDeclaration.ConsignorID);
                    if (partner != null)
                    {
                        // The fields are assigned through the properties, not straight into the
                        // model, so each raises its own notification. Assigning Country last also
                        // refreshes ConsignorCountryDescr. For example, entering a known TIN fills
                        // name, street, post code, city and country, and the country description
                        // appears.
                        ConsignorName = partner.Name;
                        ConsignorStreet = partner.Address;
                        ConsignorPostCode = partner.PostCode;
                        ConsignorCity = partner.City;
                        ConsignorCountry = partner.Country;
                    }
                }
                // The TIN notification is raised last, after any partner fields have already been
                // updated.
                this.RaisePropertyChanged("ConsignorTIN");
            }
        }
        /* Primalac */
        public string ConsigneeName
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsigneeName;
            }
            set
            {
                TDeclaration.ConsigneeName = value;
                this.RaisePropertyChanged("ConsigneeName");
            }
        }
        public string ConsigneeStreet
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsigneeStreet;
            }
            set
            {
                TDeclaration.ConsigneeStreet = value;
                this.RaisePropertyChanged("ConsigneeStreet");
            }
        }
        public string ConsigneePostCode
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsigneePostCode;
            }
            set
            {
                TDeclaration.ConsigneePostCode = value;
                this.RaisePropertyChanged("ConsigneePostCode");
            }
        }
        public string ConsigneeCity
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsigneeCity;
            }
            set
            {
                TDeclaration.ConsigneeCity = value;
                this.RaisePropertyChanged("ConsigneeCity");
            }
        }
        /// <summary>
        /// Raises a notification for ConsigneeCountryDescr as well, so the description follows the
        /// code.
        /// </summary>
        public string ConsigneeCountry
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsigneeCountry;
            }
            set
            {
                TDeclaration.ConsigneeCountry = value;
                this.RaisePropertyChanged("ConsigneeCountry");
                this.RaisePropertyChanged("ConsigneeCountryDescr");
            }
        }
        public string ConsigneeCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.ConsigneeCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// Works like ConsignorTIN: the value is stored in ConsigneeID, and a non-blank TIN that
        /// matches a partner overwrites the consignee name and address through their setters.
        /// </summary>
        public string ConsigneeTIN
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ConsigneeID;
            }
            set
            {
                TDeclaration.ConsigneeID = value;

                // A whitespace-only TIN is stored but does not trigger a lookup. A null value
                // cannot pass this Trim call.
                if (TDeclaration.ConsigneeID.Trim() != "")
                {
                    PartnerWrapper partner = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(TDeclaration.ConsigneeID);
                    if (partner != null)
                    {
                        // Country is assigned last among the copied fields, which also refreshes
                        // ConsigneeCountryDescr.
                        ConsigneeName = partner.Name;
                        ConsigneeStreet = partner.Address;
                        ConsigneePostCode = partner.PostCode;
                        ConsigneeCity = partner.City;
                        ConsigneeCountry = partner.Country;
                    }
                }
                this.RaisePropertyChanged("ConsigneeTIN");
            }
        }


        /// <summary>
        /// The secondary consignor fields are placeholders: each getter returns an empty string and
        /// each setter only raises its notification.
        /// </summary>
        public String ConsignorSecName
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsignorSecName");
            }
        }
        public String ConsignorSecStreet
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsignorSecStreet");
            }
        }
        public String ConsignorSecPostCode
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsignorSecPostCode");
            }
        }
        public String ConsignorSecCity
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsignorSecCity");
            }
        }
        /// <summary>
        /// Raises the description notification alongside the code, although neither value is
        /// stored.
        /// </summary>
        public String ConsignorSecCountry
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsignorSecCountry");
                this.RaisePropertyChanged("ConsignorSecCountryDescr");
            }
        }
        /// <summary>
        /// The lookup runs on the placeholder code that ConsignorSecCountry returns, so no user
        /// input reaches it.
        /// </summary>
        public string ConsignorSecCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.ConsignorSecCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        public String ConsignorSecTIN
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsignorSecTIN");
            }
        }
        /// <summary>
        /// The secondary consignee fields follow the same empty-placeholder pattern as the
        /// secondary consignor.
        /// </summary>
        public string ConsigneeSecName
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsigneeSecName");
            }
        }
        public string ConsigneeSecStreet
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsigneeSecStreet");
            }
        }
        public string ConsigneeSecPostCode
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsigneeSecPostCode");
            }
        }
        public string ConsigneeSecCity
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsigneeSecCity");
            }
        }
        public string ConsigneeSecCountry
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsigneeSecCountry");
                this.RaisePropertyChanged("ConsigneeSecCountryDescr");
            }
        }
        public string ConsigneeSecCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.ConsigneeSecCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        public string ConsigneeSecTIN
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("ConsigneeSecTIN");
            }
        }
        /* Prevoznik */
        public string CarrierName
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("CarrierName");
            }
        }
        public string CarrierStreet
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("CarrierStreet");
            }
        }
        public string CarrierPostCode
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("CarrierPostCode");
            }
        }
        public string CarrierCity
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("CarrierCity");
            }
        }
        /// <summary>
        /// Notifies CarrierCountryDescr as well, mirroring the stored country fields.
        /// </summary>
        public string CarrierCountry
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("CarrierCountry");
                this.RaisePropertyChanged("CarrierCountryDescr");
            }
        }
        public string CarrierCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.CarrierCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// Writes to the declaration's CarrierID. No partner lookup runs here, so the carrier
        /// address fields are not filled in.
        /// </summary>
        public string CarrierTIN
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.CarrierID;
            }
            set
            {
                TDeclaration.CarrierID = value;
                this.RaisePropertyChanged("CarrierTIN");
            }
        }

        /// <summary>
        /// Pass-through to the declaration's AuthConsigneeTIN field.
        /// </summary>
        public string AuthConsigneeTIN
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.AuthConsigneeTIN;
            }
            set
            {
                TDeclaration.AuthConsigneeTIN = value;
                this.RaisePropertyChanged("AuthConsigneeTIN");
            }
        }
        /// <summary>
        /// The office of departure code, stored in CODeparture. Setting it can also change
        /// CustomsSubplace and triggers validation of the authorised place.
        /// </summary>
        public string CODept
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.CODeparture;
            }
            set
            {
                // A 5-character input gets an "RS0" prefix. For example, "12345" is stored as
                // "RS012345", while "RS012345" or "AB" is stored as given. Length is read from the
                // value, so null is not accepted.
                TDeclaration.CODeparture = (value.Length == 5)?"RS0"+value:value;
                // When the declaration is not under the simplified departure procedure, the
                // customs subplace follows the new departure office. Under that procedure, the
                // subplace keeps its own value.
                if (! TDeclaration.SimplProcDept)
                {
                    CustomsSubplace = TDeclaration.CODeparture;
                }

                // Validation runs after the office and subplace are updated, so it checks the new
                // values. Both the CODept and AuthLocation entries are validated because a change
                // of office affects both.
                ValidateAuthPlace("CODept");
                ValidateAuthPlace("AuthLocation");

                this.RaisePropertyChanged("CODept");
                this.RaisePropertyChanged("CODeptDescr");
                // AuthLocation is re-notified because its validation state may have changed along
                // with the office.
                this.RaisePropertyChanged("AuthLocation");
            }
        }
        /// <summary>
        /// Matches against the stored code, which already carries any "RS0" prefix added by the
        /// setter. Typing "12345" therefore looks up "RS012345".
        /// </summary>
        public string CODeptDescr
        {
            get
            {
                // The first customs office with an exactly equal Code wins. With no match, the
                // description is empty.
                CustomsOffice matchingCOCode = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == this.CODept);

                if (matchingCOCode != null)
                    return matchingCOCode.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// The destination office applies the same "RS0" prefix rule as CODept but does not touch
        /// the subplace or run validation.
        /// </summary>
        public string CODest
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.CODestination;
            }
            set
            {
                // A 5-character input such as "54321" becomes "RS054321". Any other length is
                // stored as given.
                TDeclaration.CODestination = (value.Length==5) ? "RS0" + value :  value;
                this.RaisePropertyChanged("CODest");
                this.RaisePropertyChanged("CODestDescr");
            }
        }
        /// <summary>
        /// Resolves the stored destination code to its office description, or an empty string when
        /// no office matches.
        /// </summary>
        public string CODestDescr
        {
            get
            {
                CustomsOffice matchingCOCode = ReferenceDataCatalog.Current.CustomsOffices.FirstOrDefault(c => c.Code == this.CODest);

                if (matchingCOCode != null)
                    return matchingCOCode.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// The guarantee code, stored in GuaranteeType. Setting it also refreshes
        /// GuaranteeTypeDescr.
        /// </summary>
        public string Guarantee
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.GuaranteeType;
            }
            set
            {
                TDeclaration.GuaranteeType = value;
                this.RaisePropertyChanged("Guarantee");
                this.RaisePropertyChanged("GuaranteeTypeDescr");
            }
        }
        /// <summary>
        /// The first guarantee type whose Code equals the current Guarantee supplies the
        /// description. An unknown code gives an empty string.
        /// </summary>
        public string GuaranteeTypeDescr
        {
            get
            {
                GuaranteeType matchingGuarantee = ReferenceDataCatalog.Current.GuaranteeTypes.FirstOrDefault(c => c.Code == this.Guarantee);

                if (matchingGuarantee != null)
                    return matchingGuarantee.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// Pass-through to the declaration's departure control result code.
        /// </summary>
        public string ControlResultCodeDep
        {
            get
            {
                return TDeclaration == null ? "" : TDeclaration.ControlResultCodeDep;
            }
            set
            {
                TDeclaration.ControlResultCodeDep= value;
                this.RaisePropertyChanged("ControlResultCodeDep");
            }
        }

        public string DateLimit
        {
            get
            {
                // As in the other getters, no declaration shows an empty string. The
                // date is shown without its time part, so a limit at 14:30 on 5 March 2024
                // displays as "05.03.2024".
                return TDeclaration != null && TDeclaration.DateLimit.HasValue 
                    ? TDeclaration.DateLimit.Value.Date.ToString("dd.MM.yyyy")
                    : "";
            }
            // Parses the text and stores midnight of that day. Input that does not parse is
            // ignored silently: the stored date is kept and no notification is raised.
            set
            {
                DateTime lDate;
                // " 00:00" is appended so the parsed value always carries a zero time. TryParse
                // uses the current culture, so the day/month order of input such as "05.03.2024"
                // follows that culture's settings.
                if (DateTime.TryParse(value + " 00:00", out lDate))
                {
                    TDeclaration.DateLimit = lDate;
                    this.RaisePropertyChanged("DateLimit");
                }
            }
        }

        public Int32? SealsNumber
        {
            get
            {
                // With no declaration loaded, the getter reports 0 rather than null. A loaded
                // declaration counts the seals of its transport equipment, 0 where none is given.
                return TDeclaration == null ? 0 : TDeclaration.DeclTransportEqups.Sum(e => e.NumerOfSeals ?? 0);
            }
            // The seal count is derived from the transport equipment, so the setter discards the
            // value and only re-notifies. For example, equipment with 2, no, and 4 seals reads as
            // 6.
            set
            {
                this.RaisePropertyChanged("SealsNumber");
            }
        }

        #endregion
        /* Karakteristike stavke */
        public String CurrentItemNoDisplay
        {
            get
            {
                if (DeclGoodsItems == null)
                    return "";
                else
                    return (DeclGoodsItems.CurrentPosition + 1).ToString() + "/" + DeclGoodsItems.Count.ToString();
            }
            set
            {
                // Setting this property, with any value, only calls RefreshAllFields. The value
                // itself is discarded.
                this.RefreshAllFields();
            }
        }

        #region Goodsitem mapping attributes
        /// <summary>
        /// The goods-item consignor fields are stored on CurrentHouseConsignment. Each getter shows
        /// an empty string while no goods item is current, and each setter dereferences
        /// CurrentHouseConsignment directly.
        /// </summary>
        public string GIConsignorName
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentHouseConsignment.ConsignorName;
            }
            set
            {
                CurrentHouseConsignment.ConsignorName = value;
                this.RaisePropertyChanged("GIConsignorName");
            }
        }
        public string GIConsignorStreet
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentHouseConsignment.ConsignorStreet;
            }
            set
            {
                CurrentHouseConsignment.ConsignorStreet = value;
                this.RaisePropertyChanged("GIConsignorStreet");
            }
        }
        public string GIConsignorPostCode
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentHouseConsignment.ConsignorPostCode;
            }
            set
            {
                CurrentHouseConsignment.ConsignorPostCode = value;
                this.RaisePropertyChanged("GIConsignorPostCode");
            }
        }
        public string GIConsignorCity
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentHouseConsignment.ConsignorCity;
            }
            set
            {
                CurrentHouseConsignment.ConsignorCity = value;
                this.RaisePropertyChanged("GIConsignorCity");
            }
        }
        /// <summary>
        /// Writes the house consignment's consignor country and refreshes GIConsignorCountryDescr.
        /// </summary>
        public string GIConsignorCountry
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentHouseConsignment.ConsignorCountry;
            }
            set
            {
                CurrentHouseConsignment.ConsignorCountry = value;
                this.RaisePropertyChanged("GIConsignorCountry");
                this.RaisePropertyChanged("GIConsignorCountryDescr");
            }
        }
        /// <summary>
        /// Resolves the goods-item consignor country through the same reference catalog lookup as
        /// the header-level country fields.
        /// </summary>
        public string GIConsignorCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.GIConsignorCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// The house consignment's consignor TIN, stored in ConsignorID. A non-blank TIN that
        /// matches a partner fills the GIConsignor* fields through their setters.
        /// </summary>
        public string GIConsignorTIN
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentHouseConsignment.ConsignorID;
            }
            set
            {
                CurrentHouseConsignment.ConsignorID = value;
                // The trimmed check only decides whether to look the partner up. The TIN itself is
                // stored and passed to the lookup untrimmed.
                if (CurrentHouseConsignment.ConsignorID.Trim() != "")
                {
                    PartnerWrapper partner = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(CurrentHouseConsignment.ConsignorID);
                    if (partner != null)
                    {
                        // Going through the setters raises each field's notification. Setting the
                        // country last also refreshes its description.
                        GIConsignorName = partner.Name;
                        GIConsignorStreet = partner.Address;
                        GIConsignorPostCode = partner.PostCode;
                        GIConsignorCity = partner.City;
                        GIConsignorCountry = partner.Country;
                    }
                }
                this.RaisePropertyChanged("GIConsignorTIN");
            }
        }
        /// <summary>
        /// Unlike the consignor fields, the goods-item consignee fields are stored on
        /// CurrentGoodsItem itself, and setting them needs a current goods item.
        /// </summary>
        public string GIConsigneeName
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentGoodsItem.ConsigneeName;
            }
            set
            {
                CurrentGoodsItem.ConsigneeName = value;
                this.RaisePropertyChanged("GIConsigneeName");
            }
        }
        public string GIConsigneeStreet
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentGoodsItem.ConsigneeStreet;
            }
            set
            {
                CurrentGoodsItem.ConsigneeStreet = value;
                this.RaisePropertyChanged("GIConsigneeStreet");
            }
        }
        public string GIConsigneePostCode
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentGoodsItem.ConsigneePostCode;
            }
            set
            {
                CurrentGoodsItem.ConsigneePostCode = value;
                this.RaisePropertyChanged("GIConsigneePostCode");
            }
        }
        public string GIConsigneeCity
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentGoodsItem.ConsigneeCity;
            }
            set
            {
                CurrentGoodsItem.ConsigneeCity = value;
                this.RaisePropertyChanged("GIConsigneeCity");
            }
        }
        /// <summary>
        /// Setting the goods item's consignee country also refreshes GIConsigneeCountryDescr.
        /// </summary>
        public string GIConsigneeCountry
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentGoodsItem.ConsigneeCountry;
            }
            set
            {
                CurrentGoodsItem.ConsigneeCountry = value;
                this.RaisePropertyChanged("GIConsigneeCountry");
                this.RaisePropertyChanged("GIConsigneeCountryDescr");
            }
        }
        public string GIConsigneeCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.GIConsigneeCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        /// <summary>
        /// The goods item's consignee TIN, stored in ConsigneeID. When a partner matches, the TIN
        /// fills the consignee name and address on the same goods item.
        /// </summary>
        public string GIConsigneeTIN
        {
            get
            {
                return CurrentGoodsItem == null ? "" : CurrentGoodsItem.ConsigneeID;
            }
            set
            {
                CurrentGoodsItem.ConsigneeID = value;

                // A whitespace-only TIN is stored without a lookup. A null value would fail at
                // Trim.
                if (CurrentGoodsItem.ConsigneeID.Trim() != "")
                {
                    PartnerWrapper partner = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(CurrentGoodsItem.ConsigneeID);
                    if (partner != null)
                    {
                        // Partner data is copied in the same order as at header level, with the
                        // country last so its description refreshes.
                        GIConsigneeName = partner.Name;
                        GIConsigneeStreet = partner.Address;
                        GIConsigneePostCode = partner.PostCode;
                        GIConsigneeCity = partner.City;
                        GIConsigneeCountry = partner.Country;
                    }
                }
                this.RaisePropertyChanged("GIConsigneeTIN");
            }
        }
        /// <summary>
        /// The goods-item secondary consignor fields are placeholders: each getter returns an empty
        /// string and each setter only raises its notification.
        /// </summary>
        public string GIConsignorSecName
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsignorSecName");
            }
        }
        public string GIConsignorSecStreet
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsignorSecStreet");
            }
        }
        public string GIConsignorSecPostCode
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsignorSecPostCode");
            }
        }
        public string GIConsignorSecCity
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsignorSecCity");
            }
        }
        /// <summary>
        /// Raises the description notification together with the code, although neither value is
        /// stored.
        /// </summary>
        public string GIConsignorSecCountry
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsignorSecCountry");
                this.RaisePropertyChanged("GIConsignorSecCountryDescr");
            }
        }
        /// <summary>
        /// Looks up the placeholder code from GIConsignorSecCountry, so no entered value reaches
        /// this description.
        /// </summary>
        public string GIConsignorSecCountryDescr
        {
            get
            {
                Country matchingCountry = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == this.GIConsignorSecCountry);

                if (matchingCountry != null)
                    return matchingCountry.Descr;
                else
                    return "";
            }
        }
        public string GIConsignorSecTIN
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsignorSecTIN");
            }
        }
        /// <summary>
        /// The goods-item secondary consignee fields follow the same placeholder pattern: nothing
        /// is stored and they always read back empty.
        /// </summary>
        public string GIConsigneeSecName
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsigneeSecName");
            }
        }
        public string GIConsigneeSecStreet
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsigneeSecStreet");
            }
        }
        /// <summary>
        /// Like the other secondary fields, the post code is discarded on write and reads back
        /// empty.
        /// </summary>
        public string GIConsigneeSecPostCode
        {
            get
            {
                return "";
            }
            set
            {
                this.RaisePropertyChanged("GIConsigneeSecPostCode");
            }
        }
        #endregion
    }
}
