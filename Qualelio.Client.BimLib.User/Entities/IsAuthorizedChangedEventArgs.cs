/*
 * Event data that UserDataService raises once login data is stored, carrying the new state and the
 * user name.
 */
using System;

namespace Qualelio.Client.BimLib.User.Entities
{
	public class IsAuthorizedChangedEventArgs : EventArgs
	{
		public bool IsAuthorized { get; set; }
		public string UserName { get; set; }
	}
}
