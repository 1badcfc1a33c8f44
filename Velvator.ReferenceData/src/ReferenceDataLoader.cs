/*
 * Fills ReferenceDataCatalog and DocSettingsCatalog in one pass. LoadReferenceData reads each code
 * list from CodeListRepository and the settings tables from DocSettingsRepository. It then parses
 * an embedded XML resource into field display info and adds two fixed lists built in code. Each
 * run replaces the catalog lists instead of appending to them, so calling it again refreshes the
 * data without duplicates. Nothing guards against a catalog being read before this method has
 * finished.
 */
using Velvator.Data;
using Velvator.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Velvator.ReferenceData
{
    public class ReferenceDataLoader
    {
        public void LoadReferenceData()
        {
            // ToList copies the rows into memory before the repository is disposed at the end of
            // the using block, so the catalog lists stay usable afterwards.
            using (CodeListRepository repo = new CodeListRepository())
            {
                ReferenceDataCatalog.Current.CustomsOffices = repo.CustomsOffices.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.PackageCodes = repo.PackageCodes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.UNDGs = repo.UNDGs.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.FormWPs = repo.FormWPs.OrderBy(c => c.Descr).ToList();

                
                ReferenceDataCatalog.Current.GuaranteeTypes = repo.GuaranteeTypes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.Countries = repo.Countries.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.SpecMnts = repo.SpecMnts.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.DocTypes = repo.DocTypes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.WasteMaterials = repo.WasteMaterials.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.SCIndicators = repo.SCIndicators.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.PrevDocTypes = repo.PrevDocTypes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.CommTransitCountries = repo.CommTransitCountries.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.RepTypes = repo.RepTypes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.Languages = repo.Languages.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.DeclarationTypes = repo.DeclarationTypes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.DeclarationTypeAdditionals = repo.DeclarationTypeAdditionals.OrderBy(c => c.Descr).ToList();
                // This list is ordered by Code and SensitiveGoods below by Tariff; every other
                // list in this block is ordered by Descr.
                ReferenceDataCatalog.Current.DeclarationTypeSecurities = repo.DeclarationTypeSecurities.OrderBy(c => c.Code).ToList();
                ReferenceDataCatalog.Current.CommTransitNonEUs = repo.CommTransitNonEUs.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.TrafficTypes = repo.TrafficTypes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.SensitiveGoods = repo.SensitiveGoods.OrderBy(c => c.Tariff).ToList();
                ReferenceDataCatalog.Current.LocationTypes = repo.LocationTypes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.MethodOfPayments = repo.MethodOfPayments.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.MeansOfTransports = repo.MeansOfTransports.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.QualifierOfTheIdentifications = repo.QualifierOfTheIdentifications.OrderBy(c => c.Descr).ToList();

                ReferenceDataCatalog.Current.AdditionalInformations = repo.AdditionalInformations.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.AdditionalReferences = repo.AdditionalReferences.OrderBy(c => c.Descr).ToList();

                ReferenceDataCatalog.Current.AuthorisationTypeDepartures = repo.AuthorisationTypeDepartures.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.Currencies = repo.Currencies.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.FuncErrorCodes = repo.FuncErrorCodes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.IncidentCodes = repo.IncidentCodes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.IncidentIdentifications = repo.IncidentIdentifications.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.UnLocodes = repo.UnLocodes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.AuthorisationTypeDestinations = repo.AuthorisationTypeDestinations.OrderBy(c => c.Descr).ToList();

                ReferenceDataCatalog.Current.DeclarationTypeItemLevels = repo.DeclarationTypeItemLevels.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.MeasurementUnits = repo.MeasurementUnits.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.TransportDocTypes = repo.TransportDocTypes.OrderBy(c => c.Descr).ToList();
                ReferenceDataCatalog.Current.AddtSCActorRoleCodes = repo.AddtSCActorRoleCodes.OrderBy(c => c.Descr).ToList();
            }

            using (DocSettingsRepository repo = new DocSettingsRepository())
            {
                // Settings tables are stored in repository order with no sorting, so
                // FirstOrDefault in DocSettingsCatalog returns the first matching row in that
                // order.
                DocSettingsCatalog.Current.MessageErrors = repo.MessageErrors.ToList();
                DocSettingsCatalog.Current.DocFields = repo.DocFields.ToList();
                DocSettingsCatalog.Current.DocRules = repo.DocRules.ToList();
                DocSettingsCatalog.Current.DocManuals = repo.DocManuals.ToList();
            }

            // These steps use no repository and run after both using blocks have closed.
            LoadDocumentsFieldsInfo();
            LoadGuaranteeQueryTypes();
            LoadGuaranteeRequestorRoles();
        }


        private void LoadGuaranteeQueryTypes()
        {
            List<GuaranteeQueryType> l = new List<GuaranteeQueryType>();

            // Fixed query types; Code is numeric here, while GuaranteeRequestorRole below uses
            // string codes.
            l.Add(new GuaranteeQueryType() { Code = 1, Descr = "Upotreba" });
            l.Add(new GuaranteeQueryType() { Code = 2, Descr = "Iskorišćenost" });
            l.Add(new GuaranteeQueryType() { Code = 3, Descr = "Upotreba i iskorišćenost" });
            l.Add(new GuaranteeQueryType() { Code = 4, Descr = "Osnovni podaci" });

            ReferenceDataCatalog.Current.GuaranteeQueryTypes = l;
        }

        private void LoadGuaranteeRequestorRoles()
        {
            List<GuaranteeRequestorRole> l = new List<GuaranteeRequestorRole>();

            // Code holds the role name and Descr its uppercase label.
            l.Add(new GuaranteeRequestorRole() { Code = "Holder", Descr = "PRINCIPAL" });
            l.Add(new GuaranteeRequestorRole() { Code = "Guarantor", Descr = "GUARANTOR" });

            ReferenceDataCatalog.Current.GuaranteeRequestorRoles = l;
        }

        private void LoadDocumentsFieldsInfo()
        {
            // A fresh list is created on each run so repeated loads do not add the same entries
            // twice.
            DocSettingsCatalog.Current.DocumentFieldsInfos = new List<DocumentFieldInfo>();

            
            DocSettingsCatalog.Current.DocumentFieldsInfos.AddRange(LoadTDeclarationFieldInfos());
        }

        /// <summary>
        /// Builds one DocumentFieldInfo per FieldDisplayInfo element, tagged with the document ID
        /// "TDOC". If the ID attribute, the FunctionKeys child or a Key attribute is missing,
        /// .Value is called on null and a NullReferenceException is thrown.
        /// </summary>
        private List<DocumentFieldInfo> LoadTDeclarationFieldInfos()
        {
            try
            {
                XDocument xdoc = GetDocumentFieldsSettingsXML("TDeclarationFieldsData.xml");
                List<DocumentFieldInfo> dl = new List<DocumentFieldInfo>();

                // Descendants finds FieldDisplayInfo elements at any depth, not only directly
                // under the root.
                foreach (var element in xdoc.Descendants("FieldDisplayInfo"))
                {
                    DocumentFieldInfo df = new DocumentFieldInfo();
                    df.DocumentID = "TDOC";
                    df.FieldID = element.Attribute("ID").Value;
                    
                    List<KeyInfo> keysInfo = new List<KeyInfo>();
                    // Each KeyInfo becomes a pair of its Key attribute and its element text, e.g.
                    // <KeyInfo Key="F2">text</KeyInfo> gives Key "F2", Info "text".
                    foreach (var keyElement in element.Element("FunctionKeys").Descendants("KeyInfo"))
                    {
                        keysInfo.Add(new KeyInfo()
                        {
                            Key = keyElement.Attribute("Key").Value,
                            Info = keyElement.Value
                        });
                    }

                    df.FunctionKeys = keysInfo;
                    dl.Add(df);
                }

                return dl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads an XML file embedded in this assembly; the resource name is the fixed prefix plus
        /// the filename, e.g. "TDeclarationFieldsData.xml" becomes
        /// "Velvator.ReferenceData.DocumentSettings.TDeclarationFieldsData.xml".
        /// </summary>
        public XDocument GetDocumentFieldsSettingsXML(string filename)
        {
            XDocument xdoc;

            // GetManifestResourceStream returns null when no resource has that exact name, and the
            // StreamReader constructor then throws ArgumentNullException.
            using (Stream stream = this.GetType().Assembly.GetManifestResourceStream("Velvator.ReferenceData.DocumentSettings." + filename))
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    xdoc = XDocument.Load(sr);
                }
            }
            return xdoc;
        }
    }
}
