/// <summary>
/// Holds leaderboard identifiers as string constants that callers look up by name.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_top100 = "LEADERBOARD_ID_PLACEHOLDER";
}
