/// <summary>
/// Lists the two language choices, ENG and RUS, as enum values.
/// </summary>
public enum Language
{
    ENG,
    RUS,
}
