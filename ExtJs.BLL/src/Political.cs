/*
 * Business-layer pass-through for political records: each static method hands its argument
 * straight to the same-named method of ExtJs.DAL.Political and returns that result unchanged. The
 * class keeps no state and adds no checks, so callers get exactly what the data layer produces:
 * success flags, single records or lists. No call order is required.
 */
using System.Collections.Generic;

namespace ExtJs.BLL
{
    public class Political
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="political">要添加的对象</param>
        /// <returns>返回是否添加成功</returns>
        public static bool Add(ExtJs.Model.Political political)
        {
            // Nothing here catches exceptions, so any exception thrown by the data layer reaches
            // the caller directly.
            return ExtJs.DAL.Political.Add(political);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="political">带有需要保存的数据的对象</param>
        /// <returns>返回是否保存成功</returns>
        public static bool Save(ExtJs.Model.Political political)
        {
            return ExtJs.DAL.Political.Save(political);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="political">需要删除的对象</param>
        /// <returns>返回是否删除成功</returns>
        public static bool Remove(ExtJs.Model.Political political)
        {
            return ExtJs.DAL.Political.Remove(political);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="listPolitical">需要删除的信息集合</param>
        /// <returns>删除是否成功</returns>
        public static bool Remove(List<ExtJs.Model.Political> listPolitical)
        {
            // The compiler picks this overload when a List is passed and the single-record Remove
            // otherwise; the whole list goes to the data layer in one call.
            return ExtJs.DAL.Political.Remove(listPolitical);
        }
        /// <summary>
        /// 根据对象返回特定的数据
        /// </summary>
        /// <param name="political">要返回的数据对象</param>
        /// <returns>返回获取到的数据</returns>
        public static ExtJs.Model.Political Get(ExtJs.Model.Political political)
        {
            return ExtJs.DAL.Political.Get(political);
        }
        /// <summary>
        /// 获取全部的集合
        /// </summary>
        /// <returns>返回获取到的数据</returns>
        public static List<ExtJs.Model.Political> GetList()
        {
            return ExtJs.DAL.Political.GetList();
        }
        /// <summary>
        /// 获取带有分页参数的集合
        /// </summary>
        /// <param name="PageSize">每页限制大小</param>
        /// <param name="CurrentCount">偏移量</param>
        /// <param name="TotalCount">总行数</param>
        /// <returns>返回获取到的数据集合</returns>
        public static List<ExtJs.Model.Political> GetList(int PageSize, int CurrentCount, out int TotalCount)
        {
            // TotalCount is passed through as an out argument, so it holds whatever the data layer
            // assigns. PageSize and CurrentCount reach it without any range check.
            return ExtJs.DAL.Political.GetList(PageSize, CurrentCount, out TotalCount);
        }
    }
}
