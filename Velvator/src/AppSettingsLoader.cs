/*
 * Reads the application settings table and spreads it into typed parameter objects held by
 * ApplicationContext. It also wraps the database and admin checks that AppInitializer uses to
 * decide what to load. LoadApplicationSettings pulls every setting row, then ProcessSettings fills
 * app parameters, gateway, company, organisational unit and LPS data in turn, each looked up by
 * parameter ID. Company and unit setup also set CompanyInitialized and OUInitialized from the
 * values read.
 */
using Velvator.Shared;
using Velvator.Data;
using Velvator.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvator
{
    public class AppSettingsLoader
    {
        private static AppSettingsLoader _appSettingsLoader;
        
        public static AppSettingsLoader Current
        {
            get
            {
                if (_appSettingsLoader == null)
                    _appSettingsLoader = new AppSettingsLoader();
                return _appSettingsLoader;
            }
        }

        public bool CheckDB()
        {
            using (var _dbRepository = new DBCheckRepository())
            {
                return _dbRepository.CheckDB();
            }
        }

        public bool CheckLogisticDB()
        {
            using (var _dbRepository = new LogisticDBRepository(ApplicationContext.Current.Logistic2007ConnString))
            {
                // Only the exact reply OK counts as a usable database.
                return _dbRepository.CheckDB() == "OK";
            }
        }

        public bool CheckAdminAccount()
        {
            using (EmployeeRepository employeeRepository = new EmployeeRepository())
            {
                return employeeRepository.CeheckAdmin();
            }
        }

        public void LoadApplicationSettings()
        {
            try
            {
                LoadSettings();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void LoadSettings()
        {
            using (AppSettingsRepository settingsRepository = new AppSettingsRepository())
            {
                // All rows are materialised before the repository is disposed at the end of the
                // using block.
                var settings = settingsRepository.All;
                ProcessSettings(settings.ToList());
            }
        }

        private void ProcessSettings(List<AppSetting> settings)
        {
            // Company and unit data must be set before AppInitializer's CheckActivation, which
            // reads the TIN and OUID.
            SetupAppParameters(settings);
            SetupGateway(settings);
            SetupCompany(settings);
            SetupOrgUnit(settings);
            SetupLPS(settings);
        }

        private void SetupAppParameters(List<AppSetting> settings)
        {
            var params1 = new AppParamters();
            params1.AppWorkRegime = GetSetting("APP001", settings).ParamValue;
            params1.PartnersSource = GetSetting("APP009", settings).ParamValue;
            params1.ExchangeRatesSource = GetSetting("APP010", settings).ParamValue;
            params1.CustomsTariffSource = GetSetting("APP011", settings).ParamValue;

            // Defaults kept when the stored value does not parse: DLMTNT holding 30 gives
            // DateLimitNT 30, while an empty or non-numeric value keeps 5, and DLMTT1 likewise
            // keeps 15.
            var DLNT = 5;
            var DL1 = 15;
            int parsed;
            
            if (int.TryParse(GetSetting("DLMTNT", settings).ParamValue, out parsed)) DLNT = parsed;
            if (int.TryParse(GetSetting("DLMTT1", settings).ParamValue, out parsed)) DL1 = parsed;

            params1.DateLimitNT = DLNT;
            params1.DateLimitT1 = DL1;

            ApplicationContext.Current.AppParameters = params1;
        }

        private void SetupGateway(List<AppSetting> settings)
        {
            var gateway = new GWParameters();
            gateway.GWURL = GetSetting("GWADDR", settings).ParamValue;
            gateway.CommunicationAuthorizationID = GetSetting("GWCAUT", settings).ParamValue;
            gateway.PollingPassword = GetSetting("GWPSWD", settings).ParamValue;

            // The OU-level credentials come from the same GWCAUT and GWPSWD rows, so they start
            // equal to the pair above.
            gateway.OUCommunicationAuthorizationID = GetSetting("GWCAUT", settings).ParamValue;
            gateway.OUPollingPassword = GetSetting("GWPSWD", settings).ParamValue;

            gateway.XSLTFolder = GetSetting("GWXSLT", settings).ParamValue;

            ApplicationContext.Current.GWParameters = gateway;
        }

        private void SetupCompany(List<AppSetting> settings)
        {
            var cmp = new CompanyData();
            cmp.CompanyName = GetSetting("CMP001", settings).ParamValue;
            cmp.CompanyAddress = GetSetting("CMP002", settings).ParamValue;
            cmp.CompanyTIN = GetSetting("CMP003", settings).ParamValue;
            cmp.CompanyCity = GetSetting("CMP005", settings).ParamValue;
            cmp.CompanyPostCode = GetSetting("CMP004", settings).ParamValue;
            cmp.CompanyCountry = GetSetting("CMP006", settings).ParamValue;
            ApplicationContext.Current.CompanyData = cmp;
            // A TIN counts as set up only with at least 8 characters: 12345678 passes, 1234567
            // does not.
            ApplicationContext.Current.CompanyInitialized = ApplicationContext.Current.CompanyData.CompanyTIN != "" && ApplicationContext.Current.CompanyData.CompanyTIN.Length >= 8;
        }

        private void SetupOrgUnit(List<AppSetting> settings)
        {
            var ou = new OUData();
            ou.OUID = GetSetting("OU0001", settings).ParamValue;
            ou.Name = GetSetting("OU0002", settings).ParamValue;
            ou.OUPlace = GetSetting("OU0003", settings).ParamValue;
            ApplicationContext.Current.OrgUnitData = ou;
            // The unit ID must be exactly 3 characters: 001 passes, 01 or 0001 do not.
            ApplicationContext.Current.OUInitialized = ApplicationContext.Current.OrgUnitData.OUID != "" && ApplicationContext.Current.OrgUnitData.OUID.Length == 3;
        }

        private void SetupLPS(List<AppSetting> settings)
        {
            var lps = new LPSParameters();
            lps.ServiceURL = GetSetting("LPS001", settings).ParamValue;
            ApplicationContext.Current.LPSParameters = lps;
        }

        /// <summary>
        /// FirstOrDefault returns null for an unknown ID and callers read ParamValue straight off
        /// the result, so every requested ID must be present or a NullReferenceException ends the
        /// load; with duplicate IDs the first row wins.
        /// </summary>
        private AppSetting GetSetting(string parameterID, List<AppSetting> settings)
        {
            return settings.FirstOrDefault(s => s.ParameterID == parameterID);
        }
    }
}
