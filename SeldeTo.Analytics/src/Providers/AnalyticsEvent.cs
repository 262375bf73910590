/*
 * Holds a named analytics event as a string-keyed attribute map, plus navigation fields: entry and
 * exit actions, source and destination screens, and time elapsed. The typed setters store raw
 * values, and turning them into strings is left to AnalyticsEventPostProcessor. Enumerating an
 * event yields only the attribute map, not the navigation properties. SetEnumerable wraps a
 * sequence in EnumerableWithMetadata, which carries whether a count attribute should come out with
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NormeZo.LoggerFacade;

namespace SeldeTo.Analytics.Providers
{
    public class AnalyticsEvent : IEnumerable<KeyValuePair<string, object>>
    {
        private static readonly ILogger Logger = Log.ForContext<AnalyticsEvent>();
        /// <summary>
        /// With the two-argument constructor this is the caller's own dictionary, not a copy, so
        /// writes through the indexer or the setters show up in the caller's map.
        /// </summary>
        private readonly IDictionary<string, object> _data;

        /// <summary>
        /// Action d'entrée sur la page (Appui sur le bouton Rechercher, etc.)
        /// </summary>
        public string EntryAction { get; set; }

        /// <summary>
        /// Action de sortie sur la page (Appui sur le bouton Rechercher, etc.)
        /// </summary>
        public string ExitAction { get; set; }

        /// <summary>
        /// Nom de l'événement 
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Page source (Décocher la priorité des offres, etc.)
        /// </summary>
        public string SourceScreen { get; set; }

        /// <summary>
        /// Page de sortie (Appui sur le bouton Rechercher, etc.)
        /// </summary>
        public string DestinationScreen { get; set; }

        /// <summary>
        /// Temps passé entre deux pages
        /// </summary>
        public TimeSpan Elapsed { get; set; }

        public AnalyticsEvent(string name) : this(name, new Dictionary<string, object>())
        {
        }
        public AnalyticsEvent(string name, IDictionary<string, object> attributes)
        {
            Name = name;
            _data = attributes;
        }

        /// <summary>
        /// Copies the attributes into a new Dictionary, so later writes to either event don't reach
        /// the other. The values themselves are shared, not cloned. A null source returns early and
        /// leaves every field at its default, _data included.
        /// </summary>
        internal AnalyticsEvent(AnalyticsEvent evt)
        {
            if (evt == null)
                return;

            _data = new Dictionary<string, object>(evt._data);
            EntryAction = evt.EntryAction;
            ExitAction = evt.ExitAction;
            Name = evt.Name;
            SourceScreen = evt.SourceScreen;
            DestinationScreen = evt.DestinationScreen;
            Elapsed = evt.Elapsed;
        }

        /// <summary>
        /// The getter follows the dictionary's rule for a missing key; for the Dictionary created
        /// by the one-argument constructor, that means a KeyNotFoundException. TryGetValue avoids
        /// the throw.
        /// </summary>
        public object this[string key]
        {
            get { return _data[key]; }
            set { _data[key] = value; }
        }

        public bool TryGetValue(string key, out object value)
        {
            return _data.TryGetValue(key, out value);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _data.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _data.GetEnumerator();
        }

        /// <summary>
        /// The provider runs inside the try block, so if it throws, the key keeps its previous
        /// state and the failure is only logged at Info level.
        /// </summary>
        public void TrySetValue(string key, Func<object> valueProvider)
        {
            try
            {
                this[key] = valueProvider();
            }
            catch (Exception ex)
            {
                Logger.Info("Can't set value for {0}", key, ex);
            }
        }

        public void SetBoolean(string key, bool value)
        {
            _data[key] = value;
        }

        /// <summary>
        /// The stored type depends on the input. For example, true stores the bool true (later
        /// rendered "oui"), while null with default "n/a" stores the string "n/a".
        /// </summary>
        public void SetNullableBoolean(string key, bool? value, string defaultValue)
        {
            if (value != null)
                SetBoolean(key, value.Value);
            else
                SetString(key, defaultValue);
        }

        public void SetInt(string key, int value)
        {
            _data[key] = value;
        }

        public void SetDouble(string key, double value)
        {
            _data[key] = value;
        }

        public void SetFloat(string key, float value)
        {
            _data[key] = value;
        }

        public void SetDecimal(string key, decimal value)
        {
            _data[key] = value;
        }

        public void SetString(string key, string value)
        {
            _data[key] = value;
        }

        public void SetObject(string key, object value)
        {
            _data[key] = value;
        }

        /// <summary>
        /// Only a reference to the sequence is stored. A lazy sequence is evaluated when it is
        /// post-processed, not here.
        /// </summary>
        public void SetEnumerable(string key, IEnumerable<object> value, bool includeCount = true)
        {
            _data[key] = new EnumerableWithMetadata(value, includeCount);
        }
    }

    /// <summary>
    /// Pairs a sequence with an IncludeCount flag. A plain enumerable always gets a count attribute
    /// from the post-processor; this type can drop it.
    /// </summary>
    public class EnumerableWithMetadata
    {
        public IEnumerable<object> Values { get; private set; }
        public bool IncludeCount { get; private set; }

        public EnumerableWithMetadata(IEnumerable<object> values, bool includeCount)
        {
            Values = values;
            IncludeCount = includeCount;
        }
    }
}
