using System.Collections.Generic;
using System.Text.RegularExpressions;
using JetBrains.Annotations;
using prinevio.Sources.Model.Form.Fields;
using NormeZo.Utils.Extensions.Strings;
using SeldeTo.GED;

namespace prinevio.Sources.Model.Extensions
{
    /// <summary>
    /// Validators for form fields. Each one clears the field's errors first unless clear is false,
    /// which lets several checks add to one error list, and returns field.IsValid rather than the
    /// result of its own check, so an error left by an earlier check still makes it return false.
    /// </summary>
    public static class ValidableFieldExtensions
    {
        /// <summary>
        /// Allows an empty string, so on its own it does not make a value mandatory.
        /// </summary>
        private const string RE_NUMERIC = @"^[0-9]*$";
        /// <summary>
        /// Accepts "12", "12.5", "12,50" and "", but not "12." or "12.345"; a dot and a comma are
        /// both accepted as the decimal separator.
        /// </summary>
        private const string RE_NUMERIC_2DECIMALS = @"^[0-9]*([.,][0-9]{1,2})?$";

        public static bool ValidateWithRegex([NotNull] this IValidableField<string> field, string regexPattern, string message, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            // on valide uniquement si on a une valeur
            if (field.Value != null && !Regex.Match(field.Value, regexPattern).Success)
            {
                field.AddError(message);
            }

            return field.IsValid;
        }

        public static bool IsNumericField([NotNull] this IValidableField<string> field, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            // Any int that parses passes, including a negative one or one with surrounding spaces;
            // a null or empty value fails.
            bool isFieldValid = int.TryParse(field.Value, out var _);

            if (!isFieldValid)
            {
                // The format is used with no arguments, so it must not hold placeholders like {0}.
                field.AddError(string.Format(messageFormat));
            }

            return field.IsValid;
        }

