// Stand-in for the licence library's key validator. It refuses every key: IsValid and
// IsOnRightMachine are always false and no feature is granted. Nothing here checks or makes keys.
namespace SKGL
{
    public class Validate : BaseConfiguration
    {
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string secretPhase { get; set; }

        public bool IsValid
        {
            get { return false; }
        }

        public bool IsOnRightMachine
        {
            get { return false; }
        }

        /// <summary>Eight feature flags, none granted.</summary>
        public bool[] Features
        {
            get { return new bool[8]; }
        }
    }
}
