/*
 * Gives the Admin table a DAL under IAdmin: the constructor fixes the table name, each named
 * method passes its arguments unchanged to the matching DbHelperSQL<M_Admin> method, and the reads
 * IAdmin lists (GetModel, SetModel, GetList, GetDataTable, GetCount, GetMaxID, GetValue) are
 * inherited as they are.
 */
using System.Collections.Generic;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 管理员数据访问类 (table Admin)
    /// </summary>
    public class Admin : DbHelperSQL<M_Admin>, IAdmin
    {
        public Admin() : base("Admin") { }
        #region
        public int AddOrUpAdmin(M_Admin model, bool b) { return AddOrUp(model, b); }
        public int DelAdmin(string ids, bool b, bool isdel) { return Del(ids, b, isdel); }
        public int DelAdmin(string where, bool b) { return Del(where, b); }
        public int UpDateAdmin(List<string> StrValue, int ID) { return UpDate(StrValue, ID); }
        public int UpDateAdmin(string strvalue, string ziduan, object id) { return UpDate(strvalue, ziduan, id); }
        public int UpDateAdmin(List<string> StrValue, string IDs) { return UpDate(StrValue, IDs); }
        #endregion
    }
}
