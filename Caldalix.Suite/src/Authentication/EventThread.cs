/*
 * Wraps a login form and a work handler. Constructing it disables the form's controls and shows
 * the initial status message. DoWork then runs the handler with the form as sender and the given
 * work arguments.
 */
using System.ComponentModel;
using Caldalix.UI;

namespace Caldalix.Suite.Authentication
{
	public class EventThread
	{  
		private LoginForm form;
		private System.EventHandler handler;
        private string initialMessage;

		public EventThread( LoginForm form, System.EventHandler  handler, string initialMessage)
		{
			this.form = form;
			this.handler = handler;
            this.initialMessage = initialMessage;
			form.ControlsEnabled = false;
            form.ShowStatus(true, initialMessage, -1, null);

		}
		public void DoWork(DoWorkEventArgs e)
		{
            handler(form, e);
		}
        public string InitialMessage
        {
            get { return initialMessage; }
        }
	}
}
