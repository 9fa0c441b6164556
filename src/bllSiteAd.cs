using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Obsalia.BLL
{
    /// <summary>
    /// 广告管理业务逻辑类SiteAd。
    /// </summary>
    public class bllSiteAd
    {
        /// <summary>
        /// Each instance gets its own data-access object from the factory. Every method delegates
        /// to it.
        /// </summary>
        private Obsalia.IDAL.ISiteAd iSiteAd = Obsalia.Factory.CreateIDAL.CreateSiteAdIDAL();
        #region
        /// <summary>
        /// 添加或修改
        /// </summary>
        public int AddOrUpSiteAd(Obsalia.Model.M_SiteAd model, bool b)
        {
            // b is passed through unchanged. The data-access layer decides between add and update.
            return iSiteAd.AddOrUpSiteAd(model, b);
        }

        /// <summary>
        /// 删除广告管理
        /// </summary>
        /// <param name="ids">广告管理ID(多个:1,2,3)</param>
        /// <param name="b">是否放入回收站</param>
        /// <param name="isdel">true彻底删除（删除文件 限不经常使用。 否则文件会被后继文件覆盖）,false标记为已删除</param>
        public int DelSiteAd(string ids, bool b, bool isdel)
        {
            // ids is a comma-separated list such as "1,2,3", not validated here.
            return iSiteAd.DelSiteAd(ids, b, isdel);
        }

        /// <summary>
        /// 返回广告管理参数
        /// </summary>
        /// <param name="id">第几个</param>
        public Obsalia.Model.M_SiteAd GetModel(int id)
        {
            // There is no id check here, so 0 and negative ids also reach the data-access layer.
            return iSiteAd.GetModel(id);
        }
                        
        /// <summary>
        /// 返回广告管理列表 datardeader
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // A page number of zero or less becomes 1. pagesize is not checked.
            if (curpage <= 0) curpage = 1; 
            // The returned SqlDataReader holds an open connection until the caller closes it.
            return iSiteAd.GetList(curpage, pagesize, where, orderid, IsDel);
        }
                 

        /// <summary>
        /// Unlike the other classes, the count also takes an ID. Both values are passed through
        /// unchanged.
        /// </summary>
        public int GetCount(int ID, string where)
        {
            return iSiteAd.GetCount(ID, where);
        }        

        /// <summary>
        /// 自定义修改
        /// </summary>                                       
        /// <param name="StrValue">修改内容</param>
        /// <param name="ID">修改ID</param>
        public int UpDateSiteAd(List<string>[] StrValue, int ID)
        {
            // StrValue is an array of lists, not a single list. Its layout is defined by the
            // data-access layer.
            return iSiteAd.UpDateSiteAd(StrValue, ID);
        }        

        /// <summary>
        /// 返回当前最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Only reads the maximum and reserves nothing.
            return iSiteAd.GetMaxID();
        }

        /// <summary>
        /// 修改后返回Value
        /// </summary>
        /// <param name="name">需要返回的字段名</param>
        /// <param name="id">修改的ID</param>
        public object GetValue(string name, int id)
        {
            // name is a column name passed through unchanged.
            return iSiteAd.GetValue(name, id);
        }

        #endregion
    }
}
