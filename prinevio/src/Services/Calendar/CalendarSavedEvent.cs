/*
 * Record of one calendar event created by the app, serialized with short JSON names. Equality and
 * hashing use only Id, so two records with the same Id are equal even when their dates or type
 * differ.
 */
using System;
using Newtonsoft.Json;
using NormeZo.Calendar;

namespace prinevio.Sources.Services.Calendar
{
    public sealed class CalendarSavedEvent
    {
        public CalendarSavedEvent(string id, CalendarEventType eventType, DateTime refDate, DateTime eventDate)
        {
            Id = id;
            ReferenceDate = refDate;
            EventDate = eventDate;
            EventType = eventType;
        }

        [JsonProperty("id")]
        public string Id { get; }

        [JsonProperty("dt")]
        public DateTime ReferenceDate { get; private set; }

        [JsonProperty("dte")]
        public DateTime EventDate { get; private set; }

        [JsonProperty("t")]
        public CalendarEventType EventType { get; private set; }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is CalendarSavedEvent && ((CalendarSavedEvent) obj).Id.Equals(Id);
        }
    }
}
