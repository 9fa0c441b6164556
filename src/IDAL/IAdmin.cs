/*
 * Lists what the DAL offers for the Admin table; the Admin class meets it through
 * DbHelperSQL<M_Admin>. In AddOrUpAdmin, b true adds and false updates. In both DelAdmin forms, b
 * true marks rows through IsDel instead of deleting them. GetList without DescOrAsc sorts
 * descending, and DescOrAsc 1 sorts ascending.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface IAdmin
    {
        int AddOrUpAdmin(M_Admin model, bool b);
        int DelAdmin(string ids, bool b, bool isdel);
        int DelAdmin(string where, bool b);
        M_Admin GetModel(int id);
        M_Admin SetModel(SqlDataReader dr);
        M_Admin SetModel(DataRow dr);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel);
        DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel, int DescOrAsc);
        int GetCount(string where);
        int UpDateAdmin(List<string> StrValue, int ID);
        int UpDateAdmin(string strvalue, string ziduan, object id);
        int UpDateAdmin(List<string> StrValue, string IDs);
        int GetMaxID();
        object GetValue(string name, int id);
    }
}
