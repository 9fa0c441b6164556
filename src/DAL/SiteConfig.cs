/*
 * Serves ISiteConfig for the SiteConfig table, with only its two update forms forwarded to
 * DbHelperSQL<M_SiteConfig>; GetModel, SetModel and GetValue are inherited.
 */
using System.Collections.Generic;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 站点配置数据访问类 (table SiteConfig)
    /// </summary>
    public class SiteConfig : DbHelperSQL<M_SiteConfig>, ISiteConfig
    {
        public SiteConfig() : base("SiteConfig") { }
        #region
        public int UpDateSiteConfig(List<string> StrValue, int ID) { return UpDate(StrValue, ID); }
        public int UpDateSiteConfig(string strvalue, string ziduan, object id) { return UpDate(strvalue, ziduan, id); }
        #endregion
    }
}
