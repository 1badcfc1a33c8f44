/*
 * Entity Framework mapping for MessageParticipant rows in the MessageParticipants table, setting
 * the key, string lengths, column names and a required link to an NCTSMessage. The rules below
 * shape the generated schema and are checked when changes are saved.
 */
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    public class MessageParticipantMap : EntityTypeConfiguration<MessageParticipant>
    {
        public MessageParticipantMap()
        {
            // Primary Key
            HasKey( t => t.MPID );

            // Properties
            Property( t => t.CommAuthID )
                .IsRequired()
                .HasMaxLength( 40 );

            Property( t => t.OrganizationID )
                .IsRequired()
                .HasMaxLength( 15 );

            // ReferenceNumber is the only string here without IsRequired, so it may be null.
            Property( t => t.ReferenceNumber )
                .HasMaxLength( 40 );

            Property( t => t.AppID )
                .IsRequired()
                .HasMaxLength( 50 );

            Property( t => t.AppVersion )
                .IsRequired()
                .HasMaxLength( 12 );

            // Table & Column Mappings
            ToTable( "MessageParticipants" );
            // These column names repeat the property names, so renaming a property leaves the
            // table schema unchanged.
            Property( t => t.MPID ).HasColumnName( "MPID" );
            // MessageID is the foreign key below: each participant needs an existing NCTSMessage,
            // which can have many participants.
            Property( t => t.MessageID ).HasColumnName( "MessageID" );
            Property( t => t.CommAuthID ).HasColumnName( "CommAuthID" );
            Property( t => t.OrganizationID ).HasColumnName( "OrganizationID" );
            Property( t => t.ScenarioID ).HasColumnName( "ScenarioID" );
            Property( t => t.ReferenceNumber ).HasColumnName( "ReferenceNumber" );
            Property( t => t.AppID ).HasColumnName( "AppID" );
            Property( t => t.AppVersion ).HasColumnName( "AppVersion" );

            // Relationships
            HasRequired( t => t.NCTSMessage )
                .WithMany( t => t.MessageParticipants )
                .HasForeignKey( d => d.MessageID );
        }
    }
}
