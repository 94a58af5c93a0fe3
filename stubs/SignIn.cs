// Stand-in for the larger system's sign-in service, which is not here: SignIn.axd?UserSysNo=…&UserName=…
// puts the user into the session the way the real sign-in does. It grants no menu right: checkMenu still decides.
using System.Web;
using System.Web.SessionState;

namespace Stubs
{
    public class SignInHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Session["default_UserSysNo"] = context.Request.QueryString["UserSysNo"];
            context.Session["default_UserName"] = context.Request.QueryString["UserName"];
            context.Response.ContentType = "text/plain";
            context.Response.Write("Signed in: " + context.Request.QueryString["UserName"]);
        }
    }
}
