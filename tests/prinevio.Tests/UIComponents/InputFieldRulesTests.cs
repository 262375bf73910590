/*
 * Builds design-system input fields on the test Forms platform and checks four things. The number
 * field undoes edits that break its digit limits. The text area truncates at MaxLength and updates
 * its remaining-characters label. A validator attached to a field acts on the field's inner input.
 * Accessibility traits parse from XAML text.
 */
using System;
using NormeZo.UIComponents.Controls.InputFields;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using NormeZo.UIComponents.Utils.Accessibility;
using prinevio.Tests.Support;
using SeldeTo.DesignSystem.Components.InputFields.Validators;
using Xamarin.Forms;
using Xunit;

namespace prinevio.Tests.UIComponents
{
    /// <summary>
    /// The input rules of the design-system fields, set up as the app's forms set them: the
    /// back-to-work simulator's salary field and the appointment comment area with its validator.
    /// </summary>
    public class InputFieldRulesTests
    {
        public InputFieldRulesTests()
        {
            // Must run before any view is created. xUnit calls the constructor again for each
            // test.
            FormsPlatform.Init();
        }

        /// <summary>Rejects digits, the way a page's validator undoes a rejected edit.</summary>
        class NoDigitsValidator : DSInputViewValidator
        {
            protected override void HandleOnBindableTextChanged(object sender, TextChangedEventArgs args)
            {
                // Restores the previous text whenever the new text has a digit. The restored text
                // has no digits, so the change it triggers is left alone.
                if (args.NewTextValue != null && System.Linq.Enumerable.Any(args.NewTextValue, char.IsDigit))
                {
                    ((InputView)sender).Text = args.OldTextValue;
                }
            }
        }

        [Fact]
        public void Salary_field_takes_numbers_within_its_digit_limits_and_undoes_other_keystrokes()
        {
            // "1234567" has 7 whole digits against a limit of 6, and "12,345" has 3 decimals
            // against 2. Each is undone to the last accepted "1234,5", and Value stays 1234.5.
            var field = new DSNumberField { WholePartMaxDigits = 6, DecimalPartMaxDigits = 2, StringFormat = "F2" };
            var input = (Entry)field.InputContent;

            input.Text = "1234,5";
            Assert.Equal(1234.5m, field.Value);

            input.Text = "1234567";
            Assert.Equal("1234,5", input.Text);
            input.Text = "12,345";
            Assert.Equal("1234,5", input.Text);
            input.Text = "12a";
            Assert.Equal("1234,5", input.Text);
            Assert.Equal(1234.5m, field.Value);

            // A dot is accepted as the decimal separator as well as a comma. Clearing the text
            // sets Value to null.
            input.Text = "12.25";
            Assert.Equal(12.25m, field.Value);

            input.Text = "";
            Assert.Null(field.Value);
        }

        [Fact]
        public void Comment_area_cuts_text_at_MaxLength_and_counts_the_characters_left()
        {
            var area = new DSTextArea { MaxLength = 5 };
            // The counter is a named label inside the area's input content.
            var counter = ((DSInputTextArea)area.InputContent).FindByName<Label>("CharactersCountLabel");

            // Seven characters are cut to 5, which leaves 0 and uses the singular form. Then "abc"
            // leaves 2 and uses the plural.
            area.Text = "abcdefg";
            Assert.Equal("abcde", area.Text);
            Assert.Equal("0 caractère restant", counter.Text);

            area.Text = "abc";
            Assert.Equal("2 caractères restants", counter.Text);
        }

        [Fact]
        public void A_validator_on_a_field_watches_the_input_inside_it_and_needs_one()
        {
            var area = new DSTextArea();
            area.Behaviors.Add(new NoDigitsValidator());

            area.Text = "Merci";
            // The behavior is on the area, but it reverts the inner input's edit.
            area.Text = "Merci 2";
            Assert.Equal("Merci", area.Text);

            // A layout with no input inside refuses the validator. Assert.Throws needs exactly
            // Exception, not a subclass.
            Assert.Throws<Exception>(() => new StackLayout { Children = { new Label() } }.Behaviors.Add(new NoDigitsValidator()));
        }

        [Fact]
        public void Accessibility_traits_written_in_xaml_combine_and_an_unknown_one_is_refused()
        {
            var converter = new AccessibleTraitTypeConverter();

            // Comma-separated names combine with bitwise OR. A misspelt name throws.
            Assert.Equal(AccessibleTrait.Button | AccessibleTrait.Header, converter.ConvertFromInvariantString("Button,Header"));
            Assert.Throws<InvalidOperationException>(() => converter.ConvertFromInvariantString("Buton"));
        }
    }
}
