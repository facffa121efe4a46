/*
 * Static lookup tables used by the menu scripts: the faction enum, each shell's faction, shells
 * with videos and their video names, the 360 video list and a bar height.
 */
using System.Collections.Generic;

public class GameData {

    /// <summary>
    /// Values below None index the faction icon list in ContentScroller1; None gets no faction
    /// icon, and Count serves only as a bound.
    /// </summary>
    public enum Factions
    {
        RogueOne = 0,
        Empire,
        Rebel,
        FirstOrder,
        BobaFett,
        None,
        Count,
    }

    /// <summary>
    /// Twelve entries, the same count as VideoList.
    /// </summary>
    public static readonly List<int> ShellIndexVideoList = new List<int> { 3, 5, 7, 8, 10, 12, 31, 32, 33,34,35,36};
    public static readonly List<string> VideoList = new List<string> { "xwing_m", "milleniumfalcon_m", "deathstar_m", "imperialshuttle_m",
        "slavei_m", "atat_m", "naboocruiser_m", "anakinpodracer_m","calamaristarcruiser_m", "snowspeeder_m", "speederbike_m","atst_m"};
    /// <summary>
    /// This field is static but not readonly, so other code can change it at run time.
    /// </summary>
    public static float VideoBarHeight = 1500f;

    /// <summary>
    /// Read with the zero-based shell index; it holds 37 entries and must cover every index below
    /// AmmountOfImages.
    /// </summary>
    public static List<Factions> FactionList = new List<Factions>
    {
        Factions.Rebel,
        Factions.Rebel,
        Factions.Rebel,
        Factions.Rebel,
        Factions.Rebel,
        Factions.Rebel,
        Factions.Empire,
        Factions.Empire,
        Factions.None,
        Factions.BobaFett,
        Factions.Empire,
        Factions.Empire,
        Factions.RogueOne,
        Factions.RogueOne,
        Factions.RogueOne,
        Factions.RogueOne,
        Factions.RogueOne,
        Factions.RogueOne,
        Factions.Empire,
        Factions.Empire,
        Factions.Empire,
        Factions.Empire,
        Factions.Empire,
        Factions.RogueOne,
        Factions.Rebel,
        Factions.Rebel,
        Factions.Rebel,
        Factions.None,
        Factions.Rebel,
        Factions.None,
        Factions.None,
        Factions.None,
        Factions.None,
        Factions.Rebel,
        Factions.Rebel,
        Factions.Empire,
        Factions.Empire
    };

    public static readonly List<int> Video360List = new List<int> { 27,28};


}
