/*
 * Holds two lookup tables that chain together. UnsafeCode maps a code string to a letter, and
 * UnsafeCodeDetails maps that letter to a description, so "55" gives "D" and then "OOSO
 * Unsat/Unfit". Every letter produced by the first table is a key in the second.
 */
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    public class VehicleUnsafeCode
    {
        /// <summary>
        /// Each read builds a new dictionary, so a caller may change the returned one without
        /// affecting later reads, but it is rebuilt on every access.
        /// </summary>
        public static Dictionary<string, string> UnsafeCode
        {
            get
            {
                Dictionary<string, string> severity = new Dictionary<string, string>();
                severity.Add("52", "A");
                severity.Add("53", "B");
                severity.Add("54", "C");
                severity.Add("55", "D");
                severity.Add("56", "P");
                severity.Add("57", "E");
                severity.Add("58", "Q");
                severity.Add("60", "F");
                severity.Add("61", "G");
                severity.Add("62", "H");
                severity.Add("63", "I");
                severity.Add("64", "J");
                severity.Add("65", "K");
                severity.Add("66", "L");
                severity.Add("67", "M");
                severity.Add("68", "O");
                // Keys are strings and not all numeric, so "99X" must be passed as text; a code
                // that is not listed makes the indexer throw KeyNotFoundException, while
                // TryGetValue returns false.
                severity.Add("99X", "X");

                return severity;
            }
        }

        /// <summary>
        /// Built fresh on each read, like UnsafeCode; its 17 keys match the 17 letters that table
        /// yields, and Add would throw if any letter were listed twice.
        /// </summary>
        public static Dictionary<string, string> UnsafeCodeDetails
        {
            get
            {
                Dictionary<string, string> severity = new Dictionary<string, string>();
                severity.Add("A", "OOSO Revocation or Suspension of Operating Authority and Intrastate OOS");
                severity.Add("B", "OOSO Revocation or Suspension of For Hire OA and Intrastate OOS");
                severity.Add("C", "OOSO Imminent Hazard");
                severity.Add("D", "OOSO Unsat/Unfit");
                severity.Add("E", "OOSO Failure to Pay Fine for Safety Violation");
                severity.Add("F", "OOSO Imminent Hazard and Intrastate Out of Service");
                severity.Add("G", "OOSO Unsat/Unfit and Intrastate Out of Service");
                severity.Add("H", "OOSO Failure to Pay and Intrastate Out of Service");
                severity.Add("I", "OOSO New Entrant Revoked for Refusal of Audit/No Contact");
                severity.Add("J", "OOSO New Entrant Revoked for Failure of Safety Audit");
                severity.Add("K", "OOSO Revocation or Suspension of Operating Authority");
                severity.Add("L", "OOSO Revocation or Suspension of For Hire Operating Authority");
                severity.Add("M", "OOSO New Entrant Revoked for Refusal of Audit/No Contact and Intrastate OOS");
                severity.Add("O", "OOSO New Entrant Revoked for Failure of Safety Audit and Intrastate OOS");
                severity.Add("P", "OOSO New Entrant Revoked – Expedited Actions & Intrastate OOS");
                severity.Add("Q", "OOSO New Entrant Revoked – Expedited Actions");
                severity.Add("X", "Vehicle level suspension");
                return severity;
            }
        }
    }
}
