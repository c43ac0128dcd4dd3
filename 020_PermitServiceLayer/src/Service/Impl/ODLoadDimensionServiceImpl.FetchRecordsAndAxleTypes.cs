/*
 * Builds history snapshots of load-dimension records, wraps DAO lookups for load-dimension and
 * history records, and sorts axle lists into SINGLE, TANDEM, BOGIE and TRIDEM groups. The fetch
 * and check methods pass their arguments to the load-dimension DAO and turn any failure into a
 * BusinessException after logging the arguments. Axle input can come as '#'-separated strings: the
 * string overload of setAxleType parses them into one ODAxleDto per weight entry and then hands
 * the list to setAxleType1. setAxleType1 merges neighbouring axles into new combined entries,
 * while the list overload of setAxleType only relabels the axles it is given.
 */
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using PermitGenUtil;
using GenDataLayer;
using GenUtil.Dto.OO.Vo;
using static GenUtil.Dto.OO.ODAxleDto;

namespace PermitServiceLayer.Service.Impl
{
	public partial class ODLoadDimensionServiceImpl : ODLoadDimensionService
	{
		#region Methods

		#region convertToLoadDimensionHistDto()

		/// <summary>
		/// Copies every field of the current load-dimension record into a new history DTO and gives
		/// it the next history sequence number for the same load UID. The DAO's answer is used only
		/// when it is positive, so a zero or negative result, as for a load with no history yet,
		/// starts the sequence at 1. Nothing is saved here; the caller owns storing the returned
		/// DTO.
		/// </summary>
		private ODLoadDimensionHistDto convertToLoadDimensionHistDto(McsPermitOdowLoadDimDto oldODLoadDimensionDto)
		{
			ODLoadDimensionHistDto odloadDimensionHistDto = new ODLoadDimensionHistDto();

			long loadUID = oldODLoadDimensionDto.getLoadUID();
			int nextSeqNo = odLoadDimensionDao.getNextSeqNo(loadUID);
			if (nextSeqNo > 0)
			{
				odloadDimensionHistDto.setSeqNo(nextSeqNo);
			}
			else
			{
				nextSeqNo = 1;
				odloadDimensionHistDto.setSeqNo(nextSeqNo);
			}

			odloadDimensionHistDto.setLoadUID(oldODLoadDimensionDto.getLoadUID());
			odloadDimensionHistDto.setLoadCode(oldODLoadDimensionDto.getLoadCode());
			odloadDimensionHistDto.setLoadLength(oldODLoadDimensionDto.getLoadLength());
			odloadDimensionHistDto.setLoadWidth(oldODLoadDimensionDto.getLoadWidth());
			odloadDimensionHistDto.setLoadHeight(oldODLoadDimensionDto.getLoadHeight());
			odloadDimensionHistDto.setLoadMfg(oldODLoadDimensionDto.getLoadMfg());
			odloadDimensionHistDto.setOtherLoadType(oldODLoadDimensionDto.getOtherLoadType());
			odloadDimensionHistDto.setSerialNo(oldODLoadDimensionDto.getSerialNo());
			odloadDimensionHistDto.setAxleSpacing(oldODLoadDimensionDto.getAxleSpacing());
			odloadDimensionHistDto.setAxleWeight(oldODLoadDimensionDto.getAxleWeight());
			odloadDimensionHistDto.setGroupWeight(oldODLoadDimensionDto.getGroupWeight());
			odloadDimensionHistDto.setAxles(oldODLoadDimensionDto.getAxles());
			odloadDimensionHistDto.setTotalAxleSpacing(oldODLoadDimensionDto.getTotalAxleSpacing());
			odloadDimensionHistDto.setFNTDeckUsed(oldODLoadDimensionDto.getFNTDeckUsed());
			odloadDimensionHistDto.setFNTDeckNotUsed(oldODLoadDimensionDto.getFNTDeckNotUsed());
			odloadDimensionHistDto.setRARDeckUsed(oldODLoadDimensionDto.getRARDeckUsed());
			odloadDimensionHistDto.setRARDeckNotUsed(oldODLoadDimensionDto.getRARDeckNotUsed());
			odloadDimensionHistDto.setFNTOverhang(oldODLoadDimensionDto.getFNTOverhang());
			odloadDimensionHistDto.setRAROverhang(oldODLoadDimensionDto.getRAROverhang());
			odloadDimensionHistDto.setHouseMoveLicNbr(oldODLoadDimensionDto.getHouseMoveLicNbr());
			odloadDimensionHistDto.setHouseMoverLicNbr(oldODLoadDimensionDto.getHouseMoverLicNbr());
			odloadDimensionHistDto.setComment(oldODLoadDimensionDto.getComment());
			odloadDimensionHistDto.setLastUpdTs(oldODLoadDimensionDto.getLastUpdTs());
			odloadDimensionHistDto.setLastUpdUserId(oldODLoadDimensionDto.getLastUpdUserId());
			odloadDimensionHistDto.setNoOfTires(oldODLoadDimensionDto.getNoOfTires());
			odloadDimensionHistDto.setTireRating(oldODLoadDimensionDto.getTireRating());
			odloadDimensionHistDto.setTireWidth(oldODLoadDimensionDto.getTireWidth());
			odloadDimensionHistDto.OfficeId = oldODLoadDimensionDto.OfficeId;
			odloadDimensionHistDto.AxleUid = oldODLoadDimensionDto.AxleUid;
			odloadDimensionHistDto.LoadChartUid = oldODLoadDimensionDto.LoadChartUid;
			odloadDimensionHistDto.SpecialWgtF = oldODLoadDimensionDto.SpecialWgtF;
			odloadDimensionHistDto.UnitNbrGroup = oldODLoadDimensionDto.UnitNbrGroup;
			odloadDimensionHistDto.VinGroup = oldODLoadDimensionDto.VinGroup;
			odloadDimensionHistDto.PlateNbrGroup = oldODLoadDimensionDto.PlateNbrGroup;
			odloadDimensionHistDto.CarrriersIdentification = oldODLoadDimensionDto.CarrriersIdentification;
			odloadDimensionHistDto.VceFileNbr = oldODLoadDimensionDto.VceFileNbr;
			odloadDimensionHistDto.Make = oldODLoadDimensionDto.Make;
			odloadDimensionHistDto.ModelNbr = oldODLoadDimensionDto.ModelNbr;
			odloadDimensionHistDto.VceAnPermitNbr = oldODLoadDimensionDto.VceAnPermitNbr;
			odloadDimensionHistDto.LdWeigth = oldODLoadDimensionDto.LdWeigth;
			odloadDimensionHistDto.CodeType = oldODLoadDimensionDto.CodeType;
			odloadDimensionHistDto.NbrOfAxlePwrUnit = oldODLoadDimensionDto.NbrOfAxlePwrUnit;
			odloadDimensionHistDto.DisassembleLoadF = oldODLoadDimensionDto.DisassembleLoadF;
			odloadDimensionHistDto.ElreriaCarrierF = oldODLoadDimensionDto.ElreriaCarrierF;
			odloadDimensionHistDto.IrpApportionedCabcardF = oldODLoadDimensionDto.IrpApportionedCabcardF;
			odloadDimensionHistDto.VceWeightType = oldODLoadDimensionDto.VceWeightType;
			odloadDimensionHistDto.CodeType = oldODLoadDimensionDto.CodeType;

			odloadDimensionHistDto.BoomF = oldODLoadDimensionDto.BoomF;
			odloadDimensionHistDto.CounterWgtF = oldODLoadDimensionDto.CounterWgtF;
			odloadDimensionHistDto.OutTriggerF = oldODLoadDimensionDto.OutTriggerF;
			odloadDimensionHistDto.AuxillaryWinchF = oldODLoadDimensionDto.AuxillaryWinchF;
			odloadDimensionHistDto.BoomScopedF = oldODLoadDimensionDto.BoomScopedF;
			odloadDimensionHistDto.BoomScoped = oldODLoadDimensionDto.BoomScoped;
			odloadDimensionHistDto.CraneWgtF = oldODLoadDimensionDto.CraneWgtF;
			odloadDimensionHistDto.CraneWgtLoc = oldODLoadDimensionDto.CraneWgtLoc;
			odloadDimensionHistDto.CraneWgtDate = oldODLoadDimensionDto.CraneWgtDate;

			return odloadDimensionHistDto;
		}

