/*
 * Wraps the permit fee definition DAO and the fee type DAO. Each call logs its entry and exit, and
 * any data-layer failure is logged as fatal with its inputs, then rethrown as a new Exception that
 * carries the original message and cause. Only the fee code check has logic of its own. It splices
 * the user's text into the body of a generated CalculateFee method and compiles it with the C#
 * CodeDom provider into a temporary assembly file. If that compiles, the nested runner loads and
 * runs it once inside a throwaway AppDomain. Compile errors and an unloadable class come back as
 * AppErrors entries rather than exceptions.
 */
using System;
using GenUtil.Util;
using System.Collections.Generic;
using PermitDataLayer.Dao;
using System.CodeDom.Compiler;
using System.Linq;
using System.Reflection;
using System.IO;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitDefFeeServiceImpl : PermitDefFeeService
    {
        #region Variables
        /// <summary>
        /// One logger is shared by every instance, and each method writes debug lines on entry and
        /// on exit.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitDefFeeServiceImpl));
        #endregion

        #region Objects
        private PermitDefFeeDao permitDefFeeDao;
        private CdPermitFeeTypeDao cdPermitFeeTypeDao;
        #endregion
        #region Constructor
        /// <summary>
        /// Both DAOs come from the factory once, when the service is built, and later calls reuse
        /// them, except the fee type list lookup, which asks the factory again on each call.
        /// </summary>
        public PermitDefFeeServiceImpl()
        {
            this.permitDefFeeDao = PermitDataLayer.Dao.odowDaoFactory.getPermitDefFeeDao();
            this.cdPermitFeeTypeDao = PermitDataLayer.Dao.odowDaoFactory.getCdPermitFeeTypeDao();
        }
        #endregion

        /// <summary>
        /// The DTO goes straight to the DAO. On failure StringUtil.InvokeMethods renders the whole
        /// DTO into the fatal log before the wrapping Exception is thrown, with the DAO's exception
        /// kept as its inner exception.
        /// </summary>
        public void insertPermitDefFee(PermitDefFeeDto permitDefFeeDto)
        {
            logger.debug("Entering in PermitDefFeeServiceImpl.insertPermitDefFee()");
            try
            {
                permitDefFeeDao.insertPermitDefFee(permitDefFeeDto);
            }
            catch (Exception e)
            {
                logger.fatal("Error in PermitDefFeeServiceImpl.insertPermitDefFee()" + "-Data[" + StringUtil.InvokeMethods(permitDefFeeDto) + "]" + e.Message, e);
                throw new Exception("Error in PermitDefFeeServiceImpl.insertPermitDefFee()" + e.Message, e);
            }
            logger.debug("Ending of PermitDefFeeServiceImpl.insertPermitDefFee()");
        }
        /// <summary>
        /// Looks up fee types for an operation within the configured base jurisdiction,
        /// ODOWSettings.BaseJuris, not a caller-supplied one. The argument appears in the failure
        /// log under the key feeCategory.
        /// </summary>
        public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtosByFeeOperation(string feeOperation)
        {
            logger.debug("Entering PermitDefFeeServiceImpl.getCdPermitFeeTypeDtosByFeeCategory()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("feeCategory", feeOperation);
            List<CdPermitFeeTypeDto> cdPermitFeeTypeList = null;
            try
            {
                cdPermitFeeTypeList = odowDaoFactory.getCdPermitFeeTypeDao().getCdPermitFeeTypeDtosByFeeOperation(ODOWSettings.BaseJuris, feeOperation);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDefFeeServiceImpl.getCdPermitFeeTypeDtosByFeeCategory()"
                    + "-Data["
                    + StringUtil.GiveStringOfParas(paramList)
                    + "]"
                     + e.Message, e);
                throw new Exception("Exception in PermitDefFeeServiceImpl.getCdPermitFeeTypeDtosByFeeCategory():"
                     + e.Message, e);
            }

            logger.debug("Exiting PermitDefFeeServiceImpl.getCdPermitFeeTypeDtosByFeeCategory()");
            return cdPermitFeeTypeList;
        }
        /// <summary>
        /// Returns an empty AppErrors when the fee code compiles and its class loads. Compile
        /// errors or a missing class become messages in the result. Any exception, including one
        /// thrown by the fee code while it runs, is logged with the caller's text and rethrown.
        /// </summary>
        public AppErrors validateFeeCode(string feeCode)
        {
            logger.debug("Entering PermitDefFeeServiceImpl.validateFeeCode()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            // The caller's text is recorded here first, because feeCode is overwritten below with
            // the full generated source.
            paramList.Add("feeCode", feeCode);
            AppErrors appErrors = new AppErrors();
            try
            {
                // The fee text becomes the body of CalculateFee, placed after a block of preset
                // variables it may read or change. So it must compile as statements that end by
                // returning a decimal. The wrapper puts 26 lines ahead of the fee text, which the
                // error report subtracts.
                feeCode = @"
using System;
using System.IO;

namespace FeeCalculation {
    public class FeeCalculation {
        public decimal CalculateFee() {
            int Height = 1;
            int Width = 1;
            int Length = 1;
            int LegalHeight = 1;
            int LegalWidth = 1;
            int LegalLength = 1;
            int TotalMileage = 1;
            double Weight = 1;
            decimal PrevTotalFees = 0;
            decimal CurrTotalFees = 0;
            decimal NoOfLoads = 0;
            string Weight_HTA_F = ""N"";
            string Weight_Standard_F = ""N"";
            string Weight_Special_F = ""N"";
            string Weight_Enhanced_F = ""N"";
            string Prev_Pmt_Weight_HTA_F =""N"";
            string Prev_Pmt_Weight_Standard_F =""N"";
            string Prev_Pmt_Weight_Special_F =""N"";
            string Prev_Pmt_Weight_Enhanced_F =""N"";
" + feeCode + @"
        }
    }
}";
                ////Setup compile parameters
                CodeDomProvider objCodeCompiler = System.CodeDom.Compiler.CodeDomProvider.CreateProvider("C#");
                CompilerParameters cp = new CompilerParameters();
                cp.ReferencedAssemblies.Add("System.dll");
                // Writing the assembly to a file gives a path that the other AppDomain can load
                // and that can be deleted afterwards; only System.dll is added as a reference.
                cp.GenerateInMemory = false;
                CompilerResults results = objCodeCompiler.CompileAssemblyFromSource(cp, feeCode);
                //// Check for Errors during Compile Process. If no Errors then call the method 
                if (results.Errors.HasErrors)
                {
                    string errMsg = "";
                    // Warnings are dropped so that only real errors are counted and listed. The
                    // message is joined with <br/> breaks, so it is built for HTML display.
                    List<CompilerError> errors = results.Errors.OfType<CompilerError>().Where(a => a.IsWarning == false).ToList<CompilerError>();
                    errMsg = "<br/>" + errors.Count.ToString() + " Errors:";
                    for (int i = 0; i < errors.Count; i++)
                    {
                        errMsg = errMsg + "<br/>Line: " + (errors[i].Line - 26).ToString() + " - " +
                            errors[i].ErrorText;
                    }
                    if (errors.Count > 0)
                    {
                        appErrors.addAppError(errMsg);
                    }
                }
                else
                {
                    //Compile Success then get the instance from created assembly in a separate domain that is unloaded afterwards
                    AppDomain feeDomain = AppDomain.CreateDomain("FeeCodeValidation", null, AppDomain.CurrentDomain.SetupInformation);
                    try
                    {
                        // The assembly path crosses into the new domain through its data slots.
                        // Run later writes FeeInstanceLoaded into that same domain's slots, which
                        // this side reads back with GetData.
                        feeDomain.SetData("FeeAssemblyPath", results.PathToAssembly);
                        // DoCallBack runs Run inside feeDomain, so the fee assembly is loaded
                        // there and not into the service's own domain. Run also calls
                        // CalculateFee, so the fee code really executes once with the preset
                        // values, and its result is discarded.
                        feeDomain.DoCallBack(new CrossAppDomainDelegate(FeeCodeRunner.Run));
                        // A null flag means CreateInstance found no FeeCalculation.FeeCalculation
                        // type in the compiled assembly.
                        if (feeDomain.GetData("FeeInstanceLoaded") == null)
                        {
                            appErrors.addAppError("Couldn't load class.");
                        }
                    }
                    finally
                    {
                        // This runs even when the callback throws. The domain is unloaded first,
                        // taking the loaded assembly with it, and only then is its temporary file
                        // deleted.
                        AppDomain.Unload(feeDomain);
                        File.Delete(results.PathToAssembly);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDefFeeServiceImpl.validateFeeCode()"
                    + "-Data["
                    + StringUtil.GiveStringOfParas(paramList)
                    + "]"
                     + e.Message, e);
                throw new Exception("Exception in PermitDefFeeServiceImpl.validateFeeCode():"
                     + e.Message, e);
            }

            logger.debug("Exiting PermitDefFeeServiceImpl.validateFeeCode()");
            return appErrors;
        }
        /// <summary>
        /// Static and stateless, so its Run method can serve as a CrossAppDomainDelegate without
        /// carrying any object into the new domain. All of its input and output passes through
        /// AppDomain data slots.
        /// </summary>
        private static class FeeCodeRunner
        {
            public static void Run()
            {
                Assembly feeAssembly = Assembly.LoadFrom((string)AppDomain.CurrentDomain.GetData("FeeAssemblyPath"));
                object instance = feeAssembly.CreateInstance("FeeCalculation.FeeCalculation");
                if (instance != null)
                {
                    AppDomain.CurrentDomain.SetData("FeeInstanceLoaded", true);
                    object[] paramArr = new object[0];
                    // No arguments are passed, matching the generated parameterless CalculateFee.
                    // An exception from the fee code arrives here wrapped by reflection and
                    // travels back to the caller through DoCallBack.
                    instance.GetType().InvokeMember("CalculateFee", BindingFlags.InvokeMethod, null, instance, paramArr);
                }
            }
        }
        /// <summary>
        /// Lists the fee definitions for one permit code and sequence number in the given
        /// jurisdiction, returning whatever list the DAO gives back.
        /// </summary>
        public List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCode, int permitSeqNbr)
        {
            logger.debug("Entering in PermitDefFeeServiceImpl.getPermitDefFeeDtoList()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("baseJuris", baseJuris);
            paramList.Add("permitCode", permitCode);
            paramList.Add("permitSeqNbr", permitSeqNbr);
            List<PermitDefFeeDto> permitDefFeeDtoList = new List<PermitDefFeeDto>();
            try
            {
                permitDefFeeDtoList = permitDefFeeDao.getPermitDefFeeDtoList(baseJuris, permitCode, permitSeqNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Error in PermitDefFeeServiceImpl.getPermitDefFeeDtoList()"
                    + "-Data["
                    + StringUtil.GiveStringOfParas(paramList)
                    + "]"
                    + e.Message, e);
                throw new Exception("Error in PermitDefFeeServiceImpl.getPermitDefFeeDtoList()"
                    + e.Message, e);
            }
            logger.debug("Ending of PermitDefFeeServiceImpl.getPermitDefFeeDtoList()");
            return permitDefFeeDtoList;
        }

        /// <summary>
        /// Unlike the list and check methods, this one takes no jurisdiction parameter. The lookup
        /// always pairs ODOWSettings.BaseJuris with the given fee type.
        /// </summary>
        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(string permitFeeType)
        {
            logger.debug("Entering PermitDefFeeServiceImpl.getCdPermitFeeTypeDto()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("permitFeeType", permitFeeType);
            CdPermitFeeTypeDto retCdPermitFeeTypeDto = null;
            try
            {
                retCdPermitFeeTypeDto = cdPermitFeeTypeDao.getCdPermitFeeTypeDto(ODOWSettings.BaseJuris, permitFeeType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDefFeeServiceImpl.getCdPermitFeeTypeDto()"
                     + "-Data["
                     + StringUtil.GiveStringOfParas(paramList)
                     + "]"
                      + e.Message, e);
                throw new Exception("Exception in PermitDefFeeServiceImpl.getCdPermitFeeTypeDto()"
                     + e.Message, e);
            }

            logger.debug("Exiting PermitDefFeeServiceImpl.getCdPermitFeeTypeDto()");
            return retCdPermitFeeTypeDto;
        }

        /// <summary>
        /// Fetches the fee definition that matches one jurisdiction, permit code and fee type,
        /// returned exactly as the DAO gives it.
        /// </summary>
        public PermitDefFeeDto checkIntoPermitDefFee(string baseJuris, string permitCode, string feeType)
        {
            logger.debug("Entering in PermitDefFeeServiceImpl.checkIntoPermitDefFee()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("baseJuris", baseJuris);
            paramList.Add("permitCode", permitCode);
            paramList.Add("feeType", feeType);
            PermitDefFeeDto permitDefFeeDto = null;
            try
            {
                permitDefFeeDto = permitDefFeeDao.checkIntoPermitDefFee(baseJuris, permitCode, feeType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitDefFeeServiceImpl.checkIntoPermitDefFee()"
                     + "-Data["
                     + StringUtil.GiveStringOfParas(paramList)
                     + "]"
                     + e.Message, e);
                throw new Exception("Exception in PermitDefFeeServiceImpl.checkIntoPermitDefFee()"
                     + e.Message, e);
            }
            logger.debug("Ending of PermitDefFeeServiceImpl.checkIntoPermitDefFee()");
            return permitDefFeeDto;
        }
    }
}
