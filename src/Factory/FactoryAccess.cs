/*
 * Makes a new Zentaren_gamekaifu DAL on each call, typed so that its IDataReader interface members
 * are reachable.
 */
using Obsalia.IDAL;

namespace Obsalia.Factory
{
    /// <summary>
    /// 创建游戏开服数据访问对象
    /// </summary>
    public static class FactoryAccess
    {
        public static IZentaren_gamekaifu CreateZentaren_gamekaifuIDAL() { return new Obsalia.DAL.Zentaren_gamekaifu(); }
    }
}
