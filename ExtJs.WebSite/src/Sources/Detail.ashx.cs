/*
 * Fetches one source by the "id" parameter and writes it under an unquoted sources key. When no
 * row matches, the null result serializes as null, so the reply is {sources:null}, as the tests
 * check for id 9.
 */
using System;
using System.Web;

namespace ExtJs.WebSite.App_Ashx.Sources
{
    /// <summary>
    /// Detail 的摘要说明
    /// </summary>
    public class Detail : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // An absent id becomes 0; a non-numeric one makes Convert.ToInt32 throw.
            int intId = context.Request.Params["id"] == null ? 0 : Convert.ToInt32(context.Request.Params["id"]);

            ExtJs.Model.Sources sources_model = new ExtJs.Model.Sources();
            sources_model.IntSourcesID = intId;

            sources_model = ExtJs.BLL.Sources.Get(sources_model);

            string strModel = Newtonsoft.Json.JsonConvert.SerializeObject(sources_model);
            string result = "{sources:" + strModel + "}";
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
