/*
 * UGroup operations, met by the UGroup class through DbHelperSQL<M_UGroup>.
 * SetModel(SqlDataReader) maps the reader's current row, so Read must come first. GetList's reader
 * holds a connection open until it is disposed, while GetDataTable returns a page that is already
 * loaded, with its connection closed.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface IUGroup
    {
        int AddOrUpUGroup(M_UGroup model, bool b);
        int DelUGroup(string ids, bool b, bool isdel);
        int DelUGroup(string where, bool b);
        M_UGroup GetModel(int id);
        M_UGroup SetModel(SqlDataReader dr);
        M_UGroup SetModel(DataRow dr);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel);
        DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel, int DescOrAsc);
        int GetCount(string where);
        int UpDateUGroup(List<string> StrValue, int ID);
        int UpDateUGroup(string strvalue, string ziduan, object id);
        int UpDateUGroup(List<string> StrValue, string IDs);
        int GetMaxID();
        object GetValue(string name, int id);
    }
}
