/*
 * Runs each HTTP handler end to end. Each test gives Site.Run a handler, a query string and, where
 * needed, form name/value pairs, an uploaded file name or a session collection. It then checks the
 * text the handler writes, together with the rows or files left behind.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using Xunit;
using Ashx = ExtJs.WebSite.App_Ashx;

namespace ExtJs.Tests
{
    /// <summary>
    /// One test a handler, each over an emptied test database.
    /// </summary>
    public class HandlerTests
    {
        public HandlerTests()
        {
            // xUnit makes a new instance for every test, so this reset runs before each one. The
            // tests rely on ids starting at 1 afterwards.
            Site.Reset();
        }

        [Fact]
        public void Image_WritesGifAndKeepsItsCodeInSession()
        {
            // The same session collection is passed to later calls, so a code stored by Image can
            // be read there.
            var session = new SessionStateItemCollection();
            Assert.StartsWith("GIF8", Site.Run(new Ashx.Image(), "", session: session));
            // The stored check code is exactly four digits.
            Assert.Matches("^[0-9]{4}$", (string)session["CheckCode"]);
        }

        [Fact]
        public void Login_AcceptsTheCodeThatImageKeptInTheSession()
        {
            int id = Site.AddUser("lilei", "pw", "");
            var session = new SessionStateItemCollection();
            Site.Run(new Ashx.Image(), "", session: session);
            // The code is read back from the session, so the handler is given the same code the
            // image holds.
            string result = Site.Run(new Ashx.Login(), "checkcode=" + session["CheckCode"], new[] { "username", "lilei", "password", "pw" }, session: session);
            Assert.Equal("{success:true,flag:true,userid:" + id + "}", result);
            // Logging in a second time with the same code is refused, so a successful login uses
            // the code up.
            Assert.Equal("{success:true,flag:false,msg:'验证码不正确!'}",
                Site.Run(new Ashx.Login(), "checkcode=" + session["CheckCode"], new[] { "username", "lilei", "password", "pw" }, session: session));
        }

        [Fact]
        public void DemoAjax_WritesTheFixedRecordForIdOne()
        {
            Assert.StartsWith("{id:1,name:'张三',", Site.Run(new Ashx.Demo.Ajax(), "id=1"));
            // Any id other than 1 gives empty output.
            Assert.Equal("", Site.Run(new Ashx.Demo.Ajax(), "id=2"));
        }

        [Fact]
        public void DemoCategory_WritesTheFixedList()
        {
            Assert.Equal("[{id:1,name:'类别一'},{id:2,name:'类别二'},{id:3,name:'类别三'}]", Site.Run(new Ashx.Demo.Category(), ""));
        }

        [Fact]
        public void DemoUpload_SavesTheFileUnderUploadImage()
        {
            // The saved name is fourteen digits, an underscore and four digits, and the extension
            // is lower-cased from ".PNG".
            Match match = Regex.Match(Site.Run(new Ashx.Demo.Upload(), "", file: "a.PNG"), @"^\{success:true,path:'/Upload/Image/(\d{14}_\d{4}\.png)'\}$");
            Assert.True(match.Success);
            Assert.True(File.Exists(Path.Combine(Site.Images, match.Groups[1].Value)));
            // A non-image extension such as .aspx is refused.
            Assert.Equal("{success:false,info:'图片格式不正确！'}", Site.Run(new Ashx.Demo.Upload(), "", file: "a.aspx"));
        }

        [Fact]
        public void PoliticalList_ListsTheStatuses()
        {
            string result = Site.Run(new Ashx.Political.List(), "");
            // The political rows are still present after Reset, with ids 1 to 4.
            Assert.StartsWith("{data:[{\"TintPoliticalID\":1,\"StrName\":\"中共党员\"},", result);
            Assert.EndsWith("{\"TintPoliticalID\":4,\"StrName\":\"群众\"}]}", result);
        }

        [Fact]
        public void PoliticalDetail_WritesOneStatus()
        {
            Assert.Equal("{data:{\"TintPoliticalID\":2,\"StrName\":\"共青团员\"}}", Site.Run(new Ashx.Political.Detail(), "id=2"));
        }

        [Fact]
        public void SourcesList_PagesWithStartAndListsAllWithout()
        {
            Site.AddSources("a", "b", "c");
            // Offset 1 with limit 1 returns only "b", and the total still counts all three rows
            // because the name filter is empty.
            Assert.Equal("{total:3,data:[{\"IntSourcesID\":2,\"StrName\":\"b\"}]}", Site.Run(new Ashx.Sources.List(), "start=1&limit=1&name="));
            Assert.Equal("[{\"IntSourcesID\":1,\"StrName\":\"a\"},{\"IntSourcesID\":2,\"StrName\":\"b\"},{\"IntSourcesID\":3,\"StrName\":\"c\"}]",
                Site.Run(new Ashx.Sources.List(), ""));
        }

        [Fact]
        public void SourcesDetail_WritesOneSource()
        {
            Site.AddSources("a");
            Assert.Equal("{sources:{\"IntSourcesID\":1,\"StrName\":\"a\"}}", Site.Run(new Ashx.Sources.Detail(), "id=1"));
        }

        [Fact]
        public void SourcesSave_AddsWithIdZeroAndUpdatesOtherwise()
        {
            // ID=0 adds a row. ID=1 then updates that same row, so one row remains and it holds
            // the second name.
            Assert.Equal("{success:true}", Site.Run(new Ashx.Sources.Save(), "ID=0", new[] { "name", "网络" }));
            Assert.Equal("{success:true}", Site.Run(new Ashx.Sources.Save(), "ID=1", new[] { "name", "报纸" }));
            // Site.Scalar returns the raw provider value, and COUNT(*) comes back as a long.
            Assert.Equal(1L, Site.Scalar("SELECT COUNT(*) FROM tbSources"));
            Assert.Equal("报纸", Site.Scalar("SELECT varName FROM tbSources WHERE intSourcesID = 1"));
        }

        [Fact]
        public void SourcesRemove_RemovesTheSourcesAndTheirUserLinks()
        {
            Site.AddSources("a", "b", "c");
            // The third argument is the comma list of source ids that are linked to the user in
            // tbRecruitment.
            Site.AddUser("lilei", "pw", "1,2,3");
            Assert.Equal("{success:true}", Site.Run(new Ashx.Sources.Remove(), "idList=1,2"));
            Assert.Equal("c", Site.Scalar("SELECT GROUP_CONCAT(varName) FROM tbSources"));
            // Removing sources 1 and 2 also removes their links, leaving only the link to 3.
            Assert.Equal("3", Site.Scalar("SELECT GROUP_CONCAT(intSourcesID) FROM tbRecruitment"));
            // Calling the business layer directly also removes the remaining link.
            Assert.True(BLL.Sources.Remove(new Model.Sources { IntSourcesID = 3 }));
            Assert.Equal(0L, Site.Scalar("SELECT COUNT(*) FROM tbRecruitment"));
        }

        [Fact]
        public void SourcesSelection_WritesTheUsersSourceIds()
        {
            Site.AddSources("a", "b", "c");
            int id = Site.AddUser("lilei", "pw", "1,3");
            Assert.Equal("1,3", Site.Run(new Ashx.Sources.Selection(), "userid=" + id));
        }

        [Fact]
        public void UserList_PagesAndCountsAll()
        {
            Site.AddUser("lilei", "pw", "");
            Site.AddUser("hanmei", "pw", "");
            string result = Site.Run(new Ashx.User.List(), "start=1&limit=1");
            // Offset 1 skips lilei, who is user 1, so only hanmei is returned.
            Assert.StartsWith("{total:2,data:[{\"IntUserID\":2,\"StrUserName\":\"hanmei\",", result);
            Assert.DoesNotContain("lilei", result);
        }

        [Fact]
        public void UserDetail_WritesUserPoliticalAndSources()
        {
            Site.AddSources("a", "b");
            // political: 2 is the value that Detail later resolves to "共青团员".
            int id = Site.AddUser("lilei", "pw", "1,2", political: 2);
            string result = Site.Run(new Ashx.User.Detail(), "id=" + id);
            Assert.StartsWith("{user:{\"IntUserID\":1,\"StrUserName\":\"lilei\",", result);
            Assert.EndsWith(",political:{\"TintPoliticalID\":2,\"StrName\":\"共青团员\"},sources:[{\"IntSourcesID\":1,\"StrName\":\"a\"},{\"IntSourcesID\":2,\"StrName\":\"b\"}]}", result);
        }

        [Fact]
        public void UserSave_AddsThenUpdatesAndReplacesTheSources()
        {
            Site.AddSources("a", "b", "c");
            // The form is a flat list of name/value pairs, and checksource is last, so form.Length
            // - 1 holds its value.
            string[] form = { "address", "Main St", "graduateschool", "PKU", "photo", "/Upload/Image/p.png", "password", "pw",
                "phone", "123", "professional", "CS", "username", "lilei", "age", "25", "political", "3", "sex", "1",
                "weight", "60", "height", "170", "other", "-", "graduationdate", "2010-07-01", "checksource", "1,2" };
            Assert.Equal("{success:true}", Site.Run(new Ashx.User.Save(), "ID=0", form));
            Model.User user = BLL.User.Get(new Model.User { IntUserID = 1 });
            // This checks that the form strings were converted into the height, political and
            // graduation-date fields.
            Assert.Equal("lilei|170|3|2010-07-01", user.StrUserName + "|" + user.SintHeight + "|" + user.TintPolitical + "|" + user.DtmGraduated.ToString("yyyy-MM-dd"));
            Assert.Equal("1,2", Site.Run(new Ashx.Sources.Selection(), "userid=1"));

            form[Array.IndexOf(form, "username") + 1] = "hanmei";
            // The trailing comma is accepted, and Selection then gives "3", so the earlier links 1
            // and 2 are replaced rather than kept.
            form[form.Length - 1] = "3,";
            Assert.Equal("{success:true}", Site.Run(new Ashx.User.Save(), "ID=1", form));
            Assert.Equal("hanmei", Site.Scalar("SELECT GROUP_CONCAT(varUserName) FROM tbUser"));
            Assert.Equal("3", Site.Run(new Ashx.Sources.Selection(), "userid=1"));
        }

        [Fact]
        public void UserRemove_RemovesTheUsersAndTheirSourceLinks()
        {
            Site.AddSources("a", "b");
            Site.AddUser("lilei", "pw", "1,2");
            Site.AddUser("hanmei", "pw", "2");
            Assert.Equal("{success:true}", Site.Run(new Ashx.User.Remove(), "idList=1"));
            Assert.Equal("hanmei", Site.Scalar("SELECT GROUP_CONCAT(varUserName) FROM tbUser"));
            // Only user 2's link to source 2 remains.
            Assert.Equal("2", Site.Scalar("SELECT GROUP_CONCAT(intUserID) FROM tbRecruitment"));
        }

        [Fact]
        public void UserPhone_SavesTheNewPhotoAndDeletesTheOld()
        {
            string old = Path.Combine(Site.Images, "old.png");
            File.WriteAllText(old, "old");
            // The old photo's path is sent in the form, and a new file named new.png is uploaded
            // in the same request.
            Match match = Regex.Match(Site.Run(new Ashx.User.Phone(), "", new[] { "path", "/Upload/Image/old.png" }, "new.png"),
                @"^\{success:true,path:'/Upload/Image/([-0-9]+\.png)'\}$");
            Assert.True(match.Success);
            Assert.True(File.Exists(Path.Combine(Site.Images, match.Groups[1].Value)));
            // Saving the new photo deletes the old file.
            Assert.False(File.Exists(old));
        }

        [Fact]
        public void UserRemovePhoto_DeletesThePhoto()
        {
            string photo = Path.Combine(Site.Images, "photo.png");
            File.WriteAllText(photo, "photo");
            // The web path under /Upload/Image corresponds to a file in Site.Images.
            Site.Run(new Ashx.User.RemovePhoto(), "", new[] { "path", "/Upload/Image/photo.png" });
            Assert.False(File.Exists(photo));
        }
    }
}
