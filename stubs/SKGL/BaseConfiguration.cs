// Stand-in for the licence library's base configuration class: holds the key that a
// derived validator (e.g. 009 SKGL/ValidateLocation) reads and writes.
namespace SKGL
{
    public abstract class BaseConfiguration
    {
        protected string _key = "";
    }
}
