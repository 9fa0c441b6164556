/*
 * Serves ISiteAd for the SiteAd table: add or update, delete by ID list and the names-and-values
 * update forward to DbHelperSQL<M_SiteAd>, which also supplies the reads.
 */
using System.Collections.Generic;
using Obsalia.IDAL;
using Obsalia.Model;

namespace Obsalia.DAL
{
    /// <summary>
    /// 广告管理数据访问类 (table SiteAd)
    /// </summary>
    public class SiteAd : DbHelperSQL<M_SiteAd>, ISiteAd
    {
        public SiteAd() : base("SiteAd") { }
        #region
        public int AddOrUpSiteAd(M_SiteAd model, bool b) { return AddOrUp(model, b); }
        public int DelSiteAd(string ids, bool b, bool isdel) { return Del(ids, b, isdel); }
        public int UpDateSiteAd(List<string>[] StrValue, int ID) { return UpDate(StrValue, ID); }
        #endregion
    }
}
