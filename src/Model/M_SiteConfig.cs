namespace Obsalia.Model
{
    /// <summary>
    /// 站点配置 (table SiteConfig): SiteConfig holds the settings as JSON
    /// </summary>
    public class M_SiteConfig
    {
        public int ID { get; set; }
        public string SiteConfig { get; set; }
    }
}
