/*
 * Serves IUser for the User table, which the base constructor brackets as [User] because User is a
 * reserved word in SQL Server. Writes forward to DbHelperSQL<M_User>, and the reads are inherited.
 */
using System.Collections.Generic;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 会员数据访问类 (table [User])
    /// </summary>
    public class User : DbHelperSQL<M_User>, IUser
    {
        public User() : base("User") { }
        #region
        public int AddOrUpUser(M_User model, bool b) { return AddOrUp(model, b); }
        public int DelUser(string ids, bool b, bool isdel) { return Del(ids, b, isdel); }
        public int DelUser(string where, bool b) { return Del(where, b); }
        /// <summary>
        /// Each entry is a ready SQL assignment such as "GroupID=2".
        /// </summary>
        public int UpDateUser(List<string> StrValue, int ID) { return UpDate(StrValue, ID); }
        public int UpDateUser(string strvalue, string ziduan, object id) { return UpDate(strvalue, ziduan, id); }
        public int UpDateUser(List<string> StrValue, string IDs) { return UpDate(StrValue, IDs); }
        #endregion
    }
}
