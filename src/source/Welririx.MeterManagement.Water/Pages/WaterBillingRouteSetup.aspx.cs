using System;
using Welririx.Core;
using Welririx.MeterManagement.Water;
using Welririx.UI.Web.Controls;

namespace Welririx.MeterManagement.Water
{
    /// <summary>
    /// Summary description for WaterBillingRouteSetup.
    /// </summary>
    public class WaterBillingRouteSetup : Welririx.UI.Web.Controls.Page
    {
        /// <summary>
        /// These protected fields are bound to the controls in the page markup by ID, so renaming a
        /// field without renaming its control's ID leaves the field null at run time.
        /// </summary>
        protected NavigationBar NavigationBar1;
        protected GroupArea gaWaterBillingRouteSetup;
        protected EditBox ebSequenceInterval;
        protected EditBox ebStartSequence;
        protected RadioButtonArray rbaUpdateSequenceNumberOption;
        #region Web Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion

        #region Page event handler



        /// <summary>
        /// Handles Page Load events.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
        }



        #endregion
    }

}
