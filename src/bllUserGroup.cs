using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Obsalia.BLL
{
    /// <summary>
    /// 用户组业务逻辑类UserGroup。
    /// </summary>
    public class bllUserGroup
    {
        /// <summary>
        /// Each instance gets its own data-access object from the factory.
        /// </summary>
        private Obsalia.IDAL.IUserGroup iUserGroup = Obsalia.Factory.CreateIDAL.CreateUserGroupIDAL();
        #region
        /// <summary>
        /// 添加或修改
        /// </summary>
        public int AddOrUpUserGroup(Obsalia.Model.M_UserGroup model, bool b)
        {
            // b is passed through unchanged. The data-access layer decides between add and update.
            return iUserGroup.AddOrUpUserGroup(model, b);
        }

        /// <summary>
        /// 删除用户组
        /// </summary>
        /// <param name="ids">用户组ID(多个:1,2,3)</param>
        /// <param name="b">是否放入回收站</param>
        /// <param name="isdel">true彻底删除（删除文件 限不经常使用。 否则文件会被后继文件覆盖）,false标记为已删除</param>
        public int DelUserGroup(string ids, bool b, bool isdel)
        {
            // ids is a comma-separated list such as "1,2,3", not validated here.
            return iUserGroup.DelUserGroup(ids, b, isdel);
        }

        /// <summary>
        /// 删除用户组
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="b">是否放入回收站</param>
        public int DelUserGroup(string where, bool b)
        {
            // where is passed as given, with no check here.
            return iUserGroup.DelUserGroup(where, b);
        }

        /// <summary>
        /// 返回用户组参数
        /// </summary>
        /// <param name="id">第几个</param>
        public Obsalia.Model.M_UserGroup GetModel(int id)
        {
            // An id of zero or below returns null without a database call.
            if (id < 1) return null; 
            return iUserGroup.GetModel(id);
        }

        /// <summary>
        /// 根据Dr返回用户组,需要转换.或自己写个返回对应字段的Model
        /// </summary>
        public Obsalia.Model.M_UserGroup SetModel(SqlDataReader dr)
        {
            // The reader must already be on a row.
            return iUserGroup.SetModel(dr);
        }

        /// <summary>
        /// Maps from a DataRow that is already loaded, so no open connection is needed.
        /// </summary>
        public Obsalia.Model.M_UserGroup SetModel(DataRow dr)
        {
            return iUserGroup.SetModel(dr);
        }

        /// <summary>
        /// 返回用户组列表 datardeader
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
            // The caller must close the returned reader to free its connection.
            return iUserGroup.GetList(curpage, pagesize, where, orderid, IsDel);
        }

        /// <summary>
        /// 返回用户组列表 datatable
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // Clamped the same way. The DataTable is fully loaded.
            if (curpage <= 0) curpage = 1; 
            return iUserGroup.GetDataTable(curpage, pagesize, where, orderid, IsDel);
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        public int GetCount(string where)
        {
            // where is passed without change.
            return iUserGroup.GetCount(where);
        }

        /// <summary>
        /// 自定义修改
        /// </summary>                                       
        /// <param name="StrValue">修改内容</param>
        /// <param name="ID">修改ID</param>
        public int UpDateUserGroup(List<string> StrValue, int ID)
        {
            // StrValue holds the new contents for this ID.
            return iUserGroup.UpDateUserGroup(StrValue, ID);
        }

        /// <summary>
        /// 单个ID自定义修改
        /// </summary>                                       
        /// <param name="strvalue">修改内容</param> 
        /// <param name="ziduan">修改字段</param>
        /// <param name="id">需要修改的ID</param>
        public int UpDateUserGroup(string strvalue, string ziduan, object id)
        {
            // ziduan names the column. id is an object passed through unchanged.
            return iUserGroup.UpDateUserGroup(strvalue, ziduan, id);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="StrValue">修改内容</param>
        /// <param name="IDs">修改ID(多个:1,2,3)</param>
        public int UpDateUserGroup(List<string> StrValue, string IDs)
        {
            // Applies the update to every ID in a comma-separated list.
            return iUserGroup.UpDateUserGroup(StrValue, IDs);
        }

        /// <summary>
        /// 返回当前最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Only reads the maximum and reserves nothing.
            return iUserGroup.GetMaxID();
        }

        /// <summary>
        /// 修改后返回Value
        /// </summary>
        /// <param name="name">需要返回的字段名</param>
        /// <param name="id">修改的ID</param>
        public object GetValue(string name, int id)
        {
            // name is a column name passed through unchanged.
            return iUserGroup.GetValue(name, id);
        }

        #endregion
    }
}
