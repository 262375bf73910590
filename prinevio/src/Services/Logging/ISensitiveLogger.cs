/*
 * Logging contract in which every call carries two message templates, a default one and a filtered
 * one, plus one shared set of property values, so that an implementation can pick which template
 * to emit. It covers six levels from Verbose to Fatal, each with and without an exception.
 */
using System;
namespace prinevio.Sources.Services.Logging
{
    public interface ISensitiveLogger
    {
		/// <summary>
		/// Both templates are filled from the same propertyValues array, so their placeholders must
		/// consume the values in the same order.
		/// </summary>
		void Debug(string defaultTemplate, string filteredTemplate, params object[] propertyValues);
        void Debug(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues);

        void Error(string defaultTemplate, string filteredTemplate, params object[] propertyValues);
        void Error(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues);

        void Fatal(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues);
        void Fatal(string defaultTemplate, string filteredTemplate, params object[] propertyValues);

        void Information(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues);
        void Information(string defaultTemplate, string filteredTemplate, params object[] propertyValues);

        void Verbose(string defaultTemplate, string filteredTemplate, params object[] propertyValues);
        void Verbose(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues);

        void Warning(string defaultTemplate, string filteredTemplate, params object[] propertyValues);
        void Warning(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues);
    }
}
