/*
 * Data access for tbRecruitment rows, which link a user ID to a source ID. Entity add, save, get,
 * remove and list calls go to the ORM with the model assembly name and connection string from
 * Constant. The private converter casts the untyped object lists the ORM returns back to
 * Model.Recruitment. RemoveByUserID and RemoveBySourcesID send direct DELETE commands through
 * SqlHelper, and User.Remove and Sources.Remove call them for each entity before deleting the user
 * or source row itself.
 */
using System.Collections.Generic;
using RALDAVIO.DBUtility;
using System.Data.SqlClient;
using System.Data;

namespace ExtJs.DAL
{
    /// <summary>
    /// 用户来源操作
    /// </summary>
    public class Recruitment
    {
        /// <summary>
        /// 增加意向
        /// </summary>
        /// <param name="recruitment">实体</param>
        /// <returns></returns>
        public static bool Add(Model.Recruitment recruitment)
        {
            return ORM.Add(recruitment, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 保存意向
        /// </summary>
        /// <param name="recruitment">实体</param>
        /// <returns></returns>
        public static bool Save(Model.Recruitment recruitment)
        {
            return ORM.Save(recruitment, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 删除意向
        /// </summary>
        /// <param name="recruitment">实体</param>
        /// <returns></returns>
        public static bool Remove(Model.Recruitment recruitment)
        {
            return ORM.Remove(recruitment, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 删除意向
        /// </summary>
        /// <param name="listRecruitment">实体</param>
        /// <returns></returns>
        public static bool Remove(List<Model.Recruitment> listRecruitment)
        {
            // A List<Model.Recruitment> cannot be passed where a List<object> is expected because
            // generic lists are invariant, so the entities are copied into an object list in their
            // original order.
            List<object> ObjList = new List<object>();
            foreach (Model.Recruitment s in listRecruitment)
            {
                ObjList.Add(s);
            }
            return ORM.Remove(ObjList, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 获取意向
        /// </summary>
        /// <param name="recruitment"></param>
        /// <returns></returns>
        public static Model.Recruitment Get(Model.Recruitment recruitment)
        {
            // The as cast gives null when the ORM returns null or an object of another type, so
            // callers must check the result.
            return ORM.Get(recruitment, Constant.ASSEMBLYNAME, Constant.CONNSTRING) as Model.Recruitment;
        }

        /// <summary>
        /// 获取意向
        /// </summary>
        /// <returns></returns>
        public static List<Model.Recruitment> GetList()
        {
            List<object> objList = ORM.GetList(new Model.Recruitment(), Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取意向
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="CurrentCount"></param>
        /// <param name="TotalCount"></param>
        /// <returns></returns>
        public static List<Model.Recruitment> GetList(int PageSize, int CurrentCount, out int TotalCount)
        {
            // PageSize and CurrentCount are passed through unchanged, and TotalCount is whatever
            // the ORM writes to its out parameter.
            List<object> objList = ORM.GetList(new Model.Recruitment(), PageSize, CurrentCount, out TotalCount, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取意向
        /// </summary>
        /// <param name="Where"></param>
        /// <returns></returns>
        private static List<Model.Recruitment> GetList(string Where)
        {
            List<object> objList = ORM.GetList(new Model.Recruitment(), Where, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取意向
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="CurrentCount"></param>
        /// <param name="Where"></param>
        /// <param name="TotalCount"></param>
        /// <returns></returns>
        private static List<Model.Recruitment> GetList(int PageSize, int CurrentCount, string Where, out int TotalCount)
        {
            List<object> objList = ORM.GetList(new Model.Recruitment(), PageSize, CurrentCount, Where, out TotalCount, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 删除用户ID对应的来源信息
        /// </summary>
        /// <param name="intUserID"></param>
        public static void RemoveByUserID(int intUserID)
        {
            // The integer is formatted as plain digits, so 42 gives DELETE FROM tbRecruitment
            // WHERE intUserID = 42. When no row matches, nothing is deleted, and the affected-row
            // count returned by ExecuteNonQuery is discarded.
            string strCmd = string.Format("DELETE FROM tbRecruitment WHERE intUserID = {0}", intUserID);
            SqlHelper.ExecuteNonQuery(Constant.CONNSTRING,CommandType.Text, strCmd);
        }

        /// <summary>
        /// 删除来源ID对应的用户信息
        /// </summary>
        /// <param name="intSourcesID"></param>
        public static void RemoveBySourcesID(int intSourcesID)
        {
            // This uses the same pattern keyed on intSourcesID, so 7 gives DELETE FROM
            // tbRecruitment WHERE intSourcesID = 7. Sources.Remove calls this before removing the
            // source row.
            string strCmd = string.Format("DELETE FROM tbRecruitment WHERE intSourcesID = {0}", intSourcesID);
            SqlHelper.ExecuteNonQuery(Constant.CONNSTRING, CommandType.Text, strCmd);
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="objList"></param>
        /// <returns></returns>
        private static List<Model.Recruitment> GetList(List<object> objList)
        {
            List<Model.Recruitment> retList = new List<Model.Recruitment>();
            foreach (object obj in objList)
            {
                // This is a direct cast, so an element of any other type throws
                // InvalidCastException while a null element is added as null. An empty input
                // yields an empty list, and a null input throws.
                retList.Add((Model.Recruitment)obj);
            }
            return retList;
        }
    }
}
