/*
 * Gathers the settings for a routing run: whether to reorder stops and keep the first or last one
 * in place, a window flag, three integer road values, a Restrictions object, distance units and
 * impedance as text, and four display flags. All members are fields behind properties with no
 * logic. A new instance therefore has false flags, zero road values and null references until they
 * are set.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    [Serializable]
    public class RoutingAlgoConfigDto
    {



        /// <summary>
        /// PreserveFirstStop and PreserveLastStop are separate flags, and nothing here ties them to
        /// ReOrderStops, so any combination can be stored.
        /// </summary>
        private bool reOrderStops;
        public bool ReOrderStops { get => reOrderStops; set => reOrderStops = value; }

        private bool preserveFirstStop;
        public bool PreserveFirstStop { get => preserveFirstStop; set => preserveFirstStop = value; }

        private bool preserveLastStop;
        public bool PreserveLastStop { get => preserveLastStop; set => preserveLastStop = value; }

        private bool openDirWinAuto;
        public bool OpenDirWinAuto { get => openDirWinAuto; set => openDirWinAuto = value; }

        /// <summary>
        /// The three road values are plain ints with no range checks here.
        /// </summary>
        private int primaryRoad;
        public int PrimaryRoad { get => primaryRoad; set => primaryRoad = value; }

        private int secondaryRoad;
        public int SecondaryRoad { get => secondaryRoad; set => secondaryRoad = value; }

        private int localRoad;
        public int LocalRoad { get => localRoad; set => localRoad = value; }

        /// <summary>
        /// restrictions is null on a new instance, so callers must assign a Restrictions object
        /// before reading its flags through this property.
        /// </summary>
        private Restrictions restrictions;
        public Restrictions Restrictions { get => restrictions; set => restrictions = value; }

        private String distanceUnits;
        public String DistanceUnits { get => distanceUnits; set => distanceUnits = value; }

        private String impedance;
        public String Impedance { get => impedance; set => impedance = value; }

        private bool showBridges;
        public bool ShowBridges { get => showBridges; set => showBridges = value; }

        private bool showWarnings;
        public bool ShowWarnings { get => showWarnings; set => showWarnings = value; }

        private bool showManualReview;
        public bool ShowManualReview { get => showManualReview; set => showManualReview = value; }

        private bool showRestriction;
        public bool ShowRestriction { get => showRestriction; set => showRestriction = value; }
    }
}
