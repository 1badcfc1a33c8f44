/*
 * Holds one row of the declarations list as Entity Framework reads it, with no behaviour of its
 * own: identifiers, status, the dates of each step, parties and totals. [Serializable] lets the
 * binary formatter copy whole instances. OrderNo is the only member kept out of the database
 * mapping.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Row of the view vDeclaration that lists declarations.
    /// </summary>
    [Serializable]
    public class vDeclaration
    {
        /// <summary>
        /// DID is a non-nullable int, so every row carries one; the declaration repository's
        /// GetDeclarationFull takes this number to load the whole declaration.
        /// </summary>
        public int DID { get; set; }
        public string OUID { get; set; }
        public string PositionMark { get; set; }
        public string LRN { get; set; }
        public int LRNNo { get; set; }
        public string MRN { get; set; }
        public string Descr { get; set; }
        public DateTime DeclDate { get; set; }
        public string StatusID { get; set; }
        public bool FallBack { get; set; }
        /// <summary>
        /// These nullable timestamps are null when the column holds no value, so callers must test
        /// HasValue before using them; DeclDate, by contrast, is never null.
        /// </summary>
        public DateTime? AcceptDT { get; set; }
        public DateTime? ReleaseDT { get; set; }
        public DateTime? DateLimit { get; set; }
        public DateTime? WriteOffDate { get; set; }
        public DateTime? AmendmentDT { get; set; }
        public string DeclarationType { get; set; }
        public bool SimplProcDept { get; set; }
        public string SimplProcID { get; set; }
        public int Security { get; set; }
        public decimal? TotalGrossMass { get; set; }
        public int? EstCustDebt { get; set; }
        public string CountryDispatch { get; set; }
        public string HolderName { get; set; }
        public string ConsigneeName { get; set; }
        public string ConsignorName { get; set; }
        public string RefDocNo { get; set; }
        public DateTime? CancelTS { get; set; }
        public DateTime? RgstTS { get; set; }
        public DateTime? DiscrpDT { get; set; }
        public bool IsRegistered { get; set; }
        /// <summary>
        /// byte? limits the message status to 0–255 or null.
        /// </summary>
        public byte? MessageStatusID { get; set; }
        public string StatusDescr { get; set; }
        public int LPSStatus { get; set; }
        public string IdentMeanDept { get; set; }

        /// <summary>
        /// Row number of the printed declarations list, not stored.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public int OrderNo { get; set; }
    }
}
