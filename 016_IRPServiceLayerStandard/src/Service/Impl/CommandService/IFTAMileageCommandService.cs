/*
 * Loads a batch of IFTA mileage records, updating the row that matches a record's TIN,
 * registration year and jurisdiction code or inserting a new one. Each non-null record adds a
 * result tuple to the caller's totalDetail list, and counts and failures go into the returned
 * BatchResponse. A failure on one record is recorded in the response and the loop moves on. Only
 * errors outside the loop abort the batch with a rethrown exception.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using System;
using Utility.Standard.Resources;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class IFTAMileageCommandService : IIFTAMileageCommandService
    {
        private readonly IFTAMileageDao _iFTAMileageDao;
        AppLogger logger = new AppLogger(typeof(IFTAMileageCommandService));
        public IFTAMileageCommandService(IFTAMileageDao iFTAMileageDao)
        {
            _iFTAMileageDao = iFTAMileageDao;
        }
        /// <summary>
        /// year is only written into the response header; each record's own Reg_YR_CCYY decides
        /// which row is touched. totalDetail is appended to and never cleared, so repeated calls
        /// accumulate tuples. The logger parameter hides the logger field inside this method.
        /// </summary>
        public BatchResponse intialiseIFTAMileage(List<Utility.Standard.Dto.IFTA.IfMileageDto> ifMileageDtos, SessionContext context, BatchLogger logger, ref List<Tuple<int, short, string, string, string, string,string>> totalDetail,int year)
        {
            BatchResponse response = new BatchResponse();
            response.AddPara(Utility.Standard.Resources.AppResources.lblReportingYear + ": ", year);
            response.Info.AppendLine("Entering in IFTAMileageCommandService.intialiseIFTAMileage()");
            response.SuccessRecords = 0;

            string dataInfo = "";
            string Error = string.Empty;
            int SuccessInsert = 0;
            int SuccessUpdate = 0;
            int TotalRecors = 0;
            int ErrorCount = 0;
            try
            {
                TotalRecors = ifMileageDtos.Count;
                response.TotalRecords = TotalRecors;

                // An empty list marks the batch as failed up front; the final check below repeats
                // this because the flag is reassigned there.
                if (!(ifMileageDtos.Count>0))
                {
                    response.SuccessFlag = false;
                    
                }
                // count is a 1-based position that also advances for null entries, so the tuple's
                // last item always equals list index plus one.
                int count = 0;
                for (int i = 0; i < ifMileageDtos.Count; i++)
                {
                    count++;
                    Boolean isSuccessInsert = false;
                    Boolean isSuccessUpdate = false;
                    bool validMileage = true;
                    Tuple<int, short, string, string, string, string, string> tuple = null;
                    var tin = 0;
                    short year_CY = 0;
                    string jurCode = string.Empty;

                    // A null entry counts as an error and is removed from the total, so it does
                    // not lower the success ratio and gets no tuple: 5 entries with one null give
                    // TotalRecords 4.
                    if (ifMileageDtos[i] == null)
                    {
                        ErrorCount++;
                        TotalRecors--;
                        response.TotalRecords--;
                    }
                    else
                    {
                        try
                        {
                            // Parsing happens before any storage call, so a bad value throws into
                            // the per-record catch with nothing written and the key fields left at
                            // what was parsed so far, such as tin 0.
                            tin = Convert.ToInt32(ifMileageDtos[i].TIN);
                            year_CY = (short)StringUtil.ConvertToInt(ifMileageDtos[i].Reg_YR_CCYY);
                            jurCode = ifMileageDtos[i].JurCode;

                            int Q1TotalMil = StringUtil.ConvertToInt(ifMileageDtos[i].Q1TotalMil);
                            int Q1_TXBL_MLG_TOTAL = StringUtil.ConvertToInt(ifMileageDtos[i].Q1_TXBL_MLG_TOTAL);
                            int Q2TotalMil = StringUtil.ConvertToInt(ifMileageDtos[i].Q2TotalMil);
                            int Q2_TXBL_MLG_TOTAL = StringUtil.ConvertToInt(ifMileageDtos[i].Q2_TXBL_MLG_TOTAL);
                            int Q3TotalMil = StringUtil.ConvertToInt(ifMileageDtos[i].Q3TotalMil);
                            int Q3_TXBL_MLG_TOTAL = StringUtil.ConvertToInt(ifMileageDtos[i].Q3_TXBL_MLG_TOTAL);
                            int Q4TotalMil = StringUtil.ConvertToInt(ifMileageDtos[i].Q4TotalMil);
                            int Q4_TXBL_MLG_TOTAL = StringUtil.ConvertToInt(ifMileageDtos[i].Q4_TXBL_MLG_TOTAL);
                            validMileage = false;

                            // TIN, year and jurisdiction together find the existing row and act as
                            // the record's key.
                            Utility.Standard.Dto.IFTA.IfMileageDto vo = _iFTAMileageDao.getIfMlgDetails(tin, year_CY, jurCode);
                            if (vo != null)
                            {
                                // An update overwrites only the CAN, the four quarterly totals and
                                // the audit fields; the key fields stay as loaded.
                                vo.Can = ifMileageDtos[i].Can;
                                vo.Q1TotalMil = Q1TotalMil;
                                vo.Q2TotalMil = Q2TotalMil;
                                vo.Q3TotalMil = Q3TotalMil;
                                vo.Q4TotalMil = Q4TotalMil;
                                vo.LastUpdatedDate = System.DateTime.Now;
                                vo.LastUpdateUserID = context.UserId;
                                vo.OfficeId = context.OfficeId;
                                vo.WorkStationId = context.WorkstationId;
                                _iFTAMileageDao.updateIFTAMileage(vo);
                                SuccessUpdate++;
                                isSuccessUpdate = true;
                            }
                            else
                            {
                                Utility.Standard.Dto.IFTA.IfMileageDto irpIFTAMileageDto = new Utility.Standard.Dto.IFTA.IfMileageDto();
                                irpIFTAMileageDto.TIN = tin;
                                irpIFTAMileageDto.Reg_YR_CCYY = year_CY;
                                irpIFTAMileageDto.JurCode = jurCode;
                                irpIFTAMileageDto.Can = ifMileageDtos[i].Can;
                                irpIFTAMileageDto.Q1TotalMil = Q1TotalMil;
                                irpIFTAMileageDto.Q2TotalMil = Q2TotalMil;
                                irpIFTAMileageDto.Q3TotalMil = Q3TotalMil;
                                irpIFTAMileageDto.Q4TotalMil = Q4TotalMil;
                                irpIFTAMileageDto.LastUpdateUserID = context.UserId;
                                irpIFTAMileageDto.LastUpdatedDate = System.DateTime.Now;
                                irpIFTAMileageDto.OfficeId = context.OfficeId;
                                irpIFTAMileageDto.WorkStationId = context.WorkstationId;
                                _iFTAMileageDao.insertIntoIFTAMileage(irpIFTAMileageDto);
                                SuccessInsert++;
                                isSuccessInsert = true;

                            }
                         // Tuple items are TIN, year, jurisdiction, inserted Y/N, updated Y/N,
                         // validMileage as Y/N, and the record's position.
                         tuple = new Tuple<int, short, string, string, string, string, string>(tin, year_CY, jurCode, isSuccessInsert ? "Y" : "N", isSuccessUpdate ? "Y" : "N", validMileage ? "Y" : "N", count.ToString());
                        }
                        catch (System.IndexOutOfRangeException ex1)
                        {
                            // A failed record still gets a tuple and is not counted as a success;
                            // inserted and updated are both "N" because the flags are only set
                            // after the storage call returns.
                            response.InsertException(ex1);
                            tuple = new Tuple<int, short, string, string, string, string, string>(tin, year_CY, jurCode, isSuccessInsert ? "Y" : "N", isSuccessUpdate ? "Y" : "N", validMileage ? "Y" : "N", count.ToString());
                        }
                        catch (Exception e)
                        {
                            response.InsertException(e);
                            tuple = new Tuple<int, short, string, string, string, string, string>(tin, year_CY, jurCode, isSuccessInsert ? "Y" : "N", isSuccessUpdate ? "Y" : "N", validMileage ? "Y" : "N", count.ToString());
                        }
                    }

                    // Null entries leave tuple null and are skipped here.
                    if (ifMileageDtos[i] != null) totalDetail.Add(tuple);
                }

                // The batch succeeds only when the list was not empty and every non-null record
                // was inserted or updated. For example, 5 entries with one null and one failed
                // record give TotalRecords 4 and SuccessRecords 3, so SuccessFlag is false.
                response.SuccessRecords = SuccessInsert + SuccessUpdate;
                if (response.TotalRecords - response.SuccessRecords != 0 || ifMileageDtos.Count == 0)
                    response.SuccessFlag = false;
                else
                    response.SuccessFlag = true;

            }
            catch (Exception e)
            {
                // Only failures outside the per-record try reach this point, such as a null list
                // at Count. The rethrown exception wraps the original as its inner exception.
                response.SuccessFlag = false;
                response.Info.AppendLine("Data while error:" + dataInfo);
                response.Info.Append("Exception in IFTAMileageCommandService.intialiseIFTAMileage() from database." + e.Message);
                response.InsertException(e);
                throw new Exception("Exception in IFTAMileageCommandService.intialiseIFTAMileage() from database." + e.Message, e);
            }
            finally
            {
                // Runs on both the normal and the rethrow path; on the rethrow path the response
                // is not returned to the caller.
                response.Info.Append("Exiting IFTAMileageCommandService.intialiseIFTAMileage()");
            }
            return response;
        }

    }
}
