/*
 * Deletes the users whose ids arrive as a comma-separated idList, handing them to the business
 * layer in one call and answering success true or false.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ExtJs.Model;

namespace ExtJs.WebSite.App_Ashx.User
{
    /// <summary>
    /// Remove 的摘要说明
    /// </summary>
    public class Remove : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            List<ExtJs.Model.User> usersList = new List<ExtJs.Model.User>();

            string strIdList = context.Request.Params["idList"];
            string[] ids = strIdList.Split(',');

            foreach (string strId in ids)
            {
                ExtJs.Model.User tempUser = new ExtJs.Model.User();
                // Only the id is set on each user object. Every entry must parse as an integer, so
                // an empty or non-numeric entry throws before any deletion.
                tempUser.IntUserID = Convert.ToInt32(strId);
                usersList.Add(tempUser);
            }
            if (ExtJs.BLL.User.Remove(usersList))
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
