/*
 * Holds routing settings in two serializable classes. Restrictions groups six boolean flags.
 * RoutingAlgoConfigDto holds stop-order flags, three road integers, distance-unit and impedance
 * strings, display flags, and a reference to one Restrictions object. Both are Serializable, so a
 * serialized config carries its Restrictions object along with it. Neither class sets starting
 * values, so every flag begins false, every integer 0, and every string and the Restrictions
 * reference null.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Restrictions names both this class and the property on RoutingAlgoConfigDto that holds it.
    /// C# resolves the shared name by context, so inside RoutingAlgoConfigDto the word Restrictions
    /// can mean either.
    /// </summary>
    [Serializable]
    public class Restrictions
    {
        private bool widthRestriction;
        private bool heightRestriction;
        private bool lengthRestriction;
        private bool weightRestriction;
        private bool completeClosure;
        /// <summary>
        /// All six flags default to false, so a new Restrictions object reads as false for every
        /// flag until each is set.
        /// </summary>
        private bool avoidTollRd;

        public bool WidthRestriction
        {
            get
            {
                return widthRestriction;
            }
            set
            {
                widthRestriction = value;
            }
        }

        public bool HeightRestriction
        {
            get
            {
                return heightRestriction;
            }
            set
            {
                heightRestriction = value;
            }
        }

        public bool LengthRestriction
        {
            get
            {
                return lengthRestriction;
            }
            set
            {
                lengthRestriction = value;
            }
        }

        public bool WeightRestriction
        {
            get
            {
                return weightRestriction;
            }
            set
            {
                weightRestriction = value;
            }
        }

        public bool CompleteClosure
        {
            get
            {
                return completeClosure;
            }
            set
            {
                completeClosure = value;
            }
        }

        public bool AvoidTollRd
        {
            get
            {
                return avoidTollRd;
            }
            set
            {
                avoidTollRd = value;
            }
        }
    }

    [Serializable]
    public class RoutingAlgoConfigDto
    {
        /// <summary>
        /// reOrderStops, preserveFirstStop and preserveLastStop are independent fields. Nothing
        /// here stops PreserveFirstStop being true while ReOrderStops is false.
        /// </summary>
        private bool reOrderStops;
        private bool preserveFirstStop;
        private bool preserveLastStop;
        private bool openDirWinAuto;
        /// <summary>
        /// The three road fields are plain ints with no range enforced, so any value, negative
        /// included, is stored.
        /// </summary>
        private int primaryRoad;
        private int secondaryRoad;
        private int localRoad;
        /// <summary>
        /// restrictions starts null. Reading config.Restrictions.WidthRestriction on a new config
        /// throws NullReferenceException until a Restrictions object is assigned.
        /// </summary>
        private Restrictions restrictions;
        /// <summary>
        /// distanceUnits and impedance are free text, and no allowed set of values is checked here.
        /// </summary>
        private string distanceUnits;
        private string impedance;
        /// <summary>
        /// The four show flags are independent booleans that default to false.
        /// </summary>
        private bool showBridges;
        private bool showWarnings;
        private bool showManualReview;
        private bool showRestriction;

        public bool ReOrderStops
        {
            get
            {
                return reOrderStops;
            }
            set
            {
                reOrderStops = value;
            }
        }

        public bool PreserveFirstStop
        {
            get
            {
                return preserveFirstStop;
            }
            set
            {
                preserveFirstStop = value;
            }
        }

        public bool PreserveLastStop
        {
            get
            {
                return preserveLastStop;
            }
            set
            {
                preserveLastStop = value;
            }
        }

        public bool OpenDirWinAuto
        {
            get
            {
                return openDirWinAuto;
            }
            set
            {
                openDirWinAuto = value;
            }
        }

        public int PrimaryRoad
        {
            get
            {
                return primaryRoad;
            }
            set
            {
                primaryRoad = value;
            }
        }

        public int SecondaryRoad
        {
            get
            {
                return secondaryRoad;
            }
            set
            {
                secondaryRoad = value;
            }
        }

        public int LocalRoad
        {
            get
            {
                return localRoad;
            }
            set
            {
                localRoad = value;
            }
        }

        /// <summary>
        /// The setter stores the given reference. Later changes made through that same Restrictions
        /// object therefore show up in this config.
        /// </summary>
        public Restrictions Restrictions
        {
            get
            {
                return restrictions;
            }
            set
            {
                restrictions = value;
            }
        }

        public string DistanceUnits
        {
            get
            {
                return distanceUnits;
            }
            set
            {
                distanceUnits = value;
            }
        }

        public string Impedance
        {
            get
            {
                return impedance;
            }
            set
            {
                impedance = value;
            }
        }

        public bool ShowBridges
        {
            get
            {
                return showBridges;
            }
            set
            {
                showBridges = value;
            }
        }

        public bool ShowWarnings
        {
            get
            {
                return showWarnings;
            }
            set
            {
                showWarnings = value;
            }
        }

        public bool ShowManualReview
        {
            get
            {
                return showManualReview;
            }
            set
            {
                showManualReview = value;
            }
        }

        public bool ShowRestriction
        {
            get
            {
                return showRestriction;
            }
            set
            {
                showRestriction = value;
            }
        }

    }
}
