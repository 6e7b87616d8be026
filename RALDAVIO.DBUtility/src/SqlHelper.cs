/*
 * Runs MySqlCommand objects on a connection that is opened for each call from the connection
 * string. It either executes a non-query and returns the affected-row count, or fills a DataTable.
 * The public overloads wrap plain command text and a command type; the internal ones take
 * prebuilt, parameterized commands such as those ORM composes.
 */
using System.Data;
using MySqlConnector;

namespace RALDAVIO.DBUtility
{
    /// <summary>
    /// 执行SQL命令；数据库为 MariaDB（经 MySqlConnector 连接），代替 SQL Server
    /// </summary>
    public class SqlHelper
    {
        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(connectionString, new MySqlCommand(commandText) { CommandType = commandType });
        }

        /// <summary>
        /// 执行查询，返回数据集
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            DataSet ds = new DataSet();
            // The result is a DataSet holding exactly one table.
            ds.Tables.Add(ExecuteTable(connectionString, new MySqlCommand(commandText) { CommandType = commandType }));
            return ds;
        }

        internal static int ExecuteNonQuery(string connectionString, MySqlCommand command)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                // The command is attached to this connection, and the using block closes the
                // connection when the method returns.
                command.Connection = conn;
                return command.ExecuteNonQuery();
            }
        }

        internal static DataTable ExecuteTable(string connectionString, MySqlCommand command)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                // There is no explicit Open here, because DbDataAdapter.Fill opens a closed
                // connection itself and closes it again afterwards.
                command.Connection = conn;
                DataTable table = new DataTable();
                new MySqlDataAdapter(command).Fill(table);
                return table;
            }
        }
    }
}
