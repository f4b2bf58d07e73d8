/*
 * Runs the route sequence setup page. It creates a route setup component when defaults are set,
 * loads that component on first display and fills in defaults when nothing is stored, and enables
 * or disables the start and interval boxes to match the chosen update option. Saving either
 * updates or adds the record. The component is shared between methods through CompList under one
 * key, so SetDefaultValues must run before InitialLoad, OnChangeUpdateSequenceNumberOption or
 * SaveWaterBillingRouteSetup. Each step folds its Result into the running one with +=, so a
 * failure anywhere is handed back to the caller.
 */
using System;
using System.Security.Permissions;
using System.Web.Caching;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.MeterManagement.Water;
using Welririx.UI.Web;

namespace Welririx.MeterManagement.Water
{
    #region VisualApplet Description

    /// <summary>
    /// Applet Name: Water Billing Route Setup
    /// Applet Type: UI
    /// Task Name(s): WATERBILLINGROUTESETUP
    ///               MOBILEWATERBILLINGROUTESETUP
    ///               WEBWATERBILLINGROUTESETUP
    /// Keywords:     Water Billing Route Setup, RouteSetup, Water
    /// </summary>
    #endregion

    public class WaterBillingRouteSetupApplet : Welririx.UI.Web.VisualApplet
    {
        #region Result Codes

        /// <summary>
        /// Codes carried by the error Results this applet builds, letting callers tell a missing
        /// component apart from a failed load.
        /// </summary>
        public struct ResultCodesApplet
        {
            public const Int64 NULLCompList = 0;    // Pg CompList not set
            public const Int64 FAILEDLoad = 1;    // 'Load' of current BD FAILED
            // Critical error - some control in Pg got renamed/deleted.
            public const Int64 NOTFOUNDControl = 4;
        }

        #endregion

        #region Component Monikers

        /// <summary>
        /// The key under which the component is stored in and fetched from CompList; the moniker on
        /// the next line is what NewComponent uses to create it.
        /// </summary>
        private const string m_ROUTESETUP = "RouteSetUp";
        private const string m_ROUTESETUPMoniker = "Welririx.MeterManagement.Water.Routesetup";

        #endregion

        #region Pages

        private const string m_WATERBILLINGROUTESETUPPage = "WaterBillingRouteSetup.aspx";

        #endregion
              
        #region BusControls and BusControlItems in Pages

        #region .WATERBILLINGROUTESETUP.

        /// <summary>
        /// Control IDs passed to SetControlAttribute; they match the control field names declared
        /// on the page class.
        /// </summary>
        private const string m_STARTSEQUENCEEditBox = "ebStartSequence";
        private const string m_SEQUENCEINTERVALEditBox = "ebSequenceInterval";
        private const string m_UPDATESEQUENCENUMBEROPTIONRadioButton = "rbaUpdateSequenceNumberOption";
		
        #endregion
        #endregion

        protected override string PageUrl
        {
            // Joins the path with a slash, so a PagePath of "Pages" gives
            // "Pages/WaterBillingRouteSetup.aspx"; InitView hands this to SetViewPage.
            get { return this.PagePath + "/" + m_WATERBILLINGROUTESETUPPage; }
        }

        #region Applet and/or Framework-Invoked Methods

        #region Constructors

        public WaterBillingRouteSetupApplet()
        {
        }

        #endregion

        #region Clean up and Set defaults methods

        /// <summary>
        /// SetDefaultValues
        /// </summary>        
        protected override Result SetDefaultValues()
        {
            Result rslt = Welririx.Core.Result.Success;

            // Base defaults are applied first, and the component is created only if that
            // succeeded.
            rslt += base.SetDefaultValues();

            if (rslt.IsSuccess)
            {
                // Create the main RouteSetup comp.
                IRouteSetup rsc = NewComponent(m_ROUTESETUPMoniker, this.CurrentUser) as IRouteSetup;
                // If NewComponent yields nothing that implements IRouteSetup, nothing is added and
                // the result stays Success; the later load and save then report NULLCompList.
                if (rsc != null)
                {
                    CompList.Add(rsc, m_ROUTESETUP);
                }
            }

            return rslt;
        }

        /// <summary>
        /// CleanUpStateSettings
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
        }

        #endregion

        /// <summary>
        /// InitView
        /// </summary>
        public override Result InitView()
        {
            Result rslt = Welririx.Core.Result.Success;

            rslt += this.SetViewPage(this.PageUrl);

            return rslt;
        }

