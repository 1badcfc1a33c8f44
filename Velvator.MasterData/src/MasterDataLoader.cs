/*
 * Fills MasterDataCatalog.Current from several repositories. It loads partners from either
 * Logistic2007 or the Partner store, and the open exchange-rate list and the customs tariff from
 * Logistic2007. It also loads declaration statuses, roles, and the positions allowed to the
 * current organisational unit. Each method swallows any exception, so a failed load leaves the
 * catalog property as it was, which is null on a first load. LoadAllowedOUs is the exception: it
 * resets its list to empty first. Both partner loaders write the same PartnerModel slot, so the
 * last one to succeed wins.
 */
namespace Velvator.MasterData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velvator.Data;
    using Velvator.Model;

    public class MasterDataLoader
    {
        public void LoadLM2007Partners()
        {
            try
            {
                // The model is given to the catalog only after LoadPartners succeeds, so a failing
                // connection keeps the previous partner model.
                KomintentModel kModel = new KomintentModel();
                kModel.LoadPartners();
                MasterDataCatalog.Current.PartnerModel = kModel;
            }
            catch (Exception)
            {
            }
        }

        public void LoadPartners()
        {
            try
            {
                PartnerModel pModel = new PartnerModel();
                pModel.LoadPartners();
                MasterDataCatalog.Current.PartnerModel = pModel;
            }
            catch (Exception)
            {}
        }

        public void LoadLM2007ExchangeRates()
        {
            try
            {
                using (KursnaListaRepository repository = new KursnaListaRepository(Shared.ApplicationContext.Current.Logistic2007ConnString))
                {
                    // FirstOrDefault gives null when no list has an open end date, and the first
                    // one found when several do.
                    MasterDataCatalog.Current.KursnaLista = repository.KursneListe.FirstOrDefault(l => l.DatumDO == null);
                }
            }
            catch (Exception)
            { }
        }

        public void LoadLM2007CustomsTariff()
        {
            try
            {
                using (CarinskaTarifaRepository repository = new CarinskaTarifaRepository(Shared.ApplicationContext.Current.Logistic2007ConnString))
                {
                    MasterDataCatalog.Current.CarinskaTarifa = repository.CarinskaTarifa.ToList();
                }
            }
            catch (Exception)
            { }
        }

        public void LoadMasterData()
        {
            try
            {
                using (MasterDataRepository repository = new MasterDataRepository())
                {
                    MasterDataCatalog.Current.DeclarationStatuses = repository.DeclarationStatuses.ToList();
                    MasterDataCatalog.Current.Roles = repository.Roles.ToList();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Loads the positions (referats) allowed to the current organisational unit. When they
        /// cannot be read the list stays empty, which means no restriction.
        /// </summary>
        public void LoadAllowedOUs()
        {
            // Set before the query so that any failure in reading the unit or the repository
            // leaves an empty list, meaning no restriction, instead of a null or stale one.
            MasterDataCatalog.Current.AllowedOUs = new List<AllowedOU>();
            try
            {
                string ouid = Shared.ApplicationContext.Current.OrgUnitData.OUID;
                using (AllowedOURepository repository = new AllowedOURepository())
                {
                    MasterDataCatalog.Current.AllowedOUs = repository.AllowedOUs.Where(u => u.OUID == ouid).ToList();
                }
            }
            catch (Exception)
            { }
        }

    }
}