		#endregion convertToLoadDimensionHistDto()

		#region fetchLoadDimensionRecord()

		/// <summary>
		/// Returns whatever the DAO yields for the load UID, including null if it yields null;
		/// paraMap exists only so the arguments can appear in the fatal log entry.
		/// </summary>
		public McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId)
		{
			logger.debug("Entering ODLoadDimensionServiceImpl.fetchLoadDimensionRecord()");
			Dictionary<string, object> paraMap = new Dictionary<string, object>();
			paraMap.Add("LoadUId", LoadUId);
			McsPermitOdowLoadDimDto LoadDimensionRecord = null;
			try
			{
				// Any exception from the factory or the DAO is logged with the arguments and
				// rethrown as a BusinessException that keeps the original as its inner exception.
				LoadDimensionRecord = odowDaoFactory.getODLoadDimensionDao().fetchLoadDimensionRecord(LoadUId);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching ODLoadDimensionServiceImpl.fetchLoadDimensionRecord() -Data[" +
				   StringUtil.GiveStringOfParas(paraMap) + "]" + exception.Message, exception);

				throw new BusinessException("Exception while ODLoadDimensionServiceImpl.fetchLoadDimensionRecord()" +
				  " from database." + exception.Message, exception);
			}
			logger.debug("Ending ODLoadDimensionServiceImpl.fetchLoadDimensionRecord()");
			return LoadDimensionRecord;
		}

