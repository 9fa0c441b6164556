/*
 * Passes game-server-opening CRUD, paging, counting and field lookups to a data-access object from
 * FactoryAccess, and returns each result as the data layer gives it. GetModel with b true puts a
 * sliding ten-minute memory cache in front of that object, keyed per id. The list methods clamp
 * the page number to at least 1 and hand back readers or tables from the data layer.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Obsalia.BLL.gameto
{
    /// <summary>
    /// 游戏开服业务逻辑类Yao_gamekaifu。
    /// </summary>
    public class BLL_GameKaifu
    {
        /// <summary>
        /// Built from FactoryAccess, unlike the CreateIDAL factory used by the other business
        /// classes here; all members delegate to it.
        /// </summary>
        private Obsalia.IDAL.IZentaren_gamekaifu iZentaren_gamekaifu = Obsalia.Factory.FactoryAccess.CreateZentaren_gamekaifuIDAL();
        #region
        /// <summary>
        /// 添加或修改
        /// </summary>
        public int AddOrUpZentaren_gamekaifu(Obsalia.Model.M_Zentaren_gamekaifu model, bool b)
        {
            return iZentaren_gamekaifu.AddOrUpZentaren_gamekaifu(model, b);
        }

        /// <summary>
        /// 删除游戏开服
        /// </summary>
        /// <param name="ids">游戏开服ID(多个:1,2,3)</param>
        /// <param name="b">是否放入回收站</param>
        /// <param name="isdel">true彻底删除（删除文件 限不经常使用。 否则文件会被后继文件覆盖）,false标记为已删除</param>
        public int DelZentaren_gamekaifu(string ids, bool b, bool isdel)
        {
            return iZentaren_gamekaifu.DelZentaren_gamekaifu(ids, b, isdel);
        }

        /// <summary>
        /// 删除游戏开服
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="b">是否放入回收站</param>
        public int DelZentaren_gamekaifu(string where, bool b)
        {
            return iZentaren_gamekaifu.DelZentaren_gamekaifu(where, b);
        }

        /// <summary>
        /// 返回游戏开服参数
        /// </summary>
        /// <param name="id">第几个</param>
        /// <param name="b">是否从缓存取</param>
        public Obsalia.Model.M_Zentaren_gamekaifu GetModel(int id,bool b)
        {
            Obsalia.Model.M_Zentaren_gamekaifu model = null;
            // With b true it tries the cache first; with b false it always queries and leaves the
            // cache as it is.
            if (b == true)
            {
                Obsalia.BLL.DBCache.DBCache<Obsalia.Model.M_Zentaren_gamekaifu> DC = new Obsalia.BLL.DBCache.DBCache<Obsalia.Model.M_Zentaren_gamekaifu>();
                // The key is GameKaiF_ plus id, e.g. GameKaiF_12. The prefix keeps it apart from
                // other types sharing MemoryCache.Default, where a clash would make the cast in
                // GetCache throw.
                model = DC.GetCache("GameKaiF_" + id.ToString());

                // Null covers both an id that was never cached and an entry that lapsed after ten
                // idle minutes.
                if (model == null)
                {
                    model = iZentaren_gamekaifu.GetModel(id);
                    // Sliding 10 minutes: an entry read at minute 0 and again at minute 8 lives
                    // until minute 18; left unread for 10 minutes, it is dropped and the next call
                    // reloads it. A null model passed to Set makes MemoryCache throw
                    // ArgumentNullException.
                    DC.SetCache("GameKaiF_" + id.ToString(), model, 10, false);
                }
            }
            else
            {
                // Gives a fresh row on each call, whereas a cached copy keeps being served as long
                // as it is read within every ten minutes, even after the row changes.
                model = iZentaren_gamekaifu.GetModel(id);
            }

            return model;
        }

        /// <summary>
        /// 根据Dr返回游戏开服,需要转换.或自己写个返回对应字段的Model
        /// </summary>
        public Obsalia.Model.M_Zentaren_gamekaifu SetModel(IDataReader dr)
        {
            // Takes IDataReader rather than SqlDataReader, matching the reader type GetList
            // returns.
            return iZentaren_gamekaifu.SetModel(dr);
        }

        public Obsalia.Model.M_Zentaren_gamekaifu SetModel(DataRow dr)
        {
            return iZentaren_gamekaifu.SetModel(dr);
        }

        /// <summary>
        /// 返回游戏开服列表 datardeader
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public IDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // A page of 0 or below becomes page 1; other values, including pages beyond the data,
            // pass through as given.
            if (curpage <= 0) curpage = 1; 
            return iZentaren_gamekaifu.GetList(curpage, pagesize, where, orderid, IsDel);
        }

        /// <summary>
        /// 返回游戏开服列表 datatable
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // Same clamp as GetList, e.g. -2 becomes 1.
            if (curpage <= 0) curpage = 1; 
            return iZentaren_gamekaifu.GetDataTable(curpage, pagesize, where, orderid, IsDel);
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        public int GetCount(string where)
        {
            return iZentaren_gamekaifu.GetCount(where);
        }

        /// <summary>
        /// 自定义修改
        /// </summary>                                       
        /// <param name="StrValue">修改内容</param>
        /// <param name="ID">修改ID</param>
        public int UpDateZentaren_gamekaifu(List<string> StrValue, int ID)
        {
            // Nothing here removes the GameKaiF_ entry for the id after an update.
            return iZentaren_gamekaifu.UpDateZentaren_gamekaifu(StrValue, ID);
        }

        /// <summary>
        /// 单个ID自定义修改
        /// </summary>                                       
        /// <param name="strvalue">修改内容</param> 
        /// <param name="ziduan">修改字段</param>
        /// <param name="id">需要修改的ID</param>
        public int UpDateZentaren_gamekaifu(string strvalue, string ziduan, object id)
        {
            return iZentaren_gamekaifu.UpDateZentaren_gamekaifu(strvalue, ziduan, id);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="StrValue">修改内容</param>
        /// <param name="IDs">修改ID(多个:1,2,3)</param>
        public int UpDateZentaren_gamekaifu(List<string> StrValue, string IDs)
        {
            return iZentaren_gamekaifu.UpDateZentaren_gamekaifu(StrValue, IDs);
        }

        /// <summary>
        /// 返回当前最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Returned as the data layer computes it; no clamp or caching applies.
            return iZentaren_gamekaifu.GetMaxID();
        }

        /// <summary>
        /// 修改后返回Value
        /// </summary>
        /// <param name="name">需要返回的字段名</param>
        /// <param name="id">修改的ID</param>
        public object GetValue(string name, int id)
        {
            return iZentaren_gamekaifu.GetValue(name, id);
        }

        #endregion
    }
}
