namespace BrivaRix.Android
{
    /// <summary>
    /// Части кода оператора мобильной сети.
    /// </summary>
    internal enum NerworkOperatorType
    {
        /// <summary>
        /// Код страны.
        /// </summary>
        MCC = 0,

        /// <summary>
        /// Код сети.
        /// </summary>
        MNC = 1,
    }
}
