/*
 * Page model for a bridge weight table. It embeds an AxleDescriptionVM and holds a list of
 * OverWeightOnBridgeDetails rows with matching column totals. It also keeps flags for an enquiry
 * origin, a selection and the visibility of an over-weight section. All weights are strings, so
 * the totals are whatever the caller assigns; nothing here computes them.
 */
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.LoadDimension
{
    public class BridgeFormulaVM : OOBaseViewModel
    {
        /// <summary>
        /// Created eagerly, so the nested axle model is not null on a fresh instance; the setter
        /// can still replace it, with null too.
        /// </summary>
        private AxleDescriptionVM _AxleDescriptionVM1 = new AxleDescriptionVM();
        private bool isFromEnquiry = false;

        /// <summary>
        /// Reached only through the get/set method pair, with no property. It is a separate field
        /// from the session context inside AxleDescriptionVM1, so setting one does not set the
        /// other.
        /// </summary>
        private SessionContext sessionContext;
        private bool hasSelectedVWA = false;

        public AxleDescriptionVM AxleDescriptionVM1
        {
            get
            {
                return _AxleDescriptionVM1;
            }

            set
            {
                _AxleDescriptionVM1 = value;
            }
        }

        public bool IsFromEnquiry
        {
            get
            {
                return isFromEnquiry;
            }

            set
            {
                isFromEnquiry = value;
            }
        }

        private List<OverWeightOnBridgeDetails> _OverWeightOnBridgeDetailsList = new List<OverWeightOnBridgeDetails>();



        public SessionContext getSessionContext()
        {
            return sessionContext;
        }

        public void setSessionContext(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }


        public bool HasSelectedVWA
        {
            get
            {
                return hasSelectedVWA;
            }

            set
            {
                hasSelectedVWA = value;
            }
        }

        public List<OverWeightOnBridgeDetails> OverWeightOnBridgeDetailsList
        {
            get
            {
                return _OverWeightOnBridgeDetailsList;
            }

            set
            {
                _OverWeightOnBridgeDetailsList = value;
            }
        }

        /// <summary>
        /// One table row: an axle label, spacing in feet and inches, and a legal weight on its own.
        /// After those come weight columns in pairs, each weight followed by its over-weight
        /// figure, for requested, regular, FiveMph and DW21.
        /// </summary>
        public class OverWeightOnBridgeDetails

        {

            public string Axle { get; set; }


            public string InterAxleSpacingFt { get; set; }

            public string InterAxleSpacingIn { get; set; }

            public string LegalWeight { get; set; }

            public string RequestedWeight { get; set; }

            public string OverWeightOnBridgeForRequested { get; set; }

            public string RegularWeight { get; set; }

            public string OverWeightOnBridgeForRegular { get; set; }
            public string FiveMphWeight { get; set; }
            public string OverWeightOnBridgeFor5mph { get; set; }
            public string DW21Weight { get; set; }
            public string OverWeightOnBridgeForDw21 { get; set; }
        }

        /// <summary>
        /// The totals mirror the row weight columns one for one; there is no spacing total.
        /// </summary>
        public string TotalLegalWeight { get; set; }

        public string TotalRequestedWeight { get; set; }

        public string TotalOverWeightOnBridgeForRequested { get; set; }

        public string TotalRegularWeight { get; set; }

        public string TotalOverWeightOnBridgeForRegular { get; set; }

        public string TotalFiveMphWeight { get; set; }

        public string TotalOverWeightOnBridgeFor5mph { get; set; }

        public string TotalDW21Weight { get; set; }

        public string TotalOverWeightOnBridgeForDw21 { get; set; }
        /// <summary>
        /// Plain flags; IsOverweightOnBridge is not derived from the totals above.
        /// </summary>
        public bool IsOverweightOnBridge { get; set; }
        public bool IsVisibleOverWeightOnBridgeSection { get; set; }

    }
}
