using System;
using System.Collections.Generic;
using RALDAVIO.DBUtility;
using System.Data.SqlClient;
using System.Data;

namespace ExtJs.DAL
{
    /// <summary>
    /// 用户来源操作
    /// </summary>
    public class Sources
    {
        /// <summary>
        /// 增加来源
        /// </summary>
        /// <param name="sources">实体</param>
        /// <returns></returns>
        public static bool Add(Model.Sources sources)
        {
            // Adds a source row; recruitment links are not created here.
            return ORM.Add(sources, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 保存来源
        /// </summary>
        /// <param name="sources">实体</param>
        /// <returns></returns>
        public static bool Save(Model.Sources sources)
        {
            return ORM.Save(sources, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 删除来源
        /// </summary>
        /// <param name="sources">实体</param>
        /// <returns></returns>
        public static bool Remove(Model.Sources sources)
        {
            // Deletes the tbRecruitment rows with this source's ID before the source itself, as the list overload does.
            Recruitment.RemoveBySourcesID(sources.IntSourcesID);
            return ORM.Remove(sources, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 删除来源
        /// </summary>
        /// <param name="listSources">实体</param>
        /// <returns></returns>
        public static bool Remove(List<Model.Sources> listSources)
        {
            List<object> ObjList = new List<object>();
            foreach (Model.Sources s in listSources)
            {
                // Deletes the tbRecruitment rows with this source's ID before the source itself,
                // so no link row is left pointing to it. These deletes are not undone if
                // ORM.Remove later fails.
                Recruitment.RemoveBySourcesID(s.IntSourcesID);
                ObjList.Add(s);
            }
            return ORM.Remove(ObjList, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
        }

        /// <summary>
        /// 获取来源
        /// </summary>
        /// <param name="sources"></param>
        /// <returns></returns>
        public static Model.Sources Get(Model.Sources sources)
        {
            return ORM.Get(sources, Constant.ASSEMBLYNAME, Constant.CONNSTRING) as Model.Sources;
        }

        /// <summary>
        /// 获取来源
        /// </summary>
        /// <returns></returns>
        public static List<Model.Sources> GetList()
        {
            // Loads all sources with no filter.
            List<object> objList = ORM.GetList(new Model.Sources(), Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取来源
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="CurrentCount"></param>
        /// <param name="TotalCount"></param>
        /// <returns></returns>
        public static List<Model.Sources> GetList(int PageSize, int CurrentCount, out int TotalCount)
        {
            // With no name filter, this pages over every source.
            List<object> objList = ORM.GetList(new Model.Sources(), PageSize, CurrentCount, out TotalCount, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取来源列表
        /// </summary>
        /// <param name="strName">名称</param>
        /// <param name="PageSize">查询条数</param>
        /// <param name="CurrentCount">页码</param>
        /// <param name="TotalCount">总条数</param>
        /// <returns></returns>
        public static List<Model.Sources> GetList(string strName, int PageSize, int CurrentCount, out int TotalCount)
        {
            // The always-true start lets the name condition be appended with AND.
            string Where = " 1=1 ";
            // strName must not be null. The check uses the trimmed value, but the pattern below
            // uses the untrimmed one, so " ab " searches for the spaces as well.
            if (strName.Trim() != string.Empty)
            {
                // Quotes are doubled inside the LIKE literal; for example x'y becomes '%x''y%'.
                Where += string.Format(" AND varName LIKE '%{0}%'", strName.Replace("'", "''"));
            }

            List<object> objList = ORM.GetList(new Model.Sources(), PageSize, CurrentCount, Where, out TotalCount, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 根据用户ID获取来源列表
        /// </summary>
        /// <param name="intUserID">用户ID</param>
        /// <returns></returns>
        public static List<Model.Sources> GetListByUserID(int intUserID)
        {
            // Only intSourcesID and varName are selected, so only those columns are present for
            // filling each Sources object. The int ID formats as plain digits.
            string strCmd = string.Format("SELECT tr.intSourcesID,ts.varName FROM tbRecruitment tr INNER JOIN tbSources ts ON tr.intSourcesID = ts.intSourcesID WHERE tr.intUserID= {0}",intUserID);
            DataSet ds = SqlHelper.ExecuteDataset(Constant.CONNSTRING, CommandType.Text, strCmd);
            // Maps the first result set's rows onto Model.Sources using the model assembly named
            // in ASSEMBLYNAME.
            List<object> objList = ORM.ChangeDataSetToList(new Model.Sources(), ds, Constant.ASSEMBLYNAME);
            return GetList(objList);
        }
        /// <summary>
        /// 获取来源
        /// </summary>
        /// <param name="Where"></param>
        /// <returns></returns>
        private static List<Model.Sources> GetList(string Where)
        {
            // Where is used as raw SQL text and must already be escaped.
            List<object> objList = ORM.GetList(new Model.Sources(),Where, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 获取来源
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="CurrentCount"></param>
        /// <param name="Where"></param>
        /// <param name="TotalCount"></param>
        /// <returns></returns>
        private static List<Model.Sources> GetList(int PageSize, int CurrentCount, string Where, out int TotalCount)
        {
            // TotalCount counts only rows that match Where.
            List<object> objList = ORM.GetList(new Model.Sources(), PageSize, CurrentCount, Where, out TotalCount, Constant.ASSEMBLYNAME, Constant.CONNSTRING);
            return GetList(objList);
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="objList"></param>
        /// <returns></returns>
        private static List<Model.Sources> GetList(List<object> objList)
        {
            // The cast throws InvalidCastException if the ORM returns anything other than
            // Model.Sources.
            List<Model.Sources> retList = new List<Model.Sources>();
            foreach (object obj in objList)
            {
                retList.Add((Model.Sources)obj);
            }
            return retList;
        }
    }
}