        /// <summary>
        /// InitialLoad
        /// </summary>
        protected override Result InitialLoad()
        {
            Result rslt = Welririx.Core.Result.Success;

            rslt += base.InitialLoad();

            // The route setup is loaded only after the base load succeeds, and the tab title is
            // set only when that load succeeds too.
            if (rslt.IsSuccess)
            {
                // Loads the current Route Setup
                rslt += LoadRouteSetup();

                if (rslt.IsSuccess)
                {
                    rslt += this.SetViewTabTitle("Route Sequence Setup");
                }
            }

            // Runs after the load, so the edit boxes follow the stored option or the Renumber
            // default.
            if (rslt.IsSuccess)
            {
                rslt += OnChangeUpdateSequenceNumberOption();
            }

            return rslt;
        }

        /// <summary>
        /// OnChangeUpdateSequenceNumberOption
        /// </summary>
        public Result OnChangeUpdateSequenceNumberOption()
        {
            Result rslt = Result.Success;

            // A direct cast with no null check, unlike the other methods, so the component must
            // already be in CompList.
            IRouteSetup rsc = (IRouteSetup)CompList.GetByID(m_ROUTESETUP);

            // UseNextAvailable makes start sequence and interval required and editable, while
            // Renumber makes them optional and disabled. Any other value leaves the attributes as
            // they are and returns Success.
            switch (rsc.UpdateSequenceNumberOption)
            {
                case UpdSeqNumbersInRoute.UseNextAvailable:
                    rslt += SetControlAttribute(m_STARTSEQUENCEEditBox, "Required", true);
                    rslt += SetControlAttribute(m_SEQUENCEINTERVALEditBox, "Required", true);
                    rslt += SetControlAttribute(m_STARTSEQUENCEEditBox, "Enabled", "enabled", true);
                    rslt += SetControlAttribute(m_SEQUENCEINTERVALEditBox, "Enabled", "enabled", true);
                    break;
                case UpdSeqNumbersInRoute.Renumber:
                    rslt += SetControlAttribute(m_STARTSEQUENCEEditBox, "Required", false);
                    rslt += SetControlAttribute(m_SEQUENCEINTERVALEditBox, "Required", false);
                    rslt += SetControlAttribute(m_STARTSEQUENCEEditBox, "Enabled", "enabled", false);
                    rslt += SetControlAttribute(m_SEQUENCEINTERVALEditBox, "Enabled", "enabled", false);
                    break;
            }

            return rslt;
        }

        #endregion

        #region Task Methods

        /// <summary>
        /// SaveWaterBillingRouteSetup
        /// </summary>
        public Result SaveWaterBillingRouteSetup()
        {
            Result rslt = Welririx.Core.Result.Success;

            IRouteSetup rsc = CompList.GetByID(m_ROUTESETUP) as IRouteSetup;
            if (rsc != null)
            {
                // When validation fails nothing is written and the method still returns Success.
                if (ValidatePageControls())
                {
                    // A positive RouteSetupKey is treated as an existing record and updated; zero
                    // or a negative key adds a new one.
                    if (rsc.RouteSetupKey > 0)
                    {
                        rslt += rsc.UpdateRouteSetup();
                    }
                    else
                    {
                        rslt += rsc.AddRouteSetup();
                    }
                }
            }
            else
            {
                rslt += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error,
                    "RouteSetup component is NULL in SaveWaterBillingRouteSetup.");
            }

            return rslt;
        }


        #endregion

        #region Private methods

        /// <summary>
        /// LoadRouteSetup
        /// </summary>
        private Result LoadRouteSetup()
        {
            Result rslt = Result.Success;

            IRouteSetup rsc = CompList.GetByID(m_ROUTESETUP) as IRouteSetup;
            if (rsc != null)
            {
                rslt += rsc.LoadRouteSetup();
                if (rslt.IsSuccess)
                {
                    // A successful load that found no data seeds start 1, interval 1 and Renumber,
                    // so the page shows values and the boxes come up disabled.
                    if (rslt.IsNoDataFound)
                    {
                        rsc.StartSequenceNumber = 1;
                        rsc.SequenceNumberInterval = 1;
                        rsc.UpdateSequenceNumberOption = UpdSeqNumbersInRoute.Renumber;
                    }
                }
                else
                {
                    // Uses assignment, not +=, so the load's own result is replaced by a single
                    // FAILEDLoad error.
                    rslt = new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error,
                        "RouteSetup Load FAILED in LoadRouteSetup.");
                }
            }
            else
            {
                rslt += new Result(this, ResultCodesApplet.NULLCompList, ResultSeverity.Error,
                    "RouteSetup component is NULL in LoadRouteSetup.");
            }

            return rslt;
        }

        #endregion
    }
}
