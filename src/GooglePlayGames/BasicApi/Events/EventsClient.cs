/*
 * Declares an events client that fetches all events, or one event by id, from cache or network
 * with a status callback, and increments an event by steps.
 */
namespace GooglePlayGames.BasicApi.Events
{
    using System.Collections.Generic;

    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2
    }

    public interface IEventsClient
    {
        void FetchAllEvents(DataSource source,
            System.Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(DataSource source, string eventId, System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// uint means the step count cannot be negative.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
