/*
 * Holds the Entity Framework entity classes for a declaration record, its goods lines and a tariff
 * row. A Deklaracija owns a collection of DeklaracijaNaimenovanje lines, and each line points back
 * to its Deklaracija through a navigation property, so the two sides form one relationship.
 * Deklaracija adds selection state and change tracking on top of its base class, for binding and
 * saving. vCarinskaTarifa is a flat record whose two computed properties hide the customs rate and
 * the VAT rate under one shared condition. Every computed member is marked NotMapped, so Entity
 * Framework keeps it out of the database mapping.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;

namespace Velvator.Model
{
	/// <summary>
	/// Carries the stored header fields of one declaration; its change state comes from
	/// StateTrackingEntity, whose IsChanged flag and OnPropertyChanged method the members below
	/// use.
	/// </summary>
	public class Deklaracija : StateTrackingEntity
    {
		public Deklaracija()
		{
			// Starts with an empty list so that a newly built record can take goods lines without
			// a null check.
			this.DeklaracijaNaimenovanjes = new List<DeklaracijaNaimenovanje>();
		}

		public string BrojDokumenta { get; set; }
		public string BrojOriginalDokumenta { get; set; }
		public string OrgJedID { get; set; }
		public string KorisnikID { get; set; }
		public byte TipDokumenta { get; set; }
		public int EPDStatus { get; set; }
		public byte EPDUpdate { get; set; }
		public int ERPStatus { get; set; }
		public int VrstaDokumentaID { get; set; }
		public DateTime? Datum { get; set; }
		public DateTime? Datum2 { get; set; }
		public string Pozicija { get; set; }
		public string Opis { get; set; }
		public int Postupak { get; set; }
		public byte SpecifikacijaVozila { get; set; }
		public bool SpisakPosiljke { get; set; }
		public string Napomena { get; set; }
		public string CarinskaOznaka { get; set; }
		public string RUB1P1 { get; set; }
		public string RUB1P2 { get; set; }
		public string RUB1P3 { get; set; }
		public string RUB1P4 { get; set; }
		public string RUB2P1 { get; set; }
		public string RUB2P2 { get; set; }
		public string RUB2P3 { get; set; }
		public string RUB2P4 { get; set; }
		public string RUB2P5 { get; set; }
		public int? RUB3P1 { get; set; }
		public int? RUB3P2 { get; set; }
		public string RUB4P1 { get; set; }
		public int? RUB5P1 { get; set; }
		public int? RUB6P1 { get; set; }
		public string RUB7P1 { get; set; }
		public string RUB7P2 { get; set; }
		public string RUB8P1 { get; set; }
		public string RUB8P2 { get; set; }
		public string RUB8P3 { get; set; }
		public string RUB8P4 { get; set; }
		public string RUB8P5 { get; set; }
		public string RUB9P1 { get; set; }
		public string RUB10P1 { get; set; }
		public string RUB10P2 { get; set; }
		public string RUB11P1 { get; set; }
		public string RUB12P1 { get; set; }
		public string RUB13P1 { get; set; }
		public string RUB14P1 { get; set; }
		public string RUB14P2 { get; set; }
		public string RUB14P3 { get; set; }
		public string RUB14P4 { get; set; }
		public string RUB14P5 { get; set; }
		public string RUB14PP { get; set; }
		public string RUB15P1 { get; set; }
		public string RUB15P2 { get; set; }
		public string RUB15P3 { get; set; }
		public string RUB16P1 { get; set; }
		public string RUB16P2 { get; set; }
		public string RUB17P1 { get; set; }
		public string RUB17P2 { get; set; }
		public string RUB17P3 { get; set; }
		public string RUB18P1 { get; set; }
		public string RUB18P2 { get; set; }
		public string RUB18P3 { get; set; }
		public byte? RUB19P1 { get; set; }
		public string RUB20P1 { get; set; }
		public string RUB20P2 { get; set; }
		public string RUB20P3 { get; set; }
		public string RUB21P1 { get; set; }
		public string RUB21P2 { get; set; }
		public string RUB21P3 { get; set; }
		public string RUB22P1 { get; set; }
		public decimal? RUB22P2 { get; set; }
		public decimal? RUB23P1 { get; set; }
		public string RUB24P1 { get; set; }
		public string RUB24P2 { get; set; }
		public string RUB25P1 { get; set; }
		public string RUB26P1 { get; set; }
		public string RUB27P1 { get; set; }
		public string RUB28P1 { get; set; }
		public string RUB28P2 { get; set; }
		public string RUB29P1 { get; set; }
		public string RUB30P1 { get; set; }
		public string RUB48P1 { get; set; }
		public string RUB48P2 { get; set; }
		public string RUB48P3 { get; set; }
		public string RUB48P4 { get; set; }
		public string RUB48P5 { get; set; }
		public string RUB49P1 { get; set; }
		public string RUB49P2 { get; set; }
		public string RUB49P3 { get; set; }
		public string RUB49P4 { get; set; }
		public string RUB50P1 { get; set; }
		public string RUB50P2 { get; set; }
		public string RUB50P3 { get; set; }
		public string RUB50P4 { get; set; }
		public string RUB50P5 { get; set; }
		public string RUB50P6 { get; set; }
		public string RUB51P1 { get; set; }
		public string RUB51P2 { get; set; }
		public string RUB51P3 { get; set; }
		public string RUB51P4 { get; set; }
		public string RUB51P5 { get; set; }
		public string RUB51P6 { get; set; }
		public string RUB52P1 { get; set; }
		public string RUB52P2 { get; set; }
		public string RUB52P3 { get; set; }
		public string RUB52P4 { get; set; }
		public string RUB53P1 { get; set; }
		public string RUB54P1 { get; set; }
		public string RUB54P2 { get; set; }
		public string RUB54P3 { get; set; }
		public string RUB54P4 { get; set; }
		public string RUBAP1 { get; set; }
		public string RUBAP2 { get; set; }
		public string RUBAP3 { get; set; }
		public string RUBCP1 { get; set; }
		public string RUBCP2 { get; set; }
		public string RUBCP3 { get; set; }
		public string RUBDJP1 { get; set; }
		public string RUBDJP2 { get; set; }
		public int RUBDJP3 { get; set; }
		public string RUBDJP4 { get; set; }
		public string RUBDJP5 { get; set; }
		public string RUBBP1 { get; set; }
		public byte[] Izmena { get; set; }
		public DateTime? DatumCarinskeOznake { get; set; }
		public string RUB9P2 { get; set; }
		public string RUB9P3 { get; set; }

		/// <summary>
		/// The goods lines of this declaration; the property is virtual so Entity Framework proxies
		/// can load the lines lazily when lazy loading is turned on.
		/// </summary>
		public virtual ICollection<DeklaracijaNaimenovanje> DeklaracijaNaimenovanjes { get; set; }

		/// <summary>
		/// Backing field for IsSelected; it lives only in memory, because the property is
		/// NotMapped.
		/// </summary>
		bool _IsSelected;
		/// <summary>
		/// The setter raises a change notification on every assignment, even when the value has not
		/// changed, so bound views refresh each time it is set.
		/// </summary>
		[NotMapped]
		public bool IsSelected
		{
			get
			{
				return _IsSelected;
			}
			set
			{
				_IsSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}

		/// <summary>
		/// Joins the first two box fields. C# string concatenation treats a null part as empty, so
		/// RUB1P1 = "A" and RUB1P2 = null give "A", and two nulls give an empty string.
		/// </summary>
		[NotMapped]
		public string Posao => RUB1P1 + RUB1P2;

		/// <summary>
		/// Splits procedure codes at 40: a Postupak of 39 or lower gives 1, and 40 or higher gives
		/// 2. A record whose Postupak is still 0 therefore also gives 1.
		/// </summary>
		[NotMapped]
		public int CustomsProcedureKind => Postupak < 40 ? 1 : 2;

		/// <summary>
		/// The goods lines are no tracked entities, so only this record's flag counts.
		/// </summary>
		public override bool HasChanges()
		{
			return IsChanged;
		}

		/// <summary>
		/// Clears only this record's flag, which matches what HasChanges reads; the goods lines
		/// have no flag of their own to reset.
		/// </summary>
		public override void SetUnchanged()
		{
			IsChanged = false;
		}
	}

	/// <summary>
	/// A plain class with no base type, so editing a goods line raises no change notification.
	/// </summary>
	public class DeklaracijaNaimenovanje
	{
		public DeklaracijaNaimenovanje()
		{
		}

		public string BrojDeklaracije { get; set; }
		public int RedniBroj { get; set; }
		public byte? SpecifikacijaIsprava { get; set; }
		public decimal? StopaCarine { get; set; }
		public decimal? StopaPoreza { get; set; }
		public int? RUB31P1 { get; set; }
		public string RUB31P2 { get; set; }
		public string RUB31P3 { get; set; }
		public string RUB31P4 { get; set; }
		public string RUB33P1 { get; set; }
		public string RUB33P2 { get; set; }
		public string RUB33P3 { get; set; }
		public string RUB33P4I { get; set; }
		public string RUB33P4II { get; set; }
		public string RUB33P5I { get; set; }
		public string RUB33P5II { get; set; }
		public string RUB34P1 { get; set; }
		public decimal? RUB35P1 { get; set; }
		public string RUB36P1 { get; set; }
		public string RUB37P1I { get; set; }
		public string RUB37P1II { get; set; }
		public string RUB37P2 { get; set; }
		public decimal? RUB38P1 { get; set; }
		public string RUB39P1 { get; set; }
		public string RUB39P2 { get; set; }
		public string RUB40P1 { get; set; }
		public string RUB40P2 { get; set; }
		public string RUB40P3 { get; set; }
		public string RUB40P4 { get; set; }
		public int? RUB40P5 { get; set; }
		public decimal? RUB41P1 { get; set; }
		public decimal? RUB42P1 { get; set; }
		public int? RUB43P1 { get; set; }
		public string RUB44P1 { get; set; }
		public decimal? RUB45P1 { get; set; }
		public decimal? RUB46P1 { get; set; }
		public string RUB47P1 { get; set; }
		public string SifraAkciza { get; set; }
		public byte? SpecifikacijaR44 { get; set; }

		/// <summary>
		/// Back reference to the owning declaration; it is virtual for the same lazy-loading reason
		/// as the collection on Deklaracija.
		/// </summary>
		public virtual Deklaracija Deklaracija { get; set; }
	}

    /// <summary>
    /// A flat tariff record with no relationship to the other classes; apart from the two display
    /// properties, every member is a plain stored value.
    /// </summary>
    public class vCarinskaTarifa
    {
		public vCarinskaTarifa()
		{
		}

		/// <summary>
		/// Returns null instead of Stopa when the row should show no rate, using the condition
		/// below.
		/// </summary>
		[NotMapped]
		public double? StopaDisplay
		{ get
			{
				// Operator precedence groups this as (RedniBroj > 0 & ExBroj == "00") | (TB.Length
				// < 10 & ExBroj == "00"). The non-short-circuit operators evaluate every operand,
				// so a null TB throws NullReferenceException even when the first group is already
				// true. Any ExBroj other than "00" returns the rate. For example, RedniBroj 0,
				// ExBroj "00" and a 4-character TB give null; the same row with a 10-character TB
				// gives Stopa.
				if (RedniBroj > 0 & ExBroj == "00" | TB.Length < 10 & ExBroj == "00")
					return null;
				else
					return Stopa;
			}
		}

		/// <summary>
		/// Uses the same condition as StopaDisplay, so a row shows or hides both display values
		/// together; changing one condition without the other makes them disagree.
		/// </summary>
		[NotMapped]
		public double? PDVDisplay
		{
			get
			{
				if (RedniBroj > 0 & ExBroj == "00" | TB.Length < 10 & ExBroj == "00")
					return null;
				else
					return PDV;
			}
		}

		public string Ex { get; set; }
        public string TarifnaOznaka { get; set; }
        public string TB { get; set; }
		public string ExBroj { get; set; }
		public int RedniBroj { get; set; }
        public string Naimenovanje { get; set; }
		/// <summary>
		/// Stopa and PDV are non-nullable doubles, so the display properties above return double?
		/// in order to be able to give null.
		/// </summary>
		public double Stopa { get; set; }
        public double PDV { get; set; }
        public string JM { get; set; }
        public string RezimIzvoz { get; set; }
        public string RezimUvoz { get; set; }
        public string RezimIzvozDodatak { get; set; }
        public string RezimUvozDodatak { get; set; }
		public int OdeljakID { get; set; }
		public int GlavaID { get; set; }
		public string SifraAkciza { get; set; }
		public string SifraPorez { get; set; }
		public string Sporazum { get; set; }
        public string SporazumKom { get; set; }
        public string DokUvoz { get; set; }
        public string DokUvozKom { get; set; }
        public string DokIzvoz { get; set; }
        public string DokIzvozKom { get; set; }
        public decimal IznosPorez { get; set; }
        public decimal AkcizaIznos { get; set; }
        public decimal AkcizaProcenat { get; set; }
        public string AkcizaJM { get; set; }
        public decimal PPDazbina { get; set; }
        public string PPJM { get; set; }
        public decimal SezonskaStopa { get; set; }
        public string SStpDatumOD { get; set; }
        public string SStpDatumDO { get; set; }
        public string EUPovlastica { get; set; }
        public decimal EUPovlasticaIznos { get; set; }
        public double? EUStopa { get; set; }
        public decimal AL { get; set; }
        public decimal BA { get; set; }
        public decimal MK { get; set; }
        public decimal MD { get; set; }
        public decimal HR { get; set; }
        public decimal CG { get; set; }
        public decimal UN1244 { get; set; }
        public decimal RU { get; set; }
        public decimal BLR { get; set; }
        public string ALPovl { get; set; }
        public string BAPovl { get; set; }
        public string MKPovl { get; set; }
        public string MDPovl { get; set; }
        public string CGPovl { get; set; }
        public string KSPovl { get; set; }
        public string RUPovl { get; set; }
        public string BLRPovl { get; set; }
        public decimal TR { get; set; }
        public string TRPovl { get; set; }
        public decimal ISL { get; set; }
        public string ISLPovl { get; set; }
        public decimal NOR { get; set; }
        public string NORPovl { get; set; }
        public decimal CH { get; set; }
        public string CHPovl { get; set; }
        public decimal LI { get; set; }
        public string LIPovl { get; set; }
        public decimal KZ { get; set; }
        public decimal NRDazbina { get; set; }
        public string NRJM { get; set; }
	}
}
