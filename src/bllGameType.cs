using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Obsalia.BLL
{
    /// <summary>
    /// 游戏分类业务逻辑类GameType。
    /// </summary>
    public class bllGameType
    {
        /// <summary>
        /// Each instance gets its own data-access object from the factory when it is constructed.
        /// Every method delegates to it.
        /// </summary>
        private Obsalia.IDAL.IGameType iGameType = Obsalia.Factory.CreateIDAL.CreateGameTypeIDAL();
        #region
        /// <summary>
        /// 添加或修改
        /// </summary>
        public int AddOrUpGameType(Obsalia.Model.M_GameType model, bool b)
        {
            // b is passed through unchanged. The data-access layer decides whether it means add or
            // update.
            return iGameType.AddOrUpGameType(model, b);
        }

        /// <summary>
        /// 删除游戏分类
        /// </summary>
        /// <param name="ids">游戏分类ID(多个:1,2,3)</param>
        /// <param name="b">是否放入回收站</param>
        /// <param name="isdel">true彻底删除（删除文件 限不经常使用。 否则文件会被后继文件覆盖）,false标记为已删除</param>
        public int DelGameType(string ids, bool b, bool isdel)
        {
            // ids is a comma-separated list such as "1,2,3". This class does not validate it.
            return iGameType.DelGameType(ids, b, isdel);
        }

        /// <summary>
        /// 删除游戏分类
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="b">是否放入回收站</param>
        public int DelGameType(string where, bool b)
        {
            // where is passed as given, with no check or escaping here.
            return iGameType.DelGameType(where, b);
        }

        /// <summary>
        /// 返回游戏分类参数
        /// </summary>
        /// <param name="id">第几个</param>
        public Obsalia.Model.M_GameType GetModel(int id)
        {
            // Any id of zero or below returns null without touching the database. Callers must
            // handle null for 0 and negative ids.
            if (id < 1) return null;
            return iGameType.GetModel(id);
        }

        /// <summary>
        /// 根据Dr返回游戏分类,需要转换.或自己写个返回对应字段的Model
        /// </summary>
        public Obsalia.Model.M_GameType SetModel(SqlDataReader dr)
        {
            // The reader must already be positioned on a row. It is not advanced here.
            return iGameType.SetModel(dr);
        }

        /// <summary>
        /// Maps from a DataRow that is already loaded, so no open connection is needed.
        /// </summary>
        public Obsalia.Model.M_GameType SetModel(DataRow dr)
        {
            return iGameType.SetModel(dr);
        }

        /// <summary>
        /// 返回游戏分类列表 datardeader
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // A page number of zero or less becomes 1, so 0 and -5 both give the first page.
            // pagesize is left unchecked.
            if (curpage <= 0) curpage = 1;
            // The returned SqlDataReader keeps its connection open until the caller closes or
            // disposes it.
            return iGameType.GetList(curpage, pagesize, where, orderid, IsDel);
        }

        /// <summary>
        /// 返回游戏分类列表 datatable
        /// </summary>
        /// <param name="curpage">当前页码</param>
        /// <param name="pagesize">每页数量</param>
        /// <param name="where">条件</param>
        /// <param name="orderid">排序ID</param>
        /// <param name="IsDel">彻底删除或标记为删除,-1查询标记和未标记数据，1彻底删除，2已标记为删除 ，其他查询未标记数据</param>
        public DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // Clamped the same way. The DataTable is fully loaded, so no connection stays open.
            if (curpage <= 0) curpage = 1;
            return iGameType.GetDataTable(curpage, pagesize, where, orderid, IsDel);
        }


        /// <summary>
        /// 返回游戏分类列表 datardeader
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
            return iGameType.GetList(curpage, pagesize, where, orderid, IsDel, DescOrAsc);
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        public int GetCount(string where)
        {
            // where is passed without change, including when it is empty.
            return iGameType.GetCount(where);
        }

        /// <summary>
        /// 自定义修改
        /// </summary>                                       
        /// <param name="StrValue">修改内容</param>
        /// <param name="ID">修改ID</param>
        public int UpDateGameType(List<string> StrValue, int ID)
        {
            // StrValue holds the new contents for the row with this ID. Its layout is defined by
            // the data-access layer.
            return iGameType.UpDateGameType(StrValue, ID);
        }

        /// <summary>
        /// 单个ID自定义修改
        /// </summary>                                       
        /// <param name="strvalue">修改内容</param> 
        /// <param name="ziduan">修改字段</param>
        /// <param name="id">需要修改的ID</param>
        public int UpDateGameType(string strvalue, string ziduan, object id)
        {
            // ziduan names the target column. id is an object and reaches the data-access layer
            // with any type.
            return iGameType.UpDateGameType(strvalue, ziduan, id);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="StrValue">修改内容</param>
        /// <param name="IDs">修改ID(多个:1,2,3)</param>
        public int UpDateGameType(List<string> StrValue, string IDs)
        {
            // Applies the update to every ID in a comma-separated list such as "1,2,3".
            return iGameType.UpDateGameType(StrValue, IDs);
        }

        /// <summary>
        /// 返回当前最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Only reads the current maximum and reserves nothing, so concurrent callers may see
            // the same value.
            return iGameType.GetMaxID();
        }

        /// <summary>
        /// 修改后返回Value
        /// </summary>
        /// <param name="name">需要返回的字段名</param>
        /// <param name="id">修改的ID</param>
        public object GetValue(string name, int id)
        {
            // name is a column name passed through unchanged.
            return iGameType.GetValue(name, id);
        }

        #endregion
    }
}