		#endregion fetchLoadDimensionRecord

		#region fetchLoadDimensionHistRecord()

		/// <summary>
		/// Looks up one history row by load UID and sequence number, the same pair that
		/// convertToLoadDimensionHistDto assigns, with the same log-and-wrap error handling as
		/// fetchLoadDimensionRecord.
		/// </summary>
		public ODLoadDimensionHistDto fetchLoadDimensionHistRecord(int LoadUId, int seqno)
		{
			logger.debug("Entering ODLoadDimensionServiceImpl.fetchLoadDimensionHistRecord()");
			Dictionary<string, object> paraMap = new Dictionary<string, object>();
			paraMap.Add("LoadUId", LoadUId);
			paraMap.Add("seqno", seqno);
			ODLoadDimensionHistDto LoadDimensionRecord = null;
			try
			{
				LoadDimensionRecord = odowDaoFactory.getODLoadDimensionDao().fetchLoadDimensionHistRecord(LoadUId,seqno);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching ODLoadDimensionServiceImpl.fetchLoadDimensionHistRecord()" + "-Data[" +
				   StringUtil.GiveStringOfParas(paraMap) + "]" + exception.Message, exception);

				throw new BusinessException("Exception while ODLoadDimensionServiceImpl.fetchLoadDimensionHistRecord()" +
				  " from database." + exception.Message, exception);
			}
			logger.debug("Ending ODLoadDimensionServiceImpl.fetchLoadDimensionHistRecord()");
			return LoadDimensionRecord;
		}

		#endregion fetchLoadDimensionHistRecord

		#region FetchLoadDimensionRecordForPermitInq()

