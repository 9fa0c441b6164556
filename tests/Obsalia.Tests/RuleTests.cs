/*
 * Checks the rules shared by the BLL classes with small, traced data sets: paging and ordering,
 * the IsDel recycle marks and their list filters, and erasing by IDs or by where clause. It also
 * covers the update overloads, counts that leave one row out, how IDs are allocated, reads of
 * missing rows, cached versus uncached reads, and database errors. As in the job tests, each test
 * takes GetMaxID() + 1 as the ID of its first insert. Rows are named with a shared prefix so that
 * a LIKE filter picks out only that test's rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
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
    /// The rules that the jobs rest on: the shared SQL of the data access and the BLL's own checks.
    /// </summary>
    [Collection("db")]
    public class RuleTests
    {
        [Fact]
        public void PagingTakesPagesOrdersAndDirections()
        {
            bllGameType bll = new bllGameType();
            int id = bll.GetMaxID() + 1;
            // IDs id to id+4 get OrderID 5 down to 1, so OrderID runs opposite to ID.
            for (int i = 0; i < 5; i++)
                bll.AddOrUpGameType(new M_GameType { TypeName = "分页" + i, OrderID = 5 - i }, true);
            string where = "TypeName LIKE '分页%'";
            Func<SqlDataReader, int> ids = dr => bll.SetModel(dr).ID;
            // The default order is ID descending: page 1 holds id+4 and id+3, page 2 holds id+2
            // and id+1, and page 3 holds id alone.
            Assert.Equal(new[] { id + 2, id + 1 }, Rows(bll.GetList(2, 2, where, "", 0), ids));
            // Page 0 yields the same rows as page 1.
            Assert.Equal(new[] { id + 4, id + 3 }, Rows(bll.GetList(0, 2, where, "", 0), ids));
            // Direction 1 sorts ascending, so page 2 of size 2 is id+2, id+3.
            Assert.Equal(new[] { id + 2, id + 3 }, Rows(bll.GetList(2, 2, where, "ID", 0, 1), ids));
            // Ascending OrderID values 1, 2 and 3 belong to id+4, id+3 and id+2.
            Assert.Equal(new[] { id + 4, id + 3, id + 2 }, Rows(bll.GetList(1, 3, where, "OrderID", 0, 1), ids));
            // Direction -1 sorts descending, and OrderID 5 and 4 belong to id and id+1.
            Assert.Equal(new[] { id, id + 1 }, Rows(bll.GetList(1, 2, where, "OrderID", 0, -1), ids));
            // GetDataTable pages and orders the same way as GetList.
            Assert.Equal(new[] { id + 2, id + 1 }, bll.GetDataTable(2, 2, where, "", 0).Rows.Cast<System.Data.DataRow>().Select(r => bll.SetModel(r).ID));
        }

        [Fact]
        public void RecycleMarksIsDelAndListsFilterOnIt()
        {
            bllUGroup bll = new bllUGroup();
            int id = bll.GetMaxID() + 1;
            for (int i = 0; i < 3; i++)
                bll.AddOrUpUGroup(new M_UGroup { GroupName = "回收" + i }, true);
            // Recycling with the third argument true sets IsDel to 1, and with false sets it to 2;
            // each call affects one row.
            Assert.Equal(1, bll.DelUGroup(id.ToString(), true, true));
            Assert.Equal(1, bll.DelUGroup((id + 1).ToString(), true, false));
            string where = "GroupName LIKE '回收%'";
            // The fifth GetList argument filters on IsDel.
            Func<int, List<int>> list = isDel => Rows(bll.GetList(1, 10, where, "ID", isDel, 1), dr => bll.SetModel(dr).ID);
            // A filter of -1 returns rows of every IsDel value.
            Assert.Equal(new[] { id, id + 1, id + 2 }, list(-1));
            Assert.Equal(new[] { id }, list(1));
            Assert.Equal(new[] { id + 1 }, list(2));
            Assert.Equal(new[] { id + 2 }, list(0));
            // 5 is not a recycle mark and filters the same way as 0.
            Assert.Equal(new[] { id + 2 }, list(5));
            // GetModel still finds a recycled row and returns its mark.
            Assert.Equal(1, bll.GetModel(id).IsDel);
        }

        [Fact]
        public void EraseByIdsAndByWhere()
        {
            bllUser bll = new bllUser();
            int id = bll.GetMaxID() + 1;
            for (int i = 0; i < 3; i++)
                bll.AddOrUpUser(new M_User { UserName = "删除" + i, AddTime = DateTime.Today }, true);
            // A comma-separated ID list with false, false erases both rows outright and returns 2;
            // GetModel then returns null.
            Assert.Equal(2, bll.DelUser(id + "," + (id + 1), false, false));
            Assert.Null(bll.GetModel(id));
            // The two-argument overload takes a where clause, and with true it marks the match
            // with IsDel 2 instead of erasing it.
            Assert.Equal(1, bll.DelUser("UserName='删除2'", true));
            Assert.Equal(2, bll.GetModel(id + 2).IsDel);
            Assert.Equal(1, bll.DelUser("UserName='删除2'", false));
            // After the erase by the same where clause, no row with the prefix remains.
            Assert.Equal(0, bll.GetCount("UserName LIKE '删除%'"));
        }

        [Fact]
        public void UpdatesByIdByIdsByColumnAndByNamesAndValues()
        {
            bllGameType bll = new bllGameType();
            int id = bll.GetMaxID() + 1;
            bll.AddOrUpGameType(new M_GameType { TypeName = "旧一" }, true);
            bll.AddOrUpGameType(new M_GameType { TypeName = "旧二" }, true);
            // Each string is a column=value assignment applied to the row with this ID.
            Assert.Equal(1, bll.UpDateGameType(new List<string> { "TypeName='New'", "OrderID=7" }, id));
            Assert.Equal(("New", 7), (bll.GetModel(id).TypeName, bll.GetModel(id).OrderID));
            // The same assignments, given a comma-separated ID list, update both rows.
            Assert.Equal(2, bll.UpDateGameType(new List<string> { "OrderID=9" }, id + "," + (id + 1)));
            Assert.Equal(9, bll.GetModel(id + 1).OrderID);
            // Sets the column named in the second argument to the value given first.
            Assert.Equal(1, bll.UpDateGameType("新名", "TypeName", id));
            Assert.Equal("新名", bll.GetModel(id).TypeName);
            M_GameType model = bll.GetModel(id + 1);
            model.TypeName = "改后";
            // With false the model updates the row its ID points to; OrderID stays 9 because the
            // model was read after that update.
            Assert.Equal(1, bll.AddOrUpGameType(model, false));
            Assert.Equal(("改后", 9), (bll.GetModel(id + 1).TypeName, bll.GetModel(id + 1).OrderID));

            bllTemp temp = new bllTemp();
            temp.AddOrUpTemp(new M_Temp { TempName = "长模版" }, true);
            int tid = (int)temp.GetValue("ID", "TempName='长模版'");
            // 5000 characters, to check that a long value comes back whole.
            string content = string.Concat(Enumerable.Repeat("内容abc", 1000));
            // The first list names the columns and the second gives their values in the same
            // order.
            List<string>[] values = { new List<string> { "TempName", "TempContent" }, new List<string> { "长模版二", content } };
            Assert.Equal(1, temp.UpDateTemp(values, tid));
            Assert.Equal(("长模版二", content), (temp.GetModel(tid).TempName, temp.GetModel(tid).TempContent));
        }

        [Fact]
        public void CountLeavesRowIdOut()
        {
            bllSiteAd bll = new bllSiteAd();
            int id = bll.GetMaxID() + 1;
            bll.AddOrUpSiteAd(new M_SiteAd { AdName = "重名检查" }, true);
            // GetCount with 0 counts every match; given an ID it leaves that row out, so the only
            // row with this name counts 0.
            Assert.Equal(1, bll.GetCount(0, "AdName='重名检查'"));
            Assert.Equal(0, bll.GetCount(id, "AdName='重名检查'"));
            Assert.Equal(id, bll.GetMaxID());
        }

        [Fact]
        public void MaxIdModelAndValueOfMissingRows()
        {
            bllUserGroup bll = new bllUserGroup();
            // Erases every user group, so GetMaxID on the empty table yields 0.
            bll.DelUserGroup("1=1", false);
            Assert.Equal(0, bll.GetMaxID());
            bll.AddOrUpUserGroup(new M_UserGroup { GroupName = "一" }, true);
            bll.AddOrUpUserGroup(new M_UserGroup { GroupName = "二" }, true);
            // After ID 2 is erased, the next insert gets 2 again: new IDs are the current maximum
            // plus one.
            bll.DelUserGroup("2", false, false);
            bll.AddOrUpUserGroup(new M_UserGroup { GroupName = "三" }, true);
            Assert.Equal(("三", 2), (bll.GetModel(2).GroupName, bll.GetMaxID()));
            // Reads of missing rows return null instead of throwing, and GetModel(0) does the same
            // in each class checked.
            Assert.Null(bll.GetValue("GroupName", 99));
            Assert.Null(bll.GetModel(0));
            Assert.Null(new bllGameType().GetModel(0));
            Assert.Null(new bllUGroup().GetModel(0));
        }

        [Fact]
        public void CachedReadsKeepTheirCopyAfterAnUpdate()
        {
            bllTemp temp = new bllTemp();
            temp.AddOrUpTemp(new M_Temp { TempName = "缓存模版" }, true);
            int tid = (int)temp.GetValue("ID", "TempName='缓存模版'");
            // With true the read is stored in the cache, and later reads with true return that
            // stored model.
            Assert.Equal("缓存模版", temp.GetModel(tid, true).TempName);
            temp.UpDateTemp(new[] { new List<string> { "TempName" }, new List<string> { "已改" } }, tid);
            // After the update, the cached read still shows the old name while the uncached read
            // shows the new one.
            Assert.Equal(("缓存模版", "已改"), (temp.GetModel(tid, true).TempName, temp.GetModel(tid, false).TempName));

            BLL_GameKaifu kaifu = new BLL_GameKaifu();
            int kid = kaifu.GetMaxID() + 1;
            kaifu.AddOrUpZentaren_gamekaifu(new M_Zentaren_gamekaifu { GameName = "缓存", ServerName = "一区", KaifuTime = DateTime.Today }, true);
            Assert.Equal("一区", kaifu.GetModel(kid, true).ServerName);
            kaifu.UpDateZentaren_gamekaifu("二区", "ServerName", kid);
            Assert.Equal(("一区", "二区"), (kaifu.GetModel(kid, true).ServerName, kaifu.GetModel(kid, false).ServerName));

            bllSiteConfig config = new bllSiteConfig();
            // Clears the key the config is cached under, so the first cached read below loads
            // Before and not a config cached earlier in the run.
            new DBCache<M_Config>().DeletCache("D7_SiteConfig");
            // This overload takes SET assignments, so the JSON is quoted as a SQL string.
            config.UpDateSiteConfig(new List<string> { "SiteConfig='{\"SiteName\":\"Before\"}'" }, 1);
            Assert.Equal("Before", config.GetConfig(1, true).SiteName);
            config.UpDateSiteConfig(new List<string> { "SiteConfig='{\"SiteName\":\"After\"}'" }, 1);
            Assert.Equal(("Before", "After"), (config.GetConfig(1, true).SiteName, config.GetConfig(1, false).SiteName));
        }

        [Fact]
        public void BadWhereRaisesTheDatabaseMessage()
        {
            // The where text goes into the SQL as given, so an unknown column raises a
            // SqlException that carries the database's own message.
            SqlException e = Assert.Throws<SqlException>(() => new bllAdmin().GetCount("NoSuchColumn=1"));
            Assert.Contains("no such column: NoSuchColumn", e.Message);
            // A where clause that matches nothing counts 0.
            Assert.Equal(0, new bllAdmin().GetCount("1=0"));
        }
    }
}
