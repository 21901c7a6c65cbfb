namespace App2
{
    /// <summary>
    /// Usability hints shown on the pages.
    /// </summary>
    public static class Usabilidade
    {
        /// <summary>
        /// One sentence for each focus mode, then what the highlighting means.
        /// </summary>
        public const string StatisticsIssue = "Focus a row to chart the counts of that column, or a column to chart that count for every column. Highlighted cells show possible data problems.";
    }
}