		/// <summary>
		/// Looks up a load-dimension record through the DAO using the five given values; all five
		/// are recorded in paraMap so a failed query logs them.
		/// </summary>
		public McsPermitOdowLoadDimDto FetchLoadDimensionRecordForPermitInq(int accountNo, int supno, int seqNo, string permitCd, int permitYr)
		{
			logger.debug("Entering ODLoadDimensionServiceImpl.FetchLoadDimensionRecordForPermitInq()");
			Dictionary<string, object> paraMap = new Dictionary<string, object>();
			paraMap.Add("accountNo", accountNo);
			paraMap.Add("supno", supno);
			paraMap.Add("seqNo", seqNo);
			paraMap.Add("permitCd", permitCd);
			paraMap.Add("permitYr", permitYr);
			McsPermitOdowLoadDimDto LoadDimensionRecord = null;
			try
			{
				LoadDimensionRecord = odowDaoFactory.getODLoadDimensionDao().FetchLoadDimensionRecordForPermitInq(accountNo, supno, seqNo, permitCd, permitYr);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching ODLoadDimensionServiceImpl.FetchLoadDimensionRecordForPermitInq()" + "-Data[" +
				   StringUtil.GiveStringOfParas(paraMap) + "]" + exception.Message, exception);

				throw new BusinessException("Exception while ODLoadDimensionServiceImpl.FetchLoadDimensionRecordForPermitInq()" +
				  " from database." + exception.Message, exception);
			}
			logger.debug("Ending ODLoadDimensionServiceImpl.FetchLoadDimensionRecordForPermitInq()");
			return LoadDimensionRecord;
		}

		#endregion //FetchLoadDimensionRecordForPermitInq

		/// <summary>
		/// Builds a new list in which runs of neighbouring axles become single combined entries
		/// whose weight, tire count, tire width, tire rating and spacing are the sums of their
		/// members. An empty list gives an empty result, and a null list fails inside the try and
		/// comes back as a BusinessException.
		/// </summary>
		public List<ODAxleDto> setAxleType1(List<ODAxleDto> odAxleDtos)
		{
			logger.debug("Entering ODLoadDimensionServiceImpl.setAxleType1()");
			List<ODAxleDto> axleDtos = new List<ODAxleDto>();
			ODAxleDto axle = null;
			try
			{
				for (int i = 0; i < odAxleDtos.Count; i++)
				{
					// The bound i <= Count - 3 keeps i + 2 in range, and the BOGIE test runs
					// before the TANDEM test, so three axles qualify first. Example: spacings 30,
					// 40, 30, 50, 120 give 100 < 108, so axles 0 to 2 become one BOGIE; at i = 3
					// only two axles remain, 50 lies between 40 and 97, so axles 3 and 4 become
					// one TANDEM and the result has two entries.
					if (i <= odAxleDtos.Count - 3 && odAxleDtos[i].AxleSpacing + odAxleDtos[i+1].AxleSpacing + odAxleDtos[i + 2].AxleSpacing < 108)
					{
						axle = new ODAxleDto();
						axle.AxleType = AxleTypes.BOGIE;
						axle.AxleWeight = odAxleDtos[i].AxleWeight + odAxleDtos[i + 1].AxleWeight + odAxleDtos[i + 2].AxleWeight;
						axle.NoOfTires = odAxleDtos[i].NoOfTires + odAxleDtos[i + 1].NoOfTires + odAxleDtos[i + 2].NoOfTires;
						axle.TireWidth = odAxleDtos[i].TireWidth + odAxleDtos[i + 1].TireWidth + odAxleDtos[i + 2].TireWidth;
						axle.TireRating = odAxleDtos[i].TireRating + odAxleDtos[i + 1].TireRating + odAxleDtos[i + 2].TireRating;
						axle.AxleSpacing = odAxleDtos[i].AxleSpacing + odAxleDtos[i + 1].AxleSpacing + odAxleDtos[i+2].AxleSpacing;
						// Skips the two axles just merged; the loop's own increment supplies the
						// third step.
						i = i + 2;
						axleDtos.Add(axle);
					}
					else if (i <= odAxleDtos.Count - 2 && odAxleDtos[i].AxleSpacing < 97 && odAxleDtos[i].AxleSpacing > 40)
					{
						axle = new ODAxleDto();
						axle.AxleType = AxleTypes.TANDEM;
						axle.AxleWeight = odAxleDtos[i].AxleWeight + odAxleDtos[i + 1].AxleWeight;
						axle.NoOfTires = odAxleDtos[i].NoOfTires + odAxleDtos[i + 1].NoOfTires;
						axle.TireWidth = odAxleDtos[i].TireWidth + odAxleDtos[i + 1].TireWidth;
						axle.TireRating = odAxleDtos[i].TireRating + odAxleDtos[i + 1].TireRating;
						axle.AxleSpacing = odAxleDtos[i].AxleSpacing + odAxleDtos[i + 1].AxleSpacing;
						// Skips the partner axle so it is not counted again.
						i = i + 1;
						axleDtos.Add(axle);
					}
					else
					{
						// Any axle that fits no group, including the last one, is copied on its
						// own as SINGLE.
						axle = new ODAxleDto();
						axle.AxleType = AxleTypes.SINGLE;
						axle.AxleWeight = odAxleDtos[i].AxleWeight;
						axle.NoOfTires = odAxleDtos[i].NoOfTires;
						axle.TireWidth = odAxleDtos[i].TireWidth;
						axle.TireRating = odAxleDtos[i].TireRating;
						axle.AxleSpacing = odAxleDtos[i].AxleSpacing;
						axleDtos.Add(axle);
					}

				}

			}
			catch (Exception exception)
			{
				logger.fatal("Exception in ODLoadDimensionServiceImpl.setAxleType1()" + "-Data[" +
				   StringUtil.InvokeMethods(odAxleDtos) + "]" + exception.Message, exception);

				throw new BusinessException("Exception in ODLoadDimensionServiceImpl.setAxleType1():"
				  + exception.Message, exception);
			}
			logger.debug("Exiting ODLoadDimensionServiceImpl.setAxleType1()");
			return axleDtos;
		}

