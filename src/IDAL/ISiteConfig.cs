/*
 * Read and update access to SiteConfig rows, met by the SiteConfig class; it has no add or delete
 * member.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Obsalia.Model;

namespace Obsalia.IDAL
{
    public interface ISiteConfig
    {
        M_SiteConfig GetModel(int id);
        M_SiteConfig SetModel(SqlDataReader dr);
        int UpDateSiteConfig(List<string> StrValue, int ID);
        int UpDateSiteConfig(string strvalue, string ziduan, object id);
        object GetValue(string name, int id);
    }
}
