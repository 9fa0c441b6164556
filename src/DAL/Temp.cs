/*
 * Serves ITemp for the Temp table: three write calls forward to DbHelperSQL<M_Temp>, and the
 * reads, including GetValue with a where clause, are inherited.
 */
using System.Collections.Generic;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 模版管理数据访问类 (table Temp)
    /// </summary>
    public class Temp : DbHelperSQL<M_Temp>, ITemp
    {
        public Temp() : base("Temp") { }
        #region
        public int AddOrUpTemp(M_Temp model, bool b) { return AddOrUp(model, b); }
        public int DelTemp(string ids, bool b, bool isdel) { return Del(ids, b, isdel); }
        public int UpDateTemp(List<string>[] StrValue, int ID) { return UpDate(StrValue, ID); }
        #endregion
    }
}
