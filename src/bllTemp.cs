/*
 * Passes template CRUD, paging and field lookups to the data-access object the factory creates,
 * and returns the data layer's results unchanged. GetModel with b true puts a per-id memory cache
 * in front of the data layer.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Obsalia.BLL
{
    /// <summary>
    /// 模版管理业务逻辑类Temp。
    /// </summary>
    public class bllTemp
    {
        private Obsalia.IDAL.ITemp iTemp = Obsalia.Factory.CreateIDAL.CreateTempIDAL();
        #region
        /// <summary>
        /// 添加或修改
        /// </summary>
        public int AddOrUpTemp(Obsalia.Model.M_Temp model, bool b)
        {
            return iTemp.AddOrUpTemp(model, b);
        }

        /// <summary>
        /// 删除模版管理
        /// </summary>
        /// <param name="ids">模版管理ID(多个:1,2,3)</param>
        /// <param name="b">是否放入回收站</param>
        /// <param name="isdel">true彻底删除（删除文件 限不经常使用。 否则文件会被后继文件覆盖）,false标记为已删除</param>
        public int DelTemp(string ids, bool b, bool isdel)
        {
            return iTemp.DelTemp(ids, b, isdel);
        }

        /// <summary>
        /// 返回模版管理参数
        /// </summary>
        /// <param name="id">第几个</param>
        public Obsalia.Model.M_Temp GetModel(int id)
        {
            // Always queries; it neither reads nor fills the LeTu_ cache entry.
            return iTemp.GetModel(id);
        }

        /// <summary>
        /// 返回模版管理参数
        /// </summary>
        /// <param name="id">第几个</param>
        public Obsalia.Model.M_Temp GetModel(int id,bool b)
        {
            Obsalia.Model.M_Temp m_Temp = null;
            // With b true it reads the key LeTu_ plus id, e.g. LeTu_5 for id 5; with b false it
            // always queries.
            if (b == true)
            {
                Obsalia.BLL.DBCache.DBCache<Obsalia.Model.M_Temp> DC = new Obsalia.BLL.DBCache.DBCache<Obsalia.Model.M_Temp>();
                m_Temp = DC.GetCache("LeTu_" + id.ToString());

                // Null means a miss or a removed entry; the row is then loaded and cached.
                if (m_Temp == null)
                {
                    m_Temp = iTemp.GetModel(id);
                    // There is no expiry, so edits through UpDateTemp or AddOrUpTemp are not seen
                    // here until the key is removed. A null model passed to Set makes MemoryCache
                    // throw ArgumentNullException.
                    DC.SetCache("LeTu_" + id.ToString(), m_Temp);
                }
            }
            else
            {
                m_Temp = iTemp.GetModel(id);
            }
            return m_Temp;
        }

        /// <summary>
        /// 返回模版管理列表 datardeader
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // Page numbers below 1, such as 0 or -3, become 1 before the data layer sees them.
            if (curpage <= 0) curpage = 1;  
            return iTemp.GetList(curpage, pagesize, where, orderid, IsDel);
        }
                 

        public int GetCount(int ID, string where)
        {
            return iTemp.GetCount(ID, where);
        }        

        /// <summary>
        /// 自定义修改
        /// </summary>                                       
        /// <param name="StrValue">修改内容</param>
        /// <param name="ID">修改ID</param>
        public int UpDateTemp(List<string>[] StrValue, int ID)
        {
            return iTemp.UpDateTemp(StrValue, ID);
        }        

        /// <summary>
        /// 修改后返回Value
        /// </summary>
        /// <param name="name">需要返回的字段名</param>
        /// <param name="where">条件</param>
        public object GetValue(string name, string where)
        {
            // Looks up by a where condition rather than an id, and returns the data layer's object
            // as is.
            return iTemp.GetValue(name, where);
        }

        #endregion
    }
}
