/*
 * Assigns descending audit supplement numbers per account, fleet and expiry year, remembered in a
 * dictionary for the instance's lifetime. The first supplement seen for a fleet gets 9999, and
 * each further distinct supplement gets one less than the last number handed out. A supplement
 * already seen gets its stored number back, so supplements 5, 7, 5 yield 9999, 9998, 9999.
 */
using System;
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    class SupplementNbrForAudit
    {
        /// <summary>
        /// The dictionary holds two kinds of keys: one per supplement, with S=[..], and one per
        /// fleet and year, holding the lowest number assigned so far.
        /// </summary>
        private Dictionary<String, Int16> supNbrMap = new Dictionary<String, Int16>();


        public Int16 getValue(int accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 supNbr)
        {
            Int16 supNbrIndateFormat = 0;

            String key = getKey(accountNbr, fltNbr, fltExpCcYy, supNbr);
            String keyForMap = getKey(accountNbr, fltNbr, fltExpCcYy);

            // -1 marks a missing key.
            Int16 supNbr1 = supNbrMap.ContainsKey(key) ? supNbrMap[key] : (Int16)(-1);
            Int16 supNbr2 = supNbrMap.ContainsKey(keyForMap) ? supNbrMap[keyForMap] : (Int16)(-1);

            if (supNbr1 == -1) // This means that the key isn't there in the map.
            {
                if (supNbr2 == -1)
                {
                    supNbrIndateFormat = 9999;
                    supNbrMap.Add(keyForMap, supNbrIndateFormat);
                    supNbrMap.Add(key, supNbrIndateFormat);
                }
                else
                {
                    supNbrIndateFormat = Convert.ToInt16(supNbr2 - 1);
                    // Remove followed by Add replaces the fleet-level entry with the new lowest
                    // number.
                    supNbrMap.Remove(keyForMap);
                    supNbrMap.Add(keyForMap, supNbrIndateFormat);
                    supNbrMap.Add(key, supNbrIndateFormat);
                }
            }
            else
            {
                supNbrIndateFormat = supNbr1;
            }
            return supNbrIndateFormat;
        }

        private String getKey(int accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 supNbr)
        {
            String key = "A=[" + accountNbr + "]F=[" + fltNbr + "]FY=[" + fltExpCcYy + "]S=[" + supNbr + "]";
            return key;
        }

        private String getKey(int accountNbr, Int16 fltNbr, Int16 fltExpCcYy)
        {
            String key = "A=[" + accountNbr + "]F=[" + fltNbr + "]FY=[" + fltExpCcYy + "]";
            return key;
        }
    }
}
