/*
 * Checks that SessionManager allows a single instance, exposed as Current, and raises
 * PropertyChanged only when IsLogged or User actually changes.
 */
using System;
using System.Collections.Generic;
using Places.Framework.Model.User;
using Places.Tapas.UI.Common;
using Xunit;

namespace Places.Tests.Notifications
{
    /// <summary>N5: one app-wide session whose login state and user raise change notices.</summary>
    [Collection("Places")]
    public class SessionManagerTests
    {
        [Fact]
        public void Session_IsSingleAndNotifiesOnlyChanges()
        {
            // Another test may already have created the session, so the existing one is reused. A
            // second construction must throw exactly Exception.
            SessionManager session = SessionManager.Current ?? new SessionManager();
            Assert.Throws<Exception>(() => new SessionManager());
            Assert.Same(session, SessionManager.Current);

            var notices = new List<string>();
            session.PropertyChanged += (sender, e) => notices.Add(e.PropertyName);
            // The login state is flipped and then set to the same value again; only the first
            // assignment may raise a notice, followed by one for User.
            bool logged = !session.IsLogged;
            session.IsLogged = logged;
            session.IsLogged = logged;
            session.User = new User();

            Assert.Equal(new[] { SessionManager.IsLoggedPropertyName, SessionManager.UserPropertyName }, notices);
            Assert.Equal(logged, SessionManager.Current.IsLogged);
        }
    }
}
