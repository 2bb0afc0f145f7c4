/// <summary>
/// Lock state of a bus; stored as an int pref, 0 is LOCKED and 1 is UNLOCKED.
/// </summary>
public enum Bus_Unlocked_Status
{
    LOCKED,
    UNLOCKED
}
