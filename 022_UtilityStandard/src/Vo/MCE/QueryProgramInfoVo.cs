/*
 * Describes one customer and that customer's programs. Top-level identity fields sit on
 * QueryProgramInfoVo, with one optional object per program and NSF and Error objects. Programs
 * share row types: IRP and IFTA list Fleet rows, ODOW and HWWT list Permit rows, and UCR, SC and
 * OA list Item rows. PT is a single object with Permit's fields. Every date is a string and every
 * reference is null until set, so readers must check each program object and list.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.MCE
{
    public class QueryProgramInfoVo
    {
        /// <summary>
        /// Nullable int here, while Item.CustomerID is a string, so comparing the two needs a
        /// conversion.
        /// </summary>
        public int? CustomerID { get; set; }
        public string LegalName { get; set; }
        public string DbaName { get; set; }
        public string ProgramType { get; set; }
        public string CustomerStatus { get; set; }
        /// <summary>
        /// Each program or status object is null when it is not set; nothing here creates them.
        /// </summary>
        public NSF NSF { get; set; }
        public Error Error { get; set; }
        public IRP IRP { get; set; }
        public IFTA IFTA { get; set; }
        public ODOW ODOW { get; set; }
        public HWWT HWWT { get; set; }
        public UCR UCR { get; set; }
        public SC SC { get; set; }
        public OA OA { get; set; }
        public PT PT { get; set; }
    }
}

namespace Utility.Standard.Vo.MCE
{
    /// <summary>
    /// Holds a forgiveness date string and a debt flag.
    /// </summary>
    public class NSF
    {
        public string ForgivenessDate { get; set; }
        /// <summary>
        /// A nullable bool, so it has three states: true, false and unknown (null).
        /// </summary>
        public bool? HasUnreclaimedDebt { get; set; }
    }

    /// <summary>
    /// The fleet row type used by both IRP and IFTA.
    /// </summary>
    public class Fleet
    {
        public string StatusEffectiveDate { get; set; }
        public string Status { get; set; }
        public string FleetNumber { get; set; }
        public string StatusExpirationDate { get; set; }
        public string FleetType { get; set; }
    }

    public class IRP
    {
        public string Status { get; set; }
        public List<Fleet> Fleets { get; set; }
    }

    public class IFTA
    {
        public string Status { get; set; }
        public List<Fleet> Fleets { get; set; }
    }

    /// <summary>
    /// The permit row type listed by both ODOW and HWWT.
    /// </summary>
    public class Permit
    {
        public string OccurredDate { get; set; }
        public string EffectiveDate { get; set; }
        public string PermitNumber { get; set; }
        public string PermitType { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Status { get; set; }
    }

    public class ODOW
    {
        public string Status { get; set; }
        public List<Permit> Permits { get; set; }
    }

    public class HWWT
    {
        /// <summary>
        /// Carries two separate status strings, HWStatus and WTStatus, with one shared permit list.
        /// </summary>
        public string HWStatus { get; set; }
        public string WTStatus { get; set; }
        public List<Permit> Permits { get; set; }
    }

    /// <summary>
    /// The generic row type used by UCR, SC and OA. Its OAType, Activity and SubProgramStatus
    /// fields are all present on each row whichever program holds it.
    /// </summary>
    public class Item
    {
        public string StatusEffectiveDate { get; set; }
        public string StatusExpirationDate { get; set; }
        public string SubProgramStatus { get; set; }
        public string OAType { get; set; }
        public string Activity { get; set; }
        public string Status { get; set; }
        public string CustomerID { get; set; }
    }

    public class UCR
    {
        public string Status { get; set; }
        public List<Item> Items { get; set; }
    }

    public class SC
    {
        public string Status { get; set; }
        public List<Item> Items { get; set; }
    }

    public class OA
    {
        /// <summary>
        /// Carries three status strings alongside its Item list.
        /// </summary>
        public string IeStatus { get; set; }
        public string IrStatus { get; set; }
        public string SsrsStatus { get; set; }
        public List<Item> Items { get; set; }
    }

    /// <summary>
    /// Has the same fields as Permit but is its own type, held as a single object rather than a
    /// list.
    /// </summary>
    public class PT
    {
        public string OccurredDate { get; set; }
        public string EffectiveDate { get; set; }
        public string PermitNumber { get; set; }
        public string PermitType { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Status { get; set; }
    }
}
