/*
 * One Temp row; DbHelperSQL<M_Temp> writes every property except ID and fills them by column name.
 */
namespace Obsalia.Model
{
    /// <summary>
    /// 模版 (table Temp)
    /// </summary>
    public class M_Temp
    {
        public int ID { get; set; }
        public string TempName { get; set; }
        public string TempContent { get; set; }
        public int IsDel { get; set; }
    }
}
