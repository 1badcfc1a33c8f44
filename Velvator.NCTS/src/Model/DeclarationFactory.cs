/*
 * Builds a Declaration in one of several ways, chosen by the DocumentCreationMode given at
 * construction. It can make a blank declaration with one empty goods item, a reset copy of a
 * stored declaration, a stored declaration as it is, a declaration read from an XML-serialized
 * file, a draft read from an ND015A XML document, or a merge of one or more Deklaracija records.
 * The constructor that is called decides whether _did or _fileName is filled, and
 * CreateDeclaration dispatches on the mode, so the mode and the constructor must match. The copy
 * and deserialize paths both go through ResetDeclaration, which zeroes identifiers and lifecycle
 * data and refreshes code descriptions from ReferenceDataCatalog. The load path refreshes the same
 * descriptions without resetting anything. Every path except Load sets EmpID to the current user
 * from ApplicationContext.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Velvator.ReferenceData;
using Velvator.Shared;
using Velvator.MasterData;
using Velvator.Data;
using System.Windows;
using System.ComponentModel;

namespace Velvator.Model
{
	/// <summary>
	/// Holds only the mode and one source key, so each instance produces declarations from a single
	/// source; CreateDeclaration can be called repeatedly and rebuilds or reloads each time.
	/// </summary>
	public class DeclarationFactory
	{
        /// <summary>
        /// Selects the branch in CreateDeclaration; set once by every constructor and never
        /// changed.
        /// </summary>
        DocumentCreationMode _creationMode;
        /// <summary>
        /// Stored declaration id used by the Copy, DeclarationTypeChange and Load modes and by
        /// GetOriginalDeclaration; stays 0 when the constructor without it is used.
        /// </summary>
        int _did;
        /// <summary>
        /// Path of the file read by the Deserialize and DraftND015 modes; null unless the filename
        /// constructor was used.
        /// </summary>
        string _fileName;

        public DeclarationFactory(DocumentCreationMode creationMode)
        {
            _creationMode = creationMode;
        }

        /// <summary>
        /// Use this constructor for Copy, DeclarationTypeChange and Load, which all read the
        /// declaration with id did from DeclarationRepository.
        /// </summary>
        public DeclarationFactory(DocumentCreationMode creationMode, int did)
        {
            _creationMode = creationMode;
            _did = did;
        }

        /// <summary>
        /// Use this constructor for Deserialize and DraftND015, whose readers open filename
        /// directly with a StreamReader.
        /// </summary>
        public DeclarationFactory(DocumentCreationMode creationMode, string filename)
        {
            _creationMode = creationMode;
            _fileName = filename;
        }

        public DocumentCreationMode GetCreationMode()
        {
            return _creationMode;
        }

        /// <summary>
        /// Returns the stored declaration with its real ids and lifecycle data, unlike
        /// CopyDeclaration, which resets them. The repository is disposed by the using block before
        /// the caller sees the result.
        /// </summary>
        public Declaration GetOriginalDeclaration()
        {
            using (DeclarationRepository Dr = new DeclarationRepository())
            {
                return Dr.GetDeclarationFull(_did);
            }
        }

        /// <summary>
        /// Copy and DeclarationTypeChange share one path, so both yield the same reset clone; any
        /// distinction between them must be made by the caller. A mode without a case, such as one
        /// added later to the enum, reaches the default branch and throws a plain Exception.
        /// </summary>
        public Declaration CreateDeclaration()
        {
            switch (_creationMode)
            {
                case DocumentCreationMode.New:
                    return CreateNewDeclaration();
                case DocumentCreationMode.Copy:
                case DocumentCreationMode.DeclarationTypeChange:
                    return CopyDeclaration();
                case DocumentCreationMode.Load:
                    return LoadDeclaration();
                case DocumentCreationMode.Deserialize:
                    return DeserializeDeclaration();
                case DocumentCreationMode.DraftND015:
                    return CreateNewDeclarationFromND015();

                default:
                    throw new Exception("Način kreiranja deklaracije nije podržan!");
            }
        }
        /// <summary>
        /// The overload that merges Deklaracija records; singleItem chooses between one summed
        /// goods item and one item per record. Any mode other than New throws, so this instance
        /// must have been built with DocumentCreationMode.New.
        /// </summary>
        public Declaration CreateDeclaration(List<Deklaracija> jcis, bool singleItem)
        {
            switch (_creationMode)
            {
                case DocumentCreationMode.New:
                    // Declarations built from export declarations are supported only in the
                    // New mode.
                    return CreateDeclarationFromJCI(jcis, singleItem);
                default:
                    throw new Exception("Način kreiranja deklaracije nije podržan!");
            }

        }
		#region NEW CREATION

        /// <summary>
        /// Fills every header field with a fixed starting value and adds one blank goods item.
        /// StatusID "000" is the same status that ResetDeclaration gives copies, and DeclDate and
        /// DeclPlace come from the clock and the current organisational unit.
        /// </summary>
        private Declaration CreateNewDeclaration()
        {
            Declaration decl = new Declaration();

            decl.OUID = "";
            decl.CrtDT = DateTime.Now;
            decl.UpdDT = DateTime.Now;
            decl.StatusID = "000";
            decl.StatusDT = DateTime.Now;
            decl.EmpID = ApplicationContext.Current.User.EmpID;
            decl.LRN = "";
            decl.MRN = "";
            decl.IsRegistered = false;
            decl.FallBack = false;
            decl.DeclDate = DateTime.Now;
            decl.DeclPlace = ApplicationContext.Current.OrgUnitData.OUPlace;
            decl.DeclarationType = "";
            decl.AdditionalDeclarationType = "A";
            decl.RepType = "";
            decl.HolderCity = "";
            decl.HolderCountry = "";
            decl.SimplProcDept = false;
            decl.Security = 0;
            decl.NCTSDocLangCode = "RS";
            decl.EstCustDebt = 0;
            decl.CODeparture = "";
            decl.CODestination = "";
            decl.GuaranteeType = "";
            decl.Container = false;

            //kreiraj prvu roba stavku
            DeclConsignmentItem item = new DeclConsignmentItem
            {
                GoodsItemNo = decl.ConsignmentItems.Count + 1,
                DeclarationType = decl.DeclarationType,
                CountryOfDispatch = "",
                CountryOfDestination = "",
                ExcGoodsQuantity = 0,
                ItemPriceEUR = 0,
                DescriptionOfGoods = "",
                HSCode = "",
                GrossMass = 0,
                NetMass = 0,
                RefNoUCR = "",
                MethodOfPayment = "",
                ConsigneeName = "",
                ConsigneeStreet = "",
                ConsigneePostCode = "",
                ConsigneeCity = "",
                ConsigneeCountry = "",
                ConsigneeID = "",
            };
            // The blank item gets GoodsItemNo 1, because ConsignmentItems is still empty when
            // Count + 1 is evaluated, and it copies the header's DeclarationType, which is "" at
            // this point.
            decl.AddConsignmentItem(item);

            // For a type containing TIR, every item's ItemPriceEUR is cleared to null rather than
            // 0 and the guarantee type becomes "B". The check runs after the item is added so that
            // ForEach reaches it.
            if (decl.DeclarationType.Contains("TIR"))
            {
                decl.ConsignmentItems.ForEach(gi => gi.ItemPriceEUR = null);
                decl.GuaranteeType = "B";
            }


            return decl;
        }

        /// <summary>
        /// The same header defaults as CreateNewDeclaration, but with no goods item. The ND015
        /// import starts from this and overwrites most fields and adds its own items from the XML.
        /// </summary>
        private Declaration CreateNewDeclarationNoItems()
        {
            Declaration decl = new Declaration();

            decl.OUID = "";
            decl.CrtDT = DateTime.Now;
            decl.UpdDT = DateTime.Now;
            decl.StatusID = "000";
            decl.StatusDT = DateTime.Now;
            decl.EmpID = ApplicationContext.Current.User.EmpID;
            decl.LRN = "";
            decl.MRN = "";
            decl.IsRegistered = false;
            decl.FallBack = false;
            decl.DeclDate = DateTime.Now;
            decl.DeclPlace = ApplicationContext.Current.OrgUnitData.OUPlace;
            decl.DeclarationType = "";
            decl.AdditionalDeclarationType = "A";
            decl.RepType = "";
            decl.HolderCity = "";
            decl.HolderCountry = "";
            decl.SimplProcDept = false;
            decl.Security = 0;
            decl.NCTSDocLangCode = "RS";
            decl.EstCustDebt = 0;
            decl.CODeparture = "";
            decl.CODestination = "";
            decl.GuaranteeType = "";
            decl.Container = false;

            return decl;
        }
		#endregion

		#region COPY EXISTING

		/// <summary>
		/// Loads the full declaration by _did, disposes the repository, then resets a clone from
		/// ObjectCopier.Clone rather than the loaded instance. With the default _did of 0, the
		/// repository is asked for id 0.
		/// </summary>
		private Declaration CopyDeclaration()
		{
            Declaration declaration;
            using (DeclarationRepository Dr = new DeclarationRepository())
            {
                declaration = Dr.GetDeclarationFull(_did);
            }

			declaration = ObjectCopier.Clone(declaration);

			ResetDeclaration(declaration);

			return declaration;
		}
		/// <summary>
		/// Turns a loaded or deserialized declaration into an unsaved draft. The header gets status
		/// "000", the current user and today's date, and MRN, the registration flag and every
		/// acceptance, issue, control, cancellation and amendment field are cleared. Every child
		/// collection then has its own id and its parent link zeroed. LRN, OUID, CrtDT and StatusDT
		/// are kept as they were.
		/// </summary>
		private void ResetDeclaration(Declaration declaration)
		{
			//resetuj glavni deo deklaracije
			declaration.DID = 0;
			declaration.StatusID = "000";
			declaration.EmpID = ApplicationContext.Current.User.EmpID;
			declaration.DeclDate = DateTime.Now;
			declaration.MRN = "";
			declaration.IsRegistered = false;


			declaration.RgstTS = null;
			declaration.AcceptDT = null;
			declaration.IssueDT = null;
			declaration.WriteOffDate = null;
			declaration.ControlDT = null;
			declaration.CancelTS = null;
			declaration.AmendmentDT = null;
			declaration.CancelReason = null;
			declaration.CancelDT = null;
			declaration.AmendmentReason = null;

			//resetuj stavke
			foreach (DeclHouseConsignment hc in declaration.DeclHouseConsignments)
			{
				hc.DID = 0;
				hc.DHCID = 0;
			}
            // Goods items are zeroed at three levels: the parent DID, the house-consignment link
            // DHCID and their own CIID. Their nested documents, packagings, additional info and
            // previous documents are zeroed inside the same loop.
            foreach (DeclConsignmentItem item in declaration.ConsignmentItems)
			{
				item.DID = 0;
				item.DHCID = 0;
				item.CIID = 0;

				foreach (DeclCISupportingDocument doc in item.DeclCISupportingDocuments)
				{
					doc.CIID = 0;
					doc.SDID = 0;
                    // Looks up the document type description by code in the current catalog. A
                    // code that is not in the catalog gives "" instead of throwing. For example, a
                    // DocType with no matching Code leaves DocTypeDescr empty even if the source
                    // had text there.
                    doc.DocTypeDescr = ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == doc.DocType) == null ? "" :
                                       ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == doc.DocType).Descr;

				}
				// Packagings get the same treatment: the ids are zeroed and TypeOfPackagesDescr is
				// refreshed from PackageCodes, with "" for an unknown code.
				foreach (DeclCIPackaging package in item.DeclCIPackagings)
				{
					package.CIID = 0;
					package.PID = 0;
                    package.TypeOfPackagesDescr = ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == package.TypeOfPackages) == null ? "" :
                                        ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == package.TypeOfPackages).Descr;
				}

				// Additional info rows only have their ids zeroed; they carry no description to
				// refresh.
				foreach (DeclCIAdditionalInfo sm in item.DeclCIAdditionalInfoes)
				{
					sm.CIID = 0;
					sm.AIID = 0;
				}

                // Previous documents are looked up in PrevDocTypes, a different catalog list from
                // the supporting documents' DocTypes, so the same code can resolve to different
                // text.
                foreach (DeclCIPrevDocument prevref in item.DeclCIPrevDocuments)
				{
					prevref.CIID = 0;
					prevref.PDID = 0;
                    prevref.DocTypeDescr = ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == prevref.DocType) == null ? "" :
                                           ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == prevref.DocType).Descr;
				}
			}

			//resetuj unutrašnji transport
            foreach (DeclCountryRouting internary in declaration.DeclCountryRoutings)
			{
				internary.DID = 0;
				internary.CRID = 0;
			}

			//resetuj garanciju
			foreach (DeclGuarantee guarantee in declaration.DeclGuarantees)
			{
				guarantee.DID = 0;
				guarantee.DGID = 0;
			}

			//resetuj izlazne/ulazne overene kancelarije
			foreach (DeclCOTransit co in declaration.DeclCOTransits)
			{
				co.DID = 0;
				co.COTID = 0;
			}

			//resetuj kontejnere i pečate
			foreach (DeclTransportEqup equipment in declaration.DeclTransportEqups)
			{
				equipment.DID = 0;
				equipment.EID = 0;
				foreach (DeclSeal seal in equipment.DeclSeals)
				{
					seal.EID = 0;
					seal.DSID = 0;
				}
			}
		}
		#endregion

		#region LOAD FROM DATABASE

		/// <summary>
		/// Returns the stored declaration with its ids and status intact, so saving it updates the
		/// existing record. Only the three description fields are recomputed.
		/// </summary>
		private Declaration LoadDeclaration()
		{
            Declaration declaration;
            using (DeclarationRepository Dr = new DeclarationRepository())
            {
                declaration = Dr.GetDeclarationFull(_did);
            }

			//if a load from database was performed, then some referential data could be lacking added, so update descriptions from the reference lists
            declaration.ConsignmentItems.ForEach(i => i.DeclCIPackagings.ForEach(p => p.TypeOfPackagesDescr = ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == p.TypeOfPackages) == null ? "" : ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == p.TypeOfPackages).Descr));
            // The same lookup as ResetDeclaration applies here: previous documents use
            // PrevDocTypes and supporting documents use DocTypes, and a missing code gives "".
            declaration.ConsignmentItems.ForEach(i => i.DeclCIPrevDocuments.ForEach(p => p.DocTypeDescr = ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == p.DocType) == null ? "" : ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == p.DocType).Descr));
            declaration.ConsignmentItems.ForEach(i => i.DeclCISupportingDocuments.ForEach(p => p.DocTypeDescr = ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == p.DocType) == null ? "" : ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == p.DocType).Descr));

			return declaration;
		}
		#endregion
        #region CREATE FROM JCI
        /// <summary>
        /// All values are filled with fixed defaults first, and the items are built next. The
        /// offices, the means of transport and TotalGrossMass are set only after the items exist,
        /// because TotalGrossMass is computed from them.
        /// </summary>
        private Declaration CreateDeclarationFromJCI(List<Deklaracija> jcis, bool singleItem)
        {
            // The header defaults are the same as in CreateNewDeclaration. CODeparture and
            // CODestination set here are replaced after the items are built.
            Declaration decl = new Declaration();

            decl.OUID = "";
            decl.CrtDT = DateTime.Now;
            decl.UpdDT = DateTime.Now;
            decl.StatusID = "000";
            decl.StatusDT = DateTime.Now;
            decl.EmpID = ApplicationContext.Current.User.EmpID;
            decl.LRN = "";
            decl.MRN = "";
            decl.IsRegistered = false;
            decl.FallBack = false;
            decl.DeclDate = DateTime.Now;
            decl.DeclPlace = ApplicationContext.Current.OrgUnitData.OUPlace;
            decl.DeclarationType = "";
            decl.AdditionalDeclarationType = "A";
            decl.RepType = "";
            decl.HolderCity = "";
            decl.HolderCountry = "";
            decl.SimplProcDept = false;
            decl.Security = 0;
            decl.NCTSDocLangCode = "RS";
            decl.EstCustDebt = 0;
            decl.CODeparture = "";
            decl.CODestination = "";
            decl.GuaranteeType = "";
            decl.Container = false;

            
            
            //kreiraj sve stavke
            if (singleItem)
            {
                // One item summed over all records; its header consignor, consignee and countries
                // come from the first record only.
                AddSignleItemForJCI(jcis, decl);
            }
            else
            {
                // One item per record; header parties and countries are set only when every item
                // agrees.
                AddItemsForJCI(jcis, decl);
            }

            
            
            // The precondition is that jcis holds at least one record, because FirstOrDefault() is
            // dereferenced directly. The departure office is "RS0" followed by RUBAP2 of the first
            // record; for example, 12345 becomes RS012345.
            decl.CODeparture = "RS0" + jcis.FirstOrDefault().RUBAP2;
            // The destination is filled only when RUB53P1 is non-blank after trimming, and then it
            // is prefixed with "RS0" untrimmed; a blank value leaves "". The value must not be
            // null, because Trim runs first.
            decl.CODestination = jcis.FirstOrDefault().RUB53P1.Trim() != "" ? "RS0" + jcis.FirstOrDefault().RUB53P1 : "";
            // IDNo joins RUB18P1 and RUB18P2 with a slash, and TrimEnd drops every trailing slash.
            // For example, "AB123" and "CD45" give "AB123/CD45", "AB123" and "" give "AB123", and
            // both empty give "". A null RUB18P3 becomes "".
            decl.DeclDepartureTransports.Add(new DeclDepartureTransport
            {
                SequenceNumber = 1,
                IDNo = (jcis.FirstOrDefault().RUB18P1 + "/" + jcis.FirstOrDefault().RUB18P2).TrimEnd('/'),
                Nationality = jcis.FirstOrDefault().RUB18P3 ?? ""
            });
            // TotalGrossMass is the sum over every item of either path, so it equals the single
            // item's mass or the sum of the per-record masses.
            decl.TotalGrossMass = decl.ConsignmentItems.Sum(i => i.GrossMass);
            return decl;
        }


        /// <summary>
        /// Builds one item whose mass, package count and price are summed across all records. The
        /// consignor, consignee, description and countries are taken from the first record alone.
        /// </summary>
        private void AddSignleItemForJCI(List<Deklaracija> jcis, Declaration declaration)
        {
            
            //kreiraj samo jednu stavku iz svih stavki
            DeclConsignmentItem item = new DeclConsignmentItem
            {
                GoodsItemNo = declaration.ConsignmentItems.Count + 1,
                DeclarationType = declaration.DeclarationType,
                CountryOfDispatch = "",
                CountryOfDestination = "",
                ExcGoodsQuantity = 0,
                ItemPriceEUR = 0,
                DescriptionOfGoods = "",
                HSCode = "",
                GrossMass = 0,
                NetMass = 0,
                RefNoUCR = "",
                MethodOfPayment = "",
                ConsigneeName = "",
                ConsigneeStreet = "",
                ConsigneePostCode = "",
                ConsigneeCity = "",
                ConsigneeCountry = "",
                ConsigneeID = "",
            };


            // Running total of packages; a line whose RUB31P1 is null counts as 0.
            int totalPack = 0;
           
            foreach (Deklaracija jci in jcis)
            {
                // Package counts from every line of every record are added to totalPack, so
                // records with 3 and 5 packages give one packaging of 8.
                totalPack += jci.DeklaracijaNaimenovanjes.Sum(n => n.RUB31P1 ?? 0);
                // Gross mass of every line of every record is added to the single item.
                item.GrossMass = item.GrossMass + (jci.DeklaracijaNaimenovanjes.Sum(n => n.RUB35P1) );
                // Price adds RUB22P2 times RUB23P1 per record, with a missing value taken as 0,
                // rounded by Convert.ToInt64. For example, 1000 and 117.2 add 117200.
                item.ItemPriceEUR = item.ItemPriceEUR + Convert.ToInt64((jci.RUB22P2 ?? 0) * (jci.RUB23P1 ?? 0));
                // Each line adds base × StopaCarine/100 plus that same duty × StopaPoreza/100,
                // where base = RUB42P1 × RUB23P1. For a base of 200, StopaCarine 10 and
                // StopaPoreza 20, this is 20 + 4 = 24 when the division keeps fractions. A line
                // with a null operand yields null, which Sum skips, and the total is converted to
                // int before it is added to EstCustDebt.
                declaration.EstCustDebt = declaration.EstCustDebt + Convert.ToInt32(jci.DeklaracijaNaimenovanjes.Sum(e => (e.RUB42P1 * jci.RUB23P1) * (e.StopaCarine / 100) + (e.RUB42P1 * jci.RUB23P1) * (e.StopaCarine / 100) * (e.StopaPoreza / 100)));
            }

            // A package row is added only when the summed count is positive. Without packages, the
            // item carries no DeclCIPackaging.
            if (totalPack > 0)
            {
                // TypeOfPackages and ShippingMarks start empty and are left for the user to fill.
                item.DeclCIPackagings.Add(new DeclCIPackaging() { ShippingMarks = "", TypeOfPackages = "", NumberOfPackages = totalPack });
            }

            // The description is the first line's RUB31P4 of the first record, cut to at most 280
            // characters. For example, a 300-character text keeps its first 280. The first record
            // must have at least one line.
            string goodsDesc = jcis.FirstOrDefault().DeklaracijaNaimenovanjes.FirstOrDefault().RUB31P4;
            item.DescriptionOfGoods = goodsDesc.Length > 280 ? goodsDesc.Substring(0, 280) : goodsDesc;

            //Učesnici u transportu
            PartnerWrapper consignor = null;
            PartnerWrapper consignee = null;

            Deklaracija singleJci = jcis.FirstOrDefault();
            // Trim runs before the emptiness check, so RUB2P1 must not be null. The register is
            // then searched with the untrimmed value.
            if (!string.IsNullOrEmpty(singleJci.RUB2P1.Trim()))//izvoznik
            {
                // A found partner replaces every consignor field, including the TIN, with register
                // data.
                consignor = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(singleJci.RUB2P1);
            }

            // Same rule for the consignee, which is keyed by RUB8P1.
            if (!string.IsNullOrEmpty(singleJci.RUB8P1.Trim()))//primalac
            {
                consignee = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(singleJci.RUB8P1);
            }

            if (consignor != null)
            {
                declaration.ConsignorName = consignor.Name;
                declaration.ConsignorStreet = consignor.Address;
                declaration.ConsignorPostCode = consignor.PostCode;
                declaration.ConsignorCity = consignor.City;
                declaration.ConsignorCountry = consignor.Country;
                declaration.ConsignorID = consignor.TIN;
            }
            else
            {
                // Without a register match, name and street come from the record, city and post
                // code stay "", and the TIN is the record value.
                declaration.ConsignorName = singleJci.RUB2P2;
                declaration.ConsignorStreet = singleJci.RUB2P3;
                declaration.ConsignorCity = "";
                declaration.ConsignorPostCode = "";
                declaration.ConsignorID = singleJci.RUB2P1;

                // When there is no register match, the country is "RS" for procedure kind 1 and is
                // left to be entered for any other kind.
                declaration.ConsignorCountry = singleJci.CustomsProcedureKind == 1 ? "RS" : "";
            }

            if (consignee != null)
            {
                declaration.ConsigneeName = consignee.Name;
                declaration.ConsigneeStreet = consignee.Address;
                declaration.ConsigneePostCode = consignee.PostCode;
                declaration.ConsigneeCity = consignee.City;
                declaration.ConsigneeCountry = consignee.Country;
                declaration.ConsigneeID = consignee.TIN;
            }
            else
            {
                declaration.ConsigneeName = singleJci.RUB8P2;
                declaration.ConsigneeStreet = singleJci.RUB8P3;
                declaration.ConsigneePostCode = "";
                declaration.ConsigneeCity = "";
                declaration.ConsigneeID = singleJci.RUB8P1;
                declaration.ConsigneeCountry = singleJci.CustomsProcedureKind == 1 ? "RS" : "";
            }

            // Dispatch country defaults to "RS" when the first record has none, and destination is
            // copied as is, even if null.
            declaration.CountryDispatch = string.IsNullOrEmpty(jcis.FirstOrDefault().RUB15P2) ? "RS" : jcis.FirstOrDefault().RUB15P2;
            declaration.CountryDestination = jcis.FirstOrDefault().RUB17P1;
            // GoodsItemNo was computed as Count + 1 before the add, so here it is 1.
            declaration.AddConsignmentItem(item);    
        }

        /// <summary>
        /// Creates one goods item per record, in list order, numbered 1, 2, 3 from the running
        /// count. After the loop, each party or country shared by all items is moved up to the
        /// header and blanked on the items. When the items differ, each keeps its own value and the
        /// header field is left as it was.
        /// </summary>
        private void AddItemsForJCI(List<Deklaracija> jcis, Declaration declaration)
        {
            // Parallel list of consignor arrays in the order name, street, post code, city,
            // country, TIN. Indexes 0 and 5 are compared after the loop.
            var consignors = new List<string[]>();

            foreach (Deklaracija jci in jcis)
            {
                DeclConsignmentItem item = new DeclConsignmentItem
                {
                    GoodsItemNo = declaration.ConsignmentItems.Count + 1,
                    DeclarationType = declaration.DeclarationType,
                    CountryOfDispatch = "",
                    CountryOfDestination = "",
                    ExcGoodsQuantity = 0,
                    ItemPriceEUR = 0,
                    DescriptionOfGoods = "",
                    HSCode = "",
                    GrossMass = 0,
                    NetMass = 0,
                    RefNoUCR = "",
                    MethodOfPayment = "",
                    ConsigneeName = "",
                    ConsigneeStreet = "",
                    ConsigneePostCode = "",
                    ConsigneeCity = "",
                    ConsigneeCountry = "",
                    ConsigneeID = "",

                };


                //Učesnici u transportu
                PartnerWrapper consignor = null;
                PartnerWrapper consignee = null;

                // As in the single-item path, RUB2P1 and RUB8P1 must be non-null because Trim runs
                // before the check.
                if (!string.IsNullOrEmpty(jci.RUB2P1.Trim()))//izvoznik
                {
                    consignor = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(jci.RUB2P1);
                }

                if (!string.IsNullOrEmpty(jci.RUB8P1.Trim()))//uvoznik
                {
                    consignee = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(jci.RUB8P1);
                }

                // The items have no consignor of their own: each JCI's exporter (name, street, post
                // code, city, country, TIN) is kept to be moved up to the header below.
                if (consignor != null)
                {
                    consignors.Add(new[] { consignor.Name, consignor.Address, consignor.PostCode, consignor.City, consignor.Country, consignor.TIN });
                }
                else
                {
                    // Without a register match, the country is "RS" for procedure kind 1.
                    consignors.Add(new[] { jci.RUB2P2, jci.RUB2P3, "", "", jci.CustomsProcedureKind == 1 ? "RS" : "", jci.RUB2P1 });
                }

                // Consignees go onto the item itself and are moved to the header only after all
                // items exist.
                if (consignee != null)
                {
                    item.ConsigneeName = consignee.Name;
                    item.ConsigneeStreet = consignee.Address;
                    item.ConsigneePostCode = consignee.PostCode;
                    item.ConsigneeCity = consignee.City;
                    item.ConsigneeCountry = consignee.Country;
                    item.ConsigneeID = consignee.TIN;
                }
                else
                {
                    item.ConsigneeName = jci.RUB8P2;
                    item.ConsigneeStreet = jci.RUB8P3;
                    item.ConsigneePostCode = "";
                    item.ConsigneeCity = "";
                    item.ConsigneeID = jci.RUB8P1;
                    item.ConsigneeCountry = jci.CustomsProcedureKind == 1 ? "RS" : "";
                }

                // A null or empty RUB15P2 gives dispatch country "RS".
                item.CountryOfDispatch = string.IsNullOrEmpty(jci.RUB15P2) ? "RS" : jci.RUB15P2;
                item.CountryOfDestination = jci.RUB17P1;


                // Each item's description is the first line's RUB31P4 cut to 280 characters, so
                // every record needs at least one line.
                string goodsDesc = jci.DeklaracijaNaimenovanjes.FirstOrDefault().RUB31P4;
                item.DescriptionOfGoods = goodsDesc.Length > 280 ? goodsDesc.Substring(0, 280) : goodsDesc;

                item.GrossMass = item.GrossMass + (jci.DeklaracijaNaimenovanjes.Sum(n => n.RUB35P1));

                // Sum over a nullable sequence skips null counts and returns 0 for an empty or
                // all-null list, never null, so no packaging row is added for a total of 0.
                int? totalPack = jci.DeklaracijaNaimenovanjes.Sum(n => n.RUB31P1);


                if (totalPack.GetValueOrDefault() > 0 && totalPack != 0)
                {
                    item.DeclCIPackagings.Add(new DeclCIPackaging
                    {
                        ShippingMarks = "",
                        TypeOfPackages = "",
                        NumberOfPackages = totalPack,
                    });
                }


                // Price and customs debt follow the same formulas as the single-item path, but the
                // price is per record and the debt still accumulates on the header.
                item.ItemPriceEUR = item.ItemPriceEUR + Convert.ToInt64((jci.RUB22P2 ?? 0) * (jci.RUB23P1 ?? 0));
                declaration.EstCustDebt = declaration.EstCustDebt + Convert.ToInt32(jci.DeklaracijaNaimenovanjes.Sum(e => (e.RUB42P1 * jci.RUB23P1) * (e.StopaCarine / 100) + (e.RUB42P1 * jci.RUB23P1) * (e.StopaCarine / 100) * (e.StopaPoreza / 100)));
 
                // Adding inside the loop makes the next iteration's Count + 1 give the next
                // GoodsItemNo.
                declaration.AddConsignmentItem(item);
            }


            //proveri da li je izvoznik isti
            if (!consignors.Any(c => c[5] != consignors[0][5] || c[0] != consignors[0][0]))//isti je
            {
                declaration.ConsignorName = consignors[0][0];
                declaration.ConsignorStreet = consignors[0][1];
                declaration.ConsignorPostCode = consignors[0][2];
                declaration.ConsignorCity = consignors[0][3];
                declaration.ConsignorCountry = consignors[0][4];
                declaration.ConsignorID = consignors[0][5];
            }

            //proveri da li je primalac isti
            if (!declaration.ConsignmentItems.Any(i => i.ConsigneeID != declaration.ConsignmentItems.FirstOrDefault().ConsigneeID
                                            || i.ConsigneeName != declaration.ConsignmentItems.FirstOrDefault().ConsigneeName))//isti je uvoznik
            {
                declaration.ConsigneeName = declaration.ConsignmentItems.FirstOrDefault().ConsigneeName;
                declaration.ConsigneeStreet = declaration.ConsignmentItems.FirstOrDefault().ConsigneeStreet;
                declaration.ConsigneePostCode = declaration.ConsignmentItems.FirstOrDefault().ConsigneePostCode;
                declaration.ConsigneeCity = declaration.ConsignmentItems.FirstOrDefault().ConsigneeCity;
                declaration.ConsigneeCountry = declaration.ConsignmentItems.FirstOrDefault().ConsigneeCountry;
                declaration.ConsigneeID = declaration.ConsignmentItems.FirstOrDefault().ConsigneeID;

                foreach (DeclConsignmentItem i in declaration.ConsignmentItems)
                {
                    i.ConsigneeName = "";
                    i.ConsigneeStreet = "";
                    i.ConsigneePostCode = "";
                    i.ConsigneeCity = "";
                    i.ConsigneeCountry = "";
                    i.ConsigneeID = "";
                }
            }

            //proveri da li je zemlja otpreme ista
            if (!declaration.ConsignmentItems.Any(i => i.CountryOfDispatch != declaration.ConsignmentItems.FirstOrDefault().CountryOfDispatch))//ista je
            {
                declaration.CountryDispatch = declaration.ConsignmentItems.FirstOrDefault().CountryOfDispatch;
                foreach (DeclConsignmentItem i in declaration.ConsignmentItems)
                {
                    i.CountryOfDispatch = "";
                }
            }

            //proveri da li je zemlja odredišta ista
            if (!declaration.ConsignmentItems.Any(i => i.CountryOfDestination != declaration.ConsignmentItems.FirstOrDefault().CountryOfDestination))//ista je
            {
                // Destination is promoted under the same rule; a shared null value moves null to
                // the header and blanks the items with "".
                declaration.CountryDestination = declaration.ConsignmentItems.FirstOrDefault().CountryOfDestination;
                foreach (DeclConsignmentItem i in declaration.ConsignmentItems)
                {
                    i.CountryOfDestination = "";
                }
            }
        }

        #endregion

        #region DESERIALIZE ZIP

        /// <summary>
        /// Reads a whole Declaration with XmlSerializer, using the overrides from
        /// Declaration.GetSerializerOverrides, then resets it like a copy. An exception from the
        /// file or the XML goes to the caller and leaves the reader open.
        /// </summary>
        private Declaration DeserializeDeclaration()
        {
            Declaration declZip = null;

            XmlSerializer ds = new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides());
            StreamReader fs = new StreamReader(_fileName);

            //pokusaj da konvertujes zip fajl
            declZip = (Declaration)ds.Deserialize(fs);
            fs.Close();

            // A null result is turned into a WarningException; otherwise the ids from the file are
            // zeroed by ResetDeclaration.
            if (declZip == null)
            {
                throw new WarningException("Nije moguće pročitati fajl!");
            }

            ResetDeclaration(declZip);
            return declZip;
        }
        #endregion

        #region LOAD FROM ND015

        /// <summary>
        /// Maps an ND015A XML document onto a new declaration without items, then adds one item per
        /// GoodsItem child. Header, Principal, CustomsOfficeDeparture, CustomsOfficeDestination and
        /// Guarantee are dereferenced without a check and must exist. The other blocks are
        /// optional, and any missing child element gives "" or 0.
        /// </summary>
        private Declaration CreateNewDeclarationFromND015()
        {
            

            StreamReader reader = new StreamReader(_fileName);
            XDocument xdoc;
            // With DtdProcessing.Ignore and a null XmlResolver, any DTD is skipped and no external
            // resource is loaded while parsing.
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                xdoc = XDocument.Load(xmlReader);
            }
            Declaration decl = CreateNewDeclarationNoItems();
            // The first ND015A element found anywhere in the document is used, and any later ones
            // are ignored. A document without one fails at the next line.
            XElement jc = xdoc.Descendants("ND015A").FirstOrDefault();

            XElement jchead = jc.Element("Header");
            XElement jcprincipal = jc.Element("Principal");
            XElement jcconsignor = jc.Element("Consignor");
            XElement jcconsignee = jc.Element("Consignee");
            XElement jcconsignor2 = jc.Element("ConsignorSecurity");
            XElement jcconsignee2 = jc.Element("ConsigneeSecurity");
            XElement jccarrier = jc.Element("Carrier");
            XElement jcitinerary = jc.Element("Itinerary");
            XElement jccodept = jc.Element("CustomsOfficeDeparture");
            XElement jccodest = jc.Element("CustomsOfficeDestination");
            XElement jcguarantee = jc.Element("Guarantee");

            decl.StatusID = "000";
            decl.EmpID = ApplicationContext.Current.User.EmpID;
            decl.DeclarationType = jchead.Element("DeclarationType")!=null ? jchead.Element("DeclarationType").Value : "";
            decl.FallBack = false;
            decl.Security = 0;
            decl.RepType = jchead.Element("RepresentationType") != null ? jchead.Element("RepresentationType").Value :"";
            // The numbers are parsed with the current culture, and a malformed value throws a
            // FormatException.
            decl.CountryDispatch = jchead.Element("CountryDispatch") != null ? jchead.Element("CountryDispatch").Value : "";
            decl.CountryDestination = jchead.Element("CountryDestination") != null ? jchead.Element("CountryDestination").Value : "";
            decl.DeclDepartureTransports.Add(new DeclDepartureTransport
            {
                SequenceNumber = 1,
                IDNo = jchead.Element("IdentityMeansDeparture") != null ? jchead.Element("IdentityMeansDeparture").Value : "",
                Nationality = jchead.Element("NationalityMeansDeparture") != null ? jchead.Element("NationalityMeansDeparture").Value : ""
            });
            // bool.Parse accepts only "true" or "false" in any letter case, so a value of 1 throws
            // FormatException.
            decl.Container = jchead.Element("ContainerisedIndicator") != null ? bool.Parse(jchead.Element("ContainerisedIndicator").Value) : false;
            decl.DeclActiveBorderTransMeans.Add(new DeclActiveBorderTransMean
            {
                SequenceNumber = 1,
                IDNo = jchead.Element("IdentityMeansBorder") != null ? jchead.Element("IdentityMeansBorder").Value : "",
                Nationality = jchead.Element("NationalityMeansBorder") != null ? jchead.Element("NationalityMeansBorder").Value : "",
                RefNo = jchead.Element("ConveyanceRefNumber") != null ? jchead.Element("ConveyanceRefNumber").Value : ""
            });
            // A missing inland mode gives 0, while a missing border mode below leaves
            // TranspModeBorder at whatever the new declaration already held.
            decl.TranspModeInland = jchead.Element("TransportModeInland") != null ? int.Parse(jchead.Element("TransportModeInland").Value) : 0;

            if (jchead.Element("TransportModeBorder") != null) 
            { 
                decl.TranspModeBorder = int.Parse(jchead.Element("TransportModeBorder").Value); 
            }

            decl.CustomsSubplace = jchead.Element("CustomsSubplace") != null ? jchead.Element("CustomsSubplace").Value : "";
           
            string totalGrossMass = jchead.Element("TotalGrossMass") != null ? jchead.Element("TotalGrossMass").Value : "";

            if(!string.IsNullOrEmpty(totalGrossMass)){
                // InvariantCulture makes "1234.5" read as 1234.5 under any user culture. Because a
                // comma is a thousands separator there, "1234,5" reads as 12345.
                decl.TotalGrossMass = decimal.Parse(totalGrossMass, CultureInfo.InvariantCulture);
            }

            string estCustDebt = jchead.Element("EstimatedCustomsDebt") != null ? jchead.Element("EstimatedCustomsDebt").Value : "";

            if (!string.IsNullOrEmpty(estCustDebt))
            {
                // int.Parse accepts no decimal part, so "12.50" throws; an absent or empty element
                // keeps the default 0.
                decl.EstCustDebt = int.Parse(estCustDebt);
            }

            // A missing DeclarationPlace gives "", replacing the organisational unit place set by
            // CreateNewDeclarationNoItems; a missing NCTSDocLangCode likewise replaces "RS" with
            // "".
            decl.DeclPlace = jchead.Element("DeclarationPlace") != null ? jchead.Element("DeclarationPlace").Value : "";
            decl.SimplProcDept = jchead.Element("SimplifiedProcedureDeparture") != null ? bool.Parse(jchead.Element("SimplifiedProcedureDeparture").Value) : false;
            decl.NCTSDocLangCode = jchead.Element("NCTSDocLangCode") != null ? jchead.Element("NCTSDocLangCode").Value : "";


            // Principal fields map onto the Holder fields: StreetNumber becomes
            // HolderStreetAndNumber and TIN becomes HolderID.
            decl.HolderName = jcprincipal.Element("Name") != null ? jcprincipal.Element("Name").Value : "";
            decl.HolderStreetAndNumber = jcprincipal.Element("StreetNumber") != null ? jcprincipal.Element("StreetNumber").Value : "";
            decl.HolderPostcode = jcprincipal.Element("PostalCode") != null ? jcprincipal.Element("PostalCode").Value : "";
            decl.HolderCountry = jcprincipal.Element("Country") != null ? jcprincipal.Element("Country").Value : "";
            decl.HolderCity = jcprincipal.Element("City") != null ? jcprincipal.Element("City").Value : "";
            decl.HolderID = jcprincipal.Element("TIN") != null ? jcprincipal.Element("TIN").Value : "";


            if (jcitinerary != null)
            {
                // Each RoutingCountryCode child becomes one routing in document order, carrying
                // only its country code.
                foreach (XElement rc in jcitinerary.Elements("RoutingCountryCode"))
                {
                   decl.DeclCountryRoutings.Add(new DeclCountryRouting { Country = rc.Value });
                }
            }

            if (jcconsignor != null)
            {
                decl.ConsignorName = jcconsignor.Element("Name") != null ? jcconsignor.Element("Name").Value : "";
                decl.ConsignorStreet = jcconsignor.Element("StreetNumber") != null ? jcconsignor.Element("StreetNumber").Value : "";
                decl.ConsignorPostCode = jcconsignor.Element("PostalCode") != null ? jcconsignor.Element("PostalCode").Value : "";
                decl.ConsignorCountry = jcconsignor.Element("Country") != null ? jcconsignor.Element("Country").Value : "";
                decl.ConsignorCity = jcconsignor.Element("City") != null ? jcconsignor.Element("City").Value : "";
                decl.ConsignorID = jcconsignor.Element("TIN") != null ? jcconsignor.Element("TIN").Value : "";
            }

            if (jcconsignee != null)
            {
                decl.ConsigneeName = jcconsignee.Element("Name") != null ? jcconsignee.Element("Name").Value : "";
                decl.ConsigneeStreet = jcconsignee.Element("StreetNumber") != null ? jcconsignee.Element("StreetNumber").Value : "";
                decl.ConsigneePostCode = jcconsignee.Element("PostalCode") != null ? jcconsignee.Element("PostalCode").Value : "";
                decl.ConsigneeCountry = jcconsignee.Element("Country") != null ? jcconsignee.Element("Country").Value : "";
                decl.ConsigneeCity = jcconsignee.Element("City") != null ? jcconsignee.Element("City").Value : "";
                decl.ConsigneeID = jcconsignee.Element("TIN") != null ? jcconsignee.Element("TIN").Value : "";
            }

            // The security consignor and consignee have no place in the declaration: the header's
            // ConsignorSecurity and ConsigneeSecurity blocks are not read.
            if (jcconsignor2 != null)
            {
            }

            if (jcconsignee2 != null)
            {
            }

            // Only the carrier's TIN is read.
            if (jccarrier != null)
            {
                decl.CarrierID = jccarrier.Element("TIN") != null ? jccarrier.Element("TIN").Value : "";
            }

            // Offices are taken verbatim from ReferenceNumber, with no "RS0" prefix, unlike the
            // JCI path.
            decl.CODeparture = jccodept.Element("ReferenceNumber") != null ? jccodept.Element("ReferenceNumber").Value : "";
            decl.CODestination = jccodest.Element("ReferenceNumber") != null ? jccodest.Element("ReferenceNumber").Value : "";
            decl.GuaranteeType = jcguarantee.Element("Type") != null ? jcguarantee.Element("Type").Value : "";
            XElement guaranteeRef = jcguarantee.Element("GuaranteeReference");

            // A guarantee is added only when a GuaranteeReference exists, and then as exactly one
            // guarantee with one reference, both numbered 1. Element returns the first match, so
            // further GuaranteeReference elements are not read.
            if (guaranteeRef != null)
            {
                DeclGuarantee guarantee = new DeclGuarantee { SequenceNumber = 1, GuaranteeType = decl.GuaranteeType };
                DeclGuaranteeReference reference = new DeclGuaranteeReference { SequenceNumber = 1 };
                reference.GRN = guaranteeRef.Element("GRN") != null ? guaranteeRef.Element("GRN").Value : "";
                reference.AccessCode = guaranteeRef.Element("AccessCode") != null ? guaranteeRef.Element("AccessCode").Value : "";
                guarantee.DeclGuaranteeReferences.Add(reference);
                decl.DeclGuarantees.Add(guarantee);
            }
            

            //Stavke    
            foreach (XElement xitem in jc.Elements("GoodsItem"))
            {

                XElement jcconsignoritem = xitem.Element("Consignor");
                XElement jcconsigneeitem = xitem.Element("Consignee");
                XElement jcconsignoritem2 = xitem.Element("ConsignorSecurity");
                XElement jcconsigneeitem2 = xitem.Element("ConsigneeSecurity");

                // ItemPrice must be a whole number for long.Parse, and GrossMass is parsed with
                // InvariantCulture like TotalGrossMass.
                DeclConsignmentItem item = new DeclConsignmentItem
                {
                    GoodsItemNo = xitem.Element("ItemNumber") != null ? int.Parse(xitem.Element("ItemNumber").Value) : 0,
                    CountryOfDispatch = "",
                    CountryOfDestination = "",
                    ItemPriceEUR = xitem.Element("ItemPrice") != null ? long.Parse(xitem.Element("ItemPrice").Value) : 0,
                    DescriptionOfGoods = xitem.Element("GoodsDescription") != null ? xitem.Element("GoodsDescription").Value : "",
                    HSCode = "",
                    GrossMass = xitem.Element("GrossMass") != null ? decimal.Parse(xitem.Element("GrossMass").Value, CultureInfo.InvariantCulture) : 0,
                    RefNoUCR = "",
                    MethodOfPayment = "",
                    ConsigneeName = "",
                    ConsigneeStreet = "",
                    ConsigneePostCode = "",
                    ConsigneeCity = "",
                    ConsigneeCountry = "",
                    ConsigneeID = "",
                    ExcGoodsQuantity = 0
                };


                if (jcconsignoritem != null)
                {
                }

                // Item consignee fields are copied as they are and stay on the item; unlike the
                // JCI path, nothing is promoted to the header.
                if (jcconsigneeitem != null)
                {
                    item.ConsigneeName = jcconsigneeitem.Element("Name") != null ? jcconsigneeitem.Element("Name").Value : "";
                    item.ConsigneeStreet = jcconsigneeitem.Element("StreetNumber") != null ? jcconsigneeitem.Element("StreetNumber").Value : "";
                    item.ConsigneePostCode = jcconsigneeitem.Element("PostalCode") != null ? jcconsigneeitem.Element("PostalCode").Value : "";
                    item.ConsigneeCountry = jcconsigneeitem.Element("Country") != null ? jcconsigneeitem.Element("Country").Value : "";
                    item.ConsigneeCity = jcconsigneeitem.Element("City") != null ? jcconsigneeitem.Element("City").Value : "";
                    item.ConsigneeID = jcconsigneeitem.Element("TIN") != null ? jcconsigneeitem.Element("TIN").Value : "";
                }

                // Nor are the item's ConsignorSecurity and ConsigneeSecurity blocks.
                if (jcconsignoritem2 != null)
                {
                }

                if (jcconsigneeitem2 != null)
                {
                }


                //dokument
                foreach (XElement xdocs in xitem.Elements("Document"))
                {
                    // Supporting documents keep Type, Reference and Complement; DocTypeDescr is
                    // not looked up here.
                    DeclCISupportingDocument doc = new DeclCISupportingDocument
                    {
                        DocType = xdocs.Element("Type") != null ? xdocs.Element("Type").Value : "",
                        DocRefNo = xdocs.Element("Reference") != null ? xdocs.Element("Reference").Value : "",
                        ComplOfInfo = xdocs.Element("Complement") != null ? xdocs.Element("Complement").Value : ""
                    };
                    item.DeclCISupportingDocuments.Add(doc);
                }

                //pakovanja
                foreach (XElement xpack in xitem.Elements("Packages"))
                {
                    // A package without NumberPackages gets 0, and a non-integer value throws
                    // FormatException.
                    DeclCIPackaging pack = new DeclCIPackaging
                    {
                        ShippingMarks = xpack.Element("MarksNumbers") != null ? xpack.Element("MarksNumbers").Value : "",
                        TypeOfPackages = xpack.Element("Kind") != null ? xpack.Element("Kind").Value : "",
                        NumberOfPackages = xpack.Element("NumberPackages") != null ? int.Parse(xpack.Element("NumberPackages").Value) : 0,
                    };

                    item.DeclCIPackagings.Add(pack);
                }

                // Items are added in document order, each carrying its XML item number.
                decl.AddConsignmentItem(item);
            }

            return decl;
        }
        #endregion
    }
}
