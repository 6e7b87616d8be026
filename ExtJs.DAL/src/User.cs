/*
 * Data access for user rows covering add, save, get, a login lookup, bulk removal and a filtered
 * paged list, each passed to the ORM with the model assembly name and connection string from
 * Constant. Text filters are trimmed and passed through Escape, which doubles single quotes,
 * before being embedded in WHERE fragments. Removal first deletes each user's tbRecruitment rows
 * through Recruitment.RemoveByUserID, then removes all the users in one ORM call.
 */
using System;
using System.Collections.Generic;
using RALDAVIO.DBUtility;
using System.Data.SqlClient;

namespace ExtJs.DAL
{
    /// <summary>
    /// 用户操作
    /// </summary>
    public class User
    {
        /// <summary>
        /// 增加用户
        /// </summary>
        /// <param name="user">实体</param>
        /// <param name="intMaxID">最大编号</param>
        /// <returns></returns>
        public static bool Add(Model.User user, out int intMaxID)
        {
            // intMaxID is set by the out parameter of ORM.Add and handed back to the caller
            // alongside the success flag.
            return ORM.Add(user, out intMaxID, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 保存用户
        /// </summary>
        /// <param name="user">实体</param>
        /// <returns></returns>
        public static bool Save(Model.User user)
        {
            return ORM.Save(user, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 获取用户
        /// </summary>
        /// <param name="user">实体</param>
        /// <returns></returns>
        public static Model.User Get(Model.User user)
        {
            return ORM.Get(user, Constant.ASSEMBLYNAME, Constant.CONNSTRING) as Model.User;
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static Model.User Login(Model.User user)
        {
            // An empty name returns null without a query. A null name passes this test, Escape
            // returns null, and string.Format renders it as empty, giving the fragment varUserName
            // = ''.
            if (user.StrUserName != string.Empty)
            {
                string Where = string.Format(" varUserName = '{0}' ", Escape(user.StrUserName));
                return ORM.Get(user, Where, Constant.ASSEMBLYNAME, Constant.CONNSTRING) as Model.User;
            }
            return null;
        }


        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="userList">实体</param>
        /// <returns></returns>
        public static bool Remove(List<Model.User> userList)
        {
            List<object> ObjList = new List<object>();
            foreach (Model.User u in userList)
            {
                // Each user's recruitment rows are deleted by separate commands before ORM.Remove
                // runs, so they are already gone even if the later user removal fails.
                Recruitment.RemoveByUserID(u.IntUserID);
                ObjList.Add(u);
            }
            return ORM.Remove(ObjList, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strPhone"></param>
        /// <param name="strAddress"></param>
        /// <param name="strGraduated"></param>
        /// <param name="PageSize"></param>
        /// <param name="CurrentCount"></param>
        /// <param name="TotalCount"></param>
        /// <returns></returns>
        public static List<Model.User> GetList(string strUserName,string strPhone,string strAddress,string strGraduated,int PageSize, int CurrentCount, out int TotalCount)
        {
            // Starting with 1 = 1 lets every filter begin with AND. For example, strUserName " li
            // " with the other filters empty gives 1 = 1 AND varUserName LIKE '%li%'. A null
            // filter argument throws at Trim.
            string Where = " 1 = 1 ";
            if (strUserName.Trim() != string.Empty)
            {
                Where += " AND varUserName LIKE " + "'%" + Escape(strUserName.Trim()) + "%'";
            }
            if (strPhone.Trim() != string.Empty)
            {
                Where += " AND varPhone LIKE " + "'%" + Escape(strPhone.Trim()) + "%'";
            }
            if (strAddress.Trim() != string.Empty)
            {
                Where += " AND varAddress LIKE " + "'%" + Escape(strAddress.Trim()) + "%'";
            }
            if (strGraduated.Trim() != string.Empty)
            {
                Where += " AND varGraduated LIKE " + "'%" + Escape(strGraduated.Trim()) + "%'";
            }

            List<object> objList = ORM.GetList(new Model.User(), PageSize, CurrentCount, Where, out TotalCount, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="objList"></param>
        /// <returns></returns>
        private static List<Model.User> GetList(List<object> objList)
        {
            List<Model.User> retList = new List<Model.User>();
            foreach (object obj in objList)
            {
                // This is a direct cast, so any element that is not a Model.User throws
                // InvalidCastException.
                retList.Add((Model.User)obj);
            }
            return retList;
        }

        /// <summary>
        /// 转义单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string Escape(string value)
        {
            // Each single quote is doubled so the value stays inside a SQL string literal, so a'b
            // becomes a''b, and null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
