using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Obsalia.BLL
{
    /// <summary>
    /// 管理员业务逻辑类Admin。
    /// </summary>
    public class bllAdmin
    {

        /// <summary>
        /// Each instance gets its own data-access object from the factory when it is constructed.
        /// Every method here passes its arguments straight to it.
        /// </summary>
        private Obsalia.IDAL.IAdmin iAdmin = Obsalia.Factory.CreateIDAL.CreateAdminIDAL();
        #region

        /// <summary>
        /// 添加或修改
        /// </summary>
        public int AddOrUpAdmin(Obsalia.Model.M_Admin model, bool b)
        {
            // b is passed through unchanged. Which of add or update it selects is decided by the
            // data-access layer, not here.
            return iAdmin.AddOrUpAdmin(model, b);
        }

        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="ids">管理员ID(多个:1,2,3)</param>
        /// <param name="b">是否放入回收站</param>
        /// <param name="isdel">true彻底删除（删除文件 限不经常使用。 否则文件会被后继文件覆盖）,false标记为已删除</param>
        public int DelAdmin(string ids, bool b, bool isdel)
        {
            // ids is a comma-separated list such as "1,2,3". Whether a bad list fails or is
            // skipped depends on the data-access layer, since it is not checked here.
            return iAdmin.DelAdmin(ids, b, isdel);
        }

        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="b">是否放入回收站</param>
        public int DelAdmin(string where, bool b)
        {
            // where is passed as given. This class adds no check or escaping before it reaches the
            // data-access layer.
            return iAdmin.DelAdmin(where, b);
        }

        /// <summary>
        /// 返回管理员参数
        /// </summary>
        /// <param name="id">第几个</param>
        public Obsalia.Model.M_Admin GetModel(int id)
        {
            // Unlike the game type and group classes, this does not reject id below 1. Every id
            // reaches the data-access layer.
            return iAdmin.GetModel(id);
        }

        /// <summary>
        /// 根据Dr返回管理员,需要转换.或自己写个返回对应字段的Model
        /// </summary>
        public Obsalia.Model.M_Admin SetModel(SqlDataReader dr)
        {
            // The reader must already be on a row. This method does not advance it.
            return iAdmin.SetModel(dr);
        }

        /// <summary>
        /// Same mapping as above, but from a DataRow that is already loaded, so no open connection
        /// is needed.
        /// </summary>
        public Obsalia.Model.M_Admin SetModel(DataRow dr)
        {
            return iAdmin.SetModel(dr);
        }

        /// <summary>
        /// 返回管理员列表 datardeader
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // A page number of zero or less is treated as page 1, so -3 and 0 both return the
            // first page. pagesize is not checked.
            if (curpage <= 0) curpage = 1;
            // The returned SqlDataReader holds an open connection. The caller must close or
            // dispose it.
            return iAdmin.GetList(curpage, pagesize, where, orderid, IsDel);
        }

        /// <summary>
        /// 返回管理员列表 datatable
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // Clamped the same way as GetList. The DataTable is fully loaded, so there is no
            // connection to close afterwards.
            if (curpage <= 0) curpage = 1;
            return iAdmin.GetDataTable(curpage, pagesize, where, orderid, IsDel);
        }


        /// <summary>
        /// 返回管理员列表 datardeader
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        /// <param name="DescOrAsc">升序降序-1降序 1升序 </param>
        public SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel, int DescOrAsc)
        {
            // Clamped as above. DescOrAsc is passed unchecked: -1 means descending and 1
            // ascending, as documented.
            if (curpage <= 0) curpage = 1;
            return iAdmin.GetList(curpage, pagesize, where, orderid, IsDel, DescOrAsc);
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        public int GetCount(string where)
        {
            // where is passed without change. An empty condition is handed on as it is.
            return iAdmin.GetCount(where);
        }

        /// <summary>
        /// 自定义修改
        /// </summary>                                       
        /// <param name="StrValue">修改内容</param>
        /// <param name="ID">修改ID</param>
        public int UpDateAdmin(List<string> StrValue, int ID)
        {
            // StrValue holds the new contents for the row with this ID. Its format is defined by
            // the data-access layer.
            return iAdmin.UpDateAdmin(StrValue, ID);
        }

        /// <summary>
        /// 单个ID自定义修改
        /// </summary>                                       
        /// <param name="strvalue">修改内容</param> 
        /// <param name="ziduan">修改字段</param>
        /// <param name="id">需要修改的ID</param>
        public int UpDateAdmin(string strvalue, string ziduan, object id)
        {
            // ziduan names the column that receives strvalue. id is an object, so any type reaches
            // the data-access layer.
            return iAdmin.UpDateAdmin(strvalue, ziduan, id);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="StrValue">修改内容</param>
        /// <param name="IDs">修改ID(多个:1,2,3)</param>
        public int UpDateAdmin(List<string> StrValue, string IDs)
        {
            // Same as the single-ID update, but applied to every ID in a comma-separated list such
            // as "1,2,3".
            return iAdmin.UpDateAdmin(StrValue, IDs);
        }

        /// <summary>
        /// 返回当前最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Reads the current maximum. It reserves nothing, so two callers can get the same
            // value.
            return iAdmin.GetMaxID();
        }

        /// <summary>
        /// 修改后返回Value
        /// </summary>
        /// <param name="name">需要返回的字段名</param>
        /// <param name="id">修改的ID</param>
        public object GetValue(string name, int id)
        {
            // name is a column name passed through unchanged.
            return iAdmin.GetValue(name, id);
        }

        #endregion
    }
}
