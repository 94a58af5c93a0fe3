/*
 * Writes an alert script straight into the response, with the message encoded as a JavaScript
 * string.
 */
using System.Web;

namespace ToolsFun
{
    public static class WebMsgFun
    {
        public static void Show(string msg)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert(" + HttpUtility.JavaScriptStringEncode(msg, true) + ");</script>");
        }
    }
}
