/*
 * Holds the SMTP and IMAP connection settings as plain mutable fields, and defines three exception
 * types for reporting mail failures. Only the SMTP settings have a completeness check. Because
 * MailerSSLException derives from SslHandshakeException, a handler that catches the library's
 * handshake exception also catches it.
 */
using MailKit.Security;
using System;

namespace TouristMail
{
    public class MailerSMTPSession
    {
        public int Port;
        public string ServerAddress;
        public string UserName;
        public string Password;
        public string Sender;
        public string EmailAddress;
        public bool IgnoreSSLError;
        /// <summary>
        /// Auto leaves the choice of TLS mode to MailKit. Code that sets this field should change
        /// it together with Port.
        /// </summary>
        public SecureSocketOptions Security;

        public MailerSMTPSession()
        {
            Port = 0;
            ServerAddress = null;
            UserName = null;
            Password = null;
            Sender = null;
            EmailAddress = null;
            IgnoreSSLError = false;
            Security = SecureSocketOptions.Auto;
        }

        /// <summary>
        /// Returns false when Port is 0 or when ServerAddress, UserName, Password or EmailAddress
        /// is null. Empty strings pass, and Sender and IgnoreSSLError are not checked.
        /// </summary>
        public bool CheckSession()
        {
            if (Port == 0 || ServerAddress == null || UserName == null || Password == null || EmailAddress == null)
                return false;

            return true;
        }
    }

    /// <summary>
    /// The IMAP settings have no check method, so callers must confirm the fields are set before
    /// use.
    /// </summary>
    public class MailerIMAPSession
    {
        public int Port;
        public string ServerAddress;
        public string UserName;
        public string Password;
        public string Sender;
        public string EmailAddress;

        public MailerIMAPSession()
        {
            Port = 0;
            ServerAddress = null;
            UserName = null;
            Password = null;
            Sender = null;
            EmailAddress = null;
        }
    }

    class MailerSSLException : MailKit.Security.SslHandshakeException
    {
        public MailerSSLException() { }
        public MailerSSLException(string message) : base(message) { }
        public MailerSSLException(string message, Exception innerException) : base(message, innerException) { }
    }

    class MailerSessionException : System.Exception
    {
        public MailerSessionException() { }
        public MailerSessionException(string message) : base(message) { }
        public MailerSessionException(string message, Exception innerException) : base(message, innerException) { }
    }

    class MailerMessageException : System.Exception
    {
        public MailerMessageException() { }
        public MailerMessageException(string message) : base(message) { }
        public MailerMessageException(string message, Exception innerException) : base(message, innerException) { }
    }
}
