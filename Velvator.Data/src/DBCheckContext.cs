/*
 * Declares a distinct context type that adds nothing to BaseContext.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    public class DBCheckContext : BaseContext<DBCheckContext>
    {
    }
}
