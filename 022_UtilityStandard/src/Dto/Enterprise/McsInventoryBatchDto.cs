using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Inventory order batch record. Most values can be reached both through a property and through
    /// a get/set method pair over the same field, so a write through one is seen through the other.
    /// Unlike the upload record, it has no encrypted line form.
    /// </summary>
    public class McsInventoryBatchDto
    {
        #region Fields

        private int uId;
        /// <summary>
        /// If never assigned, this stays DateTime.MinValue, and nothing here treats that value
        /// specially.
        /// </summary>
        private DateTime orderDate;
        private String orderNbr;
        /// <summary>
        /// Begin and End are kept as plain text. Nothing here parses them or checks that Begin
        /// comes before End.
        /// </summary>
        private String begin;
        private String end;
        private String inventoryType;
        private String logo;
        private String legends;
        private String configuration;
        private String status;
        private DateTime lastUpdTs;
        private String lstUpdUserId;

        /// <summary>
        /// Has only a property, with no get/set method pair and no Mcs_Inventory_Batch comment,
        /// unlike the other fields.
        /// </summary>
        private string workStationId;

        #endregion

        #region Properties

        /// <summary>
        /// Represents Mcs_Inventory_Batch.UID
        /// </summary>
        public int UID
        {
            // Stays 0 until a value is set through this property or setUID.
            get { return uId; }
            set { uId = value; }
        }

        /// <summary>
        /// Get Property for UID
        /// </summary>
        /// <returns></returns>
        public int getUID()
        {
            // Same value as the UID property, since both use uId.
            return this.uId;
        }

        /// <summary>
        /// Set Property for UID
        /// </summary>
        /// <returns></returns>
        public void setUID(int value)
        {
            this.uId = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.OrderDate
        /// </summary>
        public DateTime OrderDate
        {
            get { return orderDate; }
            set { orderDate = value; }
        }

        /// <summary>
        /// Get Property for OrderDate
        /// </summary>
        /// <returns></returns>
        public DateTime getOrderDate()
        {
            return this.orderDate;
        }

        /// <summary>
        /// Set Property for OrderDate
        /// </summary>
        /// <returns></returns>
        public void setOrderDate(DateTime value)
        {
            this.orderDate = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.OrderNbr
        /// </summary>
        public String OrderNbr
        {
            get { return orderNbr; }
            set { orderNbr = value; }
        }

        /// <summary>
        /// Get Property for OrderNbr
        /// </summary>
        /// <returns></returns>
        public String getOrderNbr()
        {
            return this.orderNbr;
        }

        /// <summary>
        /// Set Property for OrderNbr
        /// </summary>
        /// <returns></returns>
        public void setOrderNbr(String value)
        {
            this.orderNbr = value;
        }

        /// <summary>
        /// Backed by the same field as getBegin and setBegin.
        /// </summary>
        public String Begin
        {
            get { return begin; }
            set { begin = value; }
        }

        /// <summary>
        /// Get Property for Begin
        /// </summary>
        /// <returns></returns>
        public String getBegin()
        {
            return this.begin;
        }

        /// <summary>
        /// Set Property for Begin
        /// </summary>
        /// <returns></returns>
        public void setBegin(String value)
        {
            this.begin = value;
        }

        public String End
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// Returns the field behind the End property.
        /// </summary>
        public String getEnd()
        {
            return this.end;
        }

        /// <summary>
        /// Set Property for End
        /// </summary>
        /// <returns></returns>
        public void setEnd(String value)
        {
            this.end = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.InventoryType
        /// </summary>
        public String InventoryType
        {
            get { return inventoryType; }
            set { inventoryType = value; }
        }

        /// <summary>
        /// Get Property for InventoryType
        /// </summary>
        /// <returns></returns>
        public String getInventoryType()
        {
            return this.inventoryType;
        }

        /// <summary>
        /// Set Property for InventoryType
        /// </summary>
        /// <returns></returns>
        public void setInventoryType(String value)
        {
            this.inventoryType = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.Logo
        /// </summary>
        public String Logo
        {
            get { return logo; }
            set { logo = value; }
        }

        /// <summary>
        /// Returns the field behind the Logo property.
        /// </summary>
        public String getLogo()
        {
            return this.logo;
        }

        /// <summary>
        /// Set Property for Logo
        /// </summary>
        /// <returns></returns>
        public void setLogo(String value)
        {
            this.logo = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.Legends
        /// </summary>
        public String Legends
        {
            get { return legends; }
            set { legends = value; }
        }

        /// <summary>
        /// Returns the field behind the Legends property.
        /// </summary>
        public String getLegends()
        {
            return this.legends;
        }

        /// <summary>
        /// Set Property for Legends
        /// </summary>
        /// <returns></returns>
        public void setLegends(String value)
        {
            this.legends = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.Configuration
        /// </summary>
        public String Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }

        /// <summary>
        /// Get Property for Configuration
        /// </summary>
        /// <returns></returns>
        public String getConfiguration()
        {
            return this.configuration;
        }

        /// <summary>
        /// Set Property for Configuration
        /// </summary>
        /// <returns></returns>
        public void setConfiguration(String value)
        {
            this.configuration = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.Status
        /// </summary>
        public String Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Get Property for Status
        /// </summary>
        /// <returns></returns>
        public String getStatus()
        {
            return this.status;
        }

        /// <summary>
        /// Set Property for Status
        /// </summary>
        /// <returns></returns>
        public void setStatus(String value)
        {
            this.status = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.LastUpdTs
        /// </summary>
        public DateTime LastUpdTs
        {
            // Not stamped automatically. It keeps whatever the caller last set, or
            // DateTime.MinValue if nothing was set.
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        /// <summary>
        /// Get Property for LastUpdTs
        /// </summary>
        /// <returns></returns>
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        /// <summary>
        /// Set Property for LastUpdTs
        /// </summary>
        /// <returns></returns>
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        /// Represents Mcs_Inventory_Batch.LstUpdUserId
        /// </summary>
        public String LstUpdUserId
        {
            get { return lstUpdUserId; }
            set { lstUpdUserId = value; }
        }

        /// <summary>
        /// Get Property for LstUpdUserId
        /// </summary>
        /// <returns></returns>
        public String getLstUpdUserId()
        {
            return this.lstUpdUserId;
        }

        /// <summary>
        /// Set Property for LstUpdUserId
        /// </summary>
        /// <returns></returns>
        public void setLstUpdUserId(String value)
        {
            this.lstUpdUserId = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A property despite its region name. It is the only way to read or write workStationId.
        /// </summary>
        public String WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
                workStationId = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field at its default: UID 0, both dates DateTime.MinValue, all strings
        /// null.
        /// </summary>
        public McsInventoryBatchDto()
        {
        }
        #endregion
    }
}
