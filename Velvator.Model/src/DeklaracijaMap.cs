/*
 * Describes to Entity Framework 6 how the Deklaracija entity is stored: which property is the
 * primary key, which string columns are required and how long each may be, which property is the
 * optimistic-concurrency row version, and the table and column names. All work happens in the
 * constructor, which builds up one configuration object per property. The first block sets the
 * key, required flags and lengths, and the second block sets names. Each Property call for the
 * same member returns the same configuration, so the two blocks combine rather than overwrite each
 * other. The settings take effect only when an instance is added to the model builder's
 * configurations while the model is built.
 */
using System;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.Diagnostics.CodeAnalysis;

//narusene odredbe pravila za projektovanje koda
#pragma warning disable IDE1006

namespace Velvator.Model
{
  /// <summary>
  /// Deriving from EntityTypeConfiguration&lt;Deklaracija&gt; binds every lambda below to
  /// Deklaracija's properties at compile time, so removing or renaming a property breaks the build
  /// here instead of silently dropping its mapping. The naming-style warning suppressed above stays
  /// off for the rest of the file because no restore follows.
  /// </summary>
  public class DeklaracijaMap : EntityTypeConfiguration<Deklaracija>
  {
    /// <summary>
    /// Each call records a facet in state held by the base class, so the order of calls does not
    /// change the result unless the same facet is set twice, where the later call wins. The key is
    /// BrojDokumenta, a required string of at most 14 characters, so every declaration needs a
    /// unique, non-null document number set by the application before saving. EF does not generate
    /// string keys, and a duplicate number surfaces as a primary-key violation when SaveChanges
    /// runs.
    /// </summary>
    public DeklaracijaMap()
    {
      // Primary Key
      this.HasKey(t => t.BrojDokumenta);

      // Properties
      this.Property(t => t.BrojDokumenta)
          .IsRequired()
          .HasMaxLength(14);

        // BrojOriginalDokumenta has the same 14-character limit as the key but no IsRequired, so
        // it may stay null, and any value that fits the key also fits here.
        this.Property(t => t.BrojOriginalDokumenta)
            .HasMaxLength(14);

        // OrgJedID (up to 3 characters) and KorisnikID (up to 13) are required, so saving a
        // Deklaracija with either left null fails instead of storing NULL.
        this.Property(t => t.OrgJedID)
        .IsRequired()
        .HasMaxLength(3);

      this.Property(t => t.KorisnikID)
          .IsRequired()
          .HasMaxLength(13);

      // The string properties configured from here on have no IsRequired, so by convention they
      // stay nullable and an unset value is stored as NULL rather than an empty string;
      // HasMaxLength only caps the width.
      this.Property(t => t.Pozicija)
          .HasMaxLength(20);

      this.Property(t => t.Opis)
          .HasMaxLength(300);

      // Napomena's 1000 is the largest limit set in this class; a 1001-long value does not fit the
      // column.
      this.Property(t => t.Napomena)
          .HasMaxLength(1000);

      this.Property(t => t.CarinskaOznaka)
          .HasMaxLength(20);

      // RUB1P1 to RUB1P4 all share a width of 2. RUB-numbered properties that get no HasMaxLength
      // call anywhere here keep EF's default size for their type.
      this.Property(t => t.RUB1P1)
          .HasMaxLength(2);

      this.Property(t => t.RUB1P2)
          .HasMaxLength(2);

      this.Property(t => t.RUB1P3)
          .HasMaxLength(2);

      this.Property(t => t.RUB1P4)
          .HasMaxLength(2);

      // RUB2P1 to RUB2P5 use widths 15, 80, 80, 2 and 100, the same sequence as RUB8P1 to RUB8P5
      // below; the two groups are configured separately, so changing one does not change the
      // other.
      this.Property(t => t.RUB2P1)
          .HasMaxLength(15);

      this.Property(t => t.RUB2P2)
          .HasMaxLength(80);

      this.Property(t => t.RUB2P3)
          .HasMaxLength(80);

      this.Property(t => t.RUB2P4)
          .HasMaxLength(2);

      this.Property(t => t.RUB2P5)
          .HasMaxLength(100);

      this.Property(t => t.RUB4P1)
          .HasMaxLength(10);

      this.Property(t => t.RUB7P1)
          .HasMaxLength(15);

      this.Property(t => t.RUB7P2)
          .HasMaxLength(15);

      this.Property(t => t.RUB8P1)
          .HasMaxLength(15);

      this.Property(t => t.RUB8P2)
          .HasMaxLength(80);

      this.Property(t => t.RUB8P3)
          .HasMaxLength(80);

      this.Property(t => t.RUB8P4)
          .HasMaxLength(2);

      this.Property(t => t.RUB8P5)
          .HasMaxLength(100);

      this.Property(t => t.RUB9P1)
      .HasMaxLength(50);

      this.Property(t => t.RUB10P1)
          .HasMaxLength(2);

      this.Property(t => t.RUB10P2)
          .HasMaxLength(2);

      this.Property(t => t.RUB11P1)
          .HasMaxLength(2);

      this.Property(t => t.RUB12P1)
          .HasMaxLength(15);

      this.Property(t => t.RUB13P1)
          .HasMaxLength(5);

      // RUB14P1 to RUB14P5 use 15, 80, 80, 15 and 80, close to the RUB2 and RUB8 pattern but with
      // 15 and 80 in the last two places.
      this.Property(t => t.RUB14P1)
          .HasMaxLength(15);

      this.Property(t => t.RUB14P2)
          .HasMaxLength(80);

      this.Property(t => t.RUB14P3)
          .HasMaxLength(80);

      this.Property(t => t.RUB14P4)
          .HasMaxLength(15);

      this.Property(t => t.RUB14P5)
          .HasMaxLength(80);

      // A maximum length of 1 allows only null, an empty value or a single character.
      this.Property(t => t.RUB14PP)
          .HasMaxLength(1);

      this.Property(t => t.RUB15P1)
          .HasMaxLength(25);

      this.Property(t => t.RUB15P2)
          .HasMaxLength(2);

      this.Property(t => t.RUB15P3)
          .HasMaxLength(2);

      this.Property(t => t.RUB16P1)
          .HasMaxLength(2);

      this.Property(t => t.RUB16P2)
          .HasMaxLength(25);

      this.Property(t => t.RUB17P1)
          .HasMaxLength(2);

      this.Property(t => t.RUB17P2)
          .HasMaxLength(2);

      this.Property(t => t.RUB17P3)
          .HasMaxLength(25);

        // RUB18P1 and RUB18P2 take 15 and RUB18P3 takes 2; RUB19P1 gets no length and is only
        // named in the column mappings.
        this.Property(t => t.RUB18P1)
            .HasMaxLength(15);

        this.Property(t => t.RUB18P2)
            .HasMaxLength(15);

        this.Property(t => t.RUB18P3)
            .HasMaxLength(2);

        this.Property(t => t.RUB20P1)
        .HasMaxLength(3);

      this.Property(t => t.RUB20P2)
          .HasMaxLength(30);

      this.Property(t => t.RUB20P3)
      .HasMaxLength(2);

      this.Property(t => t.RUB21P1)
          .HasMaxLength(15);

      this.Property(t => t.RUB21P2)
      .HasMaxLength(15);

      this.Property(t => t.RUB21P3)
      .HasMaxLength(2);

      this.Property(t => t.RUB22P1)
      .HasMaxLength(3);

      // RUB24P1 and RUB24P2 are both single-character fields.
      this.Property(t => t.RUB24P1)
      .HasMaxLength(1);

      this.Property(t => t.RUB24P2)
      .HasMaxLength(1);

      this.Property(t => t.RUB25P1)
      .HasMaxLength(2);

      this.Property(t => t.RUB26P1)
      .HasMaxLength(2);

      this.Property(t => t.RUB27P1)
      .HasMaxLength(20);

      this.Property(t => t.RUB28P1)
      .HasMaxLength(50);

      this.Property(t => t.RUB28P2)
      .HasMaxLength(50);

      this.Property(t => t.RUB29P1)
      .HasMaxLength(5);

      this.Property(t => t.RUB30P1)
      .HasMaxLength(20);

      // RUB48P1 to RUB48P5 use the uneven widths 10, 9, 5, 10 and 4, so each must be checked on
      // its own when a value is widened.
      this.Property(t => t.RUB48P1)
      .HasMaxLength(10);

      this.Property(t => t.RUB48P2)
      .HasMaxLength(9);

      this.Property(t => t.RUB48P3)
      .HasMaxLength(5);

      this.Property(t => t.RUB48P4)
      .HasMaxLength(10);

      this.Property(t => t.RUB48P5)
      .HasMaxLength(4);

      this.Property(t => t.RUB49P1)
      .HasMaxLength(5);

      this.Property(t => t.RUB49P2)
      .HasMaxLength(8);

      this.Property(t => t.RUB49P3)
      .HasMaxLength(8);

      this.Property(t => t.RUB49P4)
      .HasMaxLength(15);

      // RUB50P1 to RUB50P6 run 20, 80, 80, 80, 80, 20.
      this.Property(t => t.RUB50P1)
      .HasMaxLength(20);

      this.Property(t => t.RUB50P2)
      .HasMaxLength(80);

      this.Property(t => t.RUB50P3)
      .HasMaxLength(80);

      this.Property(t => t.RUB50P4)
      .HasMaxLength(80);

      this.Property(t => t.RUB50P5)
      .HasMaxLength(80);

      this.Property(t => t.RUB50P6)
      .HasMaxLength(20);

      // RUB51P1 to RUB51P6 and RUB52P1 to RUB52P3 all use 15, while RUB52P4 drops to 2.
      this.Property(t => t.RUB51P1)
      .HasMaxLength(15);

      this.Property(t => t.RUB51P2)
      .HasMaxLength(15);

      this.Property(t => t.RUB51P3)
      .HasMaxLength(15);

      this.Property(t => t.RUB51P4)
      .HasMaxLength(15);

      this.Property(t => t.RUB51P5)
      .HasMaxLength(15);

      this.Property(t => t.RUB51P6)
      .HasMaxLength(15);

      this.Property(t => t.RUB52P1)
      .HasMaxLength(15);

      this.Property(t => t.RUB52P2)
      .HasMaxLength(15);

      this.Property(t => t.RUB52P3)
      .HasMaxLength(15);

      this.Property(t => t.RUB52P4)
      .HasMaxLength(2);

      this.Property(t => t.RUB53P1)
      .HasMaxLength(5);

      // RUB54P1 to RUB54P4 all use 30.
      this.Property(t => t.RUB54P1)
      .HasMaxLength(30);

      this.Property(t => t.RUB54P2)
      .HasMaxLength(30);

      this.Property(t => t.RUB54P3)
      .HasMaxLength(30);

      this.Property(t => t.RUB54P4)
      .HasMaxLength(30);

      // RUBAP1 to RUBAP3 and RUBCP1 to RUBCP3 share the same 40, 5, 30 widths.
      this.Property(t => t.RUBAP1)
      .HasMaxLength(40);

      this.Property(t => t.RUBAP2)
      .HasMaxLength(5);

      this.Property(t => t.RUBAP3)
      .HasMaxLength(30);

      this.Property(t => t.RUBCP1)
      .HasMaxLength(40);

      this.Property(t => t.RUBCP2)
      .HasMaxLength(5);

      this.Property(t => t.RUBCP3)
      .HasMaxLength(30);

      // RUBDJP1, RUBDJP2, RUBDJP4 and RUBDJP5 get lengths here; RUBDJP3 is only named in the
      // column mappings, so its facets come from convention.
      this.Property(t => t.RUBDJP1)
      .HasMaxLength(30);

      this.Property(t => t.RUBDJP2)
      .HasMaxLength(50);

      this.Property(t => t.RUBDJP4)
      .HasMaxLength(50);

      this.Property(t => t.RUBDJP5)
      .HasMaxLength(50);

      this.Property(t => t.RUBBP1)
      .HasMaxLength(300);

      // IsRowVersion exists only for binary properties, so Izmena is a byte array. sizeof(UInt64)
      // is 8, the size of a SQL Server rowversion, and IsFixedLength keeps the column fixed-width.
      // As a concurrency token computed by the database, its value is never sent on insert or
      // update and is read back after each save. Its original value joins the WHERE clause of
      // UPDATE and DELETE, so if another writer changed the row meanwhile, zero rows match and
      // SaveChanges throws DbUpdateConcurrencyException.
      this.Property(t => t.Izmena)
      .IsFixedLength()
      .HasMaxLength(sizeof(UInt64))
      .IsRowVersion();

      // RUB9P2 and RUB9P3 match RUB9P1's 50, though set after Izmena; their place in the
      // constructor does not change the mapping.
      this.Property(t => t.RUB9P2)
      .HasMaxLength(50);

      this.Property(t => t.RUB9P3)
      .HasMaxLength(50);

      // Table & Column Mappings
      this.ToTable("Deklaracija");
      // ToTable above names the table Deklaracija whatever table-naming conventions the model
      // applies. Each HasColumnName below repeats the property name, which ties the column to the
      // literal string: renaming a property in C# keeps the same column, while editing a string
      // requires the database column to change with it.
      this.Property(t => t.BrojDokumenta).HasColumnName("BrojDokumenta");
        this.Property(t => t.BrojOriginalDokumenta).HasColumnName("BrojOriginalDokumenta");
        this.Property(t => t.OrgJedID).HasColumnName("OrgJedID");
      this.Property(t => t.KorisnikID).HasColumnName("KorisnikID");
      // TipDokumenta, EPDStatus, EPDUpdate, ERPStatus, VrstaDokumentaID, Datum and Datum2 are
      // configured only here, so nullability and store type follow EF conventions for their CLR
      // types; a non-nullable value type, for example, maps to a NOT NULL column.
      this.Property(t => t.TipDokumenta).HasColumnName("TipDokumenta");
      this.Property(t => t.EPDStatus).HasColumnName("EPDStatus");
      this.Property(t => t.EPDUpdate).HasColumnName("EPDUpdate");
      this.Property(t => t.ERPStatus).HasColumnName("ERPStatus");
      this.Property(t => t.VrstaDokumentaID).HasColumnName("VrstaDokumentaID");
      this.Property(t => t.Datum).HasColumnName("Datum");
      this.Property(t => t.Datum2).HasColumnName("Datum2");
      this.Property(t => t.Pozicija).HasColumnName("Pozicija");
      this.Property(t => t.Opis).HasColumnName("Opis");
      // Postupak, SpecifikacijaVozila and SpisakPosiljke likewise get only a name and keep
      // conventional facets.
      this.Property(t => t.Postupak).HasColumnName("Postupak");
      this.Property(t => t.SpecifikacijaVozila).HasColumnName("SpecifikacijaVozila");
      this.Property(t => t.SpisakPosiljke).HasColumnName("SpisakPosiljke");
      this.Property(t => t.Napomena).HasColumnName("Napomena");
      this.Property(t => t.CarinskaOznaka).HasColumnName("CarinskaOznaka");
      this.Property(t => t.RUB1P1).HasColumnName("RUB1P1");
      this.Property(t => t.RUB1P2).HasColumnName("RUB1P2");
      this.Property(t => t.RUB1P3).HasColumnName("RUB1P3");
      this.Property(t => t.RUB1P4).HasColumnName("RUB1P4");
      this.Property(t => t.RUB2P1).HasColumnName("RUB2P1");
      this.Property(t => t.RUB2P2).HasColumnName("RUB2P2");
      this.Property(t => t.RUB2P3).HasColumnName("RUB2P3");
      this.Property(t => t.RUB2P4).HasColumnName("RUB2P4");
      this.Property(t => t.RUB2P5).HasColumnName("RUB2P5");
      // RUB3P1, RUB3P2, RUB5P1 and RUB6P1 first appear here, so no length limit applies to them.
      this.Property(t => t.RUB3P1).HasColumnName("RUB3P1");
      this.Property(t => t.RUB3P2).HasColumnName("RUB3P2");
      this.Property(t => t.RUB4P1).HasColumnName("RUB4P1");
      this.Property(t => t.RUB5P1).HasColumnName("RUB5P1");
      this.Property(t => t.RUB6P1).HasColumnName("RUB6P1");
      this.Property(t => t.RUB7P1).HasColumnName("RUB7P1");
      this.Property(t => t.RUB7P2).HasColumnName("RUB7P2");
      this.Property(t => t.RUB8P1).HasColumnName("RUB8P1");
      this.Property(t => t.RUB8P2).HasColumnName("RUB8P2");
      this.Property(t => t.RUB8P3).HasColumnName("RUB8P3");
      this.Property(t => t.RUB8P4).HasColumnName("RUB8P4");
      this.Property(t => t.RUB8P5).HasColumnName("RUB8P5");
      this.Property(t => t.RUB9P1).HasColumnName("RUB9P1");
      this.Property(t => t.RUB10P1).HasColumnName("RUB10P1");
      this.Property(t => t.RUB10P2).HasColumnName("RUB10P2");
      this.Property(t => t.RUB11P1).HasColumnName("RUB11P1");
      this.Property(t => t.RUB12P1).HasColumnName("RUB12P1");
      this.Property(t => t.RUB13P1).HasColumnName("RUB13P1");
      this.Property(t => t.RUB14P1).HasColumnName("RUB14P1");
      this.Property(t => t.RUB14P2).HasColumnName("RUB14P2");
      this.Property(t => t.RUB14P3).HasColumnName("RUB14P3");
      this.Property(t => t.RUB14P4).HasColumnName("RUB14P4");
      this.Property(t => t.RUB14P5).HasColumnName("RUB14P5");
      this.Property(t => t.RUB14PP).HasColumnName("RUB14PP");
      this.Property(t => t.RUB15P1).HasColumnName("RUB15P1");
      this.Property(t => t.RUB15P2).HasColumnName("RUB15P2");
      this.Property(t => t.RUB15P3).HasColumnName("RUB15P3");
      this.Property(t => t.RUB16P1).HasColumnName("RUB16P1");
      this.Property(t => t.RUB16P2).HasColumnName("RUB16P2");
      this.Property(t => t.RUB17P1).HasColumnName("RUB17P1");
      this.Property(t => t.RUB17P2).HasColumnName("RUB17P2");
      this.Property(t => t.RUB17P3).HasColumnName("RUB17P3");
      this.Property(t => t.RUB18P1).HasColumnName("RUB18P1");
      this.Property(t => t.RUB18P2).HasColumnName("RUB18P2");
      this.Property(t => t.RUB18P3).HasColumnName("RUB18P3");
      this.Property(t => t.RUB19P1).HasColumnName("RUB19P1");
      this.Property(t => t.RUB20P1).HasColumnName("RUB20P1");
      this.Property(t => t.RUB20P2).HasColumnName("RUB20P2");
      this.Property(t => t.RUB20P3).HasColumnName("RUB20P3");
      this.Property(t => t.RUB21P1).HasColumnName("RUB21P1");
      this.Property(t => t.RUB21P2).HasColumnName("RUB21P2");
      this.Property(t => t.RUB21P3).HasColumnName("RUB21P3");
      // RUB22P1 keeps its 3-character limit from above, while RUB22P2 and RUB23P1 have only a name
      // and conventional facets.
      this.Property(t => t.RUB22P1).HasColumnName("RUB22P1");
      this.Property(t => t.RUB22P2).HasColumnName("RUB22P2");
      this.Property(t => t.RUB23P1).HasColumnName("RUB23P1");
      this.Property(t => t.RUB24P1).HasColumnName("RUB24P1");
      this.Property(t => t.RUB24P2).HasColumnName("RUB24P2");
      this.Property(t => t.RUB25P1).HasColumnName("RUB25P1");
      this.Property(t => t.RUB26P1).HasColumnName("RUB26P1");
      this.Property(t => t.RUB27P1).HasColumnName("RUB27P1");
      this.Property(t => t.RUB28P1).HasColumnName("RUB28P1");
      this.Property(t => t.RUB28P2).HasColumnName("RUB28P2");
      this.Property(t => t.RUB29P1).HasColumnName("RUB29P1");
      this.Property(t => t.RUB30P1).HasColumnName("RUB30P1");
      this.Property(t => t.RUB48P1).HasColumnName("RUB48P1");
      this.Property(t => t.RUB48P2).HasColumnName("RUB48P2");
      this.Property(t => t.RUB48P3).HasColumnName("RUB48P3");
      this.Property(t => t.RUB48P4).HasColumnName("RUB48P4");
      this.Property(t => t.RUB48P5).HasColumnName("RUB48P5");
      this.Property(t => t.RUB49P1).HasColumnName("RUB49P1");
      this.Property(t => t.RUB49P2).HasColumnName("RUB49P2");
      this.Property(t => t.RUB49P3).HasColumnName("RUB49P3");
      this.Property(t => t.RUB49P4).HasColumnName("RUB49P4");
      this.Property(t => t.RUB50P1).HasColumnName("RUB50P1");
      this.Property(t => t.RUB50P2).HasColumnName("RUB50P2");
      this.Property(t => t.RUB50P3).HasColumnName("RUB50P3");
      this.Property(t => t.RUB50P4).HasColumnName("RUB50P4");
      this.Property(t => t.RUB50P5).HasColumnName("RUB50P5");
      this.Property(t => t.RUB50P6).HasColumnName("RUB50P6");
      this.Property(t => t.RUB51P1).HasColumnName("RUB51P1");
      this.Property(t => t.RUB51P2).HasColumnName("RUB51P2");
      this.Property(t => t.RUB51P3).HasColumnName("RUB51P3");
      this.Property(t => t.RUB51P4).HasColumnName("RUB51P4");
      this.Property(t => t.RUB51P5).HasColumnName("RUB51P5");
      this.Property(t => t.RUB51P6).HasColumnName("RUB51P6");
      this.Property(t => t.RUB52P1).HasColumnName("RUB52P1");
      this.Property(t => t.RUB52P2).HasColumnName("RUB52P2");
      this.Property(t => t.RUB52P3).HasColumnName("RUB52P3");
      this.Property(t => t.RUB52P4).HasColumnName("RUB52P4");
      this.Property(t => t.RUB53P1).HasColumnName("RUB53P1");
      this.Property(t => t.RUB54P1).HasColumnName("RUB54P1");
      this.Property(t => t.RUB54P2).HasColumnName("RUB54P2");
      this.Property(t => t.RUB54P3).HasColumnName("RUB54P3");
      this.Property(t => t.RUB54P4).HasColumnName("RUB54P4");
      this.Property(t => t.RUBAP1).HasColumnName("RUBAP1");
      this.Property(t => t.RUBAP2).HasColumnName("RUBAP2");
      this.Property(t => t.RUBAP3).HasColumnName("RUBAP3");
      this.Property(t => t.RUBCP1).HasColumnName("RUBCP1");
      this.Property(t => t.RUBCP2).HasColumnName("RUBCP2");
      this.Property(t => t.RUBCP3).HasColumnName("RUBCP3");
      this.Property(t => t.RUBDJP1).HasColumnName("RUBDJP1");
      this.Property(t => t.RUBDJP2).HasColumnName("RUBDJP2");
      this.Property(t => t.RUBDJP3).HasColumnName("RUBDJP3");
      this.Property(t => t.RUBDJP4).HasColumnName("RUBDJP4");
      this.Property(t => t.RUBDJP5).HasColumnName("RUBDJP5");
      this.Property(t => t.RUBBP1).HasColumnName("RUBBP1");
      // Naming Izmena adds to the row-version configuration set above; it does not replace its
      // fixed length or concurrency behaviour.
      this.Property(t => t.Izmena).HasColumnName("Izmena");
      // DatumCarinskeOznake is configured only by name, so its column follows EF conventions for
      // its type.
      this.Property(t => t.DatumCarinskeOznake).HasColumnName("DatumCarinskeOznake");
      this.Property(t => t.RUB9P2).HasColumnName("RUB9P2");
      this.Property(t => t.RUB9P3).HasColumnName("RUB9P3");
    }
  }
}
