/*
 * Creates a plain DbContext and replaces its connection string with the given one, parsed through
 * SqlConnectionStringBuilder so a malformed string fails in the constructor.
 */
using Velvator.Model;
using System.Data.Entity;
using System.Data.SqlClient;

namespace Velvator.Data
{
    public class DBSetupContext : DbContext
    {
        public DBSetupContext(string connString) : base()
        {
            var connStringBuilder = new SqlConnectionStringBuilder(connString);
            this.Database.Connection.ConnectionString = connStringBuilder.ConnectionString;
        }
    }
}
