/*
 * Maps the vCarinskaTarifa entity onto the table or view of the same name in Entity Framework's
 * Code First model, with a three-part key, two required columns and one explicit column name for
 * each property. The constructor does all the work. Its rules take effect only once an instance is
 * added to the model builder's configurations while the context builds its model. Every
 * HasColumnName repeats the property's own name, which fixes each column name independently of how
 * the property is named in the class.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace Velvator.Model
{
    /// <summary>
    /// Fluent configuration for one entity type. The generic argument ties every lambda below to
    /// vCarinskaTarifa's properties, so a property missing from the class fails at compile time.
    /// </summary>
    public class vCarinskaTarifaMap : EntityTypeConfiguration<vCarinskaTarifa>
    {
        /// <summary>
        /// Each call only records a rule on this configuration, so EF does not depend on their
        /// order here; ToTable can follow the key setup.
        /// </summary>
        public vCarinskaTarifaMap()
        {
            // Primary Key
            this.HasKey(t => new { t.TB, t.ExBroj, t.RedniBroj });

            // RedniBroj is part of the key, so its value must come from the code. None tells EF
            // not to expect the database to generate it and to send the value set on the entity
            // with each insert. Two rows with the same TB and ExBroj therefore need distinct
            // RedniBroj values before saving.
            this.Property(t => t.RedniBroj)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Properties
            this.Property(t => t.TB)
                .IsRequired();

            // TB and ExBroj are also key parts; IsRequired makes both non-nullable in the model,
            // so a null in either fails EF's validation on save.
            this.Property(t => t.ExBroj)
                .IsRequired();

            // Table & Column Mappings
            this.ToTable("vCarinskaTarifa");
            // Each explicit name here equals the property name, which EF would also use by
            // default, and it keeps the column fixed if the property is renamed.
            this.Property(t => t.Ex).HasColumnName("Ex");
            this.Property(t => t.TarifnaOznaka).HasColumnName("TarifnaOznaka");
            this.Property(t => t.TB).HasColumnName("TB");
            this.Property(t => t.ExBroj).HasColumnName("ExBroj");
            this.Property(t => t.RedniBroj).HasColumnName("RedniBroj");
            this.Property(t => t.Naimenovanje).HasColumnName("Naimenovanje");
            this.Property(t => t.Stopa).HasColumnName("Stopa");
            this.Property(t => t.PDV).HasColumnName("PDV");
            this.Property(t => t.JM).HasColumnName("JM");
            this.Property(t => t.RezimIzvoz).HasColumnName("RezimIzvoz");
            this.Property(t => t.RezimUvoz).HasColumnName("RezimUvoz");
            this.Property(t => t.RezimIzvozDodatak).HasColumnName("RezimIzvozDodatak");
            this.Property(t => t.RezimUvozDodatak).HasColumnName("RezimUvozDodatak");
            this.Property(t => t.OdeljakID).HasColumnName("OdeljakID");
            this.Property(t => t.GlavaID).HasColumnName("GlavaID");
            this.Property(t => t.SifraAkciza).HasColumnName("SifraAkciza");
            this.Property(t => t.SifraPorez).HasColumnName("SifraPorez");
            this.Property(t => t.Sporazum).HasColumnName("Sporazum");
            this.Property(t => t.SporazumKom).HasColumnName("SporazumKom");
            this.Property(t => t.DokUvoz).HasColumnName("DokUvoz");
            this.Property(t => t.DokUvozKom).HasColumnName("DokUvozKom");
            this.Property(t => t.DokIzvoz).HasColumnName("DokIzvoz");
            this.Property(t => t.DokIzvozKom).HasColumnName("DokIzvozKom");
            this.Property(t => t.IznosPorez).HasColumnName("IznosPorez");
            this.Property(t => t.AkcizaIznos).HasColumnName("AkcizaIznos");
            this.Property(t => t.AkcizaProcenat).HasColumnName("AkcizaProcenat");
            this.Property(t => t.AkcizaJM).HasColumnName("AkcizaJM");
            this.Property(t => t.PPDazbina).HasColumnName("PPDazbina");
            this.Property(t => t.PPJM).HasColumnName("PPJM");
            this.Property(t => t.SezonskaStopa).HasColumnName("SezonskaStopa");
            // SStpDatumOD and SStpDatumDO are mapped like every other column; no relation between
            // the two is enforced here.
            this.Property(t => t.SStpDatumOD).HasColumnName("SStpDatumOD");
            this.Property(t => t.SStpDatumDO).HasColumnName("SStpDatumDO");
            this.Property(t => t.EUPovlastica).HasColumnName("EUPovlastica");
            this.Property(t => t.EUPovlasticaIznos).HasColumnName("EUPovlasticaIznos");
            this.Property(t => t.EUStopa).HasColumnName("EUStopa");
            this.Property(t => t.AL).HasColumnName("AL");
            this.Property(t => t.BA).HasColumnName("BA");
            this.Property(t => t.MK).HasColumnName("MK");
            this.Property(t => t.MD).HasColumnName("MD");
            this.Property(t => t.HR).HasColumnName("HR");
            this.Property(t => t.CG).HasColumnName("CG");
            this.Property(t => t.UN1244).HasColumnName("UN1244");
            this.Property(t => t.RU).HasColumnName("RU");
            this.Property(t => t.BLR).HasColumnName("BLR");
            this.Property(t => t.ALPovl).HasColumnName("ALPovl");
            this.Property(t => t.BAPovl).HasColumnName("BAPovl");
            this.Property(t => t.MKPovl).HasColumnName("MKPovl");
            this.Property(t => t.MDPovl).HasColumnName("MDPovl");
            this.Property(t => t.CGPovl).HasColumnName("CGPovl");
            this.Property(t => t.KSPovl).HasColumnName("KSPovl");
            this.Property(t => t.RUPovl).HasColumnName("RUPovl");
            this.Property(t => t.BLRPovl).HasColumnName("BLRPovl");
            this.Property(t => t.TR).HasColumnName("TR");
            this.Property(t => t.TRPovl).HasColumnName("TRPovl");
            this.Property(t => t.ISL).HasColumnName("ISL");
            this.Property(t => t.ISLPovl).HasColumnName("ISLPovl");
            this.Property(t => t.NOR).HasColumnName("NOR");
            this.Property(t => t.NORPovl).HasColumnName("NORPovl");
            this.Property(t => t.CH).HasColumnName("CH");
            this.Property(t => t.CHPovl).HasColumnName("CHPovl");
            this.Property(t => t.LI).HasColumnName("LI");
            this.Property(t => t.LIPovl).HasColumnName("LIPovl");
            this.Property(t => t.KZ).HasColumnName("KZ");
            // A column added to the source needs a property on vCarinskaTarifa and, to keep names
            // explicit, a line in this list.
            this.Property(t => t.NRDazbina).HasColumnName("NRDazbina");
            this.Property(t => t.NRJM).HasColumnName("NRJM");
        }
    }
}
