/*
 * One SiteAd row; DbHelperSQL<M_SiteAd> maps each property to the same-named column.
 */
namespace Obsalia.Model
{
    /// <summary>
    /// 广告 (table SiteAd)
    /// </summary>
    public class M_SiteAd
    {
        public int ID { get; set; }
        public string AdName { get; set; }
        public string AdCode { get; set; }
        public int IsDel { get; set; }
    }
}