		/// <summary>
		/// Labels the given axles in place and returns nothing, so the list keeps one entry per
		/// axle. lastGrouped marks the highest index already claimed by a group, and each axle is
		/// tested for TANDEM, then BOGIE, then TRIDEM, each test able to widen the group. Example:
		/// spacings 60, 30, 50, 200, 70 label axles 0 and 1 TANDEM because 60 lies between 40 and
		/// 97, then 0 to 2 BOGIE because 60 + 30 = 90 &lt; 97. The TRIDEM sum is 140, so the BOGIE
		/// stays, axles 3 and 4 stay SINGLE, and the labels are B, B, B, S, S.
		/// </summary>
		public void setAxleType(List<ODAxleDto> odAxleDtos)
		{
			logger.debug("Entering ODLoadDimensionServiceImpl.setAxleType()");
			try
			{
				int lastGrouped = -1;
				for (int i = 0; i < odAxleDtos.Count; i++)
				{
					// An axle that an earlier step labelled as a neighbour keeps that label and
					// is skipped. Any other axle is reset to SINGLE before it is tested.
					if (i <= lastGrouped)
					{
						continue;
					}
					odAxleDtos[i].AxleType = AxleTypes.SINGLE;
					// i < Count - 1 keeps i + 1 in range; the last axle can only be SINGLE or a
					// member of an earlier group.
					if (i < odAxleDtos.Count - 1 && odAxleDtos[i].AxleSpacing < 97 && odAxleDtos[i].AxleSpacing > 40)
					{
						odAxleDtos[i].AxleType = AxleTypes.TANDEM;
						odAxleDtos[i + 1].AxleType = AxleTypes.TANDEM;
						lastGrouped = i + 1;
					}
					// Upgrades a TANDEM to BOGIE over three axles when the first two spacings sum
					// below 97; i < Count - 2 keeps i + 2 in range.
					if (odAxleDtos[i].AxleType == AxleTypes.TANDEM && i < odAxleDtos.Count - 2 && odAxleDtos[i].AxleSpacing + odAxleDtos[i + 1].AxleSpacing < 97)
					{
						odAxleDtos[i].AxleType = AxleTypes.BOGIE;
						odAxleDtos[i + 1].AxleType = AxleTypes.BOGIE;
						odAxleDtos[i + 2].AxleType = AxleTypes.BOGIE;
						lastGrouped = i + 2;
					}
					if (odAxleDtos[i].AxleType == AxleTypes.TANDEM ||
						(odAxleDtos[i].AxleType == AxleTypes.BOGIE))
					{
						// Spans four axles, i to i + 3, and needs three spacings summing below 97.
						// If spacings are never negative, a TANDEM that failed the BOGIE test
						// cannot pass here, because adding a third spacing only raises the sum;
						// the TRIDEM is then reached only from a BOGIE.
						if (i < odAxleDtos.Count - 3 && odAxleDtos[i].AxleSpacing + odAxleDtos[i + 1].AxleSpacing + odAxleDtos[i + 2].AxleSpacing < 97)
						{
							odAxleDtos[i].AxleType = AxleTypes.TRIDEM;
							odAxleDtos[i + 1].AxleType = AxleTypes.TRIDEM;
							odAxleDtos[i + 2].AxleType = AxleTypes.TRIDEM;
							odAxleDtos[i + 3].AxleType = AxleTypes.TRIDEM;
							lastGrouped = i + 3;
						}
					}
				}
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in ODLoadDimensionServiceImpl.setAxleType()" + "-Data[" +
				   StringUtil.InvokeMethods(odAxleDtos) + "]" + exception.Message, exception);

				throw new BusinessException("Exception in ODLoadDimensionServiceImpl.setAxleType():"
				  + exception.Message, exception);
			}
			logger.debug("Exiting ODLoadDimensionServiceImpl.setAxleType()");
		}

