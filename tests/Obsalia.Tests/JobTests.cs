/*
 * Runs the add-then-read-back cycle of each BLL class against the shared database, one test per
 * job. Rows go in through the class's AddOrUp method with true, then come back through GetModel,
 * GetValue, GetList or GetDataTable. Tests in the db collection share one database, so each test
 * first reads GetMaxID and expects its own rows at that value plus one and onward. Lists are
 * filtered with "ID>=" + id so that rows left by other tests stay out. Listed rows are mapped by
 * the class's SetModel, which accepts both data readers and DataRows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obsalia.BLL;
using Obsalia.BLL.DBCache;
using Obsalia.BLL.gameto;
using Obsalia.Model;
using Xunit;
using static Obsalia.Tests.DbFixture;

namespace Obsalia.Tests
{
    /// <summary>
    /// One test a job: each adds rows through its BLL class and reads them back.
    /// </summary>
    [Collection("db")]
    public class JobTests
    {
        /// <summary>
        /// A fixed time, so that stored times can be compared for equality instead of against the
        /// clock; offsets of days or hours give each row a distinct, ordered time.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 12, 13, 10, 30, 15);

        [Fact]
        public void Admins()
        {
            bllAdmin bll = new bllAdmin();
            // New IDs follow the current maximum, so the first insert gets this value and the
            // second gets id + 1.
            int id = bll.GetMaxID() + 1;
            // With true the model is inserted, and the call returns the number of affected rows,
            // here 1.
            Assert.Equal(1, bll.AddOrUpAdmin(new M_Admin { UserName = "站长", PassWord = "a1", GroupID = 1, AddTime = Day }, true));
            Assert.Equal(1, bll.AddOrUpAdmin(new M_Admin { UserName = "编辑", PassWord = "a2", GroupID = 2, AddTime = Day.AddDays(1) }, true));
            M_Admin admin = bll.GetModel(id + 1);
            // IsDel is never set here, so a freshly added row reads back as 0.
            Assert.Equal(("编辑", "a2", 2, Day.AddDays(1), 0), (admin.UserName, admin.PassWord, admin.GroupID, admin.AddTime, admin.IsDel));
            // The arguments are page, page size, where clause, order column and IsDel filter; with
            // no order column the highest ID comes first, so the later 编辑 precedes 站长.
            DataTable dt = bll.GetDataTable(1, 10, "ID>=" + id, "", 0);
            Assert.Equal(new[] { "编辑", "站长" }, dt.Rows.Cast<DataRow>().Select(r => bll.SetModel(r).UserName));
            Assert.Equal(2, bll.GetCount("ID>=" + id));
        }

        [Fact]
        public void UserGroups()
        {
            bllUserGroup bll = new bllUserGroup();
            int id = bll.GetMaxID() + 1;
            bll.AddOrUpUserGroup(new M_UserGroup { GroupName = "超级管理组" }, true);
            bll.AddOrUpUserGroup(new M_UserGroup { GroupName = "编辑组" }, true);
            Assert.Equal("超级管理组", bll.GetModel(id).GroupName);
            // Rows drains and closes the reader; the default order again puts the higher ID first.
            Assert.Equal(new[] { "编辑组", "超级管理组" }, Rows(bll.GetList(1, 10, "ID>=" + id, "", 0), dr => bll.SetModel(dr).GroupName));
        }

        [Fact]
        public void Members()
        {
            bllUser bll = new bllUser();
            int id = bll.GetMaxID() + 1;
            bll.AddOrUpUser(new M_User { UserName = "张三", PassWord = "u1", GroupID = 1, AddTime = Day }, true);
            bll.AddOrUpUser(new M_User { UserName = "李四", PassWord = "u2", GroupID = 1, AddTime = Day.AddHours(2) }, true);
            M_User user = bll.GetModel(id);
            Assert.Equal(("张三", Day), (user.UserName, user.AddTime));
            // Ordering by AddTime with direction 1 is ascending, so 张三, added two hours earlier,
            // comes first although the default order is descending.
            Assert.Equal(new[] { "张三", "李四" }, Rows(bll.GetList(1, 10, "ID>=" + id, "AddTime", 0, 1), dr => bll.SetModel(dr).UserName));
        }

        [Fact]
        public void MemberGroups()
        {
            bllUGroup bll = new bllUGroup();
            int id = bll.GetMaxID() + 1;
            bll.AddOrUpUGroup(new M_UGroup { GroupName = "普通会员" }, true);
            bll.AddOrUpUGroup(new M_UGroup { GroupName = "黄金会员" }, true);
            Assert.Equal("黄金会员", bll.GetModel(id + 1).GroupName);
            Assert.Equal(new[] { "黄金会员", "普通会员" }, Rows(bll.GetList(1, 10, "ID>=" + id, "", 0), dr => bll.SetModel(dr).GroupName));
        }

        [Fact]
        public void GameTypes()
        {
            bllGameType bll = new bllGameType();
            int id = bll.GetMaxID() + 1;
            bll.AddOrUpGameType(new M_GameType { TypeName = "角色扮演", OrderID = 1 }, true);
            bll.AddOrUpGameType(new M_GameType { TypeName = "策略", OrderID = 2 }, true);
            Assert.Equal(("策略", 2), (bll.GetModel(id + 1).TypeName, bll.GetModel(id + 1).OrderID));
            // This GetValue overload reads one named column of the row with the given ID.
            Assert.Equal("角色扮演", bll.GetValue("TypeName", id));
            Assert.Equal(new[] { "策略", "角色扮演" }, Rows(bll.GetList(1, 10, "ID>=" + id, "", 0), dr => bll.SetModel(dr).TypeName));
        }

        [Fact]
        public void SiteAds()
        {
            bllSiteAd bll = new bllSiteAd();
            int id = bll.GetMaxID() + 1;
            bll.AddOrUpSiteAd(new M_SiteAd { AdName = "首页横幅", AdCode = "<a>广告一</a>" }, true);
            bll.AddOrUpSiteAd(new M_SiteAd { AdName = "侧栏", AdCode = "<a>广告二</a>" }, true);
            Assert.Equal(("首页横幅", "<a>广告一</a>"), (bll.GetModel(id).AdName, bll.GetModel(id).AdCode));
            // The reader's indexer yields object, so the expected names are given as an object
            // array.
            Assert.Equal(new object[] { "侧栏", "首页横幅" }, Rows(bll.GetList(1, 10, "ID>=" + id, "", 0), dr => dr["AdName"]));
        }

        [Fact]
        public void Templates()
        {
            bllTemp bll = new bllTemp();
            bll.AddOrUpTemp(new M_Temp { TempName = "首页模版", TempContent = "<html>首页</html>" }, true);
            bll.AddOrUpTemp(new M_Temp { TempName = "列表模版", TempContent = "<html>列表</html>" }, true);
            // This overload takes a where clause in place of an ID and returns the column value of
            // the matching row.
            Assert.Equal("<html>列表</html>", bll.GetValue("TempContent", "TempName='列表模版'"));
            // The ID column comes back boxed, so it is unboxed to int before use.
            int id = (int)bll.GetValue("ID", "TempName='首页模版'");
            Assert.Equal("首页模版", bll.GetModel(id).TempName);
            Assert.Equal(new object[] { "列表模版", "首页模版" }, Rows(bll.GetList(1, 10, "ID>=" + id, "", 0), dr => dr["TempName"]));
        }

        [Fact]
        public void SiteConfiguration()
        {
            bllSiteConfig bll = new bllSiteConfig();
            string json = "{\"SiteName\":\"游戏站\",\"SiteUrl\":\"http://localhost/\",\"Keywords\":\"网游,开服\",\"Description\":\"新服表\"}";
            // Writes the JSON text into the SiteConfig column of the row with ID 1; one row is
            // affected.
            Assert.Equal(1, bll.UpDateSiteConfig(json, "SiteConfig", 1));
            // With false the cache is bypassed, so the config is built from the JSON just stored,
            // each key filling the property of the same name.
            M_Config config = bll.GetConfig(1, false);
            Assert.Equal(("游戏站", "http://localhost/", "网游,开服", "新服表"), (config.SiteName, config.SiteUrl, config.Keywords, config.Description));
            // The column holds the JSON text exactly as written.
            Assert.Equal(json, bll.GetValue("SiteConfig", 1));
        }

        [Fact]
        public void GameServerOpenings()
        {
            BLL_GameKaifu bll = new BLL_GameKaifu();
            int id = bll.GetMaxID() + 1;
            bll.AddOrUpZentaren_gamekaifu(new M_Zentaren_gamekaifu { GameName = "天龙", ServerName = "一区", KaifuTime = Day }, true);
            bll.AddOrUpZentaren_gamekaifu(new M_Zentaren_gamekaifu { GameName = "天龙", ServerName = "二区", KaifuTime = Day.AddDays(7) }, true);
            M_Zentaren_gamekaifu opening = bll.GetModel(id + 1, false);
            Assert.Equal(("天龙", "二区", Day.AddDays(7)), (opening.GameName, opening.ServerName, opening.KaifuTime));
            Assert.Equal(new[] { "二区", "一区" }, Rows(bll.GetList(1, 10, "ID>=" + id, "", 0), dr => bll.SetModel(dr).ServerName));
            // Ordered by KaifuTime in the default descending direction, the opening seven days
            // later comes first.
            DataTable dt = bll.GetDataTable(1, 10, "ID>=" + id, "KaifuTime", 0);
            Assert.Equal(new[] { Day.AddDays(7), Day }, dt.Rows.Cast<DataRow>().Select(r => bll.SetModel(r).KaifuTime));
        }

        [Fact]
        public void MemoryCache()
        {
            // The cache holds instances under fixed keys: Assert.Same checks that the very
            // reference passed to each of the three SetCache forms comes back.
            DBCache<M_GameType> cache = new DBCache<M_GameType>();
            M_GameType type = new M_GameType { TypeName = "缓存" };
            cache.SetCache("Test_Plain", type);
            cache.SetCache("Test_Absolute", type, 10, true);
            cache.SetCache("Test_Sliding", type, 10, false);
            Assert.Same(type, cache.GetCache("Test_Plain"));
            Assert.Same(type, cache.GetCache("Test_Absolute"));
            Assert.Same(type, cache.GetCache("Test_Sliding"));
            // After DeletCache the key reads back as null.
            cache.DeletCache("Test_Plain");
            Assert.Null(cache.GetCache("Test_Plain"));
        }
    }
}
