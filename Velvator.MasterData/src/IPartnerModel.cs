/*
 * Partner-source contract implemented by KomintentModel and PartnerModel, so MasterDataCatalog can
 * hold either one.
 */
namespace Velvator.MasterData
{
    using System.Windows.Data;

    public interface IPartnerModel
    {
        void LoadPartners();
        bool AddNewPartner(PartnerWrapper newPartner);
        PartnerWrapper GetPartnerByTIN(string tin);

        ListCollectionView GetPartners();
    }
}
