/*
 * Shared file-name helpers for the upload handlers: IsValidImage accepts a name by its extension,
 * and GetImageName builds a timestamp-based save name that keeps the upload's extension.
 * GetImageName joins the private GetFileName with GetFileFormat, so callers get names of the form
 * year-month-day-hour-minute-second-millisecond followed by the lowercased extension.
 */
using System;
using System.Web;
using ExtJs.WebSite.App_Code;
using System.Threading;

namespace ExtJs.WebSite.App_Code
{
    public class Common
    {
        /// <summary>
        /// 判断图像文件名是否是图像类型的文件。
        /// </summary>
        /// <param name="strImageName">图像文件名</param>
        /// <returns></returns>
        public static bool IsValidImage(string strImageName)
        {
            if (strImageName == "" || strImageName.Trim() == "")
            {
                return true;
            }
            // Takes the text after the last dot and lowercases it, so "photo.JPG" gives "jpg";
            // with no dot LastIndexOf is -1, so the whole name is compared.
            string filetype = strImageName.Substring(strImageName.LastIndexOf(".") + 1).ToLower();
            //验证文件类型
            if (filetype == "jpg" || filetype == "bmp" || filetype == "jpeg" || filetype == "png" || filetype == "gif")//如果是图像文件类型
            {
                return true;

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a name from the current time, padding month, day, hour, minute and second to two
        /// digits; for minute 7 that part is "07". Milliseconds are appended unpadded.
        /// </summary>
        private static string GetFileName()
        {
            // The 100 ms pause moves the clock on between calls, so two names built back to back
            // differ.
            Thread.Sleep(100);
            string fileSaveName = DateTime.Now.Year.ToString() + "-";
            if (DateTime.Now.Month.ToString().Length >= 2)
            {
                fileSaveName = fileSaveName + DateTime.Now.Month.ToString() + "-";
            }
            else
            {
                fileSaveName = fileSaveName + "0" + DateTime.Now.Month.ToString() + "-";
            }
            if (DateTime.Now.Day.ToString().Length >= 2)
            {
                fileSaveName = fileSaveName + DateTime.Now.Day.ToString() + "-";
            }
            else
            {
                fileSaveName = fileSaveName + "0" + DateTime.Now.Day.ToString() + "-";
            }
            if (DateTime.Now.Hour.ToString().Length >= 2)
            {
                fileSaveName = fileSaveName + DateTime.Now.Hour.ToString() + "-";
            }
            else
            {
                fileSaveName = fileSaveName + "0" + DateTime.Now.Hour.ToString() + "-";
            }
            if (DateTime.Now.Minute.ToString().Length >= 2)
            {
                fileSaveName = fileSaveName + DateTime.Now.Minute.ToString() + "-";
            }
            else
            {
                fileSaveName = fileSaveName + "0" + DateTime.Now.Minute.ToString() + "-";
            }
            if (DateTime.Now.Second.ToString().Length >= 2)
            {
                fileSaveName = fileSaveName + DateTime.Now.Second.ToString();
            }
            else
            {
                fileSaveName = fileSaveName + "0" + DateTime.Now.Second.ToString();
            }
            fileSaveName += "-" + DateTime.Now.Millisecond;
            return fileSaveName;
        }

        /// <summary>
        /// Returns the extension including its dot, lowercased, so "a.PNG" gives ".png"; a name
        /// with no dot gives an empty string.
        /// </summary>
        public static string GetFileFormat(string filename)
        {
            return filename.LastIndexOf(".") < 0 ? string.Empty : filename.Substring(filename.LastIndexOf(".")).ToLower();
        }

        public static string GetImageName(string strImageName)
        {
            return GetFileName() + GetFileFormat(strImageName);
        }
    }
}
