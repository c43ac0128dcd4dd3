using System;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the WorkQueueComment table. This interface
/// defines the contract that has to be implemented for managing the WorkQueueComment table. The
/// data managed by this table is encapsulated in the ODQueueCommentDto class.
public interface ODWorkQueueCommentDao {

  int GetMaxCommentNo();

  void insertWorkQueueComment(ODQueueCommentDto queueCommentDto);
}
}
