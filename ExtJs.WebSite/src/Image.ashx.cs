/*
 * Draws a four-digit numeric check code into a small GIF and stores the digits in session under
 * CheckCode, where Login compares them with the user's entry. Each request replaces the stored
 * code, so only the most recently served image matches. The finally block marks the response as
 * already expired and uncacheable, so browsers fetch a new image each time.
 */
using System;
using System.Linq;
using System.Web;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace ExtJs.WebSite.App_Ashx
{
    /// <summary>
    /// Image 的摘要说明
    /// </summary>
    public class Image : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            string strTempCode = GenCode(4);//生成代码
            if (strTempCode.Trim() == "" || strTempCode == null)
            {
                return;
            }
            context.Session["CheckCode"] = strTempCode;//保存到Session对象以备比较
            // The width is 11.5 pixels per character, so four digits give an image of 46 by 22.
            Bitmap img = new Bitmap((int)(strTempCode.Length * 11.5), 22);//定义一个图片对象
            Graphics g = Graphics.FromImage(img);//创建绘图对象
            try
            {
                Random random = new Random();
                // The white clear comes first; the twenty-five silver noise lines are then drawn
                // under the text.
                g.Clear(Color.White);
                //画噪点
                for (int i = 0; i < 25; i++)
                {
                    int x1 = random.Next(img.Width);
                    int x2 = random.Next(img.Width);
                    int y1 = random.Next(img.Height);
                    int y2 = random.Next(img.Height);
                    g.DrawLine(Pens.Silver, x1, y1, x2, y2);
                }
                Font font = new System.Drawing.Font("Arial", 12, (System.Drawing.FontStyle.Bold));
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, img.Width, img.Height), Color.Black, Color.Black, 1.2f, true);
                // The text starts two pixels from the top left. The gradient runs from black to
                // black, so the digits are solid black.
                g.DrawString(strTempCode, font, brush, 2, 2);
                font.Dispose();
                brush.Dispose();
                //画一个边框
                g.DrawRectangle(Pens.Silver, 0, 0, img.Width - 1, img.Height - 1);
                MemoryStream ms = new MemoryStream();
                // The image is encoded into memory first, so its bytes can be sent after the
                // response content is cleared.
                img.Save(ms, ImageFormat.Gif);
                context.Response.ClearContent();
                context.Response.ContentType = "image/Gif";
                context.Response.BinaryWrite(ms.ToArray());
            }
            catch
            {
            }
            finally
            {
                g.Dispose();
                img.Dispose();
                context.Response.Buffer = true;
                context.Response.ExpiresAbsolute = System.DateTime.Now.AddDays(-1);
                context.Response.Expires = 0;
                context.Response.CacheControl = "no-cache";
            }
        }

        /// <summary>
        /// Each digit comes from one cryptographic random byte. Bytes of 250 and above are redrawn,
        /// because 250 is 25 times 10: the kept range 0..249 maps onto each of the ten digits
        /// exactly 25 times through the modulo. For example, byte 137 gives 137 % 10 = 7.
        /// </summary>
        private string GenCode(int num)
        {
            string strChar = "0123456789";
            string strTempCode = "";
            System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();
            byte[] buffer = new byte[1];
            for (int i = 0; i < num; i++)
            {
                do
                {
                    random.GetBytes(buffer);
                } while (buffer[0] >= 250);
                strTempCode += strChar.Substring(buffer[0] % strChar.Length, 1);
            }
            return strTempCode;

        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
