/*
 * Checks that a new MailerSMTPSession fails CheckSession and passes once port, server, user name,
 * password and email address are set.
 */
using TouristMail;
using Xunit;

namespace Tests
{
    public class TouristMailTests
    {
        [Fact]
        public void CheckSessionNeedsServerAndAccount()
        {
            var session = new MailerSMTPSession();
            Assert.False(session.CheckSession());
            session.Port = 587;
            session.ServerAddress = "mail.example.org";
            session.UserName = "kasse";
            session.Password = "secret";
            session.EmailAddress = "kasse@example.org";
            Assert.True(session.CheckSession());
        }
    }
}
