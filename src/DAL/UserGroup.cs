/*
 * Serves IUserGroup for the UserGroup table: DbHelperSQL<M_UserGroup> supplies the reads, and each
 * named write method passes its arguments unchanged to the base method, so the base's rules on
 * IDs, where clauses and IsDel hold here too.
 */
using System.Collections.Generic;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 用户组数据访问类 (table UserGroup)
    /// </summary>
    public class UserGroup : DbHelperSQL<M_UserGroup>, IUserGroup
    {
        public UserGroup() : base("UserGroup") { }
        #region
        public int AddOrUpUserGroup(M_UserGroup model, bool b) { return AddOrUp(model, b); }
        public int DelUserGroup(string ids, bool b, bool isdel) { return Del(ids, b, isdel); }
        public int DelUserGroup(string where, bool b) { return Del(where, b); }
        public int UpDateUserGroup(List<string> StrValue, int ID) { return UpDate(StrValue, ID); }
        /// <summary>
        /// ziduan names the column, and strvalue goes as a parameter.
        /// </summary>
        public int UpDateUserGroup(string strvalue, string ziduan, object id) { return UpDate(strvalue, ziduan, id); }
        public int UpDateUserGroup(List<string> StrValue, string IDs) { return UpDate(StrValue, IDs); }
        #endregion
    }
}
