/*
 * Property bag that carries a partner's tax number, name and address between the partner models
 * and their callers, whether the source record is a Komintent or a Partner.
 */
namespace Velvator.MasterData
{
    public class PartnerWrapper
    {
        /// <summary>
        /// The tax number is compared with PIB or TIN by the partner models. An empty value makes
        /// them skip the duplicate check.
        /// </summary>
        private string _tin;
        public string TIN
        {
            get { return _tin; }
            set { _tin = value; }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _address;
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        private string _postCode;
        public string PostCode
        {
            get { return _postCode; }
            set { _postCode = value; }
        }
        private string _city;
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        private string _country;
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }
    }
}
