/*
 * Holds the result of one unit-level operation (VIN, unit number, outcome flag and message) and
 * can also act as a batch summary. It collects child results through addError and keeps running
 * totals that callers set directly. isError reports failure only from the collected child results
 * and ignores this instance's own flag.
 */
using System.Collections;
namespace IRPServiceLayer.Standard.Util {
    public class TaCabResponse {
        /// <summary>
        /// The outcome codes are public static fields rather than constants, so any code can
        /// reassign them and change what isError compares against.
        /// </summary>
        public static int OUT_PUT_SUCCESS = 1;
        public static int OUT_PUT_FAILURE = 0;
        public static int OUT_PUT_COLLECTED = 3;
        public static int OUT_PUT_DOCUMENT = 4;
        public static int OUT_PUT_NOT_COMPLETE = 5;

        private string vinId;
        private string unitNbr;
        private int outputFlag;
        private string msg;

        /// <summary>
        /// Stops at the first child whose flag is FAILURE (0) or DOCUMENT (4). SUCCESS, COLLECTED
        /// and NOT_COMPLETE children do not count, and an empty list returns false.
        /// </summary>
        public bool isError() {
            bool error = false;
            for (int i=0; i < errorList.Count; i++) {
                // The list is untyped, so anything other than a TaCabResponse added through the
                // returned list makes this cast throw InvalidCastException.
                TaCabResponse tempVo = (TaCabResponse) errorList[i] ;
                if (tempVo.OutPutFlag == TaCabResponse.OUT_PUT_FAILURE || tempVo.OutPutFlag == TaCabResponse.OUT_PUT_DOCUMENT)
                    {
                         error = true;
                         break;
                    }           
            }
            return error;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes by callers show up in isError.
        /// </summary>
        public ArrayList getError() {
             return errorList;
        }

        public void addError(TaCabResponse response) {
             errorList.Add(response);
        }

        /// <summary>
        /// Initialized per instance at construction, even though it is declared after the methods
        /// that use it.
        /// </summary>
        private ArrayList errorList = new ArrayList();

        public int OutPutFlag {
            get {
                return  outputFlag;
            }
            set {
                outputFlag = value;
            }
        }

        public string Message {
            get {
               return msg;
            }
            set {
                msg = value;
            }
        }

        public string UnitNo {
            get {
               return unitNbr;
            }
            set {
                unitNbr = value;
            }
        }

        public string VinId {
            get  {
               return vinId;
            }
            set  {
                vinId = value;
            }
        }
       
        /// <summary>
        /// The counters start at zero and are only stored here; nothing in this class increments
        /// them.
        /// </summary>
        private int totRequest = 0;
      
        public int TotalRequest
        {
            get
            {
                return totRequest;
            }
            set
            {
                totRequest = value;
            }
        }

        private int totPrinted = 0;
       
        public int TotalPrinted
        {
            get
            {
                return totPrinted;
            }
            set
            {
                totPrinted = value;
            }
        }

        private int totNotComplete = 0;
       
        public int TotalNotComplete
        {
            get
            {
                return totNotComplete;
            }
            set
            {
                totNotComplete = value;
            }
        }

        private int totReportGenerated = 0;
       
        public int TotalReportGenerated
        {
            get
            {
                return totReportGenerated;
            }
            set
            {
                totReportGenerated = value;
            }
        }

        private int totFailed = 0;
      
        public int TotalFailed
        {
            get
            {
                return totFailed;
            }
            set
            {
                totFailed = value;
            }
        }

        private int totAlreadyGenerated = 0;
    
        public int TotalAlreadyGenerated
        {
            get
            {
                return totAlreadyGenerated;
            }
            set
            {
                totAlreadyGenerated = value;
            }
        }
    }
}
