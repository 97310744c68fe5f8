namespace IxsaRia.Resources
{
    /// <summary>
    /// The app's texts.
    /// </summary>
    public static class Strings
    {
        public const string AppTitle = "IxsaRia";

        public const string Ok = "OK";

        /// <summary>
        /// The station's number, dialled by the phone button.
        /// </summary>
        public const string TelephonNumber = "+41440000000";

        public const string TvGuide = "TV guide";

        public const string NoConnection = "No connection: the TV guide could not be loaded.";
    }
}
