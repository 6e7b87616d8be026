/*
 * Builds one combined record for a user. It fetches the user by id, then the political status that
 * the user's TintPolitical refers to, then the sources linked to that id. Each part is serialized
 * separately and spliced into {user:...,political:...,sources:...}.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ExtJs.Model;
using ExtJs.BLL;
using Newtonsoft.Json;

namespace ExtJs.WebSite.App_Ashx.User
{
    /// <summary>
    /// UserDetail 的摘要说明
    /// </summary>
    public class Detail : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            int intId = context.Request.Params["id"] == null ? 0 : Convert.ToInt32(context.Request.Params["id"]);

            ExtJs.Model.User modelUser = new ExtJs.Model.User();
            modelUser.IntUserID = intId;

            modelUser = ExtJs.BLL.User.Get(modelUser);

            string strModelUser = Newtonsoft.Json.JsonConvert.SerializeObject(modelUser);

            ExtJs.Model.Political politicalModel = new ExtJs.Model.Political();
            // This reads the fetched user, so the political lookup has to come after the user
            // lookup.
            politicalModel.TintPoliticalID = modelUser.TintPolitical;
            politicalModel = ExtJs.BLL.Political.Get(politicalModel);
            string strPoliticalModel = Newtonsoft.Json.JsonConvert.SerializeObject(politicalModel);

            // The sources are looked up by the requested id, not by a field of the fetched user.
            List<ExtJs.Model.Sources> sourcesModel = ExtJs.BLL.Sources.GetListByUserID(intId);
            string strSourcesModel = Newtonsoft.Json.JsonConvert.SerializeObject(sourcesModel);

            string result;
            // For example, a user with political 2 and sources 1 and 2 ends with
            // ,political:{...共青团员},sources:[{a},{b}]}.
            result = @"{user:" + strModelUser + @",political:" + strPoliticalModel + @",sources:" + strSourcesModel + "}";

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
