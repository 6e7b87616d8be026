/*
 * Returns the ids of the sources linked to a user as plain comma-separated text, so sources 2 and
 * 5 give "2,5". When nothing matches, the body is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using ExtJs.Model;
using ExtJs.BLL;
using Newtonsoft.Json;


namespace ExtJs.WebSite.App_Ashx.Sources
{
    /// <summary>
    /// Selection 的摘要说明
    /// </summary>
    public class Selection : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // A missing userid converts to 0, since Convert.ToInt32 returns 0 for null.
            int intId = Convert.ToInt32(context.Request.Params["userid"]);
            List<ExtJs.Model.Sources> sourcesModel = ExtJs.BLL.Sources.GetListByUserID(intId);
            string result = "";
            int intLength = sourcesModel.Count;
            if (intLength > 0)
            {
                string[] ids = new string[intLength];
                for (int i = 0; i < intLength; i++)
                {
                    ids[i] = sourcesModel[i].IntSourcesID.ToString();
                }
                // The ids are joined in the order the business layer returned them.
                result = string.Join(",", ids);
            }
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
