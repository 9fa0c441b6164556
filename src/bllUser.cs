using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Obsalia.BLL
{
    /// <summary>
    /// 会员业务逻辑类User。
    /// </summary>
    public class bllUser
    {
        /// <summary>
        /// Each instance gets its own data-access object from the factory. Every method delegates
        /// to it.
        /// </summary>
        private Obsalia.IDAL.IUser iUser = Obsalia.Factory.CreateIDAL.CreateUserIDAL();
        #region
        /// <summary>
        /// 添加或修改
        /// </summary>
        public int AddOrUpUser(Obsalia.Model.M_User model, bool b)
        {
            // b is passed through unchanged. The data-access layer decides between add and update.
            return iUser.AddOrUpUser(model, b);
        }

        /// <summary>
        /// 删除会员
        /// </summary>
        /// <param name="ids">会员ID(多个:1,2,3)</param>
        /// <param name="b">是否放入回收站</param>
        /// <param name="isdel">true彻底删除（删除文件 限不经常使用。 否则文件会被后继文件覆盖）,false标记为已删除</param>
        public int DelUser(string ids, bool b, bool isdel)
        {
            // ids is a comma-separated list such as "1,2,3", not validated here.
            return iUser.DelUser(ids, b, isdel);
        }

        /// <summary>
        /// 删除会员
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="b">是否放入回收站</param>
        public int DelUser(string where, bool b)
        {
            // where is passed as given, with no check here.
            return iUser.DelUser(where, b);
        }

        /// <summary>
        /// 返回会员参数
        /// </summary>
        /// <param name="id">第几个</param>
        public Obsalia.Model.M_User GetModel(int id)
        {
            // There is no id check, so 0 and negative ids reach the data-access layer.
            return iUser.GetModel(id);
        }

        /// <summary>
        /// 根据Dr返回会员,需要转换.或自己写个返回对应字段的Model
        /// </summary>
        public Obsalia.Model.M_User SetModel(SqlDataReader dr)
        {
            // The reader must already be positioned on a row.
            return iUser.SetModel(dr);
        }

        /// <summary>
        /// Maps from a DataRow that is already loaded, so no open connection is needed.
        /// </summary>
        public Obsalia.Model.M_User SetModel(DataRow dr)
        {
            return iUser.SetModel(dr);
        }

        /// <summary>
        /// 返回会员列表 datardeader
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
            // The returned SqlDataReader holds an open connection that the caller must close.
            return iUser.GetList(curpage, pagesize, where, orderid, IsDel);
        }

        /// <summary>
        /// 返回会员列表 datatable
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // Clamped the same way. The DataTable is fully loaded before it returns.
            if (curpage <= 0) curpage = 1;
            return iUser.GetDataTable(curpage, pagesize, where, orderid, IsDel);
        }


        /// <summary>
        /// 返回会员列表 datardeader
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        /// <param name="DescOrAsc">升序降序-1降序 1升序 </param>
        public SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel, int DescOrAsc)
        {
            // Clamped as above. DescOrAsc is passed unchecked: -1 descending, 1 ascending.
            if (curpage <= 0) curpage = 1; 
            return iUser.GetList(curpage, pagesize, where, orderid, IsDel, DescOrAsc);
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        public int GetCount(string where)
        {
            // where is passed without change.
            return iUser.GetCount(where);
        }

        /// <summary>
        /// 自定义修改
        /// </summary>                                       
        /// <param name="StrValue">修改内容</param>
        /// <param name="ID">修改ID</param>
        public int UpDateUser(List<string> StrValue, int ID)
        {
            // StrValue holds the new contents for this ID. Its layout is defined by the
            // data-access layer.
            return iUser.UpDateUser(StrValue, ID);
        }

        /// <summary>
        /// 单个ID自定义修改
        /// </summary>                                       
        /// <param name="strvalue">修改内容</param> 
        /// <param name="ziduan">修改字段</param>
        /// <param name="id">需要修改的ID</param>
        public int UpDateUser(string strvalue, string ziduan, object id)
        {
            // ziduan names the column. id is an object passed through unchanged.
            return iUser.UpDateUser(strvalue, ziduan, id);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="StrValue">修改内容</param>
        /// <param name="IDs">修改ID(多个:1,2,3)</param>
        public int UpDateUser(List<string> StrValue, string IDs)
        {
            // Applies the update to every ID in a comma-separated list.
            return iUser.UpDateUser(StrValue, IDs);
        }

        /// <summary>
        /// 返回当前最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Only reads the maximum and reserves nothing.
            return iUser.GetMaxID();
        }

        /// <summary>
        /// 修改后返回Value
        /// </summary>
        /// <param name="name">需要返回的字段名</param>
        /// <param name="id">修改的ID</param>
        public object GetValue(string name, int id)
        {
            // name is a column name passed through unchanged.
            return iUser.GetValue(name, id);
        }

        #endregion
    }
}
