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
	public class DeclarationFactory
	{
        DocumentCreationMode _creationMode;
        int _did;
        string _fileName;

        public DeclarationFactory(DocumentCreationMode creationMode)
        {
            _creationMode = creationMode;
        }

        public DeclarationFactory(DocumentCreationMode creationMode, int did)
        {
            _creationMode = creationMode;
            _did = did;
        }

        public DeclarationFactory(DocumentCreationMode creationMode, string filename)
        {
            _creationMode = creationMode;
            _fileName = filename;
        }

        public DocumentCreationMode GetCreationMode()
        {
            return _creationMode;
        }

        public Declaration GetOriginalDeclaration()
        {
            using (DeclarationRepository Dr = new DeclarationRepository())
            {
                return Dr.GetDeclarationFull(_did);
            }
        }

        public Declaration CreateDeclaration()
        {
            switch (_creationMode)
            {
                case DocumentCreationMode.NewCreation:
                    return CreateNewDeclaration();
                case DocumentCreationMode.CopyExisting:
                    return CopyDeclaration();
                case DocumentCreationMode.LoadFromDatabase:
                    return LoadDeclaration();
                case DocumentCreationMode.LoadFromZIP:
                    return DeserializeDeclaration();
                case DocumentCreationMode.LoadFromND015:
                    return CreateNewDeclarationFromND015();

                default:
                    // This is thrown for any mode that is not listed above.
                    throw new Exception("Način kreiranja deklaracije nije podržan!");
            }
        }
        public Declaration CreateDeclaration(List<Deklaracija> jcis, bool singleItem)
        {
            switch (_creationMode)
            {
                case DocumentCreationMode.NewCreation:
                    // Declarations built from export declarations are supported only in the
                    // NewCreation mode.
                    return CreateDeclarationFromJCI(jcis, singleItem);
                default:
                    throw new Exception("Način kreiranja deklaracije nije podržan!");
            }

        }
		#region NEW CREATION

        private Declaration CreateNewDeclaration()
        {
            Declaration decl = new Declaration();

            decl.OUID = "";
            decl.CrtDT = DateTime.Now;
            decl.UpdDT = DateTime.Now;
            decl.StatusID = "000";
            decl.StatusDT = DateTime.Now;
            decl.EmpID = AppContext.Current.User.EmpID;
            decl.LRN = "";
            decl.MRN = "";
            decl.IsRegistered = false;
            decl.FallBack = false;
            decl.DeclDate = DateTime.Now;
            decl.DeclPlace = AppContext.Current.OrgUnitData.OUPlace;
            decl.DeclType = "";
            decl.SimplProcDept = false;
            decl.Security = 0;
            decl.BindIntern = false;
            decl.NCTSDocLangCode = "RS";
            decl.TotalItems = 0;
            decl.TotalPack = 0;
            decl.EstCustDebt = 0;
            decl.CODept = "";
            decl.CODest = "";
            decl.GuaranteeType = "";
            decl.Container = false;

            //kreiraj prvu roba stavku
            DeclGoodsItem item = new DeclGoodsItem
            {
                ItemNo = decl.DeclGoodsItems.Count + 1,
                DeclType = decl.DeclType,
                CountryDispatch = "",
                CountryDest = "",
                RegNoWaste = "",
                WasteMat = "",
                WasteProcForm = "",
                ExciseGoodsQtty = 0,
                ItemPrice = 0,
                GoodsDesc = "",
                CmmdCode = "",
                GrossMass = 0,
                NetMass = 0,
                UNDG = "",
                CommRefNo = "",
                TCP = "",
                ConsignorName = "",
                ConsignorStreet = "",
                ConsignorPostCode = "",
                ConsignorCity = "",
                ConsignorCountry = "",
                ConsignorTIN = "",
                ConsigneeName = "",
                ConsigneeStreet = "",
                ConsigneePostCode = "",
                ConsigneeCity = "",
                ConsigneeCountry = "",
                ConsigneeTIN = "",
                ConsignorSecName = "",
                ConsignorSecStreet = "",
                ConsignorSecPostCode = "",
                ConsignorSecCity = "",
                ConsignorSecCountry = "",
                ConsignorSecTIN = "",
                ConsigneeSecName = "",
                ConsigneeSecStreet = "",
                ConsigneeSecPostCode = "",
                ConsigneeSecCity = "",
                ConsigneeSecCountry = "",
                ConsigneeSecTIN = ""
            };
            decl.TotalItems = 1;
            decl.DeclGoodsItems.Add(item);

            // DeclType was set to "" above, so this branch does not run here.
            if (decl.DeclType.Contains("TIR"))
            {
                decl.DeclGoodsItems.ForEach(gi => gi.ItemPrice = null);
                decl.GuaranteeType = "B";
            }


            return decl;
        }

        private Declaration CreateNewDeclarationNoItems()
        {
            Declaration decl = new Declaration();

            decl.OUID = "";
            decl.CrtDT = DateTime.Now;
            decl.UpdDT = DateTime.Now;
            decl.StatusID = "000";
            decl.StatusDT = DateTime.Now;
            decl.EmpID = AppContext.Current.User.EmpID;
            decl.LRN = "";
            decl.MRN = "";
            decl.IsRegistered = false;
            decl.FallBack = false;
            decl.DeclDate = DateTime.Now;
            decl.DeclPlace = AppContext.Current.OrgUnitData.OUPlace;
            decl.DeclType = "";
            decl.SimplProcDept = false;
            decl.Security = 0;
            decl.BindIntern = false;
            decl.NCTSDocLangCode = "RS";
            decl.TotalItems = 0;
            decl.TotalPack = 0;
            decl.EstCustDebt = 0;
            decl.CODept = "";
            decl.CODest = "";
            decl.GuaranteeType = "";
            decl.Container = false;

            return decl;
        }
		#endregion

		#region COPY EXISTING

		/// <summary>
		/// The declaration is fetched in full and deep-cloned, and then all ids are zeroed. This
		/// way saving makes a new declaration and leaves the source rows alone.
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
		/// Every primary key and back-reference is set to 0, so that the graph is treated as new
		/// rows. The MRN, the registration state, the customs office data and the lifecycle
		/// timestamps are cleared, because they belong to the processed source declaration.
		/// </summary>
		private void ResetDeclaration(Declaration declaration)
		{
			//resetuj glavni deo deklaracije
			declaration.DID = 0;
			declaration.StatusID = "000";
			declaration.EmpID = AppContext.Current.User.EmpID;
			declaration.DeclDate = DateTime.Now;
			declaration.MRN = "";
			declaration.IsRegistered = false;

            declaration.CORCRefNo = "";
            declaration.CORCName = "";
            declaration.CORCAddress = "";
            declaration.CORCCity = "";
            declaration.CORCCountry = "";
            declaration.CORCPostalCode = "";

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
            foreach (DeclGoodsItem item in declaration.DeclGoodsItems)
			{
				item.DID = 0;
				item.DGIID = 0;

				foreach (DeclItemContainer cont in item.DeclItemContainers)
				{
					cont.DGIID = 0;
					cont.DGICID = 0;
				}

				foreach (DeclItemDocument doc in item.DeclItemDocuments)
				{
					doc.DGIID = 0;
					doc.DocID = 0;
                    // The descriptions are looked up again from the current reference lists. A
                    // code missing from the list gives "" instead of null.
                    doc.DocTypeDescr = ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == doc.DocType) == null ? "" :
                                       ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == doc.DocType).Descr;

				}
				foreach (DeclItemPackage package in item.DeclItemPackages)
				{
					package.DGIID = 0;
					package.PackID = 0;
                    package.KindDescr = ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == package.Kind) == null ? "" :
                                        ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == package.Kind).Descr;
				}

				foreach (DeclItemSGI sgi in item.DeclItemSGIs)
				{
					sgi.DGIID = 0;
					sgi.SGIID = 0;
				}
				foreach (DeclItemSpecMnt sm in item.DeclItemSpecMnts)
				{
					sm.DGIID = 0;
					sm.SMID = 0;
				}

                foreach (DeclPrevRef prevref in item.DeclPrevRefs)
				{
					prevref.DGIID = 0;
					prevref.PDID = 0;
                    prevref.DocTypeDescr = ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == prevref.DocType) == null ? "" :
                                           ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == prevref.DocType).Descr;
				}
			}

			//resetuj unutrašnji transport
            foreach (DeclInternary internary in declaration.DeclInternaries)
			{
				internary.DID = 0;
				internary.DIID = 0;
                internary.CountryDescr = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c=>c.Code == internary.Country) == null ?  "" :
                                         ReferenceDataCatalog.Current.Countries.FirstOrDefault(c=>c.Code == internary.Country).Descr;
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

			//resetuj pečate
			foreach (DeclSeal seal in declaration.DeclSeals)
			{
				seal.DID = 0;
				seal.DSID = 0;
			}
		}
		#endregion

		#region LOAD FROM DATABASE

		private Declaration LoadDeclaration()
		{
            Declaration declaration;
            using (DeclarationRepository Dr = new DeclarationRepository())
            {
                declaration = Dr.GetDeclarationFull(_did);
            }

			//if a load from database was performed, then some referential data could be lacking added, so update descriptions from the reference lists
			declaration.DeclInternaries.ForEach(p => p.CountryDescr = ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == p.Country) == null ? "" : ReferenceDataCatalog.Current.Countries.FirstOrDefault(c => c.Code == p.Country).Descr);
            declaration.DeclGoodsItems.ForEach(i => i.DeclItemPackages.ForEach(p => p.KindDescr = ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == p.Kind) == null ? "" : ReferenceDataCatalog.Current.PackageCodes.FirstOrDefault(c => c.Code == p.Kind).Descr));
            declaration.DeclGoodsItems.ForEach(i => i.DeclPrevRefs.ForEach(p => p.DocTypeDescr = ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == p.DocType) == null ? "" : ReferenceDataCatalog.Current.PrevDocTypes.FirstOrDefault(c => c.Code == p.DocType).Descr));
            declaration.DeclGoodsItems.ForEach(i => i.DeclItemDocuments.ForEach(p => p.DocTypeDescr = ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == p.DocType) == null ? "" : ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == p.DocType).Descr));

			return declaration;
		}
		#endregion
        #region CREATE FROM JCI
        /// <summary>
        /// All values are filled with fixed defaults first, and the items are built next. CODept,
        /// CODest, TotalItems and the means of transport are overwritten only after the items
        /// exist, because TotalItems and TotalGrossMass are computed from them.
        /// </summary>
        private Declaration CreateDeclarationFromJCI(List<Deklaracija> jcis, bool singleItem)
        {
            Declaration decl = new Declaration();

            decl.OUID = "";
            decl.CrtDT = DateTime.Now;
            decl.UpdDT = DateTime.Now;
            decl.StatusID = "000";
            decl.StatusDT = DateTime.Now;
            decl.EmpID = AppContext.Current.User.EmpID;
            decl.LRN = "";
            decl.MRN = "";
            decl.IsRegistered = false;
            decl.FallBack = false;
            decl.DeclDate = DateTime.Now;
            decl.DeclPlace = AppContext.Current.OrgUnitData.OUPlace;
            decl.DeclType = "";
            decl.SimplProcDept = false;
            decl.Security = 0;
            decl.BindIntern = false;
            decl.NCTSDocLangCode = "RS";
            decl.TotalItems = 0;
            decl.TotalPack = 0;
            decl.EstCustDebt = 0;
            decl.CODept = "";
            decl.CODest = "";
            decl.GuaranteeType = "";
            decl.Container = false;

            
            
            //kreiraj sve stavke
            if (singleItem)
            {
                AddSignleItemForJCI(jcis, decl);
            }
            else
            {
                AddItemsForJCI(jcis, decl);
            }

            
            
            // This runs after the items are built, and reads the first export declaration. If jcis
            // is empty, it throws a NullReferenceException. The office code is "RS0" followed by
            // RUBAP2.
            decl.CODept = "RS0" + jcis.FirstOrDefault().RUBAP2;
            // The destination office is left empty when RUB53P1 is blank. A null RUB53P1 throws.
            decl.CODest = jcis.FirstOrDefault().RUB53P1.Trim() != "" ? "RS0" + jcis.FirstOrDefault().RUB53P1 : "";
            decl.TotalItems = decl.DeclGoodsItems.Count;
            // The two parts are joined with "/", and a trailing "/" is removed when RUB18P2 is
            // empty. For example, "BG123" and "" give "BG123", while "BG123" and "AB45" give
            // "BG123/AB45".
            decl.IdentMeanDept = (jcis.FirstOrDefault().RUB18P1 + "/" + jcis.FirstOrDefault().RUB18P2).TrimEnd('/');
            decl.NatMeanDept = jcis.FirstOrDefault().RUB18P3;
            // The header gross mass is the sum of the item masses. In single-item mode, that is
            // the one merged item.
            decl.TotalGrossMass = decl.DeclGoodsItems.Sum(i => i.GrossMass);
            return decl;
        }


        /// <summary>
        /// This folds every export declaration into one goods item. The parties and countries are
        /// written at declaration level and not on the item.
        /// </summary>
        private void AddSignleItemForJCI(List<Deklaracija> jcis, Declaration declaration)
        {
            
            //kreiraj samo jednu stavku iz svih stavki
            DeclGoodsItem item = new DeclGoodsItem
            {
                ItemNo = declaration.DeclGoodsItems.Count + 1,
                DeclType = declaration.DeclType,
                CountryDispatch = "",
                CountryDest = "",
                RegNoWaste = "",
                WasteMat = "",
                WasteProcForm = "",
                ExciseGoodsQtty = 0,
                ItemPrice = 0,
                GoodsDesc = "",
                CmmdCode = "",
                GrossMass = 0,
                NetMass = 0,
                UNDG = "",
                CommRefNo = "",
                TCP = "",
                ConsignorName = "",
                ConsignorStreet = "",
                ConsignorPostCode = "",
                ConsignorCity = "",
                ConsignorCountry = "",
                ConsignorTIN = "",
                ConsigneeName = "",
                ConsigneeStreet = "",
                ConsigneePostCode = "",
                ConsigneeCity = "",
                ConsigneeCountry = "",
                ConsigneeTIN = "",
                ConsignorSecName = "",
                ConsignorSecStreet = "",
                ConsignorSecPostCode = "",
                ConsignorSecCity = "",
                ConsignorSecCountry = "",
                ConsignorSecTIN = "",
                ConsigneeSecName = "",
                ConsigneeSecStreet = "",
                ConsigneeSecPostCode = "",
                ConsigneeSecCity = "",
                ConsigneeSecCountry = "",
                ConsigneeSecTIN = ""
            };


            int totalPack = 0;
           
            foreach (Deklaracija jci in jcis)
            {
                // A null package count on a line counts as 0. The counts from all export
                // declarations are added together into one package row.
                totalPack += jci.DeklaracijaNaimenovanjes.Sum(n => n.RUB31P1 ?? 0);
                item.GrossMass = item.GrossMass + (jci.DeklaracijaNaimenovanjes.Sum(n => n.RUB35P1) );
                // The price is RUB22P2 times RUB23P1, and a null in either one counts as 0.
                // Convert.ToInt64 rounds each declaration's product before it is added to the
                // single item's price. For example, 1234.5 * 1 gives 1234, because the rounding
                // goes to even.
                item.ItemPrice = item.ItemPrice + Convert.ToInt64((jci.RUB22P2 ?? 0) * (jci.RUB23P1 ?? 0));
                // The customs debt per line is V*duty/100 + V*duty/100*tax/100, where V is RUB42P1
                // times the declaration's RUB23P1. For example, V=1000, duty 10 and tax 20 give
                // 100 + 20 = 120. Each export declaration's sum is truncated to int by
                // Convert.ToInt32 before it is added, so rounding happens per declaration and not
                // once on the total.
                declaration.EstCustDebt = declaration.EstCustDebt + Convert.ToInt32(jci.DeklaracijaNaimenovanjes.Sum(e => (e.RUB42P1 * jci.RUB23P1) * (e.StopaCarine / 100) + (e.RUB42P1 * jci.RUB23P1) * (e.StopaCarine / 100) * (e.StopaPoreza / 100)));
            }

            // A package row is added only when the summed count is positive. Without packages, the
            // item carries no DeclItemPackage.
            if (totalPack > 0)
            {
                item.DeclItemPackages.Add(new DeclItemPackage() { Marks = "", Kind = "", PackNo = totalPack, PceNo = 0 });
            }

            // Only the first line of the first export declaration gives the description for the
            // merged item. The text is cut to 280 characters. This throws if that declaration has
            // no lines or the description is null.
            string goodsDesc = jcis.FirstOrDefault().DeklaracijaNaimenovanjes.FirstOrDefault().RUB31P4;
            item.GoodsDesc = goodsDesc.Length > 280 ? goodsDesc.Substring(0, 280) : goodsDesc;

            //Učesnici u transportu
            PartnerWrapper consignor = null;
            PartnerWrapper consignee = null;

            // Parties, countries and the header fields are taken from the first export declaration
            // only, even though the masses and values are summed over all of them.
            Deklaracija singleJci = jcis.FirstOrDefault();
            // A TIN that is blank after trimming skips the lookup in the partner register, and the
            // text from the export declaration is used directly. A null RUB2P1 throws here,
            // because Trim is called before the null check.
            if (!string.IsNullOrEmpty(singleJci.RUB2P1.Trim()))//izvoznik
            {
                consignor = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(singleJci.RUB2P1);
            }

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
                declaration.ConsignorTIN = consignor.TIN;
            }
            else
            {
                declaration.ConsignorName = singleJci.RUB2P2;
                declaration.ConsignorStreet = singleJci.RUB2P3;
                declaration.ConsignorCity = "";
                declaration.ConsignorPostCode = "";
                declaration.ConsignorTIN = singleJci.RUB2P1;

                // When there is no register match, the country is "RS" for procedure kind 1. For
                // any other kind, the TIN itself is written into the country field.
                declaration.ConsignorCountry = singleJci.CustomsProcedureKind == 1 ? "RS" : singleJci.RUB2P1;
            }

            if (consignee != null)
            {
                declaration.ConsigneeName = consignee.Name;
                declaration.ConsigneeStreet = consignee.Address;
                declaration.ConsigneePostCode = consignee.PostCode;
                declaration.ConsigneeCity = consignee.City;
                declaration.ConsigneeCountry = consignee.Country;
                declaration.ConsigneeTIN = consignee.TIN;
            }
            else
            {
                declaration.ConsigneeName = singleJci.RUB8P2;
                declaration.ConsigneeStreet = singleJci.RUB8P3;
                declaration.ConsigneePostCode = "";
                declaration.ConsigneeCity = "";
                declaration.ConsigneeTIN = singleJci.RUB8P1;
                declaration.ConsigneeCountry = singleJci.CustomsProcedureKind == 1 ? "RS" : singleJci.RUB8P1;
            }

            // A missing dispatch country falls back to "RS". The destination is taken as it
            // stands, and may be null.
            declaration.CountryDispatch = string.IsNullOrEmpty(jcis.FirstOrDefault().RUB15P2) ? "RS" : jcis.FirstOrDefault().RUB15P2;
            declaration.CountryDest = jcis.FirstOrDefault().RUB17P1;
            declaration.DeclGoodsItems.Add(item);    
        }

        /// <summary>
        /// This makes one goods item per export declaration, in list order, so ItemNo runs 1, 2,
        /// 3... After that, any party or country that is the same on every item is moved up to the
        /// declaration header and cleared on the items.
        /// </summary>
        private void AddItemsForJCI(List<Deklaracija> jcis, Declaration declaration)
        {

            foreach (Deklaracija jci in jcis)
            {
                DeclGoodsItem item = new DeclGoodsItem
                {
                    ItemNo = declaration.DeclGoodsItems.Count + 1,
                    DeclType = declaration.DeclType,
                    CountryDispatch = "",
                    CountryDest = "",
                    RegNoWaste = "",
                    WasteMat = "",
                    WasteProcForm = "",
                    ExciseGoodsQtty = 0,
                    ItemPrice = 0,
                    GoodsDesc = "",
                    CmmdCode = "",
                    GrossMass = 0,
                    NetMass = 0,
                    UNDG = "",
                    CommRefNo = "",
                    TCP = "",
                    ConsignorName = "",
                    ConsignorStreet = "",
                    ConsignorPostCode = "",
                    ConsignorCity = "",
                    ConsignorCountry = "",
                    ConsignorTIN = "",
                    ConsigneeName = "",
                    ConsigneeStreet = "",
                    ConsigneePostCode = "",
                    ConsigneeCity = "",
                    ConsigneeCountry = "",
                    ConsigneeTIN = "",
                    ConsignorSecName = "",
                    ConsignorSecStreet = "",
                    ConsignorSecPostCode = "",
                    ConsignorSecCity = "",
                    ConsignorSecCountry = "",
                    ConsignorSecTIN = "",
                    ConsigneeSecName = "",
                    ConsigneeSecStreet = "",
                    ConsigneeSecPostCode = "",
                    ConsigneeSecCity = "",
                    ConsigneeSecCountry = "",
                    ConsigneeSecTIN = ""

                };


                //Učesnici u transportu
                PartnerWrapper consignor = null;
                PartnerWrapper consignee = null;

                // Blank TINs skip the lookup in the partner register. A null RUB2P1 or RUB8P1
                // throws, because Trim is called first.
                if (!string.IsNullOrEmpty(jci.RUB2P1.Trim()))//izvoznik
                {
                    consignor = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(jci.RUB2P1);
                }

                if (!string.IsNullOrEmpty(jci.RUB8P1.Trim()))//uvoznik
                {
                    consignee = MasterDataCatalog.Current.PartnerModel.GetPartnerByTIN(jci.RUB8P1);
                }

                if (consignor != null)
                {
                    item.ConsignorName = consignor.Name;
                    item.ConsignorStreet = consignor.Address;
                    item.ConsignorPostCode = consignor.PostCode;
                    item.ConsignorCity = consignor.City;
                    item.ConsignorCountry = consignor.Country;
                    item.ConsignorTIN = consignor.TIN;
                }
                else
                {
                    item.ConsignorName = jci.RUB2P2;
                    item.ConsignorStreet = jci.RUB2P3;
                    item.ConsignorCity = "";
                    item.ConsignorPostCode = "";
                    item.ConsignorTIN = jci.RUB2P1;


                    // Without a register match, the country is "RS" for procedure kind 1. For any
                    // other kind, the TIN string is used as the country.
                    item.ConsignorCountry = jci.CustomsProcedureKind == 1 ? "RS" : jci.RUB2P1;
                }

                if (consignee != null)
                {
                    item.ConsigneeName = consignee.Name;
                    item.ConsigneeStreet = consignee.Address;
                    item.ConsigneePostCode = consignee.PostCode;
                    item.ConsigneeCity = consignee.City;
                    item.ConsigneeCountry = consignee.Country;
                    item.ConsigneeTIN = consignee.TIN;
                }
                else
                {
                    item.ConsigneeName = jci.RUB8P2;
                    item.ConsigneeStreet = jci.RUB8P3;
                    item.ConsigneePostCode = "";
                    item.ConsigneeCity = "";
                    item.ConsigneeTIN = jci.RUB8P1;
                    item.ConsigneeCountry = jci.CustomsProcedureKind == 1 ? "RS" : jci.RUB8P1;
                }

                item.CountryDispatch = string.IsNullOrEmpty(jci.RUB15P2) ? "RS" : jci.RUB15P2;
                item.CountryDest = jci.RUB17P1;


                // The first line's description, cut to 280 characters, stands for the whole export
                // declaration. This throws if there are no lines.
                string goodsDesc = jci.DeklaracijaNaimenovanjes.FirstOrDefault().RUB31P4;
                item.GoodsDesc = goodsDesc.Length > 280 ? goodsDesc.Substring(0, 280) : goodsDesc;

                item.GrossMass = item.GrossMass + (jci.DeklaracijaNaimenovanjes.Sum(n => n.RUB35P1));

                // Sum over nullable ints skips nulls and gives 0 when there are no lines. So
                // totalPack is never null here, and a package row is made only for a positive
                // count.
                int? totalPack = jci.DeklaracijaNaimenovanjes.Sum(n => n.RUB31P1);


                if (totalPack.GetValueOrDefault() > 0 && totalPack != 0)
                {
                    item.DeclItemPackages.Add(new DeclItemPackage
                    {
                        Marks = "",
                        Kind = "",
                        PackNo = totalPack,
                        PceNo = 0
                    });
                }


                item.ItemPrice = item.ItemPrice + Convert.ToInt64((jci.RUB22P2 ?? 0) * (jci.RUB23P1 ?? 0));
                declaration.EstCustDebt = declaration.EstCustDebt + Convert.ToInt32(jci.DeklaracijaNaimenovanjes.Sum(e => (e.RUB42P1 * jci.RUB23P1) * (e.StopaCarine / 100) + (e.RUB42P1 * jci.RUB23P1) * (e.StopaCarine / 100) * (e.StopaPoreza / 100)));
 
                declaration.DeclGoodsItems.Add(item);
            }


            //pro;veri da li je izvoznik isti
            if (!declaration.DeclGoodsItems.Any(i=>i.ConsignorTIN != declaration.DeclGoodsItems.FirstOrDefault().ConsignorTIN
                                            || i.ConsignorName != declaration.DeclGoodsItems.FirstOrDefault().ConsignorName))//isti je

            {
                declaration.ConsignorName = declaration.DeclGoodsItems.FirstOrDefault().ConsignorName;
                declaration.ConsignorStreet = declaration.DeclGoodsItems.FirstOrDefault().ConsignorStreet;
                declaration.ConsignorPostCode = declaration.DeclGoodsItems.FirstOrDefault().ConsignorPostCode;
                declaration.ConsignorCity = declaration.DeclGoodsItems.FirstOrDefault().ConsignorCity;
                declaration.ConsignorCountry = declaration.DeclGoodsItems.FirstOrDefault().ConsignorCountry;
                declaration.ConsignorTIN = declaration.DeclGoodsItems.FirstOrDefault().ConsignorTIN;

                // The item values are cleared only after the header has been filled from the first
                // item. Doing this in the other order would copy empty strings.
                foreach (DeclGoodsItem i in declaration.DeclGoodsItems)
                {
                    i.ConsignorName = "";
                    i.ConsignorStreet = "";
                    i.ConsignorPostCode = "";
                    i.ConsignorCity = "";
                    i.ConsignorCountry = "";
                    i.ConsignorTIN = "";
                }
            }

            //proveri da li je primalac isti
            if (!declaration.DeclGoodsItems.Any(i => i.ConsigneeTIN != declaration.DeclGoodsItems.FirstOrDefault().ConsigneeTIN
                                            || i.ConsigneeName != declaration.DeclGoodsItems.FirstOrDefault().ConsigneeName))//isti je uvoznik
            {
                declaration.ConsigneeName = declaration.DeclGoodsItems.FirstOrDefault().ConsigneeName;
                declaration.ConsigneeStreet = declaration.DeclGoodsItems.FirstOrDefault().ConsigneeStreet;
                declaration.ConsigneePostCode = declaration.DeclGoodsItems.FirstOrDefault().ConsigneePostCode;
                declaration.ConsigneeCity = declaration.DeclGoodsItems.FirstOrDefault().ConsigneeCity;
                declaration.ConsigneeCountry = declaration.DeclGoodsItems.FirstOrDefault().ConsigneeCountry;
                declaration.ConsigneeTIN = declaration.DeclGoodsItems.FirstOrDefault().ConsigneeTIN;

                foreach (DeclGoodsItem i in declaration.DeclGoodsItems)
                {
                    i.ConsigneeName = "";
                    i.ConsigneeStreet = "";
                    i.ConsigneePostCode = "";
                    i.ConsigneeCity = "";
                    i.ConsigneeCountry = "";
                    i.ConsigneeTIN = "";
                }
            }

            //proveri da li je zemlja otpreme ista
            if (!declaration.DeclGoodsItems.Any(i => i.CountryDispatch != declaration.DeclGoodsItems.FirstOrDefault().CountryDispatch))//ista je
            {
                declaration.CountryDispatch = declaration.DeclGoodsItems.FirstOrDefault().CountryDispatch;
                foreach (DeclGoodsItem i in declaration.DeclGoodsItems)
                {
                    i.CountryDispatch = "";
                }
            }

            //proveri da li je zemlja odredišta ista
            if (!declaration.DeclGoodsItems.Any(i => i.CountryDest != declaration.DeclGoodsItems.FirstOrDefault().CountryDest))//ista je
            {
                declaration.CountryDest = declaration.DeclGoodsItems.FirstOrDefault().CountryDest;
                foreach (DeclGoodsItem i in declaration.DeclGoodsItems)
                {
                    i.CountryDest = "";
                }
            }
        }

        #endregion

        #region DESERIALIZE ZIP

        /// <summary>
        /// The exported file holds XML for Declaration, using the serializer overrides that
        /// Declaration provides. An unreadable file throws from Deserialize before the null check.
        /// The reader is then left open, because Close is not reached.
        /// </summary>
        private Declaration DeserializeDeclaration()
        {
            Declaration declZip = null;

            XmlSerializer ds = new XmlSerializer(typeof(Declaration), Declaration.GetSerializerOverrides());
            StreamReader fs = new StreamReader(_fileName);

            //pokusaj da konvertujes zip fajl
            declZip = (Declaration)ds.Deserialize(fs);
            fs.Close();

            if (declZip == null)
            {
                throw new WarningException("Nije moguće pročitati fajl!");
            }

            // The loaded declaration is reset like a copy: its ids are zeroed, the registration
            // data is cleared, and the descriptions are refreshed. This means saving it creates
            // new rows.
            ResetDeclaration(declZip);
            return declZip;
        }
        #endregion

        #region LOAD FROM ND015

        private Declaration CreateNewDeclarationFromND015()
        {
            

            // The DTD is ignored and the resolver is set to null, so no external entities or DTDs
            // are fetched while loading the file.
            StreamReader reader = new StreamReader(_fileName);
            XDocument xdoc;
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                xdoc = XDocument.Load(xmlReader);
            }
            // The message gives the items, so the variant without a default item is used. The
            // values read below overwrite these defaults.
            Declaration decl = CreateNewDeclarationNoItems();
            // Only the first ND015A element is read. If there is none, the next line throws.
            // Header, Principal, CustomsOfficeDeparture, CustomsOfficeDestination and Guarantee
            // are dereferenced without null checks.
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
            decl.EmpID = AppContext.Current.User.EmpID;
            decl.DeclType = jchead.Element("DeclarationType")!=null ? jchead.Element("DeclarationType").Value : "";
            decl.FallBack = false;
            decl.Security = 0;
            decl.RepType = jchead.Element("RepresentationType") != null ? jchead.Element("RepresentationType").Value :"";
            // The numbers are parsed with the current culture, and a malformed value throws a
            // FormatException. The declared totals are taken as they are and are not recounted
            // from the GoodsItem elements.
            decl.TotalItems = jchead.Element("TotalItems") != null ? int.Parse(jchead.Element("TotalItems").Value) : 0;
            decl.TotalPack = jchead.Element("TotalPackages") != null ? int.Parse(jchead.Element("TotalPackages").Value) : 0;
            decl.CountryDispatch = jchead.Element("CountryDispatch") != null ? jchead.Element("CountryDispatch").Value : "";
            decl.CountryDest = jchead.Element("CountryDestination") != null ? jchead.Element("CountryDestination").Value : "";
            decl.IdentMeanDept = jchead.Element("IdentityMeansDeparture") != null ? jchead.Element("IdentityMeansDeparture").Value : "";
            decl.NatMeanDept = jchead.Element("NationalityMeansDeparture") != null ? jchead.Element("NationalityMeansDeparture").Value : "";
            // bool.Parse accepts only "True" or "False" in any letter case. The XML values "1" or
            // "0" throw.
            decl.Container = jchead.Element("ContainerisedIndicator") != null ? bool.Parse(jchead.Element("ContainerisedIndicator").Value) : false;
            decl.IdentMeanBorder = jchead.Element("IdentityMeansBorder") != null ? jchead.Element("IdentityMeansBorder").Value : "";
            decl.NatMeanBorder = jchead.Element("NationalityMeansBorder") != null ? jchead.Element("NationalityMeansBorder").Value : "";
            decl.TranspModeInland = jchead.Element("TransportModeInland") != null ? int.Parse(jchead.Element("TransportModeInland").Value) : 0;

            // If the element is missing, TranspModeBorder keeps the value it had after
            // CreateNewDeclarationNoItems.
            if (jchead.Element("TransportModeBorder") != null) 
            { 
                decl.TranspModeBorder = int.Parse(jchead.Element("TransportModeBorder").Value); 
            }

            decl.ConvRefNo = jchead.Element("ConveyanceRefNumber") != null ? jchead.Element("ConveyanceRefNumber").Value : "";
            decl.CustomsSubplace = jchead.Element("CustomsSubplace") != null ? jchead.Element("CustomsSubplace").Value : "";
           
            string totalGrossMass = jchead.Element("TotalGrossMass") != null ? jchead.Element("TotalGrossMass").Value : "";

            if(!string.IsNullOrEmpty(totalGrossMass)){
                // The mass is parsed with the invariant culture, so the decimal separator must be
                // ".".
                decl.TotalGrossMass = decimal.Parse(totalGrossMass, CultureInfo.InvariantCulture);
            }

            string estCustDebt = jchead.Element("EstimatedCustomsDebt") != null ? jchead.Element("EstimatedCustomsDebt").Value : "";

            if (!string.IsNullOrEmpty(estCustDebt))
            {
                decl.EstCustDebt = int.Parse(estCustDebt);
            }

            decl.DeclPlace = jchead.Element("DeclarationPlace") != null ? jchead.Element("DeclarationPlace").Value : "";
            decl.SimplProcDept = jchead.Element("SimplifiedProcedureDeparture") != null ? bool.Parse(jchead.Element("SimplifiedProcedureDeparture").Value) : false;
            decl.BindIntern = jchead.Element("BindingItinerary") != null ? bool.Parse(jchead.Element("BindingItinerary").Value) : false;
            decl.NCTSDocLangCode = jchead.Element("NCTSDocLangCode") != null ? jchead.Element("NCTSDocLangCode").Value : "";


            decl.PrincipalName = jcprincipal.Element("Name") != null ? jcprincipal.Element("Name").Value : "";
            decl.PrincipalStreet = jcprincipal.Element("StreetNumber") != null ? jcprincipal.Element("StreetNumber").Value : "";
            decl.PrincipalPostCode = jcprincipal.Element("PostalCode") != null ? jcprincipal.Element("PostalCode").Value : "";
            decl.PrincipalCountry = jcprincipal.Element("Country") != null ? jcprincipal.Element("Country").Value : "";
            decl.PrincipalCity = jcprincipal.Element("City") != null ? jcprincipal.Element("City").Value : "";
            decl.PrincipalTIN = jcprincipal.Element("TIN") != null ? jcprincipal.Element("TIN").Value : "";


            if (jcitinerary != null)
            {
                foreach (XElement rc in jcitinerary.Elements("RoutingCountryCode"))
                {
                   // Routing countries keep the order of the document. Their CountryDescr is not
                   // filled in here.
                   decl.DeclInternaries.Add(new DeclInternary { Country = rc.Value });
                }
            }

            if (jcconsignor != null)
            {
                decl.ConsignorName = jcconsignor.Element("Name") != null ? jcconsignor.Element("Name").Value : "";
                decl.ConsignorStreet = jcconsignor.Element("StreetNumber") != null ? jcconsignor.Element("StreetNumber").Value : "";
                decl.ConsignorPostCode = jcconsignor.Element("PostalCode") != null ? jcconsignor.Element("PostalCode").Value : "";
                decl.ConsignorCountry = jcconsignor.Element("Country") != null ? jcconsignor.Element("Country").Value : "";
                decl.ConsignorCity = jcconsignor.Element("City") != null ? jcconsignor.Element("City").Value : "";
                decl.ConsignorTIN = jcconsignor.Element("TIN") != null ? jcconsignor.Element("TIN").Value : "";
            }

            if (jcconsignee != null)
            {
                decl.ConsigneeName = jcconsignee.Element("Name") != null ? jcconsignee.Element("Name").Value : "";
                decl.ConsigneeStreet = jcconsignee.Element("StreetNumber") != null ? jcconsignee.Element("StreetNumber").Value : "";
                decl.ConsigneePostCode = jcconsignee.Element("PostalCode") != null ? jcconsignee.Element("PostalCode").Value : "";
                decl.ConsigneeCountry = jcconsignee.Element("Country") != null ? jcconsignee.Element("Country").Value : "";
                decl.ConsigneeCity = jcconsignee.Element("City") != null ? jcconsignee.Element("City").Value : "";
                decl.ConsigneeTIN = jcconsignee.Element("TIN") != null ? jcconsignee.Element("TIN").Value : "";
            }

            // The header security parties can be overwritten later by the item-level
            // ConsignorSecurity and ConsigneeSecurity blocks. The last item that has one wins.
            if (jcconsignor2 != null)
            {
                decl.ConsignorSecName = jcconsignor2.Element("Name") != null ? jcconsignor2.Element("Name").Value : "";
                decl.ConsignorSecStreet = jcconsignor2.Element("StreetNumber") != null ? jcconsignor2.Element("StreetNumber").Value : "";
                decl.ConsignorSecPostCode = jcconsignor2.Element("PostalCode") != null ? jcconsignor2.Element("PostalCode").Value : "";
                decl.ConsignorSecCountry = jcconsignor2.Element("Country") != null ? jcconsignor2.Element("Country").Value : "";
                decl.ConsignorSecCity = jcconsignor2.Element("City") != null ? jcconsignor2.Element("City").Value : "";
                decl.ConsignorSecTIN = jcconsignor2.Element("TIN") != null ? jcconsignor2.Element("TIN").Value : "";
            }

            if (jcconsignee2 != null)
            {
                decl.ConsigneeSecName = jcconsignee2.Element("Name") != null ? jcconsignee2.Element("Name").Value : "";
                decl.ConsigneeSecStreet = jcconsignee2.Element("StreetNumber") != null ? jcconsignee2.Element("StreetNumber").Value : "";
                decl.ConsigneeSecPostCode = jcconsignee2.Element("PostalCode") != null ? jcconsignee2.Element("PostalCode").Value : "";
                decl.ConsigneeSecCountry = jcconsignee2.Element("Country") != null ? jcconsignee2.Element("Country").Value : "";
                decl.ConsigneeSecCity = jcconsignee2.Element("City") != null ? jcconsignee2.Element("City").Value : "";
                decl.ConsigneeSecTIN = jcconsignee2.Element("TIN") != null ? jcconsignee2.Element("TIN").Value : "";
            }

            if (jccarrier != null)
            {
                decl.CarrierName = jccarrier.Element("Name") != null ? jccarrier.Element("Name").Value : "";
                decl.CarrierStreet = jccarrier.Element("StreetNumber") != null ? jccarrier.Element("StreetNumber").Value : "";
                decl.CarrierPostCode = jccarrier.Element("PostalCode") != null ? jccarrier.Element("PostalCode").Value : "";
                decl.CarrierCountry = jccarrier.Element("Country") != null ? jccarrier.Element("Country").Value : "";
                decl.CarrierCity = jccarrier.Element("City") != null ? jccarrier.Element("City").Value : "";
                decl.CarrierTIN = jccarrier.Element("TIN") != null ? jccarrier.Element("TIN").Value : "";
            }

            decl.CODept = jccodept.Element("ReferenceNumber") != null ? jccodept.Element("ReferenceNumber").Value : "";
            decl.CODest = jccodest.Element("ReferenceNumber") != null ? jccodest.Element("ReferenceNumber").Value : "";
            decl.GuaranteeType = jcguarantee.Element("Type") != null ? jcguarantee.Element("Type").Value : "";
            XElement guaranteeRef = jcguarantee.Element("GuaranteeReference");

            if (guaranteeRef != null)
            {
                // Only one guarantee reference is read. If there are more, the rest are ignored.
                DeclGuarantee guarantee = new DeclGuarantee();
                guarantee.GRN = guaranteeRef.Element("GRN") != null ? guaranteeRef.Element("GRN").Value : "";
                guarantee.AccessCode = guaranteeRef.Element("AccessCode") != null ? guaranteeRef.Element("AccessCode").Value : "";
                decl.DeclGuarantees.Add(guarantee);
            }
            

            //Stavke    
            foreach (XElement xitem in jc.Elements("GoodsItem"))
            {

                XElement jcconsignoritem = xitem.Element("Consignor");
                XElement jcconsigneeitem = xitem.Element("Consignee");
                XElement jcconsignoritem2 = xitem.Element("ConsignorSecurity");
                XElement jcconsigneeitem2 = xitem.Element("ConsigneeSecurity");

                DeclGoodsItem item = new DeclGoodsItem
                {
                    ItemNo = xitem.Element("ItemNumber") != null ? int.Parse(xitem.Element("ItemNumber").Value) : 0,
                    CountryDispatch = "",
                    CountryDest = "",
                    RegNoWaste = "",
                    WasteMat = "",
                    WasteProcForm = "",
                    ItemPrice = xitem.Element("ItemPrice") != null ? long.Parse(xitem.Element("ItemPrice").Value) : 0,
                    GoodsDesc = xitem.Element("GoodsDescription") != null ? xitem.Element("GoodsDescription").Value : "",
                    CmmdCode = "",
                    GrossMass = xitem.Element("GrossMass") != null ? decimal.Parse(xitem.Element("GrossMass").Value, CultureInfo.InvariantCulture) : 0,
                    UNDG = "",
                    CommRefNo = "",
                    TCP = "",
                    ConsignorName = "",
                    ConsignorStreet = "",
                    ConsignorPostCode = "",
                    ConsignorCity = "",
                    ConsignorCountry = "",
                    ConsignorTIN = "",
                    ConsigneeName = "",
                    ConsigneeStreet = "",
                    ConsigneePostCode = "",
                    ConsigneeCity = "",
                    ConsigneeCountry = "",
                    ConsigneeTIN = "",
                    ConsignorSecName = "",
                    ConsignorSecStreet = "",
                    ConsignorSecPostCode = "",
                    ConsignorSecCity = "",
                    ConsignorSecCountry = "",
                    ConsignorSecTIN = "",
                    ConsigneeSecName = "",
                    ConsigneeSecStreet = "",
                    ConsigneeSecPostCode = "",
                    ConsigneeSecCity = "",
                    ConsigneeSecCountry = "",
                    ConsigneeSecTIN = "",
                    ExciseGoodsQtty = 0
                };


                if (jcconsignoritem != null)
                {
                    item.ConsignorName = jcconsignoritem.Element("Name") != null ? jcconsignoritem.Element("Name").Value : "";
                    item.ConsignorStreet = jcconsignoritem.Element("StreetNumber") != null ? jcconsignoritem.Element("StreetNumber").Value : "";
                    item.ConsignorPostCode = jcconsignoritem.Element("PostalCode") != null ? jcconsignoritem.Element("PostalCode").Value : "";
                    item.ConsignorCountry = jcconsignoritem.Element("Country") != null ? jcconsignoritem.Element("Country").Value : "";
                    item.ConsignorCity = jcconsignoritem.Element("City") != null ? jcconsignoritem.Element("City").Value : "";
                    item.ConsignorTIN = jcconsignoritem.Element("TIN") != null ? jcconsignoritem.Element("TIN").Value : "";
                }

                if (jcconsigneeitem != null)
                {
                    item.ConsigneeName = jcconsigneeitem.Element("Name") != null ? jcconsigneeitem.Element("Name").Value : "";
                    item.ConsigneeStreet = jcconsigneeitem.Element("StreetNumber") != null ? jcconsigneeitem.Element("StreetNumber").Value : "";
                    item.ConsigneePostCode = jcconsigneeitem.Element("PostalCode") != null ? jcconsigneeitem.Element("PostalCode").Value : "";
                    item.ConsigneeCountry = jcconsigneeitem.Element("Country") != null ? jcconsigneeitem.Element("Country").Value : "";
                    item.ConsigneeCity = jcconsigneeitem.Element("City") != null ? jcconsigneeitem.Element("City").Value : "";
                    item.ConsigneeTIN = jcconsigneeitem.Element("TIN") != null ? jcconsigneeitem.Element("TIN").Value : "";
                }

                // The item-level security parties are written onto the declaration header, not
                // onto the item.
                if (jcconsignoritem2 != null)
                {
                    decl.ConsignorSecName = jcconsignoritem2.Element("Name") != null ? jcconsignoritem2.Element("Name").Value : "";
                    decl.ConsignorSecStreet = jcconsignoritem2.Element("StreetNumber") != null ? jcconsignoritem2.Element("StreetNumber").Value : "";
                    decl.ConsignorSecPostCode = jcconsignoritem2.Element("PostalCode") != null ? jcconsignoritem2.Element("PostalCode").Value : "";
                    decl.ConsignorSecCountry = jcconsignoritem2.Element("Country") != null ? jcconsignoritem2.Element("Country").Value : "";
                    decl.ConsignorSecCity = jcconsignoritem2.Element("City") != null ? jcconsignoritem2.Element("City").Value : "";
                    decl.ConsignorSecTIN = jcconsignoritem2.Element("TIN") != null ? jcconsignoritem2.Element("TIN").Value : "";
                }

                if (jcconsigneeitem2 != null)
                {
                    decl.ConsigneeSecName = jcconsigneeitem2.Element("Name") != null ? jcconsigneeitem2.Element("Name").Value : "";
                    decl.ConsigneeSecStreet = jcconsigneeitem2.Element("StreetNumber") != null ? jcconsigneeitem2.Element("StreetNumber").Value : "";
                    decl.ConsigneeSecPostCode = jcconsigneeitem2.Element("PostalCode") != null ? jcconsigneeitem2.Element("PostalCode").Value : "";
                    decl.ConsigneeSecCountry = jcconsigneeitem2.Element("Country") != null ? jcconsigneeitem2.Element("Country").Value : "";
                    decl.ConsigneeSecCity = jcconsigneeitem2.Element("City") != null ? jcconsigneeitem2.Element("City").Value : "";
                    decl.ConsigneeSecTIN = jcconsigneeitem2.Element("TIN") != null ? jcconsigneeitem2.Element("TIN").Value : "";
                }


                //dokument
                foreach (XElement xdocs in xitem.Elements("Document"))
                {
                    DeclItemDocument doc = new DeclItemDocument
                    {
                        DocType = xdocs.Element("Type") != null ? xdocs.Element("Type").Value : "",
                        DocRefNo = xdocs.Element("Reference") != null ? xdocs.Element("Reference").Value : "",
                        ComplInfo = xdocs.Element("Complement") != null ? xdocs.Element("Complement").Value : ""
                    };
                    item.DeclItemDocuments.Add(doc);
                }

                //pakovanja
                foreach (XElement xpack in xitem.Elements("Packages"))
                {
                    DeclItemPackage pack = new DeclItemPackage
                    {
                        Marks = xpack.Element("MarksNumbers") != null ? xpack.Element("MarksNumbers").Value : "",
                        Kind = xpack.Element("Kind") != null ? xpack.Element("Kind").Value : "",
                        PackNo = xpack.Element("NumberPackages") != null ? int.Parse(xpack.Element("NumberPackages").Value) : 0,
                        PceNo = xpack.Element("NumberPieces") != null ? int.Parse(xpack.Element("NumberPieces").Value) : 0,
                    };

                    // Packages without the NumberPieces element come out of the initializer with
                    // PceNo 0, and vice versa. This step turns the zero on the side that was not
                    // given into null, so that only one of the two counts is kept. When both are
                    // zero, both stay zero.
                    if (pack.PackNo != 0 && pack.PceNo == 0) { pack.PceNo = null; }
                    // This runs after the line above, so when one count is already nulled, the
                    // comparison here is against null and does not match 0. The result is that at
                    // most one of the two counts becomes null.
                    if (pack.PackNo == 0 && pack.PceNo != 0) { pack.PackNo = null; }
                    item.DeclItemPackages.Add(pack);
                }

                decl.DeclGoodsItems.Add(item);
            }

            return decl;
        }
        #endregion
    }
}
