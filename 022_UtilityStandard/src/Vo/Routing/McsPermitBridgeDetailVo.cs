/*
 * Extends the bridge DTO with a list of rate point VOs, so one serialized object can carry a
 * bridge record together with its child rate points. The copy constructor fills the inherited
 * fields from an existing DTO and leaves the list for the caller to assign.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.OO.Vo;

namespace Utility.Standard.Vo.Routing
{
  /// <summary>
  /// A detail VO containing the bridge record, and its children rate points.
  /// </summary>
  [DataContract]
  public class McsPermitBridgeDetailVo : McsPermitBridgeDto
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    public McsPermitBridgeDetailVo() { }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="bridgeDto"></param>
    public McsPermitBridgeDetailVo(McsPermitBridgeDto bridgeDto)
    {
      // bridgeDto is dereferenced at once, so a null argument throws a NullReferenceException
      // here. McsPermitRatePointVos is not set by this constructor and stays null. Any base
      // property not listed in these assignments keeps its default.
      BaseJur = bridgeDto.BaseJur;
      BridgeId = bridgeDto.BridgeId;
      BridgeName = bridgeDto.BridgeName;
      BridgeUid = bridgeDto.BridgeUid;
      DeadLoadComment = bridgeDto.DeadLoadComment;
      Description = bridgeDto.Description;
      DirectionHint = bridgeDto.DirectionHint;
      GisSegmentId = bridgeDto.GisSegmentId;
      IsHs20 = bridgeDto.IsHs20;
      Latitude = bridgeDto.Latitude;
      Longitude = bridgeDto.Longitude;
      OverallHeight = bridgeDto.OverallHeight;
      OverallLength = bridgeDto.OverallLength;
      OverallWeight = bridgeDto.OverallWeight;
      OverallWidth = bridgeDto.OverallWidth;
      SearchKey = bridgeDto.SearchKey;
      SeqNo = bridgeDto.SeqNo;
      Stat = bridgeDto.Stat;
      WorkStationId = bridgeDto.WorkStationId;
      // The audit fields LastUpdTs and LastUpdUserid are copied as well, so the VO keeps the
      // source record's update stamp.
      LastUpdTs = bridgeDto.LastUpdTs;
      LastUpdUserid = bridgeDto.LastUpdUserid;
      OfficeId = bridgeDto.OfficeId;
    }

    /// <summary>
    /// Collection store McsPrmtRatePointDtoVO.
    /// </summary>
    [DataMember]
    public List<McsPrmtRatePointDtoVO> McsPermitRatePointVos { get; set; }
  }
}
