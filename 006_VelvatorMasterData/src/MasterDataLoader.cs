namespace Velvator.MasterData
{
    using System;
    using System.Linq;
    using Velvator.Data;
    using Velvator.Model;

    /// <summary>
    /// Each loader swallows every exception, so a failure leaves the affected catalog entries as
    /// they were, often null. Callers must tolerate missing data.
    /// </summary>
    public class MasterDataLoader
    {
        public void LoadLM2007Partners()
        {
            try
            {
                KomintentModel kModel = new KomintentModel();
                kModel.LoadPartners();
                // Replaces any partner model set earlier, so the last loader called decides the
                // partner source.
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
                using (KursnaListaRepository repository = new KursnaListaRepository(Shared.AppContext.Current.Logistic2007ConnString))
                {
                    // The current rate list is the one with no end date. The result is null if no
                    // such list exists.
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
                using (CarinskaTarifaRepository repository = new CarinskaTarifaRepository(Shared.AppContext.Current.Logistic2007ConnString))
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
                    // Statuses are assigned before Roles loads, so a failure there can leave new
                    // statuses alongside old roles.
                    MasterDataCatalog.Current.DeclarationStatuses = repository.DeclarationStatuses.ToList();
                    MasterDataCatalog.Current.Roles = repository.Roles.ToList();
                }
            }
            catch (Exception)
            { }
        }

    }
}
