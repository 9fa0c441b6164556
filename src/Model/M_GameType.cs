/*
 * One GameType row, mapped by name onto its columns by DbHelperSQL<M_GameType>; the example sorts
 * by OrderID.
 */
namespace Obsalia.Model
{
    /// <summary>
    /// 游戏分类 (table GameType)
    /// </summary>
    public class M_GameType
    {
        public int ID { get; set; }
        public string TypeName { get; set; }
        public int OrderID { get; set; }
        public int IsDel { get; set; }
    }
}
