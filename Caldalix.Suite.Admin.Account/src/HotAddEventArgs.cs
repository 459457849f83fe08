/*
 * Event arguments that carry a single User, set after construction.
 */
using System;
using Caldalix.Suite.Data;

namespace  Caldalix.Suite.Admin.Account
{
	public class HotAddEventArgs : EventArgs
	{
		User user;
		public HotAddEventArgs()
		{
		}
		public User User
		{
			get{ return user;}
			set{ user = value;}
		}
	}
}