		///Just to set boogie
		public List<ODAxleDto> setAxleType(string axleSpacing, string axleWeight,
			string noOfTires, string tireWidth, string tireRating)
		{
			// paraMap records only the spacing and weight strings, so a failure logs those two but
			// not the tire values.
			logger.debug("Entering ODLoadDimensionServiceImpl.setAxleType()");
			Dictionary<string, object> paraMap = new Dictionary<string, object>();
			paraMap.Add("axleSpacing", axleSpacing);
			paraMap.Add("axleWeight", axleWeight);
			List<ODAxleDto> odAxleDtos = new List<ODAxleDto>();
			try
			{
				// Every string is split on '#', and position i in each array describes axle i; a
				// null argument fails here and is rethrown as a BusinessException.
				string[] specTires = axleSpacing.Split('#');
				string[] wtAllowed = axleWeight.Split('#');
				string[] qtyTiresEach = noOfTires.Split('#');
				string[] tireWt = tireWidth.Split('#');
				string[] tireRat = tireRating.Split('#');
				// The number of weight entries sets how many axles are built; a shorter spacing or
				// tire array leaves the later axles without those values.
				for (int i = 0; i < wtAllowed.Length; i++)
				{
					ODAxleDto odAxle = new ODAxleDto();
					if (i < specTires.Length)
					{
						if (specTires[i].Split('.').Length > 1)
						{
							// Reads "feet.inches" as a number of inches: feet times 12 plus the
							// inch part, where a one-digit inch part is multiplied by 10. For
							// example "10.5" gives 120 + 50 = 170, "10.05" gives 125, and "12.11"
							// gives 155.
							odAxle.AxleSpacing = Convert.ToInt32(specTires[i].Split('.')[0]) * 12 +
							(specTires[i].Split('.')[1].Length == 1 ? Convert.ToInt32(specTires[i].Split('.')[1]) * 10 : Convert.ToInt32(specTires[i].Split('.')[1]));
						}
						else
						{
							// With no dot the text is whole feet, so "10" gives 120; an empty
							// entry makes Convert.ToInt32 throw, and that error is wrapped below.
							odAxle.AxleSpacing = Convert.ToInt32(specTires[i].Split('.')[0]) * 12;
						}
					}
					// Weight has no blank check, so an empty or non-numeric weight entry throws
					// and ends the whole call.
					odAxle.AxleWeight = Convert.ToInt32(wtAllowed[i]);
					if (i < qtyTiresEach.Length)
					{
						if (StringUtil.isNotBlank(qtyTiresEach[i]))
						{
							odAxle.NoOfTires = Convert.ToInt32(qtyTiresEach[i]);
						}
						else
						{
							odAxle.NoOfTires = 0;
						}
					}
					if (i < tireWt.Length)
					{
						if (StringUtil.isNotBlank(tireWt[i]))
						{
							odAxle.TireWidth = Convert.ToInt32(tireWt[i]);
						}
						else
						{
							odAxle.TireWidth = 0;
						}
					}
					if (i < tireRat.Length)
					{
						// Blank tire count, width or rating entries become 0, while non-numeric
						// text still throws a FormatException.
						if (tireRat[i].Trim().Length > 0)
						{
							odAxle.TireRating = Convert.ToInt32(tireRat[i]);
						}
						else
						{
							odAxle.TireRating = 0;
						}
					}
					odAxleDtos.Add(odAxle);
				}
				// The parsed axles are regrouped by setAxleType1, so the returned list holds
				// combined group entries, not one entry per weight value.
				odAxleDtos = setAxleType1(odAxleDtos);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in ODLoadDimensionServiceImpl.setAxleType()-Data[" +
				 StringUtil.GiveStringOfParas(paraMap) + "]" + exception.Message, exception);

				throw new BusinessException("Exception in ODLoadDimensionServiceImpl.setAxleType():"
				  + exception.Message, exception);
			}
			logger.debug("Exiting ODLoadDimensionServiceImpl.setAxleType()");
			return odAxleDtos;
		}

