/*
 * With JsonHelper's defaults, JSON keys must match these names exactly, case included; missing
 * keys leave null.
 */
namespace Obsalia.Model
{
    /// <summary>
    /// 站点配置 JSON (M_SiteConfig.SiteConfig)
    /// </summary>
    public class M_Config
    {
        public string SiteName { get; set; }
        public string SiteUrl { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
    }
}
