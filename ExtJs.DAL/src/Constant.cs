using System.Configuration;

namespace ExtJs.DAL
{
    /// <summary>
    /// 静态量
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        public static string CONNSTRING = ConfigurationManager.ConnectionStrings["Conn"].ToString();
        /// <summary>
        /// 装载的程序集名称
        /// </summary>
        public static string ASSEMBLYNAME = ConfigurationManager.AppSettings["AssemblyName"];
    }
}
