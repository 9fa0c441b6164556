/*
 * Serves IZentaren_gamekaifu for the Zentaren_gamekaifu table: writes forward to
 * DbHelperSQL<M_Zentaren_gamekaifu> and its public reads are inherited, but the interface's two
 * IDataReader members need the explicit bridges at the end.
 */
using System.Collections.Generic;
using System.Data;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 游戏开服数据访问类 (table Zentaren_gamekaifu)
    /// </summary>
    public class Zentaren_gamekaifu : DbHelperSQL<M_Zentaren_gamekaifu>, IZentaren_gamekaifu
    {
        public Zentaren_gamekaifu() : base("Zentaren_gamekaifu") { }
        #region
        public int AddOrUpZentaren_gamekaifu(M_Zentaren_gamekaifu model, bool b) { return AddOrUp(model, b); }
        public int DelZentaren_gamekaifu(string ids, bool b, bool isdel) { return Del(ids, b, isdel); }
        public int DelZentaren_gamekaifu(string where, bool b) { return Del(where, b); }
        public int UpDateZentaren_gamekaifu(List<string> StrValue, int ID) { return UpDate(StrValue, ID); }
        public int UpDateZentaren_gamekaifu(string strvalue, string ziduan, object id) { return UpDate(strvalue, ziduan, id); }
        public int UpDateZentaren_gamekaifu(List<string> StrValue, string IDs) { return UpDate(StrValue, IDs); }
        /// <summary>
        /// These match the interface only through explicit implementation, since the base members
        /// take and return SqlDataReader. Called through the interface, they give the same results
        /// as the base SetModel and the five-argument GetList.
        /// </summary>
        M_Zentaren_gamekaifu IZentaren_gamekaifu.SetModel(IDataReader dr) { return ToModel(dr); }
        IDataReader IZentaren_gamekaifu.GetList(int curpage, int pagesize, string where, string orderid, int IsDel) { return GetList(curpage, pagesize, where, orderid, IsDel); }
        #endregion
    }
}
