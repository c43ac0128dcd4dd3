using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util.framework;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Decides the steps of the OS/OW permit application wizard (their order, which tabs are
    /// enabled) and the page of each step.
    /// </summary>
    public class OdowTabAction
    {
        /// <summary>
        /// The wizard steps in order. SVC, load and dimension and routing come in only when the
        /// permit definition of the permit in hand switches them on.
        /// </summary>
        public virtual List<string> GiveOdowFunctionSeq()
        {
            SessionContext context = ODOWSettings.SessionContext;
            List<string> seq = new List<string>();
            seq.Add(ODOWConstants.ModulesName.ACCOUNT);
            seq.Add(ODOWConstants.ModulesName.PERMIT);
            if (IsDefinitionSet(context, ODOWConstants.PermitDefPropertyID.SVC))
            {
                seq.Add(ODOWConstants.ModulesName.SVC);
            }
            if (IsDefinitionSet(context, ODOWConstants.PermitDefPropertyID.LOAD_AND_DIMENSION))
            {
                seq.Add(ODOWConstants.ModulesName.LOADANDDIMENSION);
            }
            if (IsDefinitionSet(context, ODOWConstants.PermitDefPropertyID.ROUTING))
            {
                seq.Add(ODOWConstants.ModulesName.ROUTING);
            }
            seq.Add(ODOWConstants.ModulesName.PERMIT_CONDITIONS);
            seq.Add(ODOWConstants.ModulesName.VERIFICATION);
            seq.Add(ODOWConstants.ModulesName.BILLING);
            return seq;
        }

        private static bool IsDefinitionSet(SessionContext context, int propertyId)
        {
            if (context == null || string.IsNullOrEmpty(context.PermitCd))
            {
                return false;
            }
            CdPermitDefinitionDto definition = odowServiceLocator.getCdPermitDefinitionService()
                .getCdPermitDefDto(Constants.BASEJURIS, context.PermitCd, propertyId);
            return definition != null && StringUtil.equalsIgnoreCase(definition.PropertyValue, Constants.YES);
        }

        /// <summary>
        /// Records the step now shown as FromProgram. Outside asynchronous mode ToProgram follows
        /// it; in asynchronous mode reaching ToProgram ends that mode, otherwise the previous step
        /// is kept as the one to forward to. Returns the step to go on to.
        /// </summary>
        public string GetNextLocation(SessionContext context, string currentAction)
        {
            string prevAction = context.FromProgram;
            context.FromProgram = currentAction;
            if (context.IsAync == false)
            {
                context.ToProgram = currentAction;
            }
            else if (context.ToProgram == context.FromProgram)
            {
                context.IsAync = false;
                context.HaveToForward = null;
            }
            else
            {
                context.HaveToForward = prevAction;
            }
            return context.ToProgram;
        }

        /// <summary>
        /// Enables every step of the sequence up to the furthest of FromProgram and ToProgram;
        /// the steps after it stay disabled. The result goes to TabArray, one entry per step.
        /// </summary>
        public void setTabAction(SessionContext context)
        {
            List<string> seq = GiveOdowFunctionSeq();
            int maxNum = Math.Max(seq.IndexOf(context.FromProgram ?? ""), seq.IndexOf(context.ToProgram ?? ""));
            bool[] tabArray = new bool[seq.Count];
            for (int i = 0; i < seq.Count; i++)
            {
                tabArray[i] = i <= maxNum;
            }
            context.TabArray = tabArray;
        }

        /// <summary>
        /// Applies TabArray (filled by setTabAction) to the menu's tabs of the sequence; tabs
        /// outside the sequence (main menu, queue, enquiries) are left as they are.
        /// </summary>
        public void DoShowHide(ATransactTabMenu transactTabMenu, SessionContext context)
        {
            List<string> seq = GiveOdowFunctionSeq();
            bool[] tabArray = context.TabArray;
            List<ImageButton> links = transactTabMenu.Links;
            for (int i = 0; i < links.Count; i++)
            {
                int step = seq.IndexOf(links[i].CommandName);
                if (step >= 0 && tabArray != null && step < tabArray.Length)
                {
                    transactTabMenu.SetEnableTrueFalse(i, tabArray[step]);
                }
            }
        }

        /// <summary>
        /// The page of a step (a tab's command name).
        /// </summary>
        public virtual string GotoMenu(string commandName)
        {
            return ODOWConstants.GiveUrl(commandName);
        }
    }

    /// <summary>
    /// The tabs of the permit definition administration (general, fees and logic, conditions).
    /// </summary>
    public class OdowPermitDefTabAction : OdowTabAction
    {
        public override List<string> GiveOdowFunctionSeq()
        {
            return new List<string>
            {
                ODOWConstants.ModulesName.PERMIT_DEF_GENERAL,
                ODOWConstants.ModulesName.PERMIT_DEF_FEE_LOGIC,
                ODOWConstants.ModulesName.PERMIT_DEF_CONDITION
            };
        }

        public override string GotoMenu(string commandName)
        {
            switch (commandName)
            {
                case ODOWConstants.ModulesName.PERMIT_DEF_GENERAL:
                    return "~/Permit/PermitDefinitionGeneral.aspx";
                case ODOWConstants.ModulesName.PERMIT_DEF_FEE_LOGIC:
                    return "~/Permit/PermitDefinitionFeeLogic.aspx";
                case ODOWConstants.ModulesName.PERMIT_DEF_CONDITION:
                    return "~/Permit/PermitDefinitionCondition.aspx";
            }
            return base.GotoMenu(commandName);
        }
    }
}
