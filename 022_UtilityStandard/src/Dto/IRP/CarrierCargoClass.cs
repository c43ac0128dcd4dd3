/*
 * Nests two holders, one for class and one for cargo, each a code plus an other-description in
 * public fields starting null. The outer class is internal, so both are reachable only within this
 * assembly.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    internal class CarrierCargoClass
    {
        public class carrierClass
        {
            public String classOtherDesc = null;
            public String classCode = null;
        }

        public class carrierCargo
        {
            public String cargoOtherDesc = null;
            public String cargoCode = null;
        }
    }
}
