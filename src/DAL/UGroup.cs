/*
 * Serves IUGroup for the UGroup table by inheriting every read from DbHelperSQL<M_UGroup> and
 * forwarding each named add, delete and update method with its arguments unchanged.
 */
using System.Collections.Generic;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 会员组数据访问类 (table UGroup)
    /// </summary>
    public class UGroup : DbHelperSQL<M_UGroup>, IUGroup
    {
        public UGroup() : base("UGroup") { }
        #region
        public int AddOrUpUGroup(M_UGroup model, bool b) { return AddOrUp(model, b); }
        public int DelUGroup(string ids, bool b, bool isdel) { return Del(ids, b, isdel); }
        /// <summary>
        /// b true marks matching rows IsDel 2 rather than deleting them, and an empty where reaches
        /// every row.
        /// </summary>
        public int DelUGroup(string where, bool b) { return Del(where, b); }
        public int UpDateUGroup(List<string> StrValue, int ID) { return UpDate(StrValue, ID); }
        public int UpDateUGroup(string strvalue, string ziduan, object id) { return UpDate(strvalue, ziduan, id); }
        public int UpDateUGroup(List<string> StrValue, string IDs) { return UpDate(StrValue, IDs); }
        #endregion
    }
}
