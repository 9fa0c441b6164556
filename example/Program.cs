/*
 * Exercises the library against the database whose connection string is the first argument: it
 * stores that string in the static field every DAL call reads, adds two game types and one server
 * opening, reads a page of each back into models and prints it, then prints the site name and the
 * admin count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obsalia.BLL;
using Obsalia.BLL.gameto;
using Obsalia.DAL;
using Obsalia.Model;

// The library's example: dotnet run --project example -- "CONNECTION STRING"
DbHelperSQL.connectionString = args[0];

bllGameType gameTypes = new bllGameType();
gameTypes.AddOrUpGameType(new M_GameType { TypeName = "角色扮演", OrderID = 1 }, true);
gameTypes.AddOrUpGameType(new M_GameType { TypeName = "策略", OrderID = 2 }, true);
// By GetList's rules in the DAL these arguments ask for page 1 of 10 rows, IsDel 0 only, ascending
// by OrderID.
using (SqlDataReader dr = gameTypes.GetList(1, 10, "", "OrderID", 0, 1))
    while (dr.Read())
    {
        M_GameType type = gameTypes.SetModel(dr);
        Console.WriteLine("game type " + type.ID + ": " + type.TypeName);
    }

BLL_GameKaifu openings = new BLL_GameKaifu();
openings.AddOrUpZentaren_gamekaifu(new M_Zentaren_gamekaifu { GameName = "天龙", ServerName = "一区", KaifuTime = DateTime.Today.AddHours(10) }, true);
foreach (DataRow row in openings.GetDataTable(1, 10, "", "KaifuTime", 0).Rows)
{
    M_Zentaren_gamekaifu opening = openings.SetModel(row);
    Console.WriteLine("opening " + opening.ID + ": " + opening.GameName + " " + opening.ServerName + " " + opening.KaifuTime.ToString("yyyy-MM-dd HH:mm"));
}

M_Config config = new bllSiteConfig().GetConfig(1, false);
Console.WriteLine("site: \"" + config.SiteName + "\" " + config.SiteUrl);
Console.WriteLine("admins: " + new bllAdmin().GetCount(""));
