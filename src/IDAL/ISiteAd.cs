/*
 * SiteAd operations, met by the SiteAd class. UpDateSiteAd takes column names in StrValue[0] and
 * their values in StrValue[1], and GetCount counts matching rows other than the given ID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface ISiteAd
    {
        int AddOrUpSiteAd(M_SiteAd model, bool b);
        int DelSiteAd(string ids, bool b, bool isdel);
        M_SiteAd GetModel(int id);
        SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel);
        int GetCount(int ID, string where);
        int UpDateSiteAd(List<string>[] StrValue, int ID);
        int GetMaxID();
        object GetValue(string name, int id);
    }
}
