/*
 * Checks the posted check code against the one the Image handler stored in session, then asks the
 * user business layer to verify the name and password, and answers with a JavaScript literal.
 * success is always true; flag tells whether the login succeeded, and msg gives the reason when it
 * did not.
 */
using System.Web;
using static ExtJs.Model.Enum;

namespace ExtJs.WebSite.App_Ashx
{
    /// <summary>
    /// Login 的摘要说明
    /// </summary>
    public class Login : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            string _CheckCode = context.Request.Params["checkcode"];
            if (context.Session["CheckCode"] != null && context.Session["CheckCode"].ToString() == _CheckCode)
            {
                // The code is removed on a match, so a matched code cannot be reused for a second
                // login.
                context.Session.Remove("CheckCode");
                ExtJs.Model.User userEntity = new ExtJs.Model.User();
                userEntity.StrUserName = context.Request.Form["username"];
                userEntity.StrPassword = context.Request.Form["password"];
                int userId = 0;
                LoginState state = ExtJs.BLL.User.Login(userEntity, out userId);

                string result = string.Empty;
                if (state == LoginState.Null)
                    result = "{success:true,flag:false,msg:'用户不存在!'}";
                else if (state == LoginState.PasswordWrong)
                    result = "{success:true,flag:false,msg:'用户密码不正确!'}";
                else
                {
                    // Any state other than Null or PasswordWrong counts as success and returns the
                    // id that Login filled.
                    result = "{success:true,flag:true,userid:" + userId + "}";
                }

                context.Response.Write(result);
            }
            else
            {
                context.Response.Write("{success:true,flag:false,msg:'验证码不正确!'}");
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
