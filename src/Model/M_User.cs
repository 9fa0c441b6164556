/*
 * One User row: property names are the column names, AddOrUp writes all but ID, and a NULL column
 * leaves its property at its default.
 */
using System;

namespace Obsalia.Model
{
    /// <summary>
    /// 会员 (table [User])
    /// </summary>
    public class M_User
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public int GroupID { get; set; }
        public DateTime AddTime { get; set; }
        public int IsDel { get; set; }
    }
}
