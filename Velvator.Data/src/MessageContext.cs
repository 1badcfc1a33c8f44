/*
 * Entity Framework context over message participants, NCTS messages, their data and LPS logs, each
 * set's mapping class added when the model is built.
 */
using Velvator.Model;
using System.Data.Entity;

namespace Velvator.Data
{
    public class MessageContext : BaseContext<MessageContext>
    {
        public DbSet<MessageParticipant> MessageParticipants { get; set; }
        public DbSet<NCTSMessage> NCTSMessages { get; set; }
        public DbSet<NCTSMessageData> NCTSMessageDatas { get; set; }

        public DbSet<LPSLog> LPSLogs { get; set; }
        /// <summary>
        /// Each Map class configures one entity for this context's model.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new MessageParticipantMap());
            modelBuilder.Configurations.Add(new NCTSMessageMap());
            modelBuilder.Configurations.Add(new NCTSMessageDataMap());
            modelBuilder.Configurations.Add(new LPSLogMap());
        }
    }
}
