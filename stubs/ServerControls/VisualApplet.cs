// Stand-in for the maker's Welririx.Core and VisualApplet, the controller that drives a view page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.Core
{
    public enum ResultSeverity { Success, NoDataFound, Error }

    public class Result
    {
        public static readonly Result Success = new Result(null, 0, ResultSeverity.Success, null);
        public static readonly Result NoDataFound = new Result(null, 0, ResultSeverity.NoDataFound, null);

        private readonly ResultSeverity m_Severity;

        public Result(object source, Int64 code, ResultSeverity severity, string message)
        {
            m_Severity = severity;
            Message = message;
        }

        public bool IsSuccess { get { return m_Severity != ResultSeverity.Error; } }
        public bool IsNoDataFound { get { return m_Severity == ResultSeverity.NoDataFound; } }
        public string Message { get; private set; }

        // Keeps the more severe of the two.
        public static Result operator +(Result left, Result right)
        {
            return right.m_Severity > left.m_Severity ? right : left;
        }
    }
}

namespace Welririx.Core.Business
{
    public class ComponentList
    {
        private readonly Dictionary<string, object> m_Components = new Dictionary<string, object>();

        public void Add(object component, string id)
        {
            m_Components[id] = component;
        }

        public object GetByID(string id)
        {
            object component;
            m_Components.TryGetValue(id, out component);
            return component;
        }
    }
}

namespace Welririx.UI.Web
{
    public abstract class VisualApplet
    {
        private readonly Dictionary<string, bool> m_ControlAttributes = new Dictionary<string, bool>();
        private Page m_View;

        public ComponentList CompList { get; } = new ComponentList();
        public string ViewPage { get; private set; }
        public string ViewTabTitle { get; private set; }
        protected abstract string PageUrl { get; }
        protected string PagePath { get { return m_View.TemplateSourceDirectory; } }
        // Sign-in is not rebuilt: the user is the machine's.
        public string CurrentUser { get { return Environment.UserName; } }

        protected virtual Result SetDefaultValues() { return Result.Success; }
        protected virtual void CleanUpStateSettings() { }
        protected virtual Result InitialLoad() { return Result.Success; }
        public abstract Result InitView();

        protected object NewComponent(string moniker, string user)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(moniker, false, true)).FirstOrDefault(found => found != null);
            return type == null ? null : Activator.CreateInstance(type);
        }

        protected Result SetViewPage(string url) { ViewPage = url; return Result.Success; }
        protected Result SetViewTabTitle(string title) { ViewTabTitle = title; return Result.Success; }

        // Sets the control's property on this view and on each later one.
        protected Result SetControlAttribute(string controlID, string name, bool value)
        {
            m_ControlAttributes[controlID + "." + name] = value;
            SetView(m_View);
            return Result.Success;
        }

        protected Result SetControlAttribute(string controlID, string name, string clientName, bool value)
        {
            return SetControlAttribute(controlID, name, value);
        }

        // Each enabled EditBox must hold a whole number in its range, or nothing when not required.
        protected bool ValidatePageControls()
        {
            bool valid = true;
            foreach (EditBox box in Page.Find<EditBox>(m_View))
            {
                int number;
                if (box.Enabled && (box.Value != "" || box.Required == "YES" || box.Required == bool.TrueString)
                    && !(int.TryParse(box.Value, out number) && number >= box.NumericMinimum && number <= box.NumericMaximum))
                {
                    box.ErrorText = LabeledControl.Text(box.ValidateErrorText.ValidateFail);
                    valid = false;
                }
            }
            return valid;
        }

        public Result Open(Page view)
        {
            m_View = view;
            CleanUpStateSettings();
            return SetDefaultValues() + InitView() + InitialLoad();
        }

        // Makes the page the current view, with the control attributes set so far.
        public void SetView(Page view)
        {
            m_View = view;
            foreach (KeyValuePair<string, bool> attribute in m_ControlAttributes)
            {
                string[] key = attribute.Key.Split('.');
                object control = view.FindControl(key[0]);
                PropertyInfo property = control.GetType().GetProperty(key[1]);
                property.SetValue(control, Convert.ChangeType(attribute.Value, property.PropertyType), null);
            }
        }

        public Result Run(string methodName)
        {
            return (Result)GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).Invoke(this, null);
        }
    }
}
