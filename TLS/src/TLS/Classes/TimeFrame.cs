/*
 * Relative time ranges, ordered from Today back to Older.
 */
namespace TLS.Classes
{
  public enum TimeFrame
  {
    Today,
    Yesterday,
    EarlierThisWeek,
    LastWeek,
    EarlierThisMonth,
    LastMonth,
    EarlierThisYear,
    LastYear,
    Older,
  }
}
