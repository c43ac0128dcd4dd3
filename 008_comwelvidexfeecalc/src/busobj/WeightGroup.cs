/*
 * Pairs an old and a new WeightGroupBase so both can be passed as one value. toString prints the
 * two together.
 */
using System.Text;

namespace com.welvidex.feecalc.busobj
{
    public class WeightGroup
    {
        private WeightGroupBase oldWeightGroup;
        private WeightGroupBase newWeightGroup;

        public WeightGroup()
        {
        }

        public WeightGroupBase getNewWeightGroup()
        {
            return newWeightGroup;
        }

        public void setNewWeightGroup(WeightGroupBase newWeightGroup)
        {
            this.newWeightGroup = newWeightGroup;
        }

        public WeightGroupBase getOldWeightGroup()
        {
            return oldWeightGroup;
        }

        public void setOldWeightGroup(WeightGroupBase oldWeightGroup)
        {
            this.oldWeightGroup = oldWeightGroup;
        }

        public string toString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("WeightGroup=[OldWeightGroup=");
            // Append(object) uses WeightGroupBase.ToString, not its toString method, so each part
            // shows the type name, or nothing when null.
            sb.Append(oldWeightGroup);
            sb.Append("]\nNewWeightGroup=");
            sb.Append(newWeightGroup);
            sb.Append("]");

            return sb.ToString();
        }
    }

}
