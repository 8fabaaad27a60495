namespace ObviLix
{
    /// <summary>
    /// The field limits the add-in's pages and the quote replies show.
    /// </summary>
    public static class Boundary
    {
        public static class MaxString
        {
            public const int LENGTH = 255;
            public const int NAME_LENGTH = 80;
            public const int DESCRIPTION_LENGTH = 1024;
        }

        public static class MaxDecimal
        {
            public const decimal REVENUE = 999999999999.99m;
        }
    }
}
