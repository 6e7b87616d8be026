/*
 * Holds the image folder, read once from the ImagePath app setting on first use; the setting must
 * exist.
 */
using System.Configuration;

namespace ExtJs.WebSite.App_Code
{
    public class Constant
    {
        public Constant() { }
        /// <summary>
        /// 转储文件中选中的图像放置路径，在WEB.CONFIG文件中取得
        /// </summary>
        public static string IMAGEPATH = ConfigurationManager.AppSettings["ImagePath"].ToString();

    }
}
