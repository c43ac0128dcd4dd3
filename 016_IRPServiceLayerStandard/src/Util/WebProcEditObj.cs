/*
 * Carries two lists of SupObj, kept separately under the IRP and IFTA properties.
 */
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.Util {
    public class WebProcEditObj {
        public List<SupObj>IRPSupp{get;set;}
        public List<SupObj>IFTASupp{get;set;}
    }
}
