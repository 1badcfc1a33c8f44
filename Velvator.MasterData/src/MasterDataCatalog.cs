/*
 * Process-wide holder for the reference data that MasterDataLoader fills: exchange rates, customs
 * tariff, declaration statuses, roles, allowed positions and the active partner model. Current
 * creates the single instance on first access. Each property stays null until its loader succeeds.
 */
namespace Velvator.MasterData
{
    using System.Collections.Generic;
    using Velvator.Model;

    public class MasterDataCatalog
    {
        /// <summary>
        /// Created on the first read of Current and then kept. Nothing in this class resets it.
        /// </summary>
        private static MasterDataCatalog _catalog = null;
        public static MasterDataCatalog Current 
        { 
            get 
            { 
                if (_catalog == null) _catalog = new MasterDataCatalog(); 
                return _catalog; 
            }
        }

        private KursnaLista _KursnaLista;
        /// <summary>
        /// Holds the open exchange-rate list, the one whose DatumDO is null, as chosen by
        /// LoadLM2007ExchangeRates.
        /// </summary>
        public KursnaLista KursnaLista
        {
            get { return _KursnaLista; }
            set { _KursnaLista = value; }
        }

        private List<vCarinskaTarifa> _CarinskaTarifa;
        public List<vCarinskaTarifa> CarinskaTarifa
        { 
            get { return _CarinskaTarifa; }
            set { _CarinskaTarifa = value; }
        }

        private List<DeclarationStatus> _DeclarationStatuses;
        public List<DeclarationStatus> DeclarationStatuses
        {
            get { return _DeclarationStatuses; }
            set { _DeclarationStatuses = value; }
        }

        private List<Role> _Roles;
        public List<Role> Roles
        {
            get { return _Roles; }
            set { _Roles = value; }
        }

        private List<AllowedOU> _AllowedOUs;
        /// <summary>
        /// Positions allowed to the current organisational unit; empty means no restriction.
        /// </summary>
        public List<AllowedOU> AllowedOUs
        {
            get { return _AllowedOUs; }
            set { _AllowedOUs = value; }
        }

        /// <summary>
        /// The loaders store either a KomintentModel or a PartnerModel here, whichever ran last.
        /// The property type exposes only the IPartnerModel members.
        /// </summary>
        private IPartnerModel _PartnerModel;
        public IPartnerModel PartnerModel
        {
            get { return _PartnerModel; }
            set { _PartnerModel = value; }
        }
    }
}
