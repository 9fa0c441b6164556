/*
 * Hands out the per-table DAL objects typed as their interfaces, a new one on each call. The DAL
 * classes keep nothing but their table name, so separate instances behave alike. The game-opening
 * DAL comes from FactoryAccess instead.
 */
using Obsalia.IDAL;

namespace Obsalia.Factory
{
    /// <summary>
    /// 创建数据访问对象
    /// </summary>
    public static class CreateIDAL
    {
        public static IAdmin CreateAdminIDAL() { return new Obsalia.DAL.Admin(); }
        public static IGameType CreateGameTypeIDAL() { return new Obsalia.DAL.GameType(); }
        public static ISiteAd CreateSiteAdIDAL() { return new Obsalia.DAL.SiteAd(); }
        public static ISiteConfig CreateSiteConfigIDAL() { return new Obsalia.DAL.SiteConfig(); }
        public static ITemp CreateTempIDAL() { return new Obsalia.DAL.Temp(); }
        public static IUGroup CreateUGroupIDAL() { return new Obsalia.DAL.UGroup(); }
        public static IUser CreateUserIDAL() { return new Obsalia.DAL.User(); }
        public static IUserGroup CreateUserGroupIDAL() { return new Obsalia.DAL.UserGroup(); }
    }
}
