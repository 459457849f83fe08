/*
 * Keeps one shared instance holding an event service, the current breadcrumb trail and per-object
 * bookmarks of that trail. BookmarkTrail copies whatever BreadCrumbTrail holds at call time, so
 * set the trail first.
 */
using System;
using System.Collections;

namespace Caldalix.Suite.Admin
{
	public class UIObject
	{
		public const string trailSeparator = " » ";
		private static UIObject uiObject;
		private Caldalix.EventService eventService;
		private string breadCrumbTrail;
		private IDictionary bookmarks;
		
		private UIObject()
		{
			eventService = new Caldalix.EventService();
			bookmarks = new Hashtable();
		}
		
		/// <summary>
		/// Creates the instance on the first call and returns that same one afterwards.
		/// </summary>
		public static UIObject GetInstance()
		{
			if (uiObject == null)
			{
				uiObject = new UIObject();
			}
			return uiObject;
		}
		
		public Caldalix.EventService EventService
		{
			get
			{
				return eventService;
			}
		}
    	
		public string BreadCrumbTrail
		{
			get
			{
				return breadCrumbTrail;
			}
			set
			{
				breadCrumbTrail = value;
			}
		}

		public void BookmarkTrail(object inst)
		{
			string key = GetKey(inst);
			if (bookmarks.Contains(key))
			{
				bookmarks.Remove(key);
			}
			// Removing first lets a repeat bookmark replace the old trail, because Hashtable.Add
			// throws on a duplicate key.
			bookmarks.Add(key, breadCrumbTrail);
		}

		public string GetBookmarkedTrail(object inst)
		{
			string key = GetKey(inst);
			if (bookmarks.Contains(key))
			{
				return (string)bookmarks[key];
			}
			// An object with no bookmark gets an empty string, not null.
			return "";
		}

		public void RemoveBookmark(object inst)
		{
			string key = GetKey(inst);
			if (bookmarks.Contains(key))
			{
				bookmarks.Remove(key);
			}
		}

		private string GetKey(object inst)
		{
			if (inst == null)
			{
				return "";
			}
			// For a type A.B with hash code 42 this gives "A.B-42"; every null object shares one
			// key.
			return inst.GetType().FullName + "-" + inst.GetHashCode().ToString();
		}
	}
}
