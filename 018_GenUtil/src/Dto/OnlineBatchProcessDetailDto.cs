/*
 * Holds one activity entry for a batch: a batch id, an activity, its timestamp, and who recorded
 * it from which office and workstation. Each value lives in one private field that both a property
 * and a getX/setX pair read and write. It has no string conversion or logic, so it is only filled
 * and read by other code.
 */
using System;
namespace GenUtil.Dto {
	public class OnlineBatchProcessDetailDto {
		/// <summary>
		/// Exposed as UID1 and through getUID1/setUID1.
		/// </summary>
		private int uId1;
		private int batchId;
		private string activity;
		/// <summary>
		/// Stays DateTime.MinValue until it is set, since the empty constructor assigns nothing;
		/// the ints start at 0 and the strings at null.
		/// </summary>
		private DateTime activityTs;
		private string lastUpdUserId;
		private string officeId;
		private string workStationId;

		public int UID1 {
			get {
				return this.uId1;
			}
			set {
				this.uId1 = value;
			}
		}
		public int getUID1() {
			return uId1;
		}
		public void setUID1(int value) {
			this.uId1 = value;
		}

		public int BatchId {
			get {
				return this.batchId;
			}
			set {
				this.batchId = value;
			}
		}
		public int getBatchId() {
			return batchId;
		}
		public void setBatchId(int value) {
			this.batchId = value;
		}

		public string Activity {
			get {
				return this.activity;
			}
			set {
				this.activity = value;
			}
		}
		public string getActivity() {
			return activity;
		}
		public void setActivity(string value) {
			this.activity = value;
		}

		public DateTime ActivityTs {
			get {
				return this.activityTs;
			}
			set {
				this.activityTs = value;
			}
		}
		public DateTime getActivityTs() {
			return activityTs;
		}
		public void setActivityTs(DateTime value) {
			this.activityTs = value;
		}

		public string LastUpdUserId {
			get {
				return this.lastUpdUserId;
			}
			set {
				this.lastUpdUserId = value;
			}
		}
		public string getLastUpdUserId() {
			return lastUpdUserId;
		}
		public void setLastUpdUserId(string value) {
			this.lastUpdUserId = value;
		}

		public string OfficeId {
			get {
				return this.officeId;
			}
			set {
				this.officeId = value;
			}
		}
		public string getOfficeId() {
			return officeId;
		}
		public void setOfficeId(string value) {
			this.officeId = value;
		}

		public string WorkStationId {
			get {
				return this.workStationId;
			}
			set {
				this.workStationId = value;
			}
		}
		public string getWorkStationId() {
			return workStationId;
		}
		public void setWorkStationId(string value) {
			this.workStationId = value;
		}

		public OnlineBatchProcessDetailDto() {
		}
	}
}
