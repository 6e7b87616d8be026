/*
 * Replaces a user's photo. After checking that an upload exists and has an image extension, it
 * deletes the previous file named in the posted path. It then saves the new file under the
 * configured image folder with a timestamp name and returns the new site-relative path.
 */
using System.Web;
using ExtJs.WebSite.App_Code;

namespace ExtJs.WebSite.App_Ashx.User
{
    /// <summary>
    /// Phone 的摘要说明
    /// </summary>
    public class Phone : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            if (context.Request.Files["imgFile"] == null || context.Request.Files["imgFile"].FileName == string.Empty)
            {
                context.Response.Write("{success:false,info:'请浏览图片！'}");
                return;
            }
            var file = context.Request.Files["imgFile"].FileName;
            if (!Common.IsValidImage(file))
            {
                context.Response.Write("{success:false,info:'图片格式不正确！'}");
                return;
            }
            string tempPath = Constant.IMAGEPATH;

            string oldpath = context.Server.MapPath(context.Request.Form["path"].ToString());
            // Deletion runs only when the mapped path lies inside the image folder and the file
            // exists, so a missing old photo is skipped.
            if (IsInImageFolder(context, oldpath) && System.IO.File.Exists(oldpath))
            {
                System.IO.File.Delete(oldpath);
            }

            string serverPath = context.Server.MapPath(tempPath);
            var postedFile = context.Request.Files["imgFile"];
            // GetImageName pauses 100 ms and names the file after the current time plus the
            // original extension.
            string filename = Common.GetImageName(file);
            postedFile.SaveAs(serverPath + filename);

            context.Response.Write("{success:true,path:'" + tempPath + filename + "'}");
        }

        private static bool IsInImageFolder(HttpContext context, string path)
        {
            string baseDir = System.IO.Path.GetFullPath(context.Server.MapPath(Constant.IMAGEPATH));
            if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                // The trailing separator stops a sibling folder such as Images2 from matching a
                // base folder Images by prefix.
                baseDir += System.IO.Path.DirectorySeparatorChar;
            }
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
