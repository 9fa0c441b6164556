/*
 * One Zentaren_gamekaifu row; a NULL KaifuTime column reads back as DateTime.MinValue, since
 * ToModel leaves the default in place.
 */
using System;

namespace Obsalia.Model
{
    /// <summary>
    /// 游戏开服 (table Zentaren_gamekaifu)
    /// </summary>
    public class M_Zentaren_gamekaifu
    {
        public int ID { get; set; }
        public string GameName { get; set; }
        public string ServerName { get; set; }
        public DateTime KaifuTime { get; set; }
        public int IsDel { get; set; }
    }
}
