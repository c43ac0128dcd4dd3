/*
 * Stores weight data as two dictionaries from weight group number to JurisWeightMap, one plain and
 * one for kilograms. Add-only setters fill them, and deletes prune them while ignoring numbers
 * that are absent. getWeight and getWeightInKg fetch a group's map and ask it for one
 * jurisdiction's weight, returning -1 when there is no map.
 */
using com.welvidex.feecalc.log;
using System.Collections.Generic;
using System.Text;
namespace com.welvidex.feecalc.busobj
{
    public class WeightGroupBase
    {
        private Dictionary<int, JurisWeightMap> weightMap = new Dictionary<int, JurisWeightMap>();
        private Dictionary<int, JurisWeightMap> weightMapInKg = new Dictionary<int, JurisWeightMap>();

        public WeightGroupBase()
        {

        }

        public void setWeightGroup(int weightGroupNumber, JurisWeightMap jurisWeightMap)
        {
            // Add throws ArgumentException if the group number is already stored. To replace an
            // entry, call deleteFromMap first.
            weightMap.Add(weightGroupNumber, jurisWeightMap);
        }

        public void setWeightGroupForKg(int weightGroupNumber, JurisWeightMap jurisWeightMap)
        {
            weightMapInKg.Add(weightGroupNumber, jurisWeightMap);
        }

        // method added for deleting an element from weight Map
        public void deleteFromMap(int weightGroupNumber)
        {
            if (weightMap.ContainsKey(weightGroupNumber))
            {
                weightMap.Remove(weightGroupNumber);
            }
        }

        // method added for deleting an element from weight Map in KG
        public void deleteKgWeightFromMap(int weightGroupNumber)
        {
            if (weightMapInKg.ContainsKey(weightGroupNumber))
            {
                weightMapInKg.Remove(weightGroupNumber);
            }
        }
        /*
         * getter methods
         */
        public JurisWeightMap getJurisWeightMap(int weightGroupNumber)
        {
            JurisWeightMap jurisWeightMap = null;

            // The test is on the whole map, not on the key. An empty map yields null, but a number
            // missing from a non-empty map throws KeyNotFoundException.
            if (weightMap.Count != 0)
            {
                return weightMap[weightGroupNumber];
            }
            else
            {
                return jurisWeightMap;
            }
        }

        public JurisWeightMap getJurisWeightMapInKg(int weightGroupNumber)
        {
            JurisWeightMap jurisWeightMap = null;

            if (weightMapInKg.Count != 0)
            {
                return weightMapInKg[weightGroupNumber];
            }
            else
            {
                return jurisWeightMap;
            }
        }

        public int getWeight(int weightGroupNumber, string jurisdiction)
        {
            // -1 comes back only when the plain map is empty. For example, getWeight(3, jur) on an
            // empty map gives -1, while a map holding only group 2 throws.
            int weight = -1;
            JurisWeightMap jurisWeightMap = getJurisWeightMap(weightGroupNumber);

            if (jurisWeightMap != null)
            {
                weight = jurisWeightMap.getJurisWeight(jurisdiction);
            }

            return weight;
        }

        public int getWeightInKg(int weightGroupNumber, string jurisdiction)
        {
            // Works like getWeight but reads the kilogram map, which is filled and pruned
            // separately from the plain one.
            int weight = -1;
            JurisWeightMap jurisWeightMap = getJurisWeightMapInKg(weightGroupNumber);

            if (jurisWeightMap != null)
            {
                weight = jurisWeightMap.getJurisWeight(jurisdiction);
            }

            return weight;
        }

        public string toString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("WeightGroupBase=[weightMap=");
            // Only the plain map is printed, and Dictionary.ToString shows its type name, not its
            // entries.
            sb.Append(weightMap);
            sb.Append("]");
            return sb.ToString();
        }
    }//end of class


}