        public static bool ValidateNumeric([NotNull] this IValidableField<string> field, int min, int max, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            // TryParse comes first, so a null value fails before Regex.Match sees it. The regex
            // then rejects what TryParse would accept, such as "-3" or " 3".
            var isValid = int.TryParse(value, out var intValue) &&
                          intValue >= min &&
                          intValue <= max &&
                          Regex.Match(value, RE_NUMERIC).Success;

            if (!isValid)
            {
                // {0} is filled with min and {1} with max.
                field.AddError(string.Format(messageFormat, min, max));
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide un montant
        /// </summary>
        public static bool ValidateNumeric([NotNull] this IValidableField<string> field, decimal min, decimal max, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            // An unparseable value becomes zero, so it still passes when min is zero or less; the
            // regex below is what rejects it.
            var number = value.ToDecimal(decimal.Zero);

            var isValid = number >= min &&
                          number <= max &&
                          value != null &&
                          Regex.Match(value, RE_NUMERIC_2DECIMALS).Success;

            if (!isValid)
            {
                field.AddError(string.Format(messageFormat, min, max));
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide une date
        /// </summary>
        /// <param name="messageFormat">format du message, où {0} correspond au numéro min et où {1} correspond au max</param>
        public static bool ValidateDate([NotNull] this IValidableField<System.DateTime> field, System.DateTime? min, System.DateTime? max, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            // default(DateTime) counts as "no date" and always fails. A null min or max makes its
            // comparison false, so that bound is not checked.
            if (value == default || value < min || value > max)
            {
                field.AddError(string.Format(messageFormat, min, max));
            }

            return field.IsValid;
        }

        public static bool ValidateMandatoryDate([NotNull] this IValidableField<System.DateTime> field, bool isDateDefined, string message, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            // Whether a date was entered is decided by the caller; the field's value is not read.
            if (!isDateDefined)
            {
                field.AddError(message);
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide un date minimum
        /// </summary>
        /// <param name="messageFormat">format du message, où {0} correspond au min</param>
        public static bool ValidateMinDate([NotNull] this IValidableField<System.DateTime> field, System.DateTime min, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            if (value == default || value < min)
            {
                field.AddError(string.Format(messageFormat, min));
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide un date maximale
        /// </summary>
        /// <param name="messageFormat">format du message, où {0} correspond au max</param>
        public static bool ValidateMaxDate([NotNull] this IValidableField<System.DateTime> field, System.DateTime max, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            if (value == default || value > max)
            {
                field.AddError(string.Format(messageFormat, max));
            }

            return field.IsValid;
        }


        public static bool ValidateDate([NotNull] this IValidableField<System.DateTime?> field, System.DateTime? min, System.DateTime? max, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            // A null value is accepted; use ValidateMandatory as well when the date is required.
            if (value != null && (value < min || value > max))
            {
                field.AddError(string.Format(messageFormat, min, max));
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide un date minimum
        /// </summary>
        /// <param name="messageFormat">format du message, où {0} correspond au min</param>
        public static bool ValidateMinDate([NotNull] this IValidableField<System.DateTime?> field, System.DateTime min, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            if (value != null && value < min)
            {
                field.AddError(string.Format(messageFormat, min));
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide un date maximale
        /// </summary>
        /// <param name="messageFormat">format du message, où {0} correspond au max</param>
        public static bool ValidateMaxDate([NotNull] this IValidableField<System.DateTime?> field, System.DateTime max, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            if (value != null && value > max)
            {
                field.AddError(string.Format(messageFormat, max));
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide une saisie en vérifiant si c'est pas vide
        /// </summary>
        /// <param name="messageFormat">format du message, où {0} correspond au numéro min et où {1} correspond au max</param>
        public static bool ValidateText([NotNull] this IValidableField<string> field, int minlen, int maxlen, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            // Whitespace-only text fails even when minlen is 0. Lengths are counted on the raw
            // value, spaces included.
            if (string.IsNullOrWhiteSpace(value) || value.Length < minlen || value.Length > maxlen)
            {
                field.AddError(string.Format(messageFormat, minlen, maxlen));
            }

            return field.IsValid;
        }

        /// <summary>
        /// Same check, called with named arguments (min:, max:, errorMessage:); always clears the
        /// field's errors first.
        /// </summary>
        public static bool ValidateText([NotNull] this IValidableField<string> field, int min, int max, string errorMessage)
        {
            return field.ValidateText(min, max, errorMessage, true);
        }

        /// <summary>
        /// Valide si le texte n'est pas vide.
        /// </summary>
        /// <param name="messageFormat">message à afficher</param>
        public static bool ValidateMandatory([NotNull] this IValidableField<string> field, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            if (string.IsNullOrWhiteSpace(value))
            {
                field.AddError(messageFormat);
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide si la liste est vide.
        /// </summary>
        /// <param name="messageFormat">message à afficher</param>
        public static bool ValidateMandatory<T>([NotNull] this IValidableField<IList<T>> field, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            // Unlike ValidateMinMax, a null list fails here.
            if (value == null || value.Count == 0)
            {
                field.AddError(messageFormat);
            }

            return field.IsValid;
        }

        /// <summary>
        /// Valide si la valeur est vide.
        /// </summary>
        /// <param name="messageFormat">message à afficher</param>
        public static bool ValidateMandatory<T>([NotNull] this IValidableField<T> field, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            // For a value type T this check never fails, because the value is never null.
            if (value == null)
            {
                field.AddError(messageFormat);
            }

            return field.IsValid;
        }


        /// <summary>
        /// Valide la saisie par rapport à une taille min et une taille max
        /// </summary>
        /// <param name="messageFormat">message à afficher. Format {0} => min, {1} => max</param>
        public static bool ValidateMinMax<T>([NotNull] this IValidableField<IList<T>> field, int min, int max, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            var value = field.Value;

            // A null list passes, whatever min is.
            if (value != null)
            {
                if (value.Count < min || value.Count > max)
                {
                    field.AddError(string.Format(messageFormat, min, max));
                }
            }            

            return field.IsValid;
        }

        /// <summary>
        /// Same check, called with named arguments (min:, max:, errorMessage:); always clears the
        /// field's errors first.
        /// </summary>
        public static bool ValidateMinMax<T>([NotNull] this IValidableField<IList<T>> field, int min, int max, string errorMessage)
        {
            return field.ValidateMinMax(min, max, errorMessage, true);
        }

        /// <summary>
        /// Valide les fichiers pour vérifier la taille cumulée des fichiers.
        /// </summary>
        public static bool ValidateMaxFileSize([NotNull] this IValidableField<IList<IUploadableFile>> field, double max, string messageFormat, bool clear = true)
        {
            if (clear)
            {
                field.ClearErrors();
            }

            long totalSize = 0;
            // The list must not be null, because the foreach below would throw.
            var uploadableFiles = field.Value;

            foreach (var uploadableFile in uploadableFiles)
            {
                totalSize += uploadableFile.Size;
            }

            // Bytes to mebibytes; for example, 3 files of 1048576 bytes give 3.0, which passes
            // when max is 3.
            var floatSize = totalSize / 1048576f;

            if (floatSize > max)
            {
                field.AddError(string.Format(messageFormat, max));
            }

            return field.IsValid;
        }

        /// <summary>
        /// Same check, called with named arguments (maxMb:, errorMessage:); always clears the
        /// field's errors first.
        /// </summary>
        public static bool ValidateMaxFileSize([NotNull] this IValidableField<IList<IUploadableFile>> field, double maxMb, string errorMessage)
        {
            return field.ValidateMaxFileSize(maxMb, errorMessage, true);
        }
    }
}
