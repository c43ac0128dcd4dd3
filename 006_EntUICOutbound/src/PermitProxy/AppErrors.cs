using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace PermitProxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppErrors", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Util")]
    public class AppErrors : object
    {
        private AppError[] irpErrorField;
        /// <summary>
        /// To add application errors together
        /// </summary>
        public void addAppErrors(AppErrors error)
        {
            List<AppError> errs = new List<AppError>();
            int x = 0;

            try
            {
                if (irpError != null)
                {
                    while (x < irpError.Length)
                    {
                        errs.Add(irpError[x]);
                        x++;

                    }
                }

                if (error != null && error.irpError != null && error.irpError.Length != 0)
                {
                    x = 0;

                    while (x < error.irpError.Length)
                    {
                        if (!errs.Contains(error.irpError[x]))
                        {
                            errs.Add(error.irpError[x]);
                        }

                        x++;
                    }
                }

                this.irpError = errs.ToArray();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Exception in AppErrors.addAppErrors():" + ex.Message, ex);
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AppError[] irpError
        {
            get
            {
                return this.irpErrorField;
            }
            set
            {
                this.irpErrorField = value;
            }
        }

        /// <summary>
        /// To convert from the core object to the WCF object
        /// </summary>
        /// <returns></returns>
        public AppErrors convertToAspx(Utility.Standard.Util.AppErrors appErrs)
        {
            AppErrors errorsAspx = new AppErrors();

            if (appErrs != null)
            {
                errorsAspx.irpError = errorsAspx.convertToAspxArray(appErrs.IrpError);
            }

            return errorsAspx;
        }

        /// <summary>
        /// To convert from the WCF object into the core object
        /// </summary>
        /// <returns></returns>
        public Utility.Standard.Util.AppErrors convertToCore(AppErrors appErrs)
        {
            Utility.Standard.Util.AppErrors appCore = new Utility.Standard.Util.AppErrors();

            if (appErrs != null)
            {
                appCore.IrpError = appErrs.convertToCoreArray(appErrs.irpError);
            }

            return appCore;
        }

        /// <summary>
        /// To convert from the core objects to the WCF objects
        /// </summary>
        /// <returns></returns>
        public AppError[] convertToAspxArray(Utility.Standard.Util.AppError[] appErrs)
        {
            List<AppError> errorList = new List<AppError>();
            AppError appErrAspx = new AppError();

            if (appErrs != null)
            {
                foreach (Utility.Standard.Util.AppError appErr in appErrs)
                {
                    AppError err = appErrAspx.convertToAspx(appErr);

                    errorList.Add(err);
                }
            }

            return errorList.ToArray();
        }

        /// <summary>
        /// To convert from the WCF object into the core object
        /// </summary>
        /// <returns></returns>
        public Utility.Standard.Util.AppError[] convertToCoreArray(AppError[] appErrs)
        {
            List<Utility.Standard.Util.AppError> errorList = new List<Utility.Standard.Util.AppError>();
            AppError appErrAspx = new AppError();

            if (appErrs != null)
            {
                foreach (AppError appErr in appErrs)
                {
                    Utility.Standard.Util.AppError err = appErrAspx.convertToCore(appErr);

                    errorList.Add(err);
                }
            }

            return errorList.ToArray();
        }
    }
}
