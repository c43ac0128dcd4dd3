/*
 * Plain data holder for a permit tab strip, with no logic. Besides a few flags and names and a
 * list of Tab links, it has one group of image URL, on-click and link on-click strings for each
 * area: Account, General, Svc, LoadDimension, Route, Condition, Billing, PermitQueue, MainMenu and
 * Inquiry. The caller sets every value.
 */
using Microsoft.Extensions.Configuration;

using System.Collections.Generic;

using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO
{
    public class PermitTransectionTabVM
    {
        public bool ShowErrorMessage { get; set; }
        public string ModuleName { get; set; }
        public string IrpFunction { get; set; }
        /// <summary>
        /// Not initialized here, so it is null until the caller assigns a list.
        /// </summary>
        public List<Tab> Links { get; set; }
        public string Target { get; set; }
        public string AccountImageUrl { get; set; }
        public string AccountOnClientClick { get; set; }
        public string AccountLinkOnClientClick { get; set; }
        public string GeneralImageUrl { get; set; }
        public string GeneralOnClientClick { get; set; }
        public string GeneralLinkOnClientClick { get; set; }
        public string SvcImageUrl { get; set; }
        public string SvcOnClientClick { get; set; }
        public string SvcLinkOnClientClick { get; set; }
        public string LoadDimensionImageUrl { get; set; }
        public string LoadDimensionOnClientClick { get; set; }
        public string LoadDimensionLinkOnClientClick { get; set; }
        public string RouteImageUrl { get; set; }
        public string RouteOnClientClick { get; set; }
        public string RouteLinkOnClientClick { get; set; }
        public string ConditionImageUrl { get; set; }
        public string ConditionOnClientClick { get; set; }
        public string ConditionLinkOnClientClick { get; set; }
        public string BillingImageUrl { get; set; }
        public string BillingOnClientClick { get; set; }
        public string BillingLinkOnClientClick { get; set; }
        public string PermitQueueImageUrl { get; set; }
        public string PermitQueueOnClientClick { get; set; }
        public string PermitQueueLinkOnClientClick { get; set; }
        public string MainMenuImageUrl { get; set; }
        public string MainMenuOnClientClick { get; set; }
        public string MainMenuLinkOnClientClick { get; set; }
        /// <summary>
        /// The Inquiry click members carry "Menu" in their names while this image member does not,
        /// so bindings must use these exact names.
        /// </summary>
        public string InquiryImageUrl { get; set; }
        public string InquiryMenuOnClientClick { get; set; }
        public string InquiryMenuLinkOnClientClick { get; set; }
    }
}
