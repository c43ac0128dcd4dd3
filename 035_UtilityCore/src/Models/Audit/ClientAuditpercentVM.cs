using System.ComponentModel.DataAnnotations;
using Utility.Standard.Vo.AuditTracking;

namespace Utility.Core.Models.Audit
{
    #region ClientAuditPercentVM
    /// <summary>
    /// View model to store client audit percent data.
    /// </summary>
    public class ClientAuditPercentVM
    {

        #region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ClientAuditPercentVM"/> class.
		/// </summary>
		/// <param name="clientAuditPercentVo">The client audit percent vo.</param>
        public ClientAuditPercentVM(ClientAuditPercentVo clientAuditPercentVo)
        {
            // Each field is copied one to one from the value object, and none is parsed or
            // checked. A null vo throws here, before any field is set. Any field added to
            // ClientAuditPercentVo has to be added here and in ToClientAuditPercentVo as well, or
            // it is silently lost on the round trip.
            accountNbr = clientAuditPercentVo.accountNbr;
            flExpCcyy = clientAuditPercentVo.flExpCcyy;
            flExpMm = clientAuditPercentVo.flExpMm;
            flNbr = clientAuditPercentVo.flNbr;
            invoiceDt = clientAuditPercentVo.invoiceDt;
            lastUpdTs = clientAuditPercentVo.lastUpdTs;
            lastUpdUserid = clientAuditPercentVo.lastUpdUserid;
            officeId = clientAuditPercentVo.officeId;
            percentAssessed = clientAuditPercentVo.percentAssessed;
            supNbr = clientAuditPercentVo.supNbr;
            workstationId = clientAuditPercentVo.workstationId;
        }
		/// <summary>
		/// The parameterless constructor is needed by model binding. Without it a posted form could
		/// not rebuild this model.
		/// </summary>
		public ClientAuditPercentVM()
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// To the client audit percent vo.
		/// </summary>
		/// <returns></returns>
		public ClientAuditPercentVo ToClientAuditPercentVo()
        {
            // A new value object is built on every call, so a later change to this view model does
            // not reach a vo already returned. It copies the same eleven fields as the
            // constructor.
            ClientAuditPercentVo clientAuditPercentVo = new ClientAuditPercentVo();
            clientAuditPercentVo.accountNbr = accountNbr;
            clientAuditPercentVo.flExpCcyy = flExpCcyy;
            clientAuditPercentVo.flExpMm = flExpMm;
            clientAuditPercentVo.flNbr = flNbr;
            clientAuditPercentVo.invoiceDt = invoiceDt;
            clientAuditPercentVo.lastUpdTs = lastUpdTs;
            clientAuditPercentVo.lastUpdUserid = lastUpdUserid;
            clientAuditPercentVo.officeId = officeId;
            // percentAssessed is passed on as a string without being parsed, so an empty or
            // non-numeric value reaches the vo unchanged.
            clientAuditPercentVo.percentAssessed = percentAssessed;
            clientAuditPercentVo.supNbr = supNbr;
            clientAuditPercentVo.workstationId = workstationId;
            return clientAuditPercentVo;
        }

        #endregion

        /// <summary>
        /// Gets or sets the account nbr.
        /// </summary>
        /// <value>
        /// The account nbr.
        /// </value>
        public string accountNbr { get; set; }

        /// <summary>
        /// Gets or sets the fl exp ccyy.
        /// </summary>
        /// <value>
        /// The fl exp ccyy.
        /// </value>
        public string flExpCcyy { get; set; }

        /// <summary>
        /// Gets or sets the fl exp mm.
        /// </summary>
        /// <value>
        /// The fl exp mm.
        /// </value>
        public string flExpMm { get; set; }

        /// <summary>
        /// Gets or sets the fl nbr.
        /// </summary>
        /// <value>
        /// The fl nbr.
        /// </value>
        public string flNbr { get; set; }

        /// <summary>
        /// Gets or sets the invoice dt.
        /// </summary>
        /// <value>
        /// The invoice dt.
        /// </value>
        public string invoiceDt { get; set; }

        /// <summary>
        /// Gets or sets the last upd ts.
        /// </summary>
        /// <value>
        /// The last upd ts.
        /// </value>
        public string lastUpdTs { get; set; }

        /// <summary>
        /// Gets or sets the last upd userid.
        /// </summary>
        /// <value>
        /// The last upd userid.
        /// </value>
        public string lastUpdUserid { get; set; }

        /// <summary>
        /// Gets or sets the percent assessed.
        /// </summary>
        /// <value>
        /// The percent assessed.
        /// </value>
        public string percentAssessed { get; set; }

        /// <summary>
        /// Gets or sets the sup nbr.
        /// </summary>
        /// <value>
        /// The sup nbr.
        /// </value>
        public string supNbr { get; set; }

        /// <summary>
        /// Gets or sets the office identifier.
        /// </summary>
        /// <value>
        /// The office identifier.
        /// </value>
        public string officeId { get; set; }

        /// <summary>
        /// Gets or sets the workstation identifier.
        /// </summary>
        /// <value>
        /// The workstation identifier.
        /// </value>
        public string workstationId { get; set; }
	}
	#endregion
}
