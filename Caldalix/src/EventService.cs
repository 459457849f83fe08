using System;
using System.Collections.Generic;

namespace Caldalix
{
	/// <summary>
	/// Encapsulates a subscriber to an event.
	/// </summary>
	public class SinkHolder
	{
		private string key;
		private IEventSink sink;
		private bool notify;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sink">Sink to receive notification of an event.</param>
		/// <param name="notify">If true then call Sink.Notify for the event, otherwise
		/// queue the event using EventService.Publish and retrieve the event using
		/// EventService.GetAndClearEventData.</param>
		public SinkHolder(IEventSink sink, bool notify) 
		{
			// The sink reference is kept only for notify sinks; queued sinks are found later by
			// key alone, so Sink is null for them.
			if (notify)
			{
				this.sink = sink;
			}
			this.key = GetKey(sink);
			this.notify = notify;
		}

		#region Properties

		/// <summary>
		/// Get the sink instance that is registered for the event.
		/// </summary>
		public IEventSink Sink
		{
			get
			{
				return this.sink;
			}
		}

		/// <summary>
		/// Get the unique key for the sink.
		/// </summary>
		public string Key
		{
			get
			{
				return this.key;
			}
		}

		/// <summary>
		/// Get whether the sink is to be called to receive an event,
		/// or is to retrieve an event that was posted to the service.
		/// </summary>
		public bool Notify
		{
			get
			{
				return this.notify;
			}
		}

		#endregion

		/// <summary>
		/// Creates key for sink.
		/// </summary>
		/// <param name="sink">Sink to query for a key.</param>
		/// <returns>Key for the sink.</returns>
		public static string GetKey(IEventSink sink)
		{
			// Two sinks of the same type with equal hash codes get the same key and share one
			// queue slot, and removing one may remove the other.
			return sink.GetType().FullName + "-" + sink.GetHashCode().ToString();
		}
	}


	/// <summary>
	/// This class manages event subscribers and sends/stores events. For sinks that are registered to
	/// requrest notification, the event is sent immediately to the sink. All other sinks can query the
	/// service for event data that has been published for them. In this way, sinks don't have to
	/// register for every event.
	/// </summary>
	public class EventService
	{
		/// <summary>
		/// Event object to its subscribers, in subscription order; duplicates are allowed.
		/// </summary>
		private IDictionary<object, IList<SinkHolder>> registeredEvents;
		/// <summary>
		/// Event object to queued data, keyed by sink key; each key holds only the newest data.
		/// </summary>
		private IDictionary<object, IDictionary<string, object>> publishedEvents;

		/// <summary>
		/// Constructor.
		/// </summary>
		public EventService()
		{
			this.registeredEvents = new Dictionary<object,IList<SinkHolder>> ();
			this.publishedEvents = new Dictionary<object,IDictionary<string,object>>();
		}

		/// <summary>
		/// Subscribe to an event. Subscribers are called by the event service each time an event of this type occurs.
		/// </summary>
		/// <param name="eventObj">The event to subscribe to.</param>
		/// <param name="sink">The sink to call.</param>
		/// <param name="notify">If true then the sink is called to receive the event with the event data passed as the event 
		/// argument. If this parameter is false then the event data is retrieved by calling GetAndClearEventData.</param>
		public void Subscribe(object eventObj, IEventSink sink, bool notify)
		{
			//look up the event to see if it exists in the dictionary. If not, add it
			IList<SinkHolder> value = null;
			// Keys are compared with the event object's Equals and GetHashCode, and a null
			// eventObj throws.
			if (this.registeredEvents.ContainsKey(eventObj))
			{
				value = this.registeredEvents[eventObj];
			}
			else
			{
				value = new List<SinkHolder>();
				// Once added, an event's list is never removed, even when it becomes empty.
				this.registeredEvents.Add(eventObj, value);
			}

			//add the sink to the table
			value.Add(new SinkHolder(sink, notify));
		}

		/// <summary>
		/// Unsubscribes an observer for the event.
		/// </summary>
		/// <param name="eventObj">Event of interest.</param>
		/// <param name="sink">Observer to notify when event happens if published.</param>
		public void Unsubscribe(object eventObj, IEventSink sink)
		{
			//look up the event to see if it exists in the dictionary
			IList<SinkHolder> value = null;
			if (this.registeredEvents.ContainsKey(eventObj))
			{
				value = this.registeredEvents[eventObj];
				IEnumerator<SinkHolder> enumerator = value.GetEnumerator();
				while (enumerator.MoveNext())
				{
					SinkHolder holder = enumerator.Current;
					// Only the first matching holder is removed, so a sink subscribed twice must
					// unsubscribe twice.
					if (holder.Key == SinkHolder.GetKey(sink))
					{
						value.Remove(holder);
						// Breaking right after Remove avoids moving the enumerator on a modified
						// list, which would throw.
						break;
					}					
				}
			}
		}

		/// <summary>
		/// Publish an event. Sinks registered for notification of events of this type are called immediately; for all other
		/// registered sinks the event data is stored until they retrieve it using GetAndClearEventData.
		/// </summary>
		/// <param name="eventObj">Event that occurred.</param>
		/// <param name="eventData">Data associated with event.</param>
		public void Publish(object eventObj, object eventData)
		{
			// Null is rejected because GetAndClearEventData returns null to mean no data is
			// waiting.
			if (eventData == null)
			{
				throw new Exception("EventService.Publish() failed: eventData cannot be null.");
			}

            // Publishing an event with no subscribers does nothing, and nothing is queued for
            // sinks that subscribe later.
            if (this.registeredEvents.ContainsKey(eventObj))
            {
                IDictionary<string, object> publishData;

                foreach (SinkHolder holder in this.registeredEvents[eventObj])
                {
                    // Notify sinks are called synchronously in the publisher's thread; if one
                    // throws, the remaining holders are skipped.
                    if (holder.Notify)
                        holder.Sink.Notify(eventObj, eventData);
                    else
                    {
                        //look up the event to see if it exists in the published events
                        publishData = null;
                        if (this.publishedEvents.ContainsKey(eventObj))
                        {
                            publishData = this.publishedEvents[eventObj];                        
                        }
                        else
                        {
                            publishData = new Dictionary<string, object>();                        
                            this.publishedEvents.Add(eventObj, publishData);
                        }

                        // Queued data is overwritten, not accumulated: two publishes before a
                        // fetch leave only the second.
                        if (publishData.ContainsKey(holder.Key))
                        {
                            publishData.Remove(holder.Key);
                        }
                        publishData.Add(holder.Key, eventData);
                    }
                }
            }
		}

		/// <summary>
		/// If this sink was not registered for notification, it can retrieve the event from this service.
		/// </summary>
		/// <param name="eventObj">The event of interet.</param>
		/// <param name="sink">The sink expecting notification of the event.</param>
		public object GetAndClearEventData(object eventObj, IEventSink sink)
		{
            // Data is returned at most once per publish; a second call returns null until the next
            // publish.
            if (this.publishedEvents.ContainsKey(eventObj))
            {
                IDictionary<string, object> valueDict = this.publishedEvents[eventObj];
                string key = SinkHolder.GetKey(sink);
                if ( valueDict.ContainsKey(key))
                {
                    object eventData = valueDict[key];

                    //clear the event that was just retrieved
                    valueDict.Remove(key);
                    return eventData;
                }
            }
            return null;
		}

		/// <summary>
		/// Clears all registered and published events.
		/// </summary>
		public void Clear()
		{
			// Pending queued data is dropped along with the subscriptions.
			this.registeredEvents.Clear();
			this.publishedEvents.Clear();
		}
	}
}
