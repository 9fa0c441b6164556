/*
 * Passes site-configuration reads and updates to the data-access object the factory creates.
 * GetConfig turns a config row's SiteConfig JSON into an M_Config, optionally through the shared
 * memory cache.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Obsalia.BLL.DBCache;

namespace Obsalia.BLL
{
    /// <summary>
    /// 站点配置业务逻辑类SiteConfig。
    /// </summary>
    public class bllSiteConfig
    {
        /// <summary>
        /// Created per instance by the factory; every method here delegates to it.
        /// </summary>
        private Obsalia.IDAL.ISiteConfig iSiteConfig = Obsalia.Factory.CreateIDAL.CreateSiteConfigIDAL();
        #region
        /// <summary>
        /// 返回站点配置参数
        /// </summary>
        /// <param name="id">第几个</param>
        public Obsalia.Model.M_SiteConfig GetModel(int id)
        {
            return iSiteConfig.GetModel(id);
        }

        /// <summary>
        /// With b true it serves the object cached under one fixed key; with b false it always
        /// loads row id and deserializes afresh.
        /// </summary>
        public Obsalia.Model.M_Config GetConfig(int id,bool b)
        {
            Obsalia.Model.M_Config m_Config = null;
            if (b == true)//从缓存取
            {
                DBCache<Obsalia.Model.M_Config> cc = new DBCache<Model.M_Config>();
                // The key does not include id, so once an entry is cached, every id returns the
                // config that was loaded first.
                m_Config = cc.GetCache("D7_SiteConfig");
                if (m_Config == null)
                {
                    m_Config = Obsalia.Model.JsonHelper.JsonDeserialize<Obsalia.Model.M_Config>(iSiteConfig.GetModel(id).SiteConfig);
                    // Stored with no expiry, so later UpDateSiteConfig writes reach the cached
                    // path only after this key is removed.
                    cc.SetCache("D7_SiteConfig", m_Config);
                }
            }
            else
            {
                // On the uncached path each call builds a new M_Config that reflects the current
                // row.
                m_Config = Obsalia.Model.JsonHelper.JsonDeserialize<Obsalia.Model.M_Config>(iSiteConfig.GetModel(id).SiteConfig);
            }
            return m_Config;
        }

        /// <summary>
        /// 根据Dr返回站点配置,需要转换.或自己写个返回对应字段的Model
        /// </summary>
        public Obsalia.Model.M_SiteConfig SetModel(SqlDataReader dr)
        {
            return iSiteConfig.SetModel(dr);
        }
               
        /// <summary>
        /// 自定义修改
        /// </summary>                                       
        /// <param name="StrValue">修改内容</param>
        /// <param name="ID">修改ID</param>
        public int UpDateSiteConfig(List<string> StrValue, int ID)
        {
            return iSiteConfig.UpDateSiteConfig(StrValue, ID);
        }

        /// <summary>
        /// 单个ID自定义修改
        /// </summary>                                       
        /// <param name="strvalue">修改内容</param> 
        /// <param name="ziduan">修改字段</param>
        /// <param name="id">需要修改的ID</param>
        public int UpDateSiteConfig(string strvalue, string ziduan, object id)
        {
            return iSiteConfig.UpDateSiteConfig(strvalue, ziduan, id);
        }
               

        /// <summary>
        /// 修改后返回Value
        /// </summary>
        /// <param name="name">需要返回的字段名</param>
        /// <param name="id">修改的ID</param>
        public object GetValue(string name, int id)
        {
            return iSiteConfig.GetValue(name, id);
        }

        #endregion
    }
}
