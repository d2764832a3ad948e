/*
 * Enums for calendar units from day to year, time spans from day to second, and the four seasons.
 */
namespace Time
{
    public enum Unit
    {
        Day,
        Week,
        Month,
        Season,
        Year
    }

    public enum Span
    {
        Day,
        Hour,
        Minute,
        Second,
    }

    public enum Season
    {
        Spring,
        Summer,
        Autumn,
        Winter
    }
}
