/*
 * Serves sources either as one filtered page or as the full list, depending only on whether a
 * start parameter is present. Paged replies are {total:N,data:[...]}, where N is the business
 * layer's count; full replies are a bare JSON array.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ExtJs.Model;

namespace ExtJs.WebSite.App_Ashx.Sources
{
    /// <summary>
    /// SourcesList 的摘要说明
    /// </summary>
    public class List : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // Convert.ToInt32(null) returns 0, so these lines do not fail when start or limit is
            // absent; only the paged branch uses the values.
            int intStart = Convert.ToInt32(context.Request.Params["start"]);
            int intPageSize = Convert.ToInt32(context.Request.Params["limit"]);
            string strName = context.Request.Params["name"] == null ? "" : context.Request.Params["name"];

            // For example, with sources a, b and c, "start=1&limit=1&name=" writes
            // {total:3,data:[b]}, and a request with no start writes all three rows.
            if (context.Request.Params["start"] != null)
            {

                int intTotalItem = 0;

                List<ExtJs.Model.Sources> sourcesList = ExtJs.BLL.Sources.GetList(strName, intPageSize, intStart, out intTotalItem);
                string strsourcesList = Newtonsoft.Json.JsonConvert.SerializeObject(sourcesList);

                string result;
                result = "{total:" + intTotalItem + ",data:" + strsourcesList + "}";
                context.Response.Write(result);
            }
            else
            {
                List<ExtJs.Model.Sources> sourcesList = ExtJs.BLL.Sources.GetList();
                string strsourcesList = Newtonsoft.Json.JsonConvert.SerializeObject(sourcesList);
                // This branch has no wrapper object and no total.
                context.Response.Write(strsourcesList);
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
