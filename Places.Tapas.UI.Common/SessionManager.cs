/*
 * Holds the current user and a logged-in flag in one shared instance reachable through Current,
 * and raises PropertyChanged only when either value changes.
 */
using System;
using System.ComponentModel;
using Windows.ApplicationModel;
using Places.Framework.Model.User;

namespace Places.Tapas.UI.Common
{
	public class SessionManager : INotifyPropertyChanged
	{
		public const string UserPropertyName = "User";
		public const string IsLoggedPropertyName = "IsLogged";

		public event PropertyChangedEventHandler PropertyChanged;

		public static SessionManager Current { get; private set; }

		private User user;

		public User User
		{
			get { return this.user; }
			set
			{
				if (this.user != value)
				{
					this.user = value;
					this.RaisePropertyChanged(UserPropertyName);
				}
			}
		}

		private bool isLogged;

		public bool IsLogged
		{
			get { return this.isLogged; }
			set
			{
				if (this.isLogged != value)
				{
					this.isLogged = value;
					this.RaisePropertyChanged(IsLoggedPropertyName);
				}
			}
		}

		public SessionManager()
		{
			// Outside the designer, creating a second instance throws; in design mode each new
			// instance replaces Current.
			if (!DesignMode.DesignModeEnabled)
			{
				if (SessionManager.Current != null)
				{
					throw new Exception("Only one session manager instance allowed");
				}
			}
			SessionManager.Current = this;
		}

		protected virtual void RaisePropertyChanged(string propertyName)
		{
			// Copying the delegate first means a handler unsubscribing between the null check and
			// the call cannot cause a null invocation.
			var handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

	}
}
