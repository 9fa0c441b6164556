/*
 * Serves IGameType for the GameType table. It inherits DbHelperSQL<M_GameType>, whose public reads
 * already match the interface, and forwards each add, delete and update call to the base method of
 * the same shape.
 */
using System.Collections.Generic;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 游戏分类数据访问类 (table GameType)
    /// </summary>
    public class GameType : DbHelperSQL<M_GameType>, IGameType
    {
        public GameType() : base("GameType") { }
        #region
        /// <summary>
        /// b true inserts with ID MAX(ID)+1, and b false updates the row with model.ID.
        /// </summary>
        public int AddOrUpGameType(M_GameType model, bool b) { return AddOrUp(model, b); }
        public int DelGameType(string ids, bool b, bool isdel) { return Del(ids, b, isdel); }
        public int DelGameType(string where, bool b) { return Del(where, b); }
        public int UpDateGameType(List<string> StrValue, int ID) { return UpDate(StrValue, ID); }
        public int UpDateGameType(string strvalue, string ziduan, object id) { return UpDate(strvalue, ziduan, id); }
        public int UpDateGameType(List<string> StrValue, string IDs) { return UpDate(StrValue, IDs); }
        #endregion
    }
}
