/*
 * Business-layer entry points for users that forward to the data-layer User class. Only Login adds
 * logic, turning the row found by user name into a login state and a user ID.
 */
using ExtJs.Model;
using ExtJs.DAL;
using System.Collections.Generic;
using System;

namespace ExtJs.BLL
{
    public class User
    {
        // 添加
        public static bool Add(ExtJs.Model.User user, out int intMaxID)
        {
            return ExtJs.DAL.User.Add(user, out intMaxID);
        }
        // 保存
        public static bool Save(ExtJs.Model.User user)
        {
            return ExtJs.DAL.User.Save(user);
        }
        // 根据特定对象查找指定用户
        public static ExtJs.Model.User Get(ExtJs.Model.User user)
        {
            return ExtJs.DAL.User.Get(user);
        }

        // 用户登录
        public static ExtJs.Model.Enum.LoginState Login(ExtJs.Model.User user, out int intUserID)
        {
            ExtJs.Model.User user_aim = ExtJs.DAL.User.Login(user);
            // intUserID is 0 when no user is found, but it holds the found user's ID even when the
            // password is wrong, so callers must check the returned state.
            intUserID = user_aim == null ? 0 : user_aim.IntUserID;
            // The name lookup returns null for an empty name or no match; the password check is an
            // exact, case-sensitive comparison.
            if (user_aim == null)
                return ExtJs.Model.Enum.LoginState.Null;
            else if (user.StrPassword != user_aim.StrPassword)
                return ExtJs.Model.Enum.LoginState.PasswordWrong;
            else
                return ExtJs.Model.Enum.LoginState.Right;
        }
        // 获取分页的用户集合
        public static List<ExtJs.Model.User> GetList(string strUserName, string strPhone, string strAddress, string strGraduated, int PageSize, int CurrentCount, out int TotalCount)
        {
            // Blank or whitespace-only filters are skipped, and the others match anywhere in their
            // column; all four strings must be non-null.
            return ExtJs.DAL.User.GetList(strUserName, strPhone, strAddress, strGraduated, PageSize, CurrentCount, out TotalCount);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="userList">需要删除的信息集合</param>
        /// <returns>删除是否成功</returns>
        public static bool Remove(List<ExtJs.Model.User> userList)
        {
            // Each user's recruitment rows are deleted before the user rows.
            return ExtJs.DAL.User.Remove(userList);
        }
    }
}
