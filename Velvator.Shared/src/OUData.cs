/*
 * Plain data holder for an OU's identifier, place and name.
 */
namespace Velvator.Shared
{
    public class OUData
    {
        public string OUID { get; set; }
        public string OUPlace { get; set; }
        public string Name { get; set; }

        public OUData(){}
    }
}
