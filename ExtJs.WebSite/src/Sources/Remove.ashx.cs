/*
 * Deletes the source records whose ids arrive as a comma-separated idList, passing them to the
 * business layer in one call and answering success true or false.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ExtJs.Model;

namespace ExtJs.WebSite.App_Ashx.Sources
{
    /// <summary>
    /// Remove 的摘要说明
    /// </summary>
    public class Remove : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            List<ExtJs.Model.Sources> SourcesList = new List<ExtJs.Model.Sources>();

            string strIdList = context.Request.Params["idList"];
            string[] strIdArray = strIdList.Split(',');

            foreach (string sid in strIdArray)
            {
                ExtJs.Model.Sources sour = new ExtJs.Model.Sources();
                // Each entry must parse as an integer; "3,,5" has an empty entry and throws before
                // anything is removed.
                sour.IntSourcesID = Convert.ToInt32(sid);

                SourcesList.Add(sour);
            }

            if (ExtJs.BLL.Sources.Remove(SourcesList))
                context.Response.Write("{success:true}");
            else
                context.Response.Write("{success:false}");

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
