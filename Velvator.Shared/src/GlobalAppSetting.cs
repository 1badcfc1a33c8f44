using System.Resources;

namespace Velvator.Shared
{
}
