/*
 * Deletes a photo file named by the posted site-relative path, but only when it resolves inside
 * the configured image folder and exists. It writes no response body.
 */
using System.Web;
using ExtJs.WebSite.App_Code;

namespace ExtJs.WebSite.App_Ashx.User
{
    /// <summary>
    /// RemovePhoto 的摘要说明
    /// </summary>
    public class RemovePhoto : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            string oldpath = context.Server.MapPath(context.Request.Form["path"].ToString());
            if (IsInImageFolder(context, oldpath) && System.IO.File.Exists(oldpath))
            {
                System.IO.File.Delete(oldpath);
            }
        }

        private static bool IsInImageFolder(HttpContext context, string path)
        {
            string baseDir = System.IO.Path.GetFullPath(context.Server.MapPath(Constant.IMAGEPATH));
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += System.IO.Path.DirectorySeparatorChar;
            }
            // GetFullPath collapses ".." segments before the prefix test, so a path that climbs
            // out of the image folder is refused; the comparison ignores case.
            string fullPath = System.IO.Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, System.StringComparison.OrdinalIgnoreCase);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
