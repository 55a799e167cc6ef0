/// <summary>
/// Holds string constants for one leaderboard id and five achievement ids, available at compile
/// time to any code that needs them.
/// </summary>
public static class ToubeyRessources
{

    public const string achievement_test5 = "YOUR_ACHIEVEMENT_ID_5";
    public const string leaderboard_toubey__score = "YOUR_LEADERBOARD_ID";
    public const string achievement_test1 = "YOUR_ACHIEVEMENT_ID_1";

    public const string achievement_test2 = "YOUR_ACHIEVEMENT_ID_2";

    public const string achievement_test3 = "YOUR_ACHIEVEMENT_ID_3";

    public const string achievement_test4 = "YOUR_ACHIEVEMENT_ID_4";

}
