/*
 * Runs ASP.NET handlers in-process against a temporary site folder and a shared database, so tests
 * can post requests and read back the response text. The static constructor creates the upload
 * folder and sets the application's paths before any HttpContext is built. Run wraps a query
 * string, form fields and an optional uploaded file in a fake worker request, attaches a session
 * if one is given, calls the handler and returns the captured body. Reset, AddSources and AddUser
 * prepare rows through the data layers, while Scalar and Execute run raw SQL on the same
 * connection string. Test parallelization is disabled for the assembly, so tests take turns with
 * this folder and database.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Web.SessionState;
using ExtJs.DAL;
using RALDAVIO.DBUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExtJs.Tests
{
    /// <summary>
    /// Runs a handler in-process, as ASP.NET hands it a request, over a site folder in /tmp.
    /// </summary>
    public static class Site
    {
        /// <summary>
        /// A new GUID in N format (32 hex digits, no dashes) makes each run's folder distinct
        /// inside the temp directory.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "extjs-site-" + Guid.NewGuid().ToString("N"));
        public static readonly string Images = Path.Combine(Root, "Upload", "Image");

        static Site()
        {
            // CreateDirectory also creates Root and Upload, so this one call builds the whole
            // path.
            Directory.CreateDirectory(Images);
            // Gives System.Web the application's virtual root "/" and its physical path, Root with
            // a trailing separator.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", Root + "/");
            // Under Mono, ConfigurationManager stops reading this domain's config once System.Web starts,
            // so the site's settings are read from the tests' App.config first.
            string settings = ExtJs.DAL.Constant.CONNSTRING + ExtJs.WebSite.App_Code.Constant.IMAGEPATH;
        }

        /// <summary>
        /// form: name, value, name, value...; file: the name of an uploaded imgFile (a multipart post).
        /// </summary>
        public static string Run(IHttpHandler handler, string query, string[] form = null, string file = null, SessionStateItemCollection session = null)
        {
            // A null form becomes an empty array, so the body loops run zero times.
            Request request = new Request(query, form ?? new string[0], file);
            HttpContext context = new HttpContext(request);
            if (session != null)
            {
                // The session gets id "test", a 20-minute timeout, cookie mode and in-process
                // mode; it is neither new nor read-only.
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", session,
                    new HttpStaticObjectsCollection(), 20, false, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            }
            // Flushing pushes buffered output through SendResponseFromMemory into Output, so the
            // body is captured before it is read.
            handler.ProcessRequest(context);
            context.Response.Flush();
            return Encoding.UTF8.GetString(request.Output.ToArray());
        }

        public static void Reset()
        {
            // Empties all three tables so each test starts from no users, sources or recruitment
            // rows.
            Execute("TRUNCATE tbUser; TRUNCATE tbSources; TRUNCATE tbRecruitment");
        }

        public static void AddSources(params string[] names)
        {
            foreach (string name in names)
            {
                BLL.Sources.Add(new Model.Sources { StrName = name });
            }
        }

        public static int AddUser(string name, string password, string sources, string phone = "", int political = 1)
        {
            Model.User user = new Model.User { StrUserName = name, StrPassword = password, StrPhone = phone, StrAddress = "",
                StrGraduated = "", TintPolitical = political, DtmGraduated = new DateTime(2010, 7, 1), DtmSubmit = DateTime.Now };
            int id;
            // The new user's id comes back through the out parameter and then links the user to
            // the given sources.
            BLL.User.Add(user, out id);
            BLL.Recruitment.Save(id, sources);
            return id;
        }

        public static object Scalar(string sql)
        {
            // Returns the first column of the first row; a query with no rows makes Rows[0] throw.
            return SqlHelper.ExecuteDataset(Constant.CONNSTRING, CommandType.Text, sql).Tables[0].Rows[0][0];
        }

        public static void Execute(string sql)
        {
            SqlHelper.ExecuteNonQuery(Constant.CONNSTRING, CommandType.Text, sql);
        }

        private class Request : HttpWorkerRequest
        {
            private readonly string query, contentType;
            private readonly byte[] body;
            public readonly MemoryStream Output = new MemoryStream();

            /// <summary>
            /// form holds name and value in turns, so it needs an even count; an odd count makes
            /// form[i + 1] out of range.
            /// </summary>
            public Request(string query, string[] form, string file)
            {
                this.query = query;
                StringBuilder text = new StringBuilder();
                if (file == null)
                {
                    contentType = "application/x-www-form-urlencoded";
                    for (int i = 0; i < form.Length; i += 2)
                    {
                        // Names and values are URL-encoded and every pair ends with "&", so ["a",
                        // "1", "b", "x y"] gives "a=1&b=x+y&".
                        text.Append(HttpUtility.UrlEncode(form[i]) + "=" + HttpUtility.UrlEncode(form[i + 1]) + "&");
                    }
                }
                else
                {
                    contentType = "multipart/form-data; boundary=b0undary";
                    for (int i = 0; i < form.Length; i += 2)
                    {
                        // In the multipart body, field values go in raw, one part per field, each
                        // opened by the boundary line.
                        text.Append("--b0undary\r\nContent-Disposition: form-data; name=\"" + form[i] + "\"\r\n\r\n" + form[i + 1] + "\r\n");
                    }
                    // The file part is always named imgFile, holds the fixed text "image bytes",
                    // and the closing boundary ends the body.
                    text.Append("--b0undary\r\nContent-Disposition: form-data; name=\"imgFile\"; filename=\"" + file
                        + "\"\r\nContent-Type: application/octet-stream\r\n\r\nimage bytes\r\n--b0undary--\r\n");
                }
                // Content-Length is taken from these UTF-8 bytes, so it counts bytes rather than
                // characters.
                body = Encoding.UTF8.GetBytes(text.ToString());
            }

            public override string GetUriPath() { return "/handler.ashx"; }
            public override string GetFilePath() { return "/handler.ashx"; }
            public override string GetQueryString() { return query; }
            public override string GetRawUrl() { return "/handler.ashx?" + query; }
            public override string GetHttpVerbName() { return "POST"; }
            public override string GetHttpVersion() { return "HTTP/1.0"; }
            public override string GetRemoteAddress() { return "127.0.0.1"; }
            public override int GetRemotePort() { return 50000; }
            public override string GetLocalAddress() { return "127.0.0.1"; }
            public override int GetLocalPort() { return 80; }
            /// <summary>
            /// Maps a virtual path under Root, so "/Upload/Image" becomes Root/Upload/Image.
            /// </summary>
            public override string MapPath(string virtualPath) { return Path.Combine(Root, virtualPath.TrimStart('/')); }
            public override byte[] GetPreloadedEntityBody() { return body; }
            /// <summary>
            /// The whole body is handed over up front, so no further body reads are needed.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                // Only the content type and length headers are answered; every other known header
                // reads as null.
                if (index == HeaderContentType) return contentType;
                if (index == HeaderContentLength) return body.Length.ToString();
                return null;
            }

            public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }

            /// <summary>
            /// The unmanaged buffer is copied into a managed array before it is written to Output.
            /// </summary>
            public override void SendResponseFromMemory(IntPtr data, int length)
            {
                byte[] bytes = new byte[length];
                Marshal.Copy(data, bytes, 0, length);
                Output.Write(bytes, 0, length);
            }

            /// <summary>
            /// Status, headers and file responses are dropped, so a test sees only the bytes
            /// written from memory.
            /// </summary>
            public override void SendStatus(int statusCode, string statusDescription) { }
            public override void SendKnownResponseHeader(int index, string value) { }
            public override void SendUnknownResponseHeader(string name, string value) { }
            public override void SendResponseFromFile(string filename, long offset, long length) { }
            public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
            public override void FlushResponse(bool finalFlush) { }
            public override void EndOfRequest() { }
        }
    }
}
