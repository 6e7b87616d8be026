/*
 * Creates or updates a user from the posted form, then stores the user's selected sources through
 * Recruitment.Save. The ID query value "0" means a new user; any other value loads that user
 * first. Every listed field is overwritten from the form, including the password and photo path.
 */
using System;
using System.Web;
using ExtJs.Model;
using ExtJs.BLL;
using Newtonsoft.Json;
namespace ExtJs.WebSite.App_Ashx.User
{
    /// <summary>
    /// UserSave 的摘要说明
    /// </summary>
    public class Save : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            ExtJs.Model.User user = new ExtJs.Model.User();

            string id = context.Request.QueryString["ID"];
            if (id.Trim() != "0")
            {
                user.IntUserID = Convert.ToInt32(id);
                user = ExtJs.BLL.User.Get(user);
            }


            user.StrAddress = context.Request.Form["address"];
            user.StrGraduated = context.Request.Form["graduateschool"];
            user.StrImagePath = context.Request.Form["photo"];
            user.StrPassword = context.Request.Form["password"];
            user.StrPhone = context.Request.Form["phone"];
            user.StrProfessional = context.Request.Form["professional"];
            user.StrUserName = context.Request.Form["username"];
            // A missing numeric field becomes 0, because Convert.ToInt32 returns 0 for null;
            // non-numeric text throws.
            user.TintAge = Convert.ToInt32(context.Request.Form["age"]);
            user.TintPolitical = Convert.ToInt32(context.Request.Form["political"]);
            user.TintSex = Convert.ToInt32(context.Request.Form["sex"]);
            user.SintWeight = Convert.ToInt32(context.Request.Form["weight"]);
            user.SintHeight = Convert.ToInt32(context.Request.Form["height"]);
            user.TxtOther = context.Request.Form["other"];
            // A missing date becomes DateTime.MinValue, since Convert.ToDateTime returns that for
            // null.
            user.DtmGraduated =Convert.ToDateTime(context.Request.Form["graduationdate"]);
            if (id.Trim() != "0")
            {
                if (ExtJs.BLL.User.Save(user))
                {
                    // Sources are saved only after the user save succeeds, keyed by the existing
                    // id and the posted checksource value.
                    ExtJs.BLL.Recruitment.Save(user.IntUserID, context.Request.Form["checksource"]);
                    context.Response.Write("{success:true}");
                }
                else
                    context.Response.Write("{success:false}");
            }
            else
            {
                // The submit time is stamped only when adding a user.
                user.DtmSubmit = DateTime.Now;
                int intID = 0;
                // Add reports the new user's id through intID, which links the checksource
                // selection to the new record.
                if (ExtJs.BLL.User.Add(user,out intID))
                {
                    ExtJs.BLL.Recruitment.Save(intID,context.Request.Form["checksource"]);
                    context.Response.Write("{success:true}");
                }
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
