/*
 * Carries one row of arrival notice data together with the employee name as plain auto-properties,
 * with no change tracking; nullable types mark the columns that may come back empty.
 */
using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// Row of the view vArrivalNotice that lists arrival notices with the employee name.
    /// </summary>
    [Serializable]
    public class vArrivalNotice
    {
        public int DAID { get; set; }
        public int? DID { get; set; }
        public string MRN { get; set; }
        public string StatusID { get; set; }
        /// <summary>
        /// StatusDT, CreateDT and UpdateDT are non-nullable, so EF cannot load a row whose value in
        /// any of them is NULL.
        /// </summary>
        public DateTime StatusDT { get; set; }
        public DateTime CreateDT { get; set; }
        public DateTime UpdateDT { get; set; }
        public string EmpID { get; set; }
        public string EmpName { get; set; }
        public string Descr { get; set; }
        public string Remark { get; set; }
        public string LocationType { get; set; }
        public string LocationID { get; set; }
        public string LocationAuthNo { get; set; }
        public string LocationAdditID { get; set; }
        public string LocationUNCode { get; set; }
        public string CODeparture { get; set; }
        /// <summary>
        /// SimplifideProcedure, ArrNotificationDate and Incindent are nullable, so a missing value
        /// reads as null rather than false or the minimum date.
        /// </summary>
        public bool? SimplifideProcedure { get; set; }
        public string SimpProcID { get; set; }
        public DateTime? ArrNotificationDate { get; set; }
        public bool? Incindent { get; set; }
        public string CODestinationActual { get; set; }
        public string TraderID { get; set; }
        /// <summary>
        /// MessageStatusID is a nullable byte, so a row without a status reads as null and not as
        /// 0.
        /// </summary>
        public byte? MessageStatusID { get; set; }
        public string IdentityMeansArrival { get; set; }
    }
}
