// Stand-ins for the file-upload control suite, which is not here: WebControls with no members, since the page calls none.
using System.Web.UI.WebControls;

namespace Sys.FileUploadManager.ServerControl
{
    public class FileUploadManagerX : WebControl
    {
    }

    public class FileUploadedList : WebControl
    {
    }
}
