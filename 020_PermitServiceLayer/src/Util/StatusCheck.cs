/*
 * Answers whether a client may perform a given kind of transaction, or which numbered code applies
 * to it, from three single-letter status codes: an IRP status, an IFTA status and an overall
 * client status. Every method takes the same three strings in the order irpStatus, iftaStatus,
 * clientStatus and picks one of three rule tables: one for a null IRP status, one for a null IFTA
 * status, and one for both present. Each table is a run of independent if-tests that overwrite a
 * default, which is true for the boolean methods and an empty string for the string ones. The
 * methods share no state, so they can be called in any order.
 */
using System.Linq;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Null is the only value that changes which table is used. Comparisons use string equality,
    /// which is exact and case-sensitive, so "c" or "C " matches no rule and the default stands.
    /// </summary>
    public static class StatusCheck
    {
        //26. Client Processing Allowed/Disallowed – Escrow/Prepay: This restriction to client processing applies if
        //irpClientStatus = ‘C’ AND iftaClientStatus = ‘C’


        public static bool Client_Processing_Allowed_Escrow_Prepay(string irpStatus, string iftaStatus,string clientStatus)
        {

            // Starts as allowed; only an exact match below turns it off.
            bool actions = true;
            // When both IRP and IFTA are null this branch is still taken, and because null never
            // equals "C" the result stays true. Example: irp null, ifta "C", client "C" gives
            // false; irp null, ifta "A", client "C" gives true.
            if (irpStatus == null)
            {
                if (clientStatus == "C" && iftaStatus == "C")
                {
                    actions = false;
                }
               
            }

            else if (iftaStatus == null)
            {
                // Reached only with a non-null IRP status and a null IFTA status, so the IRP code
                // takes the place of the missing IFTA one in the test.
                if (clientStatus == "C" && irpStatus == "C")
                {
                    actions = false;
                }               
                
            }

            else if (irpStatus != null && iftaStatus != null)
            {
                // Both codes are present here, and all three must be "C" to deny, so irp "C", ifta
                // "A", client "C" stays allowed.
                if (clientStatus == "C" && irpStatus == "C" && iftaStatus == "C")
                {
                    actions = false;
                }
               
            }
           
            return actions;
        }
       
        public static bool Allow_Payment_IRPIFTA(string irpStatus, string iftaStatus, string clientStatus)
        {

            bool actions = true;
            if (irpStatus == null)
            {
                
            }

            else if (iftaStatus == null)
            {
                
            }

            else if (irpStatus != null && iftaStatus != null)
            {
                
            }
           
            return actions;
        }
        //2. Disallowed IRP a/or IFTA Transactions: Disallow Processes/Transactions based upon combinations of the IRP Client Status (irpClientStatus), the IFTA Client Status (iftaClientStatus), and the Client Status (clientStatus).  If the Client Status (clientStatus) is one of the conditions listed in the table below, then do not allow ANY transactions to the Client (from Manage Client Set-Up - grayed-out).  If the IRP Client Status (irpClientStatus) is one of the conditions listed in the table below, then do not allow ANY IRP transactions for the Client to be performed (from Manage Client Set-Up - grayed-out).  If the IFTA Client Status (iftaClientStatus) is one of the conditions listed in the table below, then do not allow ANY IFTA transactions for the Client to be performed (from Manage Client Set-Up - grayed-out).

        public static bool Allow_IRP_Processing(string irpStatus, string iftaStatus, string clientStatus)
        {
                // Default is allowed, and each rule below can only clear it, so the order of the
                // tests has no effect on the result and several matches give the same false as
                // one.
                bool actions = true;
            // With no IRP status, the deny rules pair client "P" with IFTA "A", "B", "C" or "S",
            // client "S" with IFTA "A", "C" or "S", and client "C" with IFTA "C". Example: client
            // "P", ifta "B" gives false; client "S", ifta "B" gives true. If IFTA is null as well,
            // nothing matches and the result is true.
            if (irpStatus == null) 
            {
                if (clientStatus == "P"  && iftaStatus == "B")
                {
                    actions = false;

                }

                if (clientStatus == "P" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "P" && iftaStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "P" && iftaStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "S" && iftaStatus == "A")
                {
                    actions = false;
                }
                if (clientStatus == "S" && iftaStatus == "C")
                {
                    actions = false;
                }
                if (clientStatus == "S" && iftaStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "C" && iftaStatus == "C")
                {
                    actions = false;
                }
               

            }

            else if (iftaStatus  == null )
            {
                // Only a non-null IRP status with a null IFTA status gets here; each pair tests
                // clientStatus against irpStatus.
                if (clientStatus == "P" && irpStatus == "A")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "P")
                {
                    actions = false;

                }
                if (clientStatus == "S" && irpStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "S")
                {
                    actions = false;

                }
                // Client "A" is denied here only together with IRP "C"; client "A" with IRP "A"
                // matches no rule and stays allowed.
                if (clientStatus == "A" && irpStatus  == "C")
                {
                    actions = false;

                }
                if (clientStatus == "C" && irpStatus == "C")
                {
                    actions = false;

                }

                if (clientStatus == "P" && irpStatus == "C")
                {
                    actions = false;
                }

                // Applies whatever the client status is, so IRP "P" alone denies. For example,
                // client "A", irp "P" gives false even though no pair above names it.
                if (irpStatus == "P")
                {
                    actions = false;
                }

            }

            else if (irpStatus != null && iftaStatus != null)
            {
                // Three-way table used when both codes are present; every test needs all three to
                // match exactly. Example: client "P", irp "A", ifta "B" gives false, while client
                // "P", irp "A", ifta "A" matches none and gives true.
                if (clientStatus == "P" && irpStatus == "A" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "S")
                {
                    actions = false;

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "S" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "S")
                {
                    actions = false;

                }
                // The client "A" rows all need IRP "C", together with IFTA "A", "B" or "S"; client
                // "A", irp "C", ifta "C" is allowed.
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "C" && irpStatus == "C" && iftaStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "S")
                {
                    actions = false;

                }

                // As in the IFTA-null branch, IRP "P" denies regardless of the client and IFTA
                // codes.
                if (irpStatus == "P")
                {
                    actions = false;
                }
            }
           
            // True unless a rule matched; a status combination outside the tables, or any
            // lowercase code, is treated as allowed.
            return actions;
        }

        //4. Disallowed IRP Credential Transactions: Disallow Credential Transactions and present messages based upon combinations of the IRP Client Status (irpClientStatus), the IFTA Client Status (iftaClientStatus), and the Client Status (clientStatus).  If a Credential Transaction meets the IRP and/or IFTA transaction logic to allow the transaction, then check to see if the transaction should NOT be allowed due to the combination of the IRP Client Status (irpClientStatus), the IFTA Client Status (iftaClientStatus), and the Client Status (clientStatus).  If the Client Status (clientStatus) is one of these combinations, then present the corresponding message and do not allow ANY Credential Transactions for the Client to be performed.  If the IRP Client Status (irpClientStatus) is one of these combinations, then present the corresponding message and do not allow IRP Credential Transactions for the Client to be performed.  If the IFTA Client Status (iftaClientStatus) is one of these combinations, then present the corresponding message and do not allow IFTA Credential Transactions for the Client to be performed.

        public static bool Issue_IRP_Credentials(string irpStatus, string iftaStatus, string clientStatus)
        {

            // Same default-true, deny-on-match pattern as Allow_IRP_Processing, with its own table
            // for the null-IRP case.
            bool actions = true;
            if (irpStatus == null)
            {
                // With no IRP status the rules key on IFTA "P" (client "B", "A", "C" or "S"), on
                // IFTA "S" (client "A", "C" or "S") and on the pair client "C" with IFTA "C".
                // Example: client "A", ifta "P" gives false; client "P", ifta "P" matches none and
                // gives true.
                if (clientStatus == "B" && iftaStatus == "P")
                {
                    actions = false;

                }
                if (clientStatus == "A" && iftaStatus == "P")
                {
                    actions = false;

                }
                if (clientStatus == "C" && iftaStatus == "P")
                {
                    actions = false;

                }
                if (clientStatus == "S" && iftaStatus == "P")
                {
                    actions = false;

                }
                if (clientStatus == "A" && iftaStatus == "S")
                {
                    actions = false;

                }
                if (clientStatus == "C" && iftaStatus == "S")
                {
                    actions = false;

                }
                if (clientStatus == "S" && iftaStatus == "S")
                {
                    actions = false;

                }
                if (clientStatus == "C" && iftaStatus == "C")
                {
                    actions = false;

                }
            }

            else if (iftaStatus == null)
            {
                // The null-IFTA and both-present tables here hold the same combinations as in
                // Allow_IRP_Processing, including the catch-all on IRP "P". For a non-null IRP
                // status the two methods therefore agree, but the tables are separate copies, so
                // editing one does not change the other.
                if (clientStatus == "P" && irpStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P")
                {
                    actions = false;

                }
                if (clientStatus == "S" && irpStatus == "S")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "S")
                {
                    actions = false;

                }
                if (clientStatus == "A" && irpStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "C" && irpStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "C")
                {
                    actions = false;

                }

                // IRP "P" denies with any client status, which also covers the client "P" with IRP
                // "P" row above.
                if (irpStatus == "P")
                {
                    actions = false;
                }

            }

            else if (irpStatus != null && iftaStatus != null)
            {
                // Example: client "S", irp "S", ifta "B" matches no row and returns true, while
                // IFTA "A", "C" or "S" with the same client and IRP codes returns false.
                if (clientStatus == "P" && irpStatus == "A" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "C" )
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "S")
                {
                    actions = false;

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "S" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "S")
                {
                    actions = false;

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "C" && irpStatus == "C" && iftaStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "S")
                {
                    actions = false;

                }
                // Catch-all placed after the table; because every rule only sets false, its
                // position does not matter.
                if (irpStatus == "P")
                {
                    actions = false;
                }

            }
            return actions;
        }

        public static bool UptoDate_PenaltyAmt_IRPIFTA(string irpStatus, string iftaStatus, string clientStatus)
        {

            bool actions = true;
            if (irpStatus == null)
            {

            }

            else if (iftaStatus == null)
            {

            }

            else if (irpStatus != null && iftaStatus != null)
            {

            }
            return actions;
        }

        public static bool Issue_IFTA_Renewal_License_Decals(string irpStatus, string iftaStatus, string clientStatus)
        {
            // Default allowed; the rows below only deny.
            bool actions = true;

            // With no IRP status, client "A" is denied with IFTA "B", "C" or "S", client "P" with
            // "A", "B", "C" or "S", client "S" with "A", "C" or "S", and client "C" with "C" or
            // "S". Example: client "A", ifta "A" is the only client "A" combination left allowed,
            // and client "C", ifta "A" is also allowed.
            if (irpStatus == null)
            {
                if (clientStatus == "A" && iftaStatus == "C")
                {
                    actions = false;
                }
                if (clientStatus == "A" && iftaStatus == "B")
                {
                    actions = false;
                }
                if (clientStatus == "P" && iftaStatus == "B")
                {
                    actions = false;
                }
                if (clientStatus == "A" && iftaStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "P" && iftaStatus == "A") 
                {
                    actions = false;
                }
                if (clientStatus == "P" && iftaStatus == "C")
                {
                    actions = false;
                }

                if (clientStatus == "P" && iftaStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "S" && iftaStatus == "A")
                {
                    actions = false;
                }
                if (clientStatus == "S" && iftaStatus == "C")
                {
                    actions = false;
                }
                if (clientStatus == "S" && iftaStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "C" && iftaStatus == "C")
                {
                    actions = false;
                }
                if (clientStatus == "C" && iftaStatus == "S")
                {
                    actions = false;
                }


            }

            else if (iftaStatus == null)
            {
                // With only an IRP status, client "P" is denied with IRP "A", "P" or "S", client
                // "S" with IRP "S", and client "C" with IRP "C" or "P". There is no catch-all on
                // IRP "P" here, so client "A", irp "P" returns true, and client "A", irp "C" is
                // allowed too, unlike in the two IRP checks.
                if (clientStatus == "P" && irpStatus == "A")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "P")
                {
                    actions = false;
                }
                if (clientStatus == "S" && irpStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "C" && irpStatus == "C")
                {
                    actions = false;
                }
                if (clientStatus == "C" && irpStatus == "P")
                {
                    actions = false;
                }
                

            }

            else if (irpStatus != null && iftaStatus != null)
            {
                // Both codes present. Client "A" with IRP "A" is denied for IFTA "B", "C" or "S"
                // but allowed for IFTA "A". Example: client "A", irp "A", ifta "C" gives false;
                // client "A", irp "C", ifta "A" has no row and gives true.
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "C")
                {
                    actions = false;
                }
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "B")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "A" && iftaStatus == "B")
                {
                    actions = false;
                }
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "S") 
                {
                    actions = false;
                }
                // Without a catch-all on IRP "P", client "A", irp "P", ifta "A" returns true,
                // while the client "P" rows with IRP "P" deny for IFTA "A", "B", "C" and "S".
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "A")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "C")
                {
                    actions = false;
                }

                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "B")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "A")
                {
                    actions = false;
                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "C")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "S" && iftaStatus == "B")
                {
                    actions = false;
                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "S")
                {
                    actions = false;
                }
                if (clientStatus == "C" && irpStatus == "C" && iftaStatus == "C")
                {
                    actions = false;
                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = false;
                }
                if (clientStatus == "P" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = false;
                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "S")
                {
                    actions = false;
                }
               

            }
            return actions;
        }

        public static bool IRP_Deletions_NoFeeAmends(string irpStatus, string iftaStatus, string clientStatus)
        {

            // Default allowed; the rows below only deny.
            bool actions = true;
            // With no IRP status, the denied pairs are client "A" with IFTA "A", "B" or "S",
            // client "P" with IFTA "B", and client "C" with IFTA "C". Example: client "A", ifta
            // "C" gives true.
            if (irpStatus == null)
            {
                if (clientStatus == "A" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "C" && iftaStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "A" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "P" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "A" && iftaStatus == "S")
                {
                    actions = false;

                }
                
            }

            else if (iftaStatus == null)
            {
                // With only an IRP status, every deny row needs IRP "C" and a client status of
                // "A", "C" or "P"; any other IRP code, "P" included, is allowed.
                if (clientStatus == "A" && irpStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "C" && irpStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "C")
                {
                    actions = false;

                }

            }

            else if (irpStatus != null && iftaStatus != null)
            {
                // Both present: again every row needs IRP "C". Example: client "A", irp "C", ifta
                // "C" matches none and returns true, but IFTA "A", "B" or "S" with the same client
                // and IRP codes returns false.
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "A")
                {
                    actions = false;

                }
                if (clientStatus == "C" && irpStatus == "C" && iftaStatus == "C")
                {
                    actions = false;

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "P" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = false;

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "S")
                {
                    actions = false;

                }
               
            }

            return actions;
        }
        //30. IFTA File Tax Returns: Process/Transaction allowed depending upon the IRP Client Status (irpClientStatus), the IFTA Client Status (iftaClientStatus), and the Client Status (clientStatus).

        public static string IFTA_File_TaxReturns(string irpStatus, string iftaStatus, string clientStatus)
        {

            // Returns one of the codes "0" to "4" for a matched combination, or the empty string
            // when nothing matches, so callers must handle "" as well as the five codes. The
            // combinations within each table are distinct, so at most one assignment runs.
            string actions = "";
            // Null IRP: the code depends on the client and IFTA statuses only. Example: client
            // "P", ifta "A" returns "1"; client "C", ifta "A" matches no row and returns "".
            if (irpStatus == null)
            {
                if (clientStatus == "A" && iftaStatus == "A")
                {
                    actions = "4";

                }
                if (clientStatus == "A" && iftaStatus == "C")
                {
                    actions = "4";

                }
                if (clientStatus == "A" && iftaStatus == "B")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && iftaStatus == "B")
                {
                    actions = "0";

                }

                if (clientStatus == "A" && iftaStatus == "S")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && iftaStatus == "A")
                {
                    actions = "1";

                }
                if (clientStatus == "P" && iftaStatus == "C")
                {
                    actions = "4";

                }
                if (clientStatus == "P" && iftaStatus == "S")
                {
                    actions = "0";

                }
                // Client "S" rows give "2" for IFTA "A" or "C" and "0" for IFTA "S".
                if (clientStatus == "S" && iftaStatus == "A")
                {
                    actions = "2";

                }
                if (clientStatus == "S" && iftaStatus == "C")
                {
                    actions = "2";

                }
                if (clientStatus == "S" && iftaStatus == "S")
                {
                    actions = "0";

                }
                // The only row in this table yielding "3"; the all-"C" combination yields "3" in
                // the other two tables as well.
                if (clientStatus == "C" && iftaStatus == "C")
                {
                    actions = "3";

                }
            }

            else if (iftaStatus == null)
            {
                // Null IFTA: the IRP status takes the IFTA status's place in the pairs. Client "A"
                // with IRP "A" or "C" returns "4", client "P" with any listed IRP code returns
                // "0", client "S" with IRP "S" returns "2".
                if (clientStatus == "A" && irpStatus == "A")
                {
                    actions = "4";

                }
                if (clientStatus == "P" && irpStatus == "A")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && irpStatus == "P")
                {
                    actions = "0";

                }
                if (clientStatus == "S" && irpStatus == "S")
                {
                    actions = "2";

                }
                if (clientStatus == "P" && irpStatus == "S")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && irpStatus == "C")
                {
                    actions = "4";

                }
                if (clientStatus == "C" && irpStatus == "C")
                {
                    actions = "3";

                }
                if (clientStatus == "P" && irpStatus == "C")
                {
                    actions = "0";

                }
               

            }

            else if (irpStatus != null && iftaStatus != null)
            {
                // Both present: each listed row returns the same code that the null-IRP table
                // gives for its client and IFTA codes. For example, client "P", irp "P", ifta "A"
                // gives "1", as client "P", ifta "A" does there. The IRP code must still match a
                // row, so client "P", irp "A", ifta "A" has none and returns "".
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "A")
                {
                    actions = "4";

                }
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "C")
                {
                    actions = "4";

                }
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "B")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && irpStatus == "A" && iftaStatus == "B")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "S")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "A")
                {
                    actions = "1";

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "C")
                {
                    actions = "4";

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "B")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "S")
                {
                    actions = "0";

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "A")
                {
                    actions = "2";

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "C")
                {
                    actions = "2";

                }
                if (clientStatus == "P" && irpStatus == "S" && iftaStatus == "B")
                {
                    actions = "0";

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "S")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "A")
                {
                    actions = "4";

                }
                if (clientStatus == "C" && irpStatus == "C" && iftaStatus == "C")
                {
                    actions = "3";

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "S")
                {
                    actions = "0";

                }
                

            }
            // An empty string means no row matched.
            return actions;
        }

        public static string Refund_Processing_IRPIFTA(string irpStatus, string iftaStatus, string clientStatus)
        {

            // Same shape as IFTA_File_TaxReturns, with codes "0" to "3" and "" when nothing
            // matches. The combinations within each table are distinct, so at most one row
            // assigns.
            string actions = "";
            // Null IRP: every client "P" row gives "1". Client "S" gives "3" for IFTA "A" or "C"
            // and "1" for "S", and client "A" gives "0" for IFTA "A" or "C" and "2" for "B" or
            // "S". Example: client "A", ifta "B" returns "2".
            if (irpStatus == null)
            {
                if (clientStatus == "A" && iftaStatus == "A")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && iftaStatus == "C")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && iftaStatus == "B")
                {
                    actions = "2";

                }
                if (clientStatus == "P" && iftaStatus == "B")
                {
                    actions = "1";

                }
                if (clientStatus == "A" && iftaStatus == "S")
                {
                    actions = "2";

                }
                if (clientStatus == "P" && iftaStatus == "A")
                {
                    actions = "1";
                }
                if (clientStatus == "P" && iftaStatus == "C")
                {
                    actions = "1";

                }
                if (clientStatus == "P" && iftaStatus == "S")
                {
                    actions = "1";

                }
                if (clientStatus == "S" && iftaStatus == "A")
                {
                    actions = "3";

                }
                if (clientStatus == "S" && iftaStatus == "C")
                {
                    actions = "3";

                }
                if (clientStatus == "S" && iftaStatus == "S")
                {
                    actions = "1";

                }
                if (clientStatus == "C" && iftaStatus == "C")
                {
                    actions = "0";

                }
            }

            else if (iftaStatus == null)
            {
                // Null IFTA: the client "P" rows all give "1", the client "A" and "C" rows give
                // "0", and client "S" with IRP "S" gives "3".
                if (clientStatus == "A" && irpStatus == "A")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && irpStatus == "A")
                {
                    actions = "1";

                }
                if (clientStatus == "P" && irpStatus == "P")
                {
                    actions = "1";

                }
                if (clientStatus == "S" && irpStatus == "S")
                {
                    actions = "3";

                }
                if (clientStatus == "P" && irpStatus == "S")
                {
                    actions = "1";

                }
                if (clientStatus == "A" && irpStatus == "C")
                {
                    actions = "0";

                }
                if (clientStatus == "C" && irpStatus == "C")
                {
                    actions = "0";

                }
                if (clientStatus == "P" && irpStatus == "C")
                {
                    actions = "1";

                }
              

            }

            else if (irpStatus != null && iftaStatus != null)
            {
                // Both present: each listed row returns the same code that the null-IRP table
                // gives for its client and IFTA codes. For example, client "A", irp "C", ifta "S"
                // returns "2", like client "A", ifta "S" above. Combinations not listed, such as
                // client "S", irp "A", ifta "A", return "".
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "A")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "C")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "B")
                {
                    actions = "2";

                }
                if (clientStatus == "P" && irpStatus == "A" && iftaStatus == "B")
                {
                    actions = "1";

                }
                if (clientStatus == "A" && irpStatus == "A" && iftaStatus == "S")
                {
                    actions = "2";

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "A")
                {
                    actions = "1"; 

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "C")
                {
                    actions = "1";

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "B")
                {
                    actions = "1";

                }
                if (clientStatus == "P" && irpStatus == "P" && iftaStatus == "S")
                {
                    actions = "1";

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "A")
                {
                    actions = "3";

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "C")
                {
                    actions = "3";

                }
                if (clientStatus == "P" && irpStatus == "S" && iftaStatus == "B")
                {
                    actions = "1";

                }
                if (clientStatus == "S" && irpStatus == "S" && iftaStatus == "S")
                {
                    actions = "1";

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "A")
                {
                    actions = "0";

                }
                if (clientStatus == "C" && irpStatus == "C" && iftaStatus == "C")
                {
                    actions = "0";

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = "2";

                }
                if (clientStatus == "P" && irpStatus == "C" && iftaStatus == "B")
                {
                    actions = "1";

                }
                if (clientStatus == "A" && irpStatus == "C" && iftaStatus == "S")
                {
                    actions = "2";
                }
               

            }
            return actions;
        }

        public static bool Allow_Audit_Error_Correction_IRP_IFTA(string irpStatus, string iftaStatus, string clientStatus)
        {

            bool actions = true;
            if (irpStatus == null)
            {

            }

            else if (iftaStatus == null)
            {

            }

            else if (irpStatus != null && iftaStatus != null)
            {

            }
            return actions;
        }
        

    }
}
