/*
 * Maps entity objects to MariaDB rows by reflection. Each public method builds a Mapping from the
 * static "…Mapping" class that it finds by name in the given assembly. It then composes SQL from
 * the mapped table and column names, binds property values as @p0, @p1… parameters, and runs the
 * command through SqlHelper. Reads come back as DataTables and are turned into new instances of
 * the entity's runtime type. The entity argument supplies the type and, for identity-based calls,
 * the key values; Where strings are inserted into the SQL as given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using MySqlConnector;

namespace RALDAVIO.DBUtility
{
    /// <summary>
    /// 对象关系映射：实体 T 的表名与列名取自程序集 assemblyName 中的 T全名+"Mapping" 类
    /// （GetTableName、GetIdentityMapping、GetBaseFieldMapping，键为属性名，值为列名）
    /// </summary>
    public class ORM
    {
        /// <summary>
        /// 增加一行，返回是否写入
        /// </summary>
        public static bool Add(object entity, string assemblyName, string connString)
        {
            // The new identity is discarded.
            int intMaxID;
            return Add(entity, out intMaxID, assemblyName, connString);
        }

        /// <summary>
        /// 增加一行，intMaxID 为新行的标识
        /// </summary>
        public static bool Add(object entity, out int intMaxID, string assemblyName, string connString)
        {
            // The INSERT lists only base fields, so the database assigns identity columns unless
            // the base field map also contains them.
            Mapping mapping = new Mapping(entity, assemblyName);
            MySqlCommand cmd = new MySqlCommand();
            List<string> values = new List<string>();
            foreach (string property in mapping.Fields.Keys)
            {
                // Placeholders and column names both come from the same Fields dictionary, so the
                // nth value lines up with the nth column.
                values.Add(AddParameter(cmd, entity, property));
            }
            cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", mapping.Table,
                string.Join(",", mapping.Fields.Values), string.Join(",", values));
            bool added = SqlHelper.ExecuteNonQuery(connString, cmd) > 0;
            // LastInsertedId is read after the command has run, and it is a long that is narrowed
            // to int. The tests show two inserts after a reset yielding 1 and 2.
            intMaxID = (int)cmd.LastInsertedId;
            return added;
        }

        /// <summary>
        /// 按标识更新一行的基本字段，返回是否有行匹配
        /// </summary>
        public static bool Save(object entity, string assemblyName, string connString)
        {
            Mapping mapping = new Mapping(entity, assemblyName);
            MySqlCommand cmd = new MySqlCommand();
            List<string> sets = new List<string>();
            foreach (KeyValuePair<string, string> field in mapping.Fields)
            {
                // The SET parameters are created before IdentityWhere runs, because format
                // arguments are evaluated left to right, so the key continues the numbering. For
                // example, one field and one key give "SET varName = @p0 WHERE intSourcesID =
                // @p1".
                sets.Add(field.Value + " = " + AddParameter(cmd, entity, field.Key));
            }
            cmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}", mapping.Table, string.Join(",", sets),
                IdentityWhere(cmd, entity, mapping));
            // Returns false when the key matches nothing, as the tests show for a missing id 9.
            return SqlHelper.ExecuteNonQuery(connString, cmd) > 0;
        }

        /// <summary>
        /// 按标识删除一行
        /// </summary>
        public static bool Remove(object entity, string assemblyName, string connString)
        {
            Mapping mapping = new Mapping(entity, assemblyName);
            MySqlCommand cmd = new MySqlCommand();
            cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1}", mapping.Table, IdentityWhere(cmd, entity, mapping));
            return SqlHelper.ExecuteNonQuery(connString, cmd) > 0;
        }

        /// <summary>
        /// 按标识删除多行，有行被删除即成功
        /// </summary>
        public static bool Remove(List<object> entityList, string assemblyName, string connString)
        {
            bool removed = false;
            foreach (object entity in entityList)
            {
                // Remove is called before the || so that every entity is removed, even after an
                // earlier one succeeded.
                removed = Remove(entity, assemblyName, connString) || removed;
            }
            return removed;
        }

        /// <summary>
        /// 按标识获取一行，没有则为 null
        /// </summary>
        public static object Get(object entity, string assemblyName, string connString)
        {
            Mapping mapping = new Mapping(entity, assemblyName);
            MySqlCommand cmd = new MySqlCommand();
            // There is no LIMIT here; First keeps row 0 of whatever matches the key.
            return First(Select(entity, mapping, cmd, IdentityWhere(cmd, entity, mapping), "", connString));
        }

        /// <summary>
        /// 获取符合条件的第一行，没有则为 null
        /// </summary>
        public static object Get(object entity, string Where, string assemblyName, string connString)
        {
            // The Where text is inserted unchanged, and LIMIT 1 keeps only one row.
            return First(Select(entity, new Mapping(entity, assemblyName), new MySqlCommand(), Where, " LIMIT 1", connString));
        }

        /// <summary>
        /// 获取全部
        /// </summary>
        public static List<object> GetList(object entity, string assemblyName, string connString)
        {
            // "1 = 1" is always true, which keeps "WHERE {2}" valid when there is no condition.
            return GetList(entity, "1 = 1", assemblyName, connString);
        }

        /// <summary>
        /// 获取符合条件的全部
        /// </summary>
        public static List<object> GetList(object entity, string Where, string assemblyName, string connString)
        {
            return Select(entity, new Mapping(entity, assemblyName), new MySqlCommand(), Where, "", connString);
        }

        /// <summary>
        /// 分页获取全部；CurrentCount 为首行的偏移量，TotalCount 为总行数
        /// </summary>
        public static List<object> GetList(object entity, int PageSize, int CurrentCount, out int TotalCount, string assemblyName, string connString)
        {
            return GetList(entity, PageSize, CurrentCount, "1 = 1", out TotalCount, assemblyName, connString);
        }

        /// <summary>
        /// 分页获取符合条件的行；TotalCount 为符合条件的总行数
        /// </summary>
        public static List<object> GetList(object entity, int PageSize, int CurrentCount, string Where, out int TotalCount, string assemblyName, string connString)
        {
            Mapping mapping = new Mapping(entity, assemblyName);
            // The count uses the same Where without paging, so TotalCount covers all matches and
            // not just this page.
            MySqlCommand count = new MySqlCommand(string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", mapping.Table, Where));
            // COUNT(*) always returns exactly one row, so Rows[0][0] exists even when nothing
            // matches.
            TotalCount = Convert.ToInt32(SqlHelper.ExecuteTable(connString, count).Rows[0][0]);
            MySqlCommand cmd = new MySqlCommand();
            // MySQL's "LIMIT offset, count" skips CurrentCount rows and then returns up to
            // PageSize. For example, x1,y,x2,x3,x4 filtered on x with offset 1 and size 2 gives
            // x2,x3 and a total of 4.
            cmd.Parameters.AddWithValue("@offset", CurrentCount);
            cmd.Parameters.AddWithValue("@limit", PageSize);
            // Ordering by the identity columns keeps the pages consistent from one call to the
            // next.
            string order = " ORDER BY " + string.Join(",", mapping.Identity.Values) + " LIMIT @offset, @limit";
            return Select(entity, mapping, cmd, Where, order, connString);
        }

        /// <summary>
        /// 将数据集第一个表的每行转换为实体，只填充表中存在的已映射列
        /// </summary>
        public static List<object> ChangeDataSetToList(object entity, DataSet ds, string assemblyName)
        {
            // Only the first table of the DataSet is read.
            return ToList(entity, new Mapping(entity, assemblyName), ds.Tables[0]);
        }

        private static List<object> Select(object entity, Mapping mapping, MySqlCommand cmd, string Where, string tail, string connString)
        {
            // The tail is appended directly after the Where text, so it must begin with a space,
            // as " LIMIT 1" and the ORDER BY string do.
            cmd.CommandText = string.Format("SELECT {0} FROM {1} WHERE {2}{3}", string.Join(",", mapping.Columns.Values),
                mapping.Table, Where, tail);
            return ToList(entity, mapping, SqlHelper.ExecuteTable(connString, cmd));
        }

        private static List<object> ToList(object entity, Mapping mapping, DataTable table)
        {
            List<object> list = new List<object>();
            // Items are created from the entity's runtime type, so that type needs a public
            // parameterless constructor.
            Type type = entity.GetType();
            foreach (DataRow row in table.Rows)
            {
                object item = Activator.CreateInstance(type);
                foreach (KeyValuePair<string, string> column in mapping.Columns)
                {
                    // A column that is missing from the result, or that holds NULL, leaves the
                    // property at its default value.
                    if (table.Columns.Contains(column.Value) && row[column.Value] != DBNull.Value)
                    {
                        PropertyInfo property = type.GetProperty(column.Key);
                        // Convert.ChangeType converts the provider's value, such as a long, to the
                        // property's declared type.
                        property.SetValue(item, Convert.ChangeType(row[column.Value], property.PropertyType), null);
                    }
                }
                list.Add(item);
            }
            return list;
        }

        private static object First(List<object> list)
        {
            // Returns null for an empty result instead of throwing.
            return list.Count > 0 ? list[0] : null;
        }

        private static string IdentityWhere(MySqlCommand cmd, object entity, Mapping mapping)
        {
            List<string> conditions = new List<string>();
            foreach (KeyValuePair<string, string> identity in mapping.Identity)
            {
                conditions.Add(identity.Value + " = " + AddParameter(cmd, entity, identity.Key));
            }
            // Composite keys become "a = @p0 AND b = @p1".
            return string.Join(" AND ", conditions);
        }

        private static string AddParameter(MySqlCommand cmd, object entity, string property)
        {
            // Naming by the running count keeps every placeholder unique within one command, even
            // across several AddParameter callers.
            string name = "@p" + cmd.Parameters.Count;
            object value = entity.GetType().GetProperty(property).GetValue(entity, null);
            // A null property value is bound as DBNull, so it is sent as SQL NULL.
            cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return name;
        }

        /// <summary>
        /// 实体的映射，Columns 为标识列与基本字段的并集（同一属性只出现一次）
        /// </summary>
        private class Mapping
        {
            /// <summary>
            /// Table is the table name returned by GetTableName.
            /// </summary>
            public string Table;
            /// <summary>
            /// Each dictionary maps a property name to a column name, and Columns is built from
            /// Identity and Fields.
            /// </summary>
            public Dictionary<string, string> Identity, Fields, Columns;

            public Mapping(object entity, string assemblyName)
            {
                // Passing true for throwOnError makes a missing "…Mapping" class throw here
                // instead of returning null.
                Type type = Assembly.Load(assemblyName).GetType(entity.GetType().FullName + "Mapping", true);
                // The methods are invoked with a null target, so they must be static and take no
                // arguments.
                Table = (string)type.GetMethod("GetTableName").Invoke(null, null);
                Identity = (Dictionary<string, string>)type.GetMethod("GetIdentityMapping").Invoke(null, null);
                Fields = (Dictionary<string, string>)type.GetMethod("GetBaseFieldMapping").Invoke(null, null);
                // Columns starts as a copy of Identity, so the identity entries win when both maps
                // contain the same property. For example, Identity {Id} and Fields {Id, Name} give
                // Columns {Id, Name}.
                Columns = new Dictionary<string, string>(Identity);
                foreach (KeyValuePair<string, string> field in Fields)
                {
                    if (!Columns.ContainsKey(field.Key))
                    {
                        Columns.Add(field.Key, field.Value);
                    }
                }
            }
        }
    }
}
