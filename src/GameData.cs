public class GameData
{
    /// <summary>
    /// The first five values are 0 to 4, because ActionManager indexes its result arrays by them.
    /// </summary>
    public enum DATA_TYPE
    {
        HEAT,
        ANGRY_LEVEL,
        FANS,
        DAYS,
        MONEY
    }

    public struct DATA_PAIR
    {
        public DATA_TYPE Type;
        public float Value;
    }
}
