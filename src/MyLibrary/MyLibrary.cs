/*
 * Static helpers that depend on the current request's HttpContext. They read the query string,
 * fill a settings object from appSettings, enable or show a control found by ID, and register
 * alert scripts on the page that is handling the request.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyLibrary
{
    public static class QueryString
    {
        public static string GetValue(string key)
        {
            return HttpContext.Current.Request.QueryString[key];
        }
    }

    public static class WebPage
    {
        public static T GetPageSettingsByModel<T>(string pageName) where T : new()
        {
            T model = new T();
            foreach (var property in typeof(T).GetProperties())
            {
                // Keys are the page name, a dot and the property name. For example, pageName
                // "Modify" and a property Mod read the key "Modify.Mod". A missing key leaves the
                // property at its default.
                string value = ConfigurationManager.AppSettings[pageName + "." + property.Name];
                if (value != null && property.CanWrite)
                    property.SetValue(model, Convert.ChangeType(value, property.PropertyType));
            }
            return model;
        }
    }

    public static class WebControlExt
    {
        public static void SetControlsEnable(Control container, string id, bool enabled)
        {
            ((WebControl)container.FindControl(id)).Enabled = enabled;
        }

        public static void SetControlVisible(Control container, string id, bool visible)
        {
            container.FindControl(id).Visible = visible;
        }
    }

    public static class JavaScriptExt
    {
        public static void Alert(string msg)
        {
            // The message is encoded as a quoted JS string. Because the key is fixed, only the
            // first Alert in a request is registered.
            RegisterStartupJS("alert", "alert(" + HttpUtility.JavaScriptStringEncode(msg, true) + ");");
        }

        public static void RegisterStartupJS(string key, string js)
        {
            // The cast needs the current handler to be a Page.
            Page page = (Page)HttpContext.Current.Handler;
            page.ClientScript.RegisterStartupScript(typeof(JavaScriptExt), key, js, true);
        }
    }
}
