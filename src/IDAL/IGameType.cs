/*
 * The GameType operations of the DAL, met by the GameType class through DbHelperSQL<M_GameType>.
 * In the paged reads, IsDel -1 returns all rows, 1 or 2 returns those rows, and any other value
 * returns IsDel 0 rows. Page curpage holds rows (curpage-1)*pagesize+1 through curpage*pagesize.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface IGameType
    {
        int AddOrUpGameType(M_GameType model, bool b);
        int DelGameType(string ids, bool b, bool isdel);
        int DelGameType(string where, bool b);
        M_GameType GetModel(int id);
        M_GameType SetModel(SqlDataReader dr);
        M_GameType SetModel(DataRow dr);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel);
        DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel, int DescOrAsc);
        int GetCount(string where);
        int UpDateGameType(List<string> StrValue, int ID);
        int UpDateGameType(string strvalue, string ziduan, object id);
        int UpDateGameType(List<string> StrValue, string IDs);
        int GetMaxID();
        object GetValue(string name, int id);
    }
}
