using System;
using System.Web;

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
                PageFormStatus status;
                if (Enum.TryParse(Request.QueryString["FormStatus"], out status) && Enum.IsDefined(typeof(PageFormStatus), status))
                    return status;
                return PageFormStatus.Read_wFile;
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
