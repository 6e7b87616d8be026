/*
 * Creates or updates a source record from the posted name. The ID query value "0" means create,
 * and any other value names the record to update.
 */
using System;
using System.Web;

namespace ExtJs.WebSite.App_Ashx.Sources
{
    /// <summary>
    /// Save 的摘要说明
    /// </summary>
    public class Save : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            ExtJs.Model.Sources sources_model = new ExtJs.Model.Sources();

            string id = context.Request.QueryString["ID"];
            if (id.Trim() != "0")
            {
                sources_model.IntSourcesID = Convert.ToInt32(id);
                // Because the stored record is loaded before the name is set, Save receives its
                // other fields as Get returned them.
                sources_model = ExtJs.BLL.Sources.Get(sources_model);
            }

            sources_model.StrName = context.Request.Form["name"];

            if (id.Trim() != "0")
            {
                if (ExtJs.BLL.Sources.Save(sources_model))
                    context.Response.Write("{success:true}");
                else
                    context.Response.Write("{success:false}");
            }
            else
            {
                // For a new record, only the name is set before Add.
                if (ExtJs.BLL.Sources.Add(sources_model))
                    context.Response.Write("{success:true}");
                else
                    context.Response.Write("{success:false}");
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
