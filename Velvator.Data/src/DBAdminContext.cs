/*
 * Uses the inherited connection settings but moves the catalog to master, so commands run at
 * server level rather than inside the application database.
 */
using Velvator.Model;
using System.Data.Entity;
using System.Data.SqlClient;

namespace Velvator.Data
{
    public class DBAdminContext : BaseContext<DBAdminContext>
    {
        public DBAdminContext(): base()
        {
            var connStringBuilder = new SqlConnectionStringBuilder(this.Database.Connection.ConnectionString);
            connStringBuilder.InitialCatalog = "master";
            this.Database.Connection.ConnectionString = connStringBuilder.ConnectionString;
        }
    }
}
