/*
 * User operations, met by the User class. Two of the three update forms take List<string> entries
 * that are finished SQL assignments such as "GroupID=2", applied to one ID or to a comma-separated
 * ID list. The third sets the column named ziduan to strvalue as a parameter.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface IUser
    {
        int AddOrUpUser(M_User model, bool b);
        int DelUser(string ids, bool b, bool isdel);
        int DelUser(string where, bool b);
        M_User GetModel(int id);
        M_User SetModel(SqlDataReader dr);
        M_User SetModel(DataRow dr);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel);
        DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel, int DescOrAsc);
        int GetCount(string where);
        int UpDateUser(List<string> StrValue, int ID);
        int UpDateUser(string strvalue, string ziduan, object id);
        int UpDateUser(List<string> StrValue, string IDs);
        int GetMaxID();
        object GetValue(string name, int id);
    }
}
