/*
 * Saves an uploaded image under /Upload/Image/ with a timestamp name, then answers with a
 * JavaScript literal giving success and the site-relative path the client can show.
 */
using System;
using System.Web;
using System.Globalization;
using ExtJs.WebSite.App_Code;

namespace ExtJs.WebSite.App_Ashx.Demo
{
    /// <summary>
    /// Upload 的摘要说明
    /// </summary>
    public class Upload : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            string tempPath = "/Upload/Image/";
            string serverPath = context.Server.MapPath(tempPath);
            var postedFile = context.Request.Files["imgFile"];
            // The check looks only at the extension of the client-supplied file name.
            if (!Common.IsValidImage(postedFile.FileName))
            {
                context.Response.Write("{success:false,info:'图片格式不正确！'}");
                return;
            }
            string filetype = System.IO.Path.GetExtension(postedFile.FileName).ToLower();
            // The name is the current time as yyyyMMddHHmmss, an underscore and four
            // fractional-second digits, followed by the lowercased extension such as .png.
            string filename = DateTime.Now.ToString("yyyyMMddHHmmss_ffff", DateTimeFormatInfo.InvariantInfo) + filetype;
            postedFile.SaveAs(serverPath + filename);

            context.Response.Write("{success:true,path:'" + tempPath + filename + "'}");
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
