namespace Obsalia.Model
{
    /// <summary>
    /// 会员组 (table UGroup)
    /// </summary>
    public class M_UGroup
    {
        public int ID { get; set; }
        public string GroupName { get; set; }
        public int IsDel { get; set; }
    }
}
