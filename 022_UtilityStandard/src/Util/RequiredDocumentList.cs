/*
 * Builds a table of required-document rules and answers "which documents does this status and type
 * need?" from it. Each row pairs a document code with a status from RequiredDocumentStatus and the
 * type codes it applies to. Some rows are always added. Others are added only when
 * Constants.UtilSettings.BaseJuris passes a StringUtil check against listed codes, or when
 * Constants.IsDemo is set. The table is rebuilt on every read of DocumentList, so a change to
 * BaseJuris or IsDemo takes effect on the next lookup. getRequiredDocumnets is the query over that
 * table and returns the matching document codes in the order their rows were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Static holder with no instance state; both members read global settings at call time.
    /// </summary>
    public class RequiredDocumentList
    {
        /// <summary>
        /// Row layout: Item1 is the document code returned to callers, Item2 is the status it is
        /// required under, and Item3 is the type codes it applies to. Because the getter builds a
        /// new list each time, a caller that adds or removes rows changes only its own copy, never
        /// later reads.
        /// </summary>
        public static List<Tuple<string, string, List<string>>> DocumentList
        {
            get
            {
                // Insertion order matters because getRequiredDocumnets keeps it; rows added
                // earlier appear earlier in its result.
                var returnValue = new List<Tuple<string, string, List<string>>>();

                // The list here names CFN twice; the lookup only asks whether any entry equals the
                // type, so a repeated code in one row changes nothing.
                returnValue.Add(new Tuple<string, string, List<string>>("PBQUE", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "CFF", "CFN" }));
                returnValue.Add(new Tuple<string, string, List<string>>("IDDEC", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC" }));
                // BSREG is the only INVOICE row that lists DEV, in every branch below. So
                // getRequiredDocumnets(INVOICE, "DEV") returns ["BSREG"] whatever BaseJuris is.
                returnValue.Add(new Tuple<string, string, List<string>>("BSREG", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "AJU", "CFN", "XFF", "DEV" }));
                returnValue.Add(new Tuple<string, string, List<string>>("LAPV", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF" }));
                returnValue.Add(new Tuple<string, string, List<string>>("BOSL", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF" }));
                returnValue.Add(new Tuple<string, string, List<string>>("LSA", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF" }));
                returnValue.Add(new Tuple<string, string, List<string>>("LRELS", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF" }));
                returnValue.Add(new Tuple<string, string, List<string>>("OPOAT", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF" }));
                // SRLV6 also repeats CFN; as with PBQUE, the repeat has no effect on matching.
                returnValue.Add(new Tuple<string, string, List<string>>("SRLV6", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF", "CFN", "CFF", "RTG", "RST", "RPT" }));
                returnValue.Add(new Tuple<string, string, List<string>>("STFMG", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF" }));
                returnValue.Add(new Tuple<string, string, List<string>>("STRNU", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF" }));
                returnValue.Add(new Tuple<string, string, List<string>>("ADENS", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN", "XFF" }));
                returnValue.Add(new Tuple<string, string, List<string>>("B3CSF", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CVF", "CFN" }));
                returnValue.Add(new Tuple<string, string, List<string>>("POA", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                returnValue.Add(new Tuple<string, string, List<string>>("POR", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "CFN" }));
                returnValue.Add(new Tuple<string, string, List<string>>("AOI", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC" }));
                returnValue.Add(new Tuple<string, string, List<string>>("SGN", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "RNC" }));

                // Rows in this block are added only when the StringUtil check of BaseJuris against
                // MB, MO and FL is false. DC, ID and CT are not among those three, so they get
                // these rows as well as their own blocks further down.
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "MB", "MO", "FL"))
                {
                    // BOSL already has an INVOICE row above, and no Distinct is applied in the
                    // lookup. With this block active, a type listed in both rows, such as AFL,
                    // yields BOSL twice in the result.
                    returnValue.Add(new Tuple<string, string, List<string>>("BOSL", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CMB", "AVE", "AXV", "AXF", "AXT", "EOD" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("SRF", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("OPR", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD" }));
                    // Nested inside the previous check, so these four INVOICE rows are added only
                    // for ID, which already passed the MB/MO/FL exclusion.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) { 
                        returnValue.Add(new Tuple<string, string, List<string>>("EDS", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD" }));
                        returnValue.Add(new Tuple<string, string, List<string>>("CBR", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD" }));
                        returnValue.Add(new Tuple<string, string, List<string>>("INS", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD" }));
                        returnValue.Add(new Tuple<string, string, List<string>>("POW", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD" }));
                    }
                    // IRF's type list has no AFL, so under INVOICE it matches only AAC or RWC,
                    // unlike most rows.
                    returnValue.Add(new Tuple<string, string, List<string>>("IRF", RequiredDocumentStatus.INVOICE, new List<string> { "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("SOU", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("ITA", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                }
                // The DC block is a separate if, not an else branch. It adds to the rows from the
                // block above rather than replacing them.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("DIC", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("INSF", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("ELD", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("INR", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CMB" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("TTL", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CMB", "AVE", "AXV", "AXF", "AXT", "EOD" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("LSC", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CVF", "CVN", "EOD", "VCV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("HVUT", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "CMB", "AVE", "AXV", "AXF", "AXT", "EOD" }));
                }
                // CT rows sit in their own if. INSF and S15 also appear in the DC and WY blocks,
                // but each juris adds only its own copy.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("IRP31", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("VDOT", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("VOSOS", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("PPUCR", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("IDOCP", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("S15", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("INSF", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("POS", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                }
                // WY adds INVOICE rows here and further rows in two more separate WY checks below,
                // one for CREDENTIALS and one for POSTPAYMENT.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("AMR", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("S15", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC" }));
                }

                // From here on the rows are mostly CREDENTIALS, POSTPAYMENT or SEARCH. IFC is the
                // last unconditional INVOICE row.
                returnValue.Add(new Tuple<string, string, List<string>>("IFC", RequiredDocumentStatus.INVOICE, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CMB" }));
                // HVUT and LSC are always present under CREDENTIALS, independent of the DC-only
                // INVOICE rows for the same codes above.
                returnValue.Add(new Tuple<string, string, List<string>>("HVUT", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "XFF", "CMB", "CVF", "CVN", "CWT", "EOD", "VCV" }));
                returnValue.Add(new Tuple<string, string, List<string>>("LSC", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CVF", "CVN", "EOD", "VCV", "CMB" }));

                // WY credentials rows. POS here also lists SFN, a code no other row in the table
                // uses.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("POS", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "SFN" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("CWR", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" })); 
                }
                // For MO, POS under CREDENTIALS matches only RWC, and TTL matches only AFL, AAC or
                // AVE.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("POS", RequiredDocumentStatus.CREDENTIALS, new List<string> { "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("TTL", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "AVE"}));
                }

                // The only POSTPAYMENT rows in the table. For any other juris, a POSTPAYMENT
                // lookup returns an empty list.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("INS", RequiredDocumentStatus.POSTPAYMENT, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CMB" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("SLT", RequiredDocumentStatus.POSTPAYMENT, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CMB" })); 
                }
                // The single SEARCH row, added unconditionally. For example,
                // getRequiredDocumnets(SEARCH, "CFN") returns ["POR"], and
                // getRequiredDocumnets(SEARCH, "RWC") returns an empty list.
                returnValue.Add(new Tuple<string, string, List<string>>("POR", RequiredDocumentStatus.SEARCH, new List<string> { "AFL", "AAC", "CFN" }));

                // WV is checked in its own if, independent of the demo/ID/AB/BC chain below. With
                // IsDemo set and BaseJuris WV, both sets of CREDENTIALS rows are added, so codes
                // such as BOSL and TTL can appear more than once.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("PVT", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("PF4", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("POA", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("POR", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "CFN" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("SGN", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "RNC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("DAU", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "RNC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("BOSL", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "CMB", "AVE", "AXV", "AXF", "AXT", "EOD" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("TTL", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "CMB", "AVE", "AXV", "AXF", "AXT", "EOD" }));
                }
                // IsDemo is checked first, so in demo mode this branch wins and the DC and CT
                // else-if branches are skipped even when BaseJuris is DC or CT.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "AB", "BC"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("IRF", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AAC", "AFL", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("SOU", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("ITA", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("SRF", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "CVF", "CVN", "CWT", "EOD" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("OPR", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "CVF", "CVN", "CWT", "EOD" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("BOSL", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "CMB", "AVE", "AXV", "AXF", "AXT", "CVF", "CVN", "CWT", "EOD" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("REG", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AAC", "AFL", "RWC", "AVE", "AXV", "AXF", "AXT", "CWT", "CMB" })); 
                    returnValue.Add(new Tuple<string, string, List<string>>("EDS", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "EOD", "CVF", "CWT", "CVN" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("CBR", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "CVF", "CWT", "CVN", "EOD" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("INS", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "CVF", "CWT", "CVN", "EOD" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("POW", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "CVF", "CWT", "CVN", "EOD" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("TTL", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "AXF", "AXT", "CMB", "CVF", "CWT", "CVN", "EOD" }));
                    // TRL, POT and POS match only the DEV type. Tracing CREDENTIALS with DEV: this
                    // branch gives ["TRL", "POT", "POS"], while a non-demo CT setup gives
                    // ["PLRTN"] from the branch below.
                    returnValue.Add(new Tuple<string, string, List<string>>("TRL", RequiredDocumentStatus.CREDENTIALS, new List<string> { "DEV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("POT", RequiredDocumentStatus.CREDENTIALS, new List<string> { "DEV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("POS", RequiredDocumentStatus.CREDENTIALS, new List<string> { "DEV" }));
                }
                else if(StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "DC"))
                {
                    returnValue.Add(new Tuple<string, string, List<string>>("POA", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("SOU", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("DIC", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("ELD", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("INSF", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("INR", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CMB" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("IFC", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CMB" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("TTL", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "CMB", "CVF", "CVN", "EOD" }));
                }
                else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "CT"))
                {
                    // CT credentials branch, reached only when neither of the two branches above
                    // applied. All but the last row share one twelve-code type list.
                    returnValue.Add(new Tuple<string, string, List<string>>("POW", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "XFF", "CMB", "CVF", "CVN", "CWT", "EOD", "VCV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("FADI", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "XFF", "CMB", "CVF", "CVN", "CWT", "EOD", "VCV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("INS", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "XFF", "CMB", "CVF", "CVN", "CWT", "EOD", "VCV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("VI", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "XFF", "CMB", "CVF", "CVN", "CWT", "EOD", "VCV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("INQ", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "XFF", "CMB", "CVF", "CVN", "CWT", "EOD", "VCV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("PLDT", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "XFF", "CMB", "CVF", "CVN", "CWT", "EOD", "VCV" }));
                    returnValue.Add(new Tuple<string, string, List<string>>("SLI", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AFL", "AAC", "RWC", "AVE", "AXV", "XFF", "CMB", "CVF", "CVN", "CWT", "EOD", "VCV" }));
                    // PLRTN is matched only by AXV, DEV or RWC. It is the only CT credentials row
                    // that lists DEV.
                    returnValue.Add(new Tuple<string, string, List<string>>("PLRTN", RequiredDocumentStatus.CREDENTIALS, new List<string> { "AXV", "DEV", "RWC" }));
                }

                // The result can hold several rows with the same Item1 and Item2. Callers see
                // every one of them.
                return returnValue;
            }
        }

        /// <summary>
        /// Takes a status value (compared with Item2) and a type code (looked up in Item3). It
        /// returns the Item1 codes of every matching row, reading DocumentList once per call.
        /// </summary>
        public static List<string> getRequiredDocumnets(string suppRequiredDocumentStatus, string supType)
        {
            // Both comparisons use string.Equals, so they are exact and case-sensitive: a type of
            // "afl" matches nothing. A null status or type compares unequal to every row and gives
            // an empty list, not an exception. Where keeps insertion order, and duplicates from
            // repeated rows are kept.
            var returnValue = DocumentList.Where(a => a.Item2.Equals(suppRequiredDocumentStatus) && a.Item3.Any(b => b.Equals(supType))).Select(a => a.Item1).ToList();
            // The list is never null; no match gives an empty list.
            return returnValue;
        }
    }
}
