/*
 * Shared helpers: message-type and language enums, HTML mail sending through the configured SMTP
 * settings, and random password generation.
 */
using System;
using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text;

namespace Helper
{
    public static class Common
    {
        public enum ERROR_MESSAGE_TYPE
        {
            Success,
            Error,
            Warning,
            MSG_INFORMATION,
            FAILURE,
            ERROR,
            /// <summary>
            /// SUCCESS is an alias of Success (both 0, so they compare equal), while ERROR and
            /// Error are distinct values.
            /// </summary>
            SUCCESS = Success
        }

        public enum LANGUAGE
        {
            BL = 27
        }

        /// <summary>
        /// Sends an HTML mail through the SmtpClient settings of web.config (system.net/mailSettings).
        /// </summary>
        public static void SendEmail(string to, string subject, string body)
        {
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient())
            {
                // Add parses the address, so an empty or malformed to throws before anything is
                // sent.
                message.To.Add(to);
                message.Subject = subject;
                message.Body = body;
                message.IsBodyHtml = true;
                // Mono's SmtpClient reads only the network part of mailSettings: apply the pickup folder here.
                SmtpSection settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                // Only the pickup-directory mode is copied; for network delivery the client keeps
                // the settings it read itself.
                if (settings != null && settings.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                {
                    client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    client.PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation;
                }
                client.Send(message);
            }
        }

        public static string GenerateRandomPassword(int length)
        {
            // The alphabet leaves out I, O, l, 0 and 1; each character is drawn independently of
            // the others.
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";
            Random random = new Random();
            StringBuilder password = new StringBuilder();
            // A length of 0 or less gives an empty string, since the loop does not run.
            for (int i = 0; i < length; i++)
            {
                password.Append(chars[random.Next(chars.Length)]);
            }
            return password.ToString();
        }
    }
}
