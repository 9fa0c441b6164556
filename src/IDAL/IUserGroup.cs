/*
 * UserGroup operations, met by the UserGroup class. Unlike IUGroup, it has no GetList with
 * DescOrAsc, so its paged reads always come back in descending order. GetCount counts soft-deleted
 * rows too, and GetMaxID gives 0 for an empty table.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface IUserGroup
    {
        int AddOrUpUserGroup(M_UserGroup model, bool b);
        int DelUserGroup(string ids, bool b, bool isdel);
        int DelUserGroup(string where, bool b);
        M_UserGroup GetModel(int id);
        M_UserGroup SetModel(SqlDataReader dr);
        M_UserGroup SetModel(DataRow dr);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel);
        DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel);
        int GetCount(string where);
        int UpDateUserGroup(List<string> StrValue, int ID);
        int UpDateUserGroup(string strvalue, string ziduan, object id);
        int UpDateUserGroup(List<string> StrValue, string IDs);
        int GetMaxID();
        object GetValue(string name, int id);
    }
}
