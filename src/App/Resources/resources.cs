/*
 * Fixed texts for registration: a thank-you message, a purchase page address, and the recipient,
 * subject and body lines of a registration e-mail built with the mailto pattern.
 */
namespace App.Resources
{
    /// <summary>
    /// The registration strings (buy page, registration e-mail, thanks).
    /// </summary>
    internal static class resources
    {
        public const string THANK_YOU_FOR_PURCHASE = "Thank you for purchasing Apollo DataMatch. Your copy is now registered.";

        public const string BUY_APOLLO = "https://www.vendor.example/pricing";

        public const string KEY_EMAIL = "registrations@vendor.example";

        public const string REGISTRATION_EMAIL_SUBJECT = "Apollo DataMatch registration";

        /// <summary>
        /// %0D%0A is a URL-escaped CR LF, so each label ends its own line in the mail body.
        /// </summary>
        public const string EMAIL_BODY_YOUR_NAME = "Your name: %0D%0A";

        public const string EMAIL_BODY_YOUR_ADDRESS = "Your address: %0D%0A";

        public const string EMAIL_BODY_YOUR_EMAIL = "Your e-mail: %0D%0AMachine ID: ";

        // {0} address, {1} subject, {2} body
        public const string REGISTRATION_EMAIL_FORMAT = "mailto:{0}?subject={1}&body={2}";
    }
}
