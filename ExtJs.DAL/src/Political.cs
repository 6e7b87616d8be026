using System.Collections.Generic;
using RALDAVIO.DBUtility;
using System.Data.SqlClient;

namespace ExtJs.DAL
{
    /// <summary>
    /// 政治面貌
    /// </summary>
    public class Political
    {
        /// <summary>
        /// 增加政治面貌
        /// </summary>
        /// <param name="political"></param>
        /// <returns></returns>
        public static bool Add(Model.Political political)
        {
            // The entity's property values are written as a new row through the ORM, with the
            // table mapping resolved from ASSEMBLYNAME.
            return ORM.Add(political, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        ///保存政治面貌
        /// </summary>
        /// <param name="political"></param>
        /// <returns></returns>
        public static bool Save(Model.Political political)
        {
            // Updates the existing row that the entity identifies; whether a row was changed comes
            // back as the ORM's bool.
            return ORM.Save(political, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 删除政治面貌
        /// </summary>
        /// <param name="political"></param>
        /// <returns></returns>
        public static bool Remove(Model.Political political)
        {
            // Deletes one entry. No linked rows are removed here, unlike User and Sources.
            return ORM.Remove(political, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 删除政治面貌
        /// </summary>
        /// <param name="listPolitical"></param>
        /// <returns></returns>
        public static bool Remove(List<Model.Political> listPolitical)
        {
            // Copies into List<object> because that is the type ORM.Remove takes. Passing a null
            // list throws when foreach starts.
            List<object> ObjList = new List<object>();
            foreach (Model.Political p in listPolitical)
            {
                ObjList.Add(p);
            }
            return ORM.Remove(ObjList, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 获取政治面貌
        /// </summary>
        /// <param name="political"></param>
        /// <returns></returns>
        public static Model.Political Get(Model.Political political)
        {
            // Returns null when nothing is found or the result is of another type.
            return ORM.Get(political, Constant.ASSEMBLYNAME, Constant.CONNSTRING) as Model.Political;
        }

        /// <summary>
        /// 获取政治面貌
        /// </summary>
        /// <returns></returns>
        public static List<Model.Political> GetList()
        {
            // Returns every political status entry without paging, which suits small lookup lists.
            List<object> objList = ORM.GetList(new Model.Political(), Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取政治面貌
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="CurrentCount"></param>
        /// <param name="TotalCount"></param>
        /// <returns></returns>
        public static List<Model.Political> GetList(int PageSize, int CurrentCount, out int TotalCount)
        {
            // TotalCount is set by the ORM to the full row count, so callers can work out the
            // number of pages. For example, 23 rows with PageSize 10 gives 3 pages.
            List<object> objList = ORM.GetList(new Model.Political(), PageSize, CurrentCount, out TotalCount, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取政治面貌
        /// </summary>
        /// <param name="Where"></param>
        /// <returns></returns>
        private static List<Model.Political> GetList(string Where)
        {
            // The Where text goes into the SQL unchanged; callers must escape any quotes
            // themselves.
            List<object> objList = ORM.GetList(new Model.Political(), Where, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取政治面貌
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="CurrentCount"></param>
        /// <param name="Where"></param>
        /// <param name="TotalCount"></param>
        /// <returns></returns>
        private static List<Model.Political> GetList(int PageSize, int CurrentCount, string Where, out int TotalCount)
        {
            // Both the page and TotalCount follow the same Where text.
            List<object> objList = ORM.GetList(new Model.Political(), PageSize, CurrentCount, Where, out TotalCount, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="objList"></param>
        /// <returns></returns>
        private static List<Model.Political> GetList(List<object> objList)
        {
            // Each item is cast directly, so a wrong type from the ORM throws instead of being
            // skipped.
            List<Model.Political> retList = new List<Model.Political>();
            foreach (object obj in objList)
            {
                retList.Add((Model.Political)obj);
            }
            return retList;
        }
    }
}
