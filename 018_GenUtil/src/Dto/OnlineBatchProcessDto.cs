/*
 * Holds the state of one batch run: its id and code, status, start and end times, contact e-mail,
 * IP address, the creating and last-updating user, office and workstation, and a status
 * description. Each value lives in one private field. Most fields have both a property and a
 * getX/setX pair, but EmailAddr and StatusDesc are reachable only through their properties. The
 * class has no serialization or validation.
 */
using System;

namespace GenUtil.Dto {
	public class OnlineBatchProcessDto {
		private int batchId;
		private string batchCode;
		/// <summary>
		/// Kept apart from statusDesc; nothing here derives one from the other, so code that needs
		/// both must set each one itself.
		/// </summary>
		private string status;
		/// <summary>
		/// Both timestamps default to DateTime.MinValue, and nothing here checks that endTs is not
		/// earlier than startTs.
		/// </summary>
		private DateTime startTs;
		private DateTime endTs;
		/// <summary>
		/// Has only the EmailAddr property and no get/set method pair.
		/// </summary>
		private string emailAddr;
		private string ipAddress;
		private string createUserId;
		private string lastUpdUserId;
		private DateTime lastUpdTs;
		private string officeId;
		private string workStationId;
		/// <summary>
		/// Like emailAddr, it is reachable only through its property, StatusDesc.
		/// </summary>
		private string statusDesc;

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

		public string BatchCode {
			get {
				return this.batchCode;
			}
			set {
				this.batchCode = value;
			}
		}
		public string getBatchCode() {
			return batchCode;
		}
		public void setBatchCode(string value) {
			this.batchCode = value;
		}

		public string Status {
			get {
				return this.status;
			}
			set {
				this.status = value;
			}
		}
		public string getStatus() {
			return status;
		}
		public void setStatus(string value) {
			this.status = value;
		}

		public DateTime StartTs {
			get {
				return this.startTs;
			}
			set {
				this.startTs = value;
			}
		}
		public DateTime getStartTs() {
			return startTs;
		}
		public void setStartTs(DateTime value) {
			this.startTs = value;
		}

		public DateTime EndTs {
			get {
				return this.endTs;
			}
			set {
				this.endTs = value;
			}
		}
		public DateTime getEndTs() {
			return endTs;
		}
		public void setEndTs(DateTime value) {
			this.endTs = value;
		}

		public string EmailAddr {
			get {
				return this.emailAddr;
			}
			set {
				this.emailAddr = value;
			}
		}

		public string IPAddress {
			get {
				return this.ipAddress;
			}
			set {
				this.ipAddress = value;
			}
		}
		public string getIPAddress() {
			return ipAddress;
		}
		public void setIPAddress(string value) {
			this.ipAddress = value;
		}

		public string CreateUserId {
			get {
				return this.createUserId;
			}
			set {
				this.createUserId = value;
			}
		}
		public string getCreateUserId() {
			return createUserId;
		}
		public void setCreateUserId(string value) {
			this.createUserId = value;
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

		public DateTime LastUpdTs {
			get {
				return this.lastUpdTs;
			}
			set {
				this.lastUpdTs = value;
			}
		}
		public DateTime getLastUpdTs() {
			return lastUpdTs;
		}
		public void setLastUpdTs(DateTime value) {
			this.lastUpdTs = value;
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

		public string StatusDesc {
			get {
				return this.statusDesc;
			}
			set {
				this.statusDesc = value;
			}
		}

		/// <summary>
		/// Assigns nothing, so ints start at 0, timestamps at DateTime.MinValue and strings at
		/// null.
		/// </summary>
		public OnlineBatchProcessDto() {
		}
	}
}
