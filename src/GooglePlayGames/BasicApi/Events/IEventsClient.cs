using GooglePlayGames.BasicApi;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Interface for an events client.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events.
        /// </summary>
        /// <param name="source">The datasource (cache or network).</param>
        /// <param name="callback">The callback to return the events when fetched.</param>
        void FetchAllEvents(DataSource source, System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches an event with a given id.
        /// </summary>
        /// <param name="source">The datasource (cache or network).</param>
        /// <param name="eventId">The event identifier.</param>
        /// <param name="callback">The callback to return the event, if it exists.</param>
        void FetchEvent(DataSource source, string eventId, System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event. All progress on the events is local, and the
        /// progress will be reported to the server the next time the user
        /// has called "load events" (which all games should do as the start of
        /// the game).
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">Number of steps to increment by, must be
        /// greater than zero.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
