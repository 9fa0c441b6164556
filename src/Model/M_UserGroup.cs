namespace Obsalia.Model
{
    /// <summary>
    /// 用户组 (table UserGroup)
    /// </summary>
    public class M_UserGroup
    {
        public int ID { get; set; }
        public string GroupName { get; set; }
        public int IsDel { get; set; }
    }
}
