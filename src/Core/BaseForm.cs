/*
 * Base page for the web forms. It reads the form mode from the FormStatus query string and the
 * user name from session, and gives the current year as Gregorian year minus 1911, the same ROC
 * count DBConver uses.
 */
using System;

namespace Core.BaseForm
{
    public enum PageFormStatus
    {
        Add,
        Modify_wFile,
        Modify_woFile,
        Read_wFile
    }

    public class basePage : System.Web.UI.Page
    {
        public string Mod { get; set; }

        public PageFormStatus FormStatus
        {
            get
            {
                string status = Request.QueryString["FormStatus"];
                // A missing value, or text that is not exactly one of the enum names, gives
                // Read_wFile instead of throwing.
                return status != null && Enum.IsDefined(typeof(PageFormStatus), status)
                    ? (PageFormStatus)Enum.Parse(typeof(PageFormStatus), status)
                    : PageFormStatus.Read_wFile;
            }
        }

        public string UserName
        {
            get { return Session["default_UserName"] as string; }
        }

        public int DefYear
        {
            get { return DateTime.Now.Year - 1911; }
        }
    }
}
