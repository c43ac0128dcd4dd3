using System;
using System.Reflection;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Settings for the IRP service layer tests: error messages are the codes themselves and the
    /// CVIEW files use the SAFER schema; anything else is blank.
    /// </summary>
    public class IrpTestSettings : DispatchProxy
    {
        public static void Install()
        {
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, IrpTestSettings>();
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.Name == "ErrorMessages") return args[0];
            if (targetMethod.Name == "get_SAFERSCHEMA") return "Y";
            Type type = targetMethod.ReturnType;
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }
}
