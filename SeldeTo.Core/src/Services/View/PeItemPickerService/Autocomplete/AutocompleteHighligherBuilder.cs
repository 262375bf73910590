/*
 * Highlights autocomplete matches in three steps. A factory picks a builder for a HighlighterType,
 * the builder binds a keyword, and the resulting highlighter returns a list of Range values for
 * one item string.
 */
using SeldeTo.Core.Utils;
using System;
using System.Collections.Generic;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete
{
	public enum HighlighterType
	{
		NONE,
		CONTAINS,
		CONTAINS_CASE_SENSITIVE,
		WORD_START_WITH,
		WORD_START_WITH_CASE_SENSITIVE
	}

	public interface IAutocompleteHighlighter
	{
		List<Range> GetHighlightRanges(string item);
	}

	public interface IAutocompleteHighlighterBuilderFactory
	{
		IAutocompleteHighlighterBuilder Create(HighlighterType type);
	}

	public interface IAutocompleteHighlighterBuilder
	{
		IAutocompleteHighlighter Build(string keyword);
	}
}
