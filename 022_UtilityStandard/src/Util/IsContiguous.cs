/*
 * Checks whether a set of US state, DC, Canadian province and territory, and MX codes forms one
 * connected region. It uses a fixed adjacency table that the static constructor builds once.
 * isContiguousJurisdiction walks outward from a base code with a stack. It blanks each listed code
 * it reaches in the caller's array and steps only through codes that are themselves in the list.
 * Whatever stays unblanked is stored on the instance and read back through getNotContiguousJuris.
 * contigousJurisdictionList is a static lookup that returns a copy of one table row.
 */
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    public class IsContiguous
    {
        private static AppLogger logger = new AppLogger(typeof(IsContiguous));
        /// <summary>
        /// Result of the latest isContiguousJurisdiction call on this instance. It is null until
        /// the first call and is overwritten by each call, so read it right after the call it
        /// belongs to and do not share one instance across concurrent checks.
        /// </summary>
        private string notContiguousJuris = null;

        /// <summary>
        /// Applies StringUtil.removeStart with "," to the stored text, which the builder loop
        /// starts with a ", " separator. After an all-contiguous run the stored text is an empty
        /// string.
        /// </summary>
        public string getNotContiguousJuris()
        {
            return StringUtil.removeStart(this.notContiguousJuris, ",");
        }

        //put all States / DC and PRovinces in this String Array
        public static string[][] jurNeighStringArray = new string[63][];

        /// <summary>
        /// Fills all 63 slots, each with a row whose element 0 is the jurisdiction and whose
        /// remaining elements are its neighbours. Slot numbers follow no fixed order (IL sits in
        /// 58) because both lookups scan every row by element 0. A new row needs the array size
        /// raised and a free slot; otherwise it throws IndexOutOfRangeException or overwrites
        /// another row. A slot left null makes isContiguousJurisdiction throw
        /// NullReferenceException.
        /// </summary>
        static IsContiguous()
        {
            string[] al;
            al = new string[] { "AL", "GA", "TN", "MS", "FL" };
            jurNeighStringArray[0] = al;
            string[] ar;
            ar = new string[] { "AR", "TN", "MS", "MO", "LA", "TX", "OK" };
            jurNeighStringArray[1] = ar;
            string[] az;
            // Codes such as MX, AK and the territories appear as neighbours and also have rows of
            // their own, so a search can continue through them when they are in the caller's list.
            az = new string[] { "AZ", "NM", "NV", "UT", "CA", "MX" };
            jurNeighStringArray[2] = az;
            string[] ca;
            ca = new string[] { "CA", "AZ", "NV", "OR", "MX" };
            jurNeighStringArray[3] = ca;
            string[] co;
            co = new string[] { "CO", "KS", "NE", "OK", "NM", "UT", "WY" };
            jurNeighStringArray[4] = co;
            string[] ct;
            ct = new string[] { "CT", "NY", "MA", "RI" };
            jurNeighStringArray[5] = ct;
            string[] dc;
            dc = new string[] { "DC", "MD", "VA" };
            jurNeighStringArray[6] = dc;
            string[] de;
            de = new string[] { "DE", "PA", "NJ", "MD" };
            jurNeighStringArray[7] = de;
            string[] fl;
            fl = new string[] { "FL", "AL", "GA" };
            jurNeighStringArray[8] = fl;
            string[] ga;
            ga = new string[] { "GA", "NC", "SC", "TN", "FL", "AL" };
            jurNeighStringArray[9] = ga;
            string[] ia;
            ia = new string[] { "IA", "IL", "MN", "MO", "NE", "SD", "WI" };
            jurNeighStringArray[10] = ia;

            string[] id;
            id = new string[] { "ID", "MT", "NV", "OR",
                                "UT", "WA", "WY", "BC" };
            jurNeighStringArray[11] = id;

            string[] il;
            il = new string[] { "IL", "IN", "KY", "MO", "WI", "IA" };
            jurNeighStringArray[58] = il;

            string[] inArr;
            inArr = new string[] { "IN", "OH", "KY", "IL", "MI" };
            jurNeighStringArray[12] = inArr;
            string[] ks;
            ks = new string[] { "KS", "MO", "NE", "OK", "CO" };
            jurNeighStringArray[13] = ks;
            string[] ky;
            ky = new string[] { "KY", "MO", "NC", "OH", "TN", "VA", "WV",
                                "IL", "IN" };
            jurNeighStringArray[14] = ky;
            string[] la;
            la = new string[] { "LA", "AR", "MS", "TX" };
            jurNeighStringArray[15] = la;
            string[] ma;
            ma = new string[] { "MA", "NY", "CT", "NH", "RI", "VT" };
            jurNeighStringArray[16] = ma;

            string[] md;
            md = new string[] { "MD", "PA", "DE", "VA", "WV", "DC" };
            jurNeighStringArray[17] = md;
          
            string[] me;
            me = new string[] { "ME", "NH", "NB", "QC" };
            jurNeighStringArray[18] = me;
            string[] mi;
            mi = new string[] { "MI", "ON", "IN", "WI", "OH" };
            jurNeighStringArray[19] = mi;
            string[] mn;
            mn = new string[] { "MN", "ON", "WI", "IA", "SD", "ND", "MB"};
            jurNeighStringArray[20] = mn;
            string[] mo;
            mo = new string[] { "MO", "IL", "KY", "TN",
                                "AR", "OK", "KS", "NE", "IA" };
            jurNeighStringArray[21] = mo;

            string[] ms;
            ms = new string[] { "MS", "TN", "AL", "LA", "AR" };
            jurNeighStringArray[22] = ms;
            string[] mt;
            mt = new string[] { "MT", "WY", "SD", "ND", "ID",
            "AB", "SK", "BC" };
            jurNeighStringArray[23] = mt;
            string[] nc;
            nc = new string[] { "NC", "VA", "TN", "SC", "GA" };
            jurNeighStringArray[24] = nc;
            string[] nd;
            nd = new string[] { "ND", "MN", "SD", "SK", "MT", "MB" };
            jurNeighStringArray[25] = nd;
            string[] ne;
            ne = new string[] { "NE", "IA", "MO", "KS", "CO", "SD", "WY" };
            jurNeighStringArray[26] = ne;
           
            string[] nh;
            nh = new string[] { "NH", "VT", "MA", "ME", "QC" };
            jurNeighStringArray[27] = nh;

            string[] nj;
            nj = new string[] { "NJ", "NY", "PA", "DE" };
            jurNeighStringArray[28] = nj;

            string[] nm;
            nm = new string[] { "NM", "OK", "TX", "CO", "AZ", "MX" };
            jurNeighStringArray[29] = nm;

            string[] nv;
            nv = new string[] { "NV", "UT", "AZ", "OR", "ID", "CA" };
            jurNeighStringArray[30] = nv;

            string[] ny;

            ny = new string[] { "NY", "VT", "CT", "MA", "NJ", "ON", "PA", "QC" };
            jurNeighStringArray[31] = ny;

            string[] oh;
            oh = new string[] { "OH", "PA", "WV", "IN", "MI", "KY" };
            jurNeighStringArray[32] = oh;

            string[] ok;
            ok = new string[] { "OK", "AR", "MO", "TX", "CO", "KS", "NM" };
            jurNeighStringArray[33] = ok;
            string[] or;
            or = new string[] { "OR", "NV", "ID", "WA", "CA" };
            jurNeighStringArray[34] = or;
            string[] pa;
            pa = new string[] { "PA", "NY", "NJ", "OH", "WV", "MD", "DE" };
            jurNeighStringArray[35] = pa;
            string[] ri;
            ri = new string[] { "RI", "CT", "MA" };
            jurNeighStringArray[36] = ri;
            string[] sc;
            sc = new string[] { "SC", "GA", "NC" };
            jurNeighStringArray[37] = sc;
            string[] sd;
            sd = new string[] { "SD", "IA", "MN", "NE", "ND", "WY", "MT" };
            jurNeighStringArray[38] = sd;

            string[] tn;
            tn = new string[] { "TN", "VA", "KY", "NC", "AL", "AR", "GA", "MO", "MS" };
            jurNeighStringArray[39] = tn;

            string[] tx;
            tx = new string[] { "TX", "AR", "LA", "OK", "NM", "MX" };
            jurNeighStringArray[40] = tx;

            string[] ut;
            ut = new string[] { "UT", "CO", "WY", "ID", "NV", "AZ", "NM" };
            jurNeighStringArray[41] = ut;

            string[] va;
            va = new string[] { "VA", "WV", "KY", "MD", "TN", "NC", "DC" };
            jurNeighStringArray[42] = va;
            string[] vt;
            vt = new string[] { "VT", "NY", "NH", "MA", "QC" };
            jurNeighStringArray[43] = vt;
            string[] wa;
            wa = new string[] { "WA", "ID", "BC", "OR" };
            jurNeighStringArray[44] = wa;
            string[] wi;
            wi = new string[] { "WI", "IA", "IL", "MN", "MI" };
            jurNeighStringArray[45] = wi;
            string[] wv;
            wv = new string[] { "WV", "PA", "OH", "VA", "MD", "KY" };
            jurNeighStringArray[46] = wv;
            string[] wy;
            wy = new string[] { "WY", "NE", "SD", "CO", "ID", "MT", "UT" };
            jurNeighStringArray[47] = wy;
            //Canada
            string[] nl;
            nl = new string[] { "NL", "QC" };
            jurNeighStringArray[48] = nl;
            string[] ab;
            ab = new string[] { "AB", "MT", "NT", "SK", "BC" };
            jurNeighStringArray[49] = ab;
            string[] bc;
            bc = new string[] { "BC", "AB", "ID", "MT", "WA", "YT", "AK" };
            jurNeighStringArray[50] = bc;
            string[] mb;
            mb = new string[] { "MB", "MN", "ND", "NT", "ON", "SK" };
            jurNeighStringArray[51] = mb;
            string[] nb;
            nb = new string[] { "NB", "ME", "NS", "QC", "PE" };
            jurNeighStringArray[52] = nb;
            string[] ns;
            ns = new string[] { "NS", "NB", "PE" };
            jurNeighStringArray[53] = ns;
            string[] on;
            on = new string[] { "ON", "NY", "MI", "MN", "MB", "QC" };
            jurNeighStringArray[54] = on;
            string[] pe;
            pe = new string[] { "PE", "NB", "NS" };
            jurNeighStringArray[55] = pe;
            string[] qc;
            qc = new string[] { "QC", "NL", "ON", "VT", "NH", "NY",
            "MA", "NB", "ME" };
            jurNeighStringArray[56] = qc;
            string[] sk;
            sk = new string[] { "SK", "AB", "MB", "MT", "ND", "NT" };
            jurNeighStringArray[57] = sk;

            string[] yt;
            yt = new string[] { "YT", "AK", "NT", "BC" };
            jurNeighStringArray[59] = yt;

            string[] ak;
            ak = new string[] { "AK", "YT", "BC" };
            jurNeighStringArray[60] = ak;

            string[] nt;
            nt = new string[] { "NT", "MB", "SK", "AB", "BC", "YT" };
            jurNeighStringArray[61] = nt;

            string[] mx;
            mx = new string[] { "MX", "CA", "NM", "TX" };
            jurNeighStringArray[62] = mx;

        }

        //return types are
        //0 all contig
        //1 non contig found
        public short isContiguousJurisdiction(string[] juris, string baseJuris)
        {
            logger.debug("Entering isContiguousJurisdiction()");
            Stack<string> stack = new Stack<string>();

            // With an empty array nothing is pushed and the loop is skipped, so the method returns
            // 0 and stores an empty list. A null array throws NullReferenceException here.
            if (juris.Length != 0)
            {
                // The search starts from baseJuris, which need not be in juris; if it is, its
                // entry is blanked on the first pass.
                stack.Push(baseJuris);
            }

            int count = juris.Length - 1;
            while (stack.Count != 0)
            {
                string currJuris = stack.Pop();
                // currJuris alone stands in until a row matches; if it is not in the table it
                // has no neighbours and only blanks its own entry.
                string[] neigh = new string[] { currJuris };

                // Row lookup uses exact, case-sensitive Equals, unlike the trimmed,
                // case-insensitive tests below. A pushed entry such as "tx" or " TX" therefore
                // finds no row and its neighbours are never explored.
                for (int i = 0; i < jurNeighStringArray.Length; i++)
                {
                    if (jurNeighStringArray[i][0].Equals(currJuris))
                    {
                        neigh = jurNeighStringArray[i];
                        break;
                    }
                }

                for (int i = 0; i < juris.Length; i++)
                {
                    // Entries equal to the code being expanded are set to "" in the caller's own
                    // array, which is how a code is marked as reached, so callers see their array
                    // changed after the call. A null entry throws at Trim.
                    if (StringUtil.equalsIgnoreCase(juris[i].Trim().ToUpper(),
                        neigh[0].Trim().ToUpper()))
                    {                        
                        juris[i] = "";
                    }
                    // j starts at 1 because element 0 is the row's own code.
                    for (int j = 1; j < neigh.Length; j++)
                    {
                        if (StringUtil.equalsIgnoreCase(juris[i].Trim().ToUpper(),
                        neigh[j].Trim().ToUpper()))
                        {                            
                            // Pushes the caller's text, not the table's code, and does not blank
                            // it yet, so an entry next to several expanded codes can be pushed
                            // more than once. The walk moves only through listed entries, so two
                            // listed codes joined only by an unlisted one count as not contiguous.
                            stack.Push(juris[i]);
                        }
                    }
                }
                count--;
            }

            int j1 = 0;
            string notContigJur = "";

            // Any entry still non-blank was never reached from baseJuris through a chain of listed
            // neighbours.
            for (int i = 0; i < juris.Length; i++)
            {
                if (StringUtil.isNotBlank(juris[i]))
                {
                    j1++;
                    // Produces text such as ", CA, NV", with a separator before the first code as
                    // well.
                    notContigJur = notContigJur + ", " + juris[i];
                }
            }

            this.notContiguousJuris = notContigJur;

            // Example: juris {"TX","OK","CA"} with base "TX". Popping TX blanks TX and pushes OK,
            // which is in TX's row. Popping OK blanks OK. CA is left, so the stored text is ", CA"
            // and the result is 1.
            if (j1 > 0)
            {
                return 1;
            }
            else return 0;

        }

        /// <summary>
        /// Static lookup of one jurisdiction's row, matched on element 0 with case ignored. The
        /// result keeps the jurisdiction itself at index 0, followed by its neighbours, and is null
        /// when no row matches.
        /// </summary>
        public static string[] contigousJurisdictionList(string currJuris)
        {
            string[] neigh = null;
            for (int i = 0; jurNeighStringArray != null && i < jurNeighStringArray.Length; i++)
            {
                if (StringUtil.equalsIgnoreCase(jurNeighStringArray[i][0], currJuris))
                {
                    // Returns a new array, so a caller that edits it does not alter the shared
                    // table.
                    neigh = new string[jurNeighStringArray[i].Length];
                    for (int j = 0; j < jurNeighStringArray[i].Length; j++)
                    {
                        neigh[j] = jurNeighStringArray[i][j] + string.Empty;
                    }
                    break;
                }
            }
            return neigh;
        }

    }
}
