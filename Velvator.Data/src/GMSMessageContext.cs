/*
 * Entity Framework context that exposes four entity sets and registers a mapping class for each
 * one while the model is built.
 */
namespace Velvator.Data
{
    using System.Data.Entity;

    using Velvator.Model;

    public class GMSMessageContext : BaseContext<GMSMessageContext>
    {
        #region Properties

        /// <summary>
        /// Entity Framework fills these public DbSet properties with setters when the context is
        /// constructed, so they are not assigned here.
        /// </summary>
        public DbSet<MessageParticipant> MessageParticipants { get; set; }

        public DbSet<NCTSMessage> NCTSMessages { get; set; }

        public DbSet<NCTSMessageData> NCTSMessageDatas { get; set; }

        public DbSet<LPSLog> LPSLogs { get; set; }

        #endregion

        #region Overrides of DbContext

        ///<summary>
        /// Bu metod override edilerek üretilen sql text i değiştirilebiliyor
        ///</summary>
        /// <param name="modelBuilder">
        /// modelBuilder class tipi
        /// </param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without a registered map, an entity would fall back to Entity Framework's default
            // naming and key conventions.
            modelBuilder.Configurations.Add<MessageParticipant>(new MessageParticipantMap());
            modelBuilder.Configurations.Add<NCTSMessage>(new NCTSMessageMap());
            modelBuilder.Configurations.Add<NCTSMessageData>(new NCTSMessageDataMap());
            modelBuilder.Configurations.Add<LPSLog>(new LPSLogMap());
        }

        #endregion
    }
}
