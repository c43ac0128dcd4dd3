/*
 * Holds six on/off route restriction flags: width, height, length, weight, complete closure and
 * toll-road avoidance. Each is a bool field behind a property with no logic, so a new instance has
 * every flag false. RoutingAlgoConfigDto keeps one of these as its Restrictions value.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Being [Serializable] lets a RoutingAlgoConfigDto, which holds one of these, also pass
    /// through runtime serialization.
    /// </summary>
    [Serializable]
    public class Restrictions
    {
        private bool widthRestriction;

        public bool WidthRestriction { get => widthRestriction; set => widthRestriction = value; }

        private bool heightRestriction;
        public bool HeightRestriction { get => heightRestriction; set => heightRestriction = value; }

        private bool lengthRestriction;
        public bool LengthRestriction { get => lengthRestriction; set => lengthRestriction = value; }

        private bool weightRestriction;
        public bool WeightRestriction { get => weightRestriction; set => weightRestriction = value; }

        private bool completeClosure;
        public bool CompleteClosure { get => completeClosure; set => completeClosure = value; }

        private bool avoidTollRd;
        public bool AvoidTollRd { get => avoidTollRd; set => avoidTollRd = value; }
    }
}
