/*
 * Looks up one political status by the "id" request parameter through the business layer and
 * writes it as JSON under an unquoted data key, e.g. {data:{"TintPoliticalID":2,"StrName":"共青团员"}}
 * for id=2.
 */
using System;
using System.Web;
using ExtJs.Model;
namespace ExtJs.WebSite.App_Ashx.Political
{
    /// <summary>
    /// Detail 的摘要说明
    /// </summary>
    public class Detail : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // An absent id becomes 0; a non-numeric id makes Convert.ToInt32 throw a
            // FormatException.
            int intId = context.Request.Params["id"] == null ? 0 : Convert.ToInt32(context.Request.Params["id"]);

            ExtJs.Model.Political modelPolitical = new ExtJs.Model.Political();
            modelPolitical.TintPoliticalID = intId;

            modelPolitical = ExtJs.BLL.Political.Get(modelPolitical);

            string strModel = Newtonsoft.Json.JsonConvert.SerializeObject(modelPolitical);
            string result = "{data:" + strModel + "}";
            context.Response.Write(result);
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
