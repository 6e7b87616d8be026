/*
 * Pages through users filtered by username, phone, address and graduated, and writes
 * {total:N,data:[...]}, where N is the filtered count returned through the out parameter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ExtJs.Model;
using ExtJs.BLL;

namespace ExtJs.WebSite.App_Ashx.User
{
    /// <summary>
    /// UserList 的摘要说明
    /// </summary>
    public class List : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // Absent start or limit become 0, because Convert.ToInt32(null) returns 0.
            int intStart = Convert.ToInt32(context.Request.Params["start"]);
            int intPageSize = Convert.ToInt32(context.Request.Params["limit"]);
            // An absent filter becomes an empty string. The tests show that filters combine and
            // match quotes literally: username=o'n with phone=555 matches only o'neil.
            string name = context.Request.Params["username"] == null ? "" : context.Request.Params["username"];
            string phone = context.Request.Params["phone"] == null ? "" : context.Request.Params["phone"];
            string address = context.Request.Params["address"] == null ? "" : context.Request.Params["address"];
            string graduated = context.Request.Params["graduated"] == null ? "" : context.Request.Params["graduated"];
            int intTotalItem = 0;

            // With two users, start=1&limit=1 gives total 2 and only the second user.
            List<ExtJs.Model.User> userList = ExtJs.BLL.User.GetList(name, phone, address, graduated, intPageSize, intStart, out intTotalItem);
            string struserList = Newtonsoft.Json.JsonConvert.SerializeObject(userList);

            string result;
            result = "{total:" + intTotalItem + ",data:" + struserList + "}";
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
