// Stand-in for the maker's Welririx.UI.Web.Controls: the page shell and the screen's controls, as plain HTML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;

namespace Welririx.UI.Web.Controls
{
    // The shell's part of a view page: opens or takes its applet, binds the controls, runs what was posted.
    public class Page : System.Web.UI.Page
    {
        // The activity log: a line for each task run, newest first.
        public static readonly List<string> ActivityLog = new List<string>();

        private VisualApplet m_Applet;
        private Result m_Result = Result.Success;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Type pageType = GetType().BaseType;
            if (Request.HttpMethod == "GET")
            {
                m_Applet = (VisualApplet)Activator.CreateInstance(pageType.Assembly.GetType(pageType.FullName + "Applet"));
                Session[pageType.FullName] = m_Applet;
                m_Result = m_Applet.Open(this);
            }
            else
            {
                m_Applet = (VisualApplet)Session[pageType.FullName];
                m_Applet.SetView(this);
            }
            Bind();
            string change = Request.Form["change"];
            if (!string.IsNullOrEmpty(change))
            {
                m_Result = m_Applet.Run(((RadioButtonArray)FindControl(change)).OnChange);
            }
            foreach (Item item in Find<Item>(this))
            {
                if (item.EventClickName == Request.Form["event"] && item.TaskID != null)
                {
                    m_Result = m_Applet.Run(item.TaskID);
                    bool succeeded = m_Result.IsSuccess && Find<EditBox>(this).All(box => box.ErrorText == null);
                    ActivityLog.Insert(0, string.Format("{0} {1} {2} {3}", DateTime.Now, m_Applet.CurrentUser, item.TaskID, succeeded ? "succeeded" : "failed"));
                }
            }
        }

        // Each bound control shows its component's property, after writing into it a posted value that converts.
        private void Bind()
        {
            foreach (BusControl control in Find<BusControl>(this))
            {
                object component = m_Applet.CompList.GetByID(control.BusComponentID);
                PropertyInfo property = component.GetType().GetProperty(control.BusProperty);
                string posted = Request.Form[control.ID];
                try
                {
                    property.SetValue(component, property.PropertyType.IsEnum
                        ? Enum.ToObject(property.PropertyType, posted[0]) : Convert.ChangeType(posted, property.PropertyType), null);
                }
                catch (Exception)
                {
                }
                object value = property.GetValue(component, null);
                control.Value = posted ?? (value is Enum ? ((char)Convert.ToInt32(value)).ToString() : value.ToString());
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<html><head><title>{0}</title></head><body><form method=\"post\" action=\"{1}\"><input type=\"hidden\" name=\"change\"/>",
                m_Applet.ViewTabTitle, m_Applet.ViewPage);
            RenderChildren(writer);
            writer.Write("<p>{0}</p></form></body></html>", HttpUtility.HtmlEncode(m_Result.Message));
        }

        internal static IEnumerable<T> Find<T>(Control root)
        {
            return root.Controls.OfType<T>().Concat(root.Controls.Cast<Control>().SelectMany(control => Find<T>(control)));
        }
    }

    [ParseChildren(false)]
    public class LabeledControl : WebControl
    {
        public string LabelID { get; set; }

        // A label's text: the appSetting of its ID in Web.config, or the ID itself.
        public static string Text(string labelID)
        {
            return WebConfigurationManager.AppSettings[labelID] ?? labelID;
        }
    }

    public class BusControl : LabeledControl
    {
        public string BusComponentID { get; set; }
        public string BusProperty { get; set; }
        public string Value { get; set; }
    }

    public class NavigationBar : LabeledControl { }

    public class Section : LabeledControl { }

    public class Item : LabeledControl
    {
        public string EventClickName { get; set; }
        public string TaskID { get; set; }
        public string TipLabel { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<button name=\"event\" value=\"{0}\" title=\"{1}\">{2}</button>", EventClickName, TipLabel, Text(LabelID));
        }
    }

    public class GroupArea : LabeledControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<fieldset><legend>{0}</legend>", Text(LabelID));
            RenderChildren(writer);
            writer.Write("</fieldset>");
        }
    }

    public class ValidateErrorText
    {
        public string ValidateFail { get; set; }
    }

    [ParseChildren(true)]
    public class EditBox : BusControl
    {
        // "YES" or true makes the box required.
        public string Required { get; set; }
        public int NumericMinimum { get; set; }
        public int NumericMaximum { get; set; }
        public string ErrorText { get; set; }
        public ValidateErrorText ValidateErrorText { get; } = new ValidateErrorText();

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<p><label>{0} <input name=\"{1}\" value=\"{2}\"{3}/></label> {4}</p>",
                Text(LabelID), ID, HttpUtility.HtmlAttributeEncode(Value), Enabled ? "" : " disabled", ErrorText);
        }
    }

    // Clicking an item posts the form with the change field set to the array's ID.
    public class RadioButtonArray : BusControl
    {
        public string OnChange { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<p>{0}", Text(LabelID));
            foreach (RadioButtonArrayItem item in Controls.OfType<RadioButtonArrayItem>())
            {
                writer.Write("<label><input type=\"radio\" name=\"{0}\" value=\"{1}\"{2} onclick=\"this.form.change.value='{0}';this.form.submit()\"/>{3}</label>",
                    ID, item.Value, item.Value == Value ? " checked" : "", Text(item.LabelID));
            }
            writer.Write("</p>");
        }
    }

    public class RadioButtonArrayItem : LabeledControl
    {
        public string Value { get; set; }
    }
}
