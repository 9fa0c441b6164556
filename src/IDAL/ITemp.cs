/*
 * Template operations, met by the Temp class; its GetValue takes a where clause instead of an ID
 * and gives null when no row matches.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface ITemp
    {
        int AddOrUpTemp(M_Temp model, bool b);
        int DelTemp(string ids, bool b, bool isdel);
        M_Temp GetModel(int id);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel);
        int GetCount(int ID, string where);
        int UpDateTemp(List<string>[] StrValue, int ID);
        object GetValue(string name, string where);
    }
}
