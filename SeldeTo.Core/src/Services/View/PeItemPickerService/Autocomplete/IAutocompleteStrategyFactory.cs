/*
 * A factory returns an autocomplete strategy for each StrategyType. Execute takes a keyword, a
 * non-generic data list and an object-to-string converter, and returns a list.
 */
using System;
using System.Collections;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete
{
	public enum StrategyType
	{
		CONTAINS,
		CONTAINS_CASE_SENSITIVE,
		WORD_START_WITH,
		WORD_START_WITH_CASE_SENSITIVE
	}

	public interface IAutocompleteStrategyFactory
	{
		IAutocompleteStrategy Create(StrategyType type);
	}

	public interface IAutocompleteStrategy
	{
		IList Execute(string keyWord, IList dataSource, Func<object, string> stringConverter);
	}
}
