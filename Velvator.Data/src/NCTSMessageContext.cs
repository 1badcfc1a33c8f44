/*
 * Entity Framework context for message participants, messages and message data, exposing one set
 * per entity and registering a mapping configuration for each when the model is built.
 */
using Velvator.Data;
using Velvator.Model;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Data {
    public class NCTSMessageContext : BaseContext<NCTSMessageContext> {
        public DbSet<MessageParticipant> MessageParticipants { get; set; }

        public DbSet<NCTSMessage> NCTSMessages { get; set; }

        public DbSet<NCTSMessageData> NCTSMessageDatas { get; set; }

        /// <summary>
        /// Entity Framework calls this while building the model, so the mapping rules added here
        /// apply to every query and save through this context.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder) {
            modelBuilder.Configurations.Add(new MessageParticipantMap());
            modelBuilder.Configurations.Add(new NCTSMessageMap());
            modelBuilder.Configurations.Add(new NCTSMessageDataMap());
        }
    }
}
