/*
 * Business-layer pass-through for source records: every static method forwards its arguments to
 * the matching method of ExtJs.DAL.Sources and returns that result as is. It holds no state and
 * needs no particular order of calls. Besides add, save, remove and single lookup, it offers list
 * queries for all rows, for one page, and for one page filtered by a name string, plus a lookup by
 * user ID.
 */
using ExtJs.Model;
using System.Collections.Generic;

namespace ExtJs.BLL
{
    /// <summary>
    /// Inside this class the simple name Sources means the class itself, which is why the model
    /// type is always written out in full as ExtJs.Model.Sources.
    /// </summary>
    public class Sources
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sources">要添加的对象</param>
        /// <returns>返回是否添加成功</returns>
        public static bool Add(ExtJs.Model.Sources sources)
        {
            return ExtJs.DAL.Sources.Add(sources);
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sources">带有需要保存的数据的对象</param>
        /// <returns>返回是否保存成功</returns>
        public static bool Save(ExtJs.Model.Sources sources)
        {
            return ExtJs.DAL.Sources.Save(sources);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="sources">需要删除的对象</param>
        /// <returns>返回是否删除成功</returns>
        public static bool Remove(ExtJs.Model.Sources sources)
        {
            return ExtJs.DAL.Sources.Remove(sources);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="listSources">需要删除的信息集合</param>
        /// <returns>删除是否成功</returns>
        public static bool Remove(List<ExtJs.Model.Sources> listSources)
        {
            return ExtJs.DAL.Sources.Remove(listSources);
        }
        /// <summary>
        /// 根据对象返回特定的数据
        /// </summary>
        /// <param name="sources">要返回的数据对象</param>
        /// <returns>返回获取到的数据</returns>
        public static ExtJs.Model.Sources Get(ExtJs.Model.Sources sources)
        {
            return ExtJs.DAL.Sources.Get(sources);
        }
        /// <summary>
        /// 获取全部的集合
        /// </summary>
        /// <returns>返回获取到的数据</returns>
        public static List<ExtJs.Model.Sources> GetList()
        {
            return ExtJs.DAL.Sources.GetList();
        }
        /// <summary>
        /// 获取带有分页参数的集合
        /// </summary>
        /// <param name="PageSize">每页限制大小</param>
        /// <param name="CurrentCount">偏移量</param>
        /// <param name="TotalCount">总行数</param>
        /// <returns>返回获取到的数据集合</returns>
        public static List<ExtJs.Model.Sources> GetList(int PageSize, int CurrentCount, out int TotalCount)
        {
            // One page of rows comes back, and the total row count is returned through TotalCount
            // exactly as the data layer sets it.
            return ExtJs.DAL.Sources.GetList(PageSize, CurrentCount, out TotalCount);
        }
        /// <summary>
        /// 获取带有分页参数的集合
        /// </summary>
        /// <param name="strName">来源名</param>
        /// <param name="PageSize">每页限制大小</param>
        /// <param name="CurrentCount">偏移量</param>
        /// <param name="TotalCount">总行数</param>
        /// <returns>返回获取到的数据集合</returns>
        public static List<ExtJs.Model.Sources> GetList(string strName, int PageSize, int CurrentCount, out int TotalCount)
        {
            // This uses the same paging as the overload above, with strName passed through as the
            // filter. How the name matches rows is decided entirely by the data layer.
            return ExtJs.DAL.Sources.GetList(strName, PageSize, CurrentCount, out TotalCount);
        }
        /// <summary>
        /// 将每个ID对应的来源名查询出来
        /// </summary>
        /// <param name="intUserID">用户的ID</param>
        /// <returns>获取到的数据集合</returns>
        public static List<ExtJs.Model.Sources> GetListByUserID(int intUserID)
        {
            // intUserID is forwarded as given, and the data layer's list is returned without being
            // checked, filtered or changed here.
            return ExtJs.DAL.Sources.GetListByUserID(intUserID);
        }
    }
}
