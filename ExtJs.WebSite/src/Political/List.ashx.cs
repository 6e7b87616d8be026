/*
 * Writes every political status from the business layer as a JSON array wrapped as {data:[...]};
 * it reads no request parameters.
 */
using System.Collections.Generic;
using System.Web;
using ExtJs.Model;
namespace ExtJs.WebSite.App_Ashx.Political
{
    /// <summary>
    /// List 的摘要说明
    /// </summary>
    public class List : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            List<ExtJs.Model.Political> PoliticalList = ExtJs.BLL.Political.GetList();
            string strPoliticalList = Newtonsoft.Json.JsonConvert.SerializeObject(PoliticalList);
            string result = "{data:" + strPoliticalList + "}";
            context.Response.Write(result);
        }

        public bool IsReusable
        {
            get
            {
                // False makes ASP.NET create a fresh handler instance for each request.
                return false;
            }
        }
    }
}
