/*
 * Business-layer entry points for recruitment rows, each linking a user to a source ID. Most
 * methods pass straight through to the data-layer class of the same name and return its result
 * unchanged. The string form of Save replaces a user's whole set of links. It first deletes every
 * existing row for that user, then adds one row per ID in a comma-separated list.
 */
using System;
using System.Collections.Generic;

namespace ExtJs.BLL
{
    public class Recruitment
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="recruitment">要添加的对象</param>
        /// <returns>返回是否添加成功</returns>
        public static bool Add(ExtJs.Model.Recruitment recruitment)
        {
            return ExtJs.DAL.Recruitment.Add(recruitment);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="recruitment">带有需要保存的数据的对象</param>
        /// <returns>返回是否保存成功</returns>
        public static bool Save(ExtJs.Model.Recruitment recruitment)
        {
            return ExtJs.DAL.Recruitment.Save(recruitment);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="recruitment">需要删除的对象</param>
        /// <returns>返回是否删除成功</returns>
        public static bool Remove(ExtJs.Model.Recruitment recruitment)
        {
            return ExtJs.DAL.Recruitment.Remove(recruitment);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="listRecruitment">需要删除的信息集合</param>
        /// <returns>删除是否成功</returns>
        public static bool Remove(List<ExtJs.Model.Recruitment> listRecruitment)
        {
            return ExtJs.DAL.Recruitment.Remove(listRecruitment);
        }
        /// <summary>
        /// 根据对象返回特定的数据
        /// </summary>
        /// <param name="recruitment">要返回的数据对象</param>
        /// <returns>返回获取到的数据</returns>
        public static ExtJs.Model.Recruitment Get(ExtJs.Model.Recruitment recruitment)
        {
            return ExtJs.DAL.Recruitment.Get(recruitment);
        }
        /// <summary>
        /// 获取全部的集合
        /// </summary>
        /// <returns>返回获取到的数据</returns>
        public static List<ExtJs.Model.Recruitment> GetList()
        {
            return ExtJs.DAL.Recruitment.GetList();
        }
        /// <summary>
        /// 获取带有分页参数的集合
        /// </summary>
        /// <param name="PageSize">每页限制大小</param>
        /// <param name="CurrentCount">偏移量</param>
        /// <param name="TotalCount">总行数</param>
        /// <returns>返回获取到的数据集合</returns>
        public static List<ExtJs.Model.Recruitment> GetList(int PageSize, int CurrentCount, out int TotalCount)
        {
            // CurrentCount is an offset into the rows, not a page number, and TotalCount comes
            // back as the count of all rows, not just this page.
            return ExtJs.DAL.Recruitment.GetList(PageSize, CurrentCount, out TotalCount);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="intUserID">要保存的用户</param>
        /// <param name="strRecruitmentID">保存的来源</param>
        public static void Save(int intUserID, string strRecruitmentID)
        {
            //根据 用户 删除 数据
            RemoveByUserID(intUserID);
            string[] strArr;
            ExtJs.Model.Recruitment recruitment;
            // The delete above has already run, so a blank or whitespace-only string leaves the
            // user with no rows, and a null string throws here after the delete.
            if (strRecruitmentID.Trim() != string.Empty)
            {
                // 分割字符串并遍历每一对
                strArr = strRecruitmentID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Each entry becomes its own insert, and the bool returned by Add is ignored, so a
                // failed insert neither stops the loop nor reaches the caller.
                foreach (string strTemp in strArr)
                {
                    //获取对象的值 
                    recruitment = new ExtJs.Model.Recruitment();
                    // Surrounding spaces such as " 7" are accepted, but non-numeric text throws
                    // FormatException. That stops the loop and leaves the earlier delete and any
                    // rows already added in place.
                    recruitment.IntSourcesID = Convert.ToInt32(strTemp);
                    recruitment.IntUserID = intUserID;
                    // 执行添加操作
                    Add(recruitment);
                }
            }
        }
        /// <summary>
        /// 根据用户ID删除数据
        /// </summary>
        /// <param name="intUserID">用户的ID</param>
        private static void RemoveByUserID(int intUserID)
        {
            // Deletes every row for the user in one statement; deleting no rows is not an error.
            ExtJs.DAL.Recruitment.RemoveByUserID(intUserID);
        }

    }
}
