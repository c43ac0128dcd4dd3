/*
 * Reads stored audit fee adjustment records and client audit percent records through two injected
 * data-access objects, converts between stored adjustment records and editable view objects, and
 * validates a list of view objects. Each read method makes one DAO call and logs. On any exception
 * it logs at fatal level and throws a new Exception that wraps the original and carries its
 * message. Conversion to a stored record takes its key and audit fields from the session context
 * rather than from the view object. Validation reports bad input as collected error messages in
 * the returned AppErrors instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPDataLayer.ErrorCorrection.Dao;
using Unity;
using Utility.Standard.Dto.Errorcorrection;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Resources;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    public class AuditFeeAdjustmentQueryService : IAuditFeeAdjustmentQueryService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditFeeAdjustmentQueryService));
        /// <summary>
        /// Both DAO fields are set only by the constructor and used as they were injected.
        /// </summary>
        private McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao = null;
        private McsIrClientAuditPercentDao _mcsIrClientAuditPercentDao = null;

        /// <summary>
        /// The percent DAO comes first in the parameter list and the adjustment DAO second, which
        /// is the reverse of the field order above.
        /// </summary>
        public AuditFeeAdjustmentQueryService(McsIrClientAuditPercentDao mcsIrClientAuditPercentDao,McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao)
        {
            _mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
            _mcsIrClientAuditPercentDao = mcsIrClientAuditPercentDao;
        }

        /// <summary>
        /// Passes the five key values straight to the DAO and returns its list without copying or
        /// filtering.
        /// </summary>
        public List<McsIrAuditFeeAdjustmentDto> getAuditFeeAdjustmentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entered AuditFeeAdjustmentQueryService.getAuditFeeAdjustmentDtos()");
            List<McsIrAuditFeeAdjustmentDto> feeAdjustmentDtos = null;
            try
            {
                feeAdjustmentDtos = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(accountNbr, flNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching AuditMileageServiceImpl.getAuditFeeAdjustmentDtos() - ", exception);
                throw new Exception("Exception in AuditMileageServiceImpl.getAuditFeeAdjustmentDtos() -" + exception.Message, exception);
            }
            logger.debug("Entered AuditMileageServiceImpl.getAuditFeeAdjustmentDtos()");
            return feeAdjustmentDtos;
        }

        public McsIrClientAuditPercentDto getMcsIrClientAuditPercentDto(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entered AuditFeeAdjustmentQueryService.getMcsIrClientAuditPercentDto()");
            McsIrClientAuditPercentDto dto = null;
            try
            {
                // Returns the DAO's single result unchanged, including whatever it returns when no
                // row matches.
                dto = _mcsIrClientAuditPercentDao.getMcsIrClientAuditPercentDto(accountNbr, flNbr, flExpCcYy, flExpMm, supNbr);               
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching AuditMileageServiceImpl.getMcsIrClientAuditPercentDto() - ", exception);
                throw new Exception("Exception in AuditMileageServiceImpl.getMcsIrClientAuditPercentDto() -" + exception.Message, exception);
            }
            logger.debug("Entered AuditMileageServiceImpl.getMcsIrClientAuditPercentDto()");
            return dto;
        }

        /// <summary>
        /// Always starts from a new list, so the caller gets its own list rather than the DAO's. If
        /// the DAO returned null, the foreach throws NullReferenceException, which the catch below
        /// wraps.
        /// </summary>
        public List<FeeAdjustmentVo> getFeeAdjustmentVos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entered AuditFeeAdjustmentQueryService.getFeeAdjustmentVos()");
            List<FeeAdjustmentVo> vos = new List<FeeAdjustmentVo>();
            try
            {
                List<McsIrAuditFeeAdjustmentDto> dtos = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(accountNbr, flNbr, flExpCcYy, flExpMm, supNbr);
                foreach (McsIrAuditFeeAdjustmentDto dto in dtos)               
                {
                    // A null record in the DAO list becomes a null entry here, because the
                    // converter returns null for null input.
                    vos.Add( convertAuditFeeAdjustmentDtoToFeeAdjustmentVo(dto));
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching AuditMileageServiceImpl.getFeeAdjustmentVos() - ", exception);
                throw new Exception("Exception in AuditMileageServiceImpl.getFeeAdjustmentVos() -" + exception.Message, exception);
            }
            logger.debug("Entered AuditMileageServiceImpl.getFeeAdjustmentVos()");
            return vos;
        }

        /// <summary>
        /// Numeric columns become strings through default ToString under the current culture. For
        /// example, a MlgPercent of 12.50m becomes "12.50", because decimal keeps its scale.
        /// </summary>
        private FeeAdjustmentVo convertAuditFeeAdjustmentDtoToFeeAdjustmentVo(McsIrAuditFeeAdjustmentDto mcsIrAuditFeeAdjustmentDto)
        {
            FeeAdjustmentVo vo = null;
            if (mcsIrAuditFeeAdjustmentDto != null)
            {
                vo = new FeeAdjustmentVo();
                vo.AdjReason = mcsIrAuditFeeAdjustmentDto.AdjustmentReason;
                vo.Comment = mcsIrAuditFeeAdjustmentDto.Comment;
                vo.Distance = mcsIrAuditFeeAdjustmentDto.Mlg.ToString();
                vo.DistPercentage = mcsIrAuditFeeAdjustmentDto.MlgPercent.ToString();
                vo.FeeDue = mcsIrAuditFeeAdjustmentDto.FeeDueM.ToString();
                vo.Jur = mcsIrAuditFeeAdjustmentDto.Jur;
            }
            return vo;
        }

        /// <summary>
        /// Fills only the account number, the four key fields from the context, and the editable
        /// fields from the view object. Numeric strings are parsed with Convert, which throws
        /// FormatException on text that is not a number. Callers should therefore run
        /// validateFeeAdjustmentVos first.
        /// </summary>
        public McsIrAuditFeeAdjustmentDto convertFeeAdjustmentVoToAuditFeeAdjustmentDto(FeeAdjustmentVo feeAdjustmentVo, SessionContext context)
        {
            McsIrAuditFeeAdjustmentDto dto = null;
            if (feeAdjustmentVo != null)
            {
                dto = new McsIrAuditFeeAdjustmentDto();
                // The context account number goes through Convert.ToInt32, so a value outside int
                // range or non-numeric throws here.
                dto.AccountNbr = Convert.ToInt32(context.getAccountNumber());
                dto.FlNbr = context.getFleetNumber();
                dto.FlExpCcyy = context.getFleetExpCcYy();
                dto.FlExpMm = context.getFleetExpMm();
                dto.SupNbr = context.getSupplementNbr();
                dto.AdjustmentReason = feeAdjustmentVo.AdjReason;
                dto.Jur = feeAdjustmentVo.Jur;
                // Invoice fields get fixed placeholder values, DateTime.MinValue and 0, because
                // the view object carries no invoice data.
                dto.InvoiceDt = System.DateTime.MinValue;
                dto.InvoiceNbr = 0;
                // Blank distance becomes 0. Otherwise the trimmed text is parsed, so " 1200 "
                // gives 1200.
                dto.Mlg =  StringUtil.isBlank(feeAdjustmentVo.Distance)?0:Convert.ToInt32(feeAdjustmentVo.Distance.Trim());
                dto.MlgPercent = StringUtil.isBlank(feeAdjustmentVo.DistPercentage)?Decimal.Zero:Convert.ToDecimal(feeAdjustmentVo.DistPercentage.Trim());
                // A blank comment is stored as a single space, not as an empty string or null.
                dto.Comment = StringUtil.isBlank(feeAdjustmentVo.Comment)?" ":feeAdjustmentVo.Comment;
                // Created and last-updated timestamps come from two separate DateTime.Now calls,
                // so they can differ by a tick or more.
                dto.CreateTs = System.DateTime.Now;
                // Casts the context to BaseSessionContext to reach the user id. A context of any
                // other type throws InvalidCastException.
                dto.CreateUserid = ((BaseSessionContext)context).getUserId();
                dto.FeeDueM = StringUtil.isBlank(feeAdjustmentVo.FeeDue) ? Decimal.Zero : Convert.ToDecimal(feeAdjustmentVo.FeeDue.Trim());
                dto.LastUpdTs = System.DateTime.Now;
                dto.LastUpdUserid = ((BaseSessionContext)context).getUserId();
                dto.OfficeId = context.OfficeId;
                dto.WorkStationId = ((BaseSessionContext)context).WorkstationId;
            }
            return dto;
        }

        public List<McsIrClientAuditPercentDto> getClientAuditPercentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            logger.debug("Entered AuditFeeAdjustmentQueryService.getClientAuditPercentDtos()");
            List<McsIrClientAuditPercentDto> dto = null;
            try
            {
                dto = _mcsIrClientAuditPercentDao.getClientAuditPercentDtos(accountNbr, flNbr, flExpCcYy, flExpMm, supNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching AuditMileageServiceImpl.getClientAuditPercentDtos() - ", exception);
                throw new Exception("Exception in AuditMileageServiceImpl.getClientAuditPercentDtos() -" + exception.Message, exception);
            }
            logger.debug("Entered AuditMileageServiceImpl.getClientAuditPercentDtos()");
            return dto;
        }

        /// <summary>
        /// Checks every row and collects the 1-based row numbers that fail each rule. It then adds
        /// one message per rule, so a rule failed by several rows gives one message listing all of
        /// them. A null list throws and is wrapped by the catch. An empty list returns an AppErrors
        /// with nothing added.
        /// </summary>
        public AppErrors validateFeeAdjustmentVos(List<FeeAdjustmentVo> feeAdjustmentVos)
        {
            logger.debug("Entered AuditFeeAdjustmentQueryService.validateFeeAdjustmentVos()");           
            AppErrors appError = new AppErrors();
            try
            {
                List<string> lstJurList = new List<string>();
                List<string> lstDisatance = new List<string>();
                List<string> lstDistPercentage = new List<string>();
                List<string> lstFeeDue = new List<string>();
                List<string> lstFeeDue1 = new List<string>();
                List<string> lstComment = new List<string>();
                List<string> arrJurissdictions = new List<string>();
                List<string> arrNegFFVAJurissdictions = new List<string>();

                for (int i = 0; i < feeAdjustmentVos.Count; i++)
                {
                    FeeAdjustmentVo vo = feeAdjustmentVos[i];
                    if (StringUtil.isBlank(vo.Jur))
                    {
                        lstJurList.Add((i + 1).ToString());
                    }

                    if (StringUtil.isNotBlank(vo.Distance))
                    {
                        // int.TryParse also rejects values outside int range, so a distance that
                        // passes isNumeric can still be flagged. A blank distance is allowed.
                        if (!StringUtil.isNumeric(vo.Distance.Trim()) || !int.TryParse(vo.Distance.Trim(), out int parsedDistance))
                        {
                            lstDisatance.Add((i + 1).ToString());
                        }
                    }

                    if (StringUtil.isNotBlank(vo.DistPercentage))
                        if (!StringUtil.IsNumber(vo.DistPercentage.Trim()))
                        {
                            lstDistPercentage.Add((i + 1).ToString());
                        }

                    // A blank fee due and a non-numeric fee due go to separate lists and so
                    // produce different messages. The else-if condition is always true when it is
                    // reached.
                    if (StringUtil.isBlank(vo.FeeDue))
                    {
                        lstFeeDue.Add((i + 1).ToString());
                    }
                    else if (StringUtil.isNotBlank(vo.FeeDue))
                    {
                        if (StringUtil.IsNumber(vo.FeeDue.Trim()))
                        {
                            //no error
                        }
                        else
                        {
                            lstFeeDue1.Add((i + 1).ToString());
                        }
                    }

                    // The 512-character limit applies to the comment after trimming, and a null
                    // comment counts as length 0.
                    if ((StringUtil.trimToEmpty(vo.Comment)).Length > 512)
                    {
                        lstComment.Add((i + 1).ToString());
                    }
                    // Compares each row against every other row, so the cost grows with the square
                    // of the row count. Jurisdictions are compared with == on the raw strings, so
                    // the match is case-sensitive and untrimmed. Rows "CA", "NV", "CA" record "CA"
                    // once, because the Contains check skips repeats.
                    for (int j = 0; j < feeAdjustmentVos.Count; j++)
                    {
                        if (i != j)
                        {
                            if (feeAdjustmentVos[i].Jur == feeAdjustmentVos[j].Jur && StringUtil.trimToEmpty(feeAdjustmentVos[i].Jur) != "")
                            {
                                if (!arrJurissdictions.Contains(feeAdjustmentVos[i].Jur))
                                    arrJurissdictions.Add(feeAdjustmentVos[i].Jur);
                            }
                        }
                    }
                    #region FFVA adjustment cannot have a negative fee due
                    // The adjustment reason is matched without regard to case. Unlike the
                    // duplicate list, this list is not de-duplicated, so two negative FFVA rows
                    // for one jurisdiction list it twice.
                    if (StringUtil.equalsIgnoreCase(vo.AdjReason, "FFVA") && StringUtil.ConvertToDouble(vo.FeeDue)<0.00)
                    {
                        arrNegFFVAJurissdictions.Add(vo.Jur);
                    }
                    #endregion
                    #region Fee due range
                    // Range errors are added at once inside the loop, one message per offending
                    // row, so they come before all the grouped messages below. A fee due of
                    // "10000000" exceeds 9999999.99 and reports its own row number.
                    if (StringUtil.ConvertToDouble(vo.FeeDue) > 9999999.99 || StringUtil.ConvertToDouble(vo.FeeDue) < -9999999.99)
                    {
                        // A one-element list is built so the row number goes through the same join
                        // used by the grouped messages.
                        List<string> lstfldue = new List<string>();
                        lstfldue.Add((i + 1).ToString());
                        appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD41), AppResources.lblFeeDue,  "$-9999999.99", "$9999999.99", StringUtil.join(lstfldue.ToArray(), ", "))));
                    }
                    #endregion
                }

                // Each grouped message receives its row numbers joined with ", ", so failures on
                // rows 2 and 5 appear as "2, 5".
                if (lstJurList.Count > 0)
                {
                    appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD21), StringUtil.join(lstJurList.ToArray(), ", "))));
                }
                if (lstDisatance.Count > 0)
                {
                    appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD22), StringUtil.join(lstDisatance.ToArray(), ", "))));
                }
                if (lstDistPercentage.Count > 0)
                {
                    appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD23), StringUtil.join(lstDistPercentage.ToArray(), ", "))));
                }
                if (lstFeeDue.Count > 0)
                {
                    appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD24), StringUtil.join(lstFeeDue.ToArray(), ", "))));
                }
                if (lstFeeDue1.Count > 0)
                {
                    appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD25), StringUtil.join(lstFeeDue1.ToArray(), ", "))));
                }
                if (lstComment.Count > 0)
                {
                    appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD26), StringUtil.join(lstComment.ToArray(), ", "))));
                }
                // The duplicate and negative-FFVA messages list jurisdiction codes rather than row
                // numbers.
                if (arrJurissdictions.Count > 0)
                {
                    appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD27), StringUtil.join(arrJurissdictions.ToArray(), ", "))));
                }
                #region FFVA adjustment cannot have a negative fee due
                if (arrNegFFVAJurissdictions.Count>0)
                {
                    appError.addAppError((string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD39), StringUtil.join(arrNegFFVAJurissdictions.ToArray(), ", "))));
                }
                #endregion
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching AuditMileageServiceImpl.validateFeeAdjustmentVos() - ", exception);
                throw new Exception("Exception in AuditMileageServiceImpl.validateFeeAdjustmentVos() -" + exception.Message, exception);
            }
            logger.debug("Entered AuditMileageServiceImpl.validateFeeAdjustmentVos()");
            // An AppErrors with nothing added means every row passed all checks.
            return appError;
        }
    }
}
