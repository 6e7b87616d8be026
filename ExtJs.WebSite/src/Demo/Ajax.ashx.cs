/*
 * Serves a fixed demo record as a JavaScript object literal for the form-loading example.
 */
using System.Web;

namespace ExtJs.WebSite.App_Ashx.Demo
{
    /// <summary>
    /// Ajax 的摘要说明
    /// </summary>
    public class Ajax : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // Only id 1 produces output; any other or missing id leaves the response body empty.
            if (context.Request.Params["id"] == "1")
            {
                context.Response.Write("{id:1,name:'张三',brithday:'2001-01-01',height:178,sex:'0',discribe:'张三是一个.net软件工程师<br />现在正在学习ExtJs。'}");
            }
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
