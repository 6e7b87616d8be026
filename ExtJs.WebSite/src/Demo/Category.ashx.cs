/*
 * Returns a fixed three-item category list as a JavaScript array literal, whatever the request
 * contains.
 */
using System.Web;

namespace ExtJs.WebSite.App_Ashx.Demo
{
    /// <summary>
    /// Category 的摘要说明
    /// </summary>
    public class Category : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.Write("[{id:1,name:'类别一'},{id:2,name:'类别二'},{id:3,name:'类别三'}]");
        }

        /// <summary>
        /// Returning false makes ASP.NET build a new handler for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