		/// <summary>
		/// Returns the DAO's answer for the load code. Failures are never reported as false; they
		/// are logged and rethrown as a BusinessException.
		/// </summary>
		public bool CheckIntoPermitLoadDimension(string loadCode)
		{
			logger.debug("Entering ODLoadDimensionServiceImpl.setAxleType()");
			Dictionary<string, object> paraMap = new Dictionary<string, object>();
			paraMap.Add("loadCode", loadCode);
			bool status = false;
			try
			{
				status = odowDaoFactory.getODLoadDimensionDao().CheckIntoPermitLoadDimension(loadCode);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in ODLoadDimensionServiceImpl.setAxleType()-Data[" +
				 StringUtil.GiveStringOfParas(paraMap) + "]" + exception.Message, exception);

				throw new BusinessException("Exception in ODLoadDimensionServiceImpl.setAxleType():"
				  + exception.Message, exception);
			}
			logger.debug("Exiting ODLoadDimensionServiceImpl.setAxleType()");
			return status;
		}

		/// <summary>
		/// Changes the given objects in place and returns the same list. Only the exact value -1 in
		/// the nine listed fields becomes 0, and other negative values are left as they are. There
		/// is no try block, so a null list or null element throws straight to the caller.
		/// </summary>
		public List<PermitAxleWgtDtoVo> setMinusValuestoZero(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos)
		{
			foreach (PermitAxleWgtDtoVo axleVo in PermitAxleWgtDtoVos)
			{
				axleVo.ExceptionalLoad = axleVo.ExceptionalLoad == -1 ? 0 : axleVo.ExceptionalLoad;
				axleVo.InterAxleSpacing = axleVo.InterAxleSpacing == decimal.MinusOne ? decimal.Zero : axleVo.InterAxleSpacing;
				axleVo.MfgRating = axleVo.MfgRating == -1 ? 0 : axleVo.MfgRating;
				axleVo.NbrOfTires = axleVo.NbrOfTires == -1 ? 0 : axleVo.NbrOfTires;
				axleVo.NormalLoad = axleVo.NormalLoad == -1 ? 0 : axleVo.NormalLoad;
				axleVo.ReducedLoad = axleVo.ReducedLoad == -1 ? 0 : axleVo.ReducedLoad;
				axleVo.ReqWgtPerAxle = axleVo.ReqWgtPerAxle == -1 ? 0 : axleVo.ReqWgtPerAxle;
				axleVo.TireRating = axleVo.TireRating == -1 ? 0 : axleVo.TireRating;
				axleVo.TireWidth = axleVo.TireWidth == -1 ? 0 : axleVo.TireWidth;
			}
			return PermitAxleWgtDtoVos;
		}
		#endregion Methods
	}
}
