/*
 * Game-opening operations, met by the Zentaren_gamekaifu class. SetModel and GetList use
 * IDataReader rather than SqlDataReader, and the reader that GetList returns closes its connection
 * when disposed. There is no DescOrAsc overload, so both paged reads sort descending.
 */
using System.Collections.Generic;
using System.Data;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface IZentaren_gamekaifu
    {
        int AddOrUpZentaren_gamekaifu(M_Zentaren_gamekaifu model, bool b);
        int DelZentaren_gamekaifu(string ids, bool b, bool isdel);
        int DelZentaren_gamekaifu(string where, bool b);
        M_Zentaren_gamekaifu GetModel(int id);
        M_Zentaren_gamekaifu SetModel(IDataReader dr);
        M_Zentaren_gamekaifu SetModel(DataRow dr);
        IDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel);
        DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel);
        int GetCount(string where);
        int UpDateZentaren_gamekaifu(List<string> StrValue, int ID);
        int UpDateZentaren_gamekaifu(string strvalue, string ziduan, object id);
        int UpDateZentaren_gamekaifu(List<string> StrValue, string IDs);
        int GetMaxID();
        object GetValue(string name, int id);
    }
}
