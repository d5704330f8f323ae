/// <summary>
/// Holds five achievement identifier strings as constants; because they are const, their values
/// compile into each caller, so editing one requires rebuilding those callers.
/// </summary>
public static class GPGSIds {
    public const string achievement_candy_princess_run_1 = "ACHIEVEMENT_ID_PLACEHOLDER_1";
    public const string achievement_candy_princess_run_2 = "ACHIEVEMENT_ID_PLACEHOLDER_2";
    public const string achievement_candy_princess_run_3 = "ACHIEVEMENT_ID_PLACEHOLDER_3";
    public const string achievement_candy_princess_run_4 = "ACHIEVEMENT_ID_PLACEHOLDER_4";
    public const string achievement_candy_princess_run_5 = "ACHIEVEMENT_ID_PLACEHOLDER_5";
}
