/*
 * Checks the refusal paths and data-layer rules that the handlers depend on. These are the login
 * messages, ORM identities and missing rows, paging offsets and totals, substring filters with
 * quotes, and photo paths that point outside the image folder.
 */
using System.Collections.Generic;
using System.IO;
using ExtJs.DAL;
using RALDAVIO.DBUtility;
using System.Web.SessionState;
using Xunit;
using Ashx = ExtJs.WebSite.App_Ashx;

namespace ExtJs.Tests
{
    /// <summary>
    /// The rules and error paths that the handlers rest on.
    /// </summary>
    public class RuleTests
    {
        public RuleTests()
        {
            Site.Reset();
        }

        [Fact]
        public void Login_RefusesWrongCodeUnknownUserAndWrongPassword()
        {
            Site.AddUser("lilei", "pw", "");
            var session = new SessionStateItemCollection();
            // The code is placed in the session directly, without calling the Image handler.
            session["CheckCode"] = "1234";
            Assert.Equal("{success:true,flag:false,msg:'验证码不正确!'}",
                Site.Run(new Ashx.Login(), "checkcode=4321", new[] { "username", "lilei", "password", "pw" }, session: session));
            // A username containing a quote is reported as an unknown user.
            Assert.Equal("{success:true,flag:false,msg:'用户不存在!'}",
                Site.Run(new Ashx.Login(), "checkcode=1234", new[] { "username", "lilei'", "password", "pw" }, session: session));
            // The code is set again so that the third attempt gets past the code check to the
            // password check.
            session["CheckCode"] = "1234";
            Assert.Equal("{success:true,flag:false,msg:'用户密码不正确!'}",
                Site.Run(new Ashx.Login(), "checkcode=1234", new[] { "username", "lilei", "password", "PW" }, session: session));
        }

        [Fact]
        public void Orm_AddGivesIdentitiesAndMissingRowsAreNotFound()
        {
            int first, second;
            // The date properties are given values before the rows are added.
            Assert.True(ORM.Add(new Model.User { StrUserName = "a", DtmGraduated = System.DateTime.Now, DtmSubmit = System.DateTime.Now }, out first, Constant.ASSEMBLYNAME, Constant.CONNSTRING));
            Assert.True(ORM.Add(new Model.User { StrUserName = "b", DtmGraduated = System.DateTime.Now, DtmSubmit = System.DateTime.Now }, out second, Constant.ASSEMBLYNAME, Constant.CONNSTRING));
            Assert.Equal(new[] { 1, 2 }, new[] { first, second });

            // No source with id 9 exists after Reset.
            Model.Sources missing = new Model.Sources { IntSourcesID = 9, StrName = "x" };
            Assert.Null(BLL.Sources.Get(missing));
            // Save and Remove both report false when no row matches.
            Assert.False(BLL.Sources.Save(missing));
            Assert.False(BLL.Sources.Remove(missing));
            Assert.Equal("{sources:null}", Site.Run(new Ashx.Sources.Detail(), "id=9"));
        }

        [Fact]
        public void Orm_PagesFromTheOffsetAndCountsAllMatches()
        {
            Site.AddSources("x1", "y", "x2", "x3", "x4");
            int total;
            // The arguments are name "x", page size 2 and offset 1. Four names contain x, and
            // skipping x1 leaves x2 and x3.
            List<Model.Sources> page = BLL.Sources.GetList("x", 2, 1, out total);
            Assert.Equal(4, total);
            Assert.Equal("x2,x3", page[0].StrName + "," + page[1].StrName);
            Assert.Equal(2, page.Count);
        }

        [Fact]
        public void LikeFilters_MatchValuesWithQuotesAndCombine()
        {
            Site.AddUser("o'neil", "pw", "", "555-1");
            Site.AddUser("o'hara", "pw", "", "555-2");
            Site.AddUser("oneil", "pw", "", "555-1");
            // "o'n" matches o'neil but not o'hara or oneil, and phone 555 matches all three, so
            // the total is 1.
            string users = Site.Run(new Ashx.User.List(), "start=0&limit=10&username=o'n&phone=555");
            Assert.StartsWith("{total:1,data:[{\"IntUserID\":1,\"StrUserName\":\"o'neil\",", users);

            Site.AddSources("it's", "its");
            // "t'" matches "it's" only.
            Assert.Equal("{total:1,data:[{\"IntSourcesID\":1,\"StrName\":\"it's\"}]}", Site.Run(new Ashx.Sources.List(), "start=0&limit=10&name=t'"));
        }

        [Fact]
        public void Phone_RefusesMissingFileAndNonImageAndDeletesNothingOutsideImagePath()
        {
            Assert.Equal("{success:false,info:'请浏览图片！'}", Site.Run(new Ashx.User.Phone(), "", new[] { "path", "" }));
            Assert.Equal("{success:false,info:'图片格式不正确！'}", Site.Run(new Ashx.User.Phone(), "", new[] { "path", "" }, "a.exe"));

            string outside = Path.Combine(Site.Root, "keep.png");
            File.WriteAllText(outside, "keep");
            // The upload still succeeds when the old path climbs out of /Upload/Image, but
            // keep.png outside that folder survives both this call and RemovePhoto.
            Assert.StartsWith("{success:true", Site.Run(new Ashx.User.Phone(), "", new[] { "path", "/Upload/Image/../keep.png" }, "b.png"));
            Site.Run(new Ashx.User.RemovePhoto(), "", new[] { "path", "/Upload/Image/../keep.png" });
            Assert.True(File.Exists(outside));
        }
    }
}
