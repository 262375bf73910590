/*
 * A vertical stack of three labels: a bold title, a body read as HTML, then the version text. Each
 * bindable property has a change callback that copies the new value into its own label. The
 * callback runs only when the value differs from the default, null. The labels start empty until
 * values are set.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Information
{
    /// <summary>
    /// Terms of use: a title, the HTML body and the market version of the application.
    /// </summary>
    public class CGUComponent : StackLayout
    {
        private readonly Label _titleLabel;
        private readonly Label _bodyLabel;
        private readonly Label _versionLabel;

        public static readonly BindableProperty CGUTitleProperty =
            BindableProperty.Create(nameof(CGUTitle), typeof(string), typeof(CGUComponent), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CGUComponent)bindable)._titleLabel.Text = (string)newValue);

        public static readonly BindableProperty CGUHtmlBodyProperty =
            BindableProperty.Create(nameof(CGUHtmlBody), typeof(string), typeof(CGUComponent), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CGUComponent)bindable)._bodyLabel.Text = (string)newValue);

        public static readonly BindableProperty MarketVersionProperty =
            BindableProperty.Create(nameof(MarketVersion), typeof(string), typeof(CGUComponent), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CGUComponent)bindable)._versionLabel.Text = (string)newValue);

        public CGUComponent()
        {
            _titleLabel = new Label { FontAttributes = FontAttributes.Bold };
            // TextType.Html makes the label interpret the body string as markup instead of showing
            // the tags as text.
            _bodyLabel = new Label { TextType = TextType.Html };
            _versionLabel = new Label();

            // The order in which children are added fixes the display order: title, body, then
            // version underneath.
            Children.Add(_titleLabel);
            Children.Add(_bodyLabel);
            Children.Add(_versionLabel);
        }

        public string CGUTitle
        {
            get { return (string)GetValue(CGUTitleProperty); }
            set { SetValue(CGUTitleProperty, value); }
        }

        public string CGUHtmlBody
        {
            get { return (string)GetValue(CGUHtmlBodyProperty); }
            set { SetValue(CGUHtmlBodyProperty, value); }
        }

        public string MarketVersion
        {
            get { return (string)GetValue(MarketVersionProperty); }
            set { SetValue(MarketVersionProperty, value); }
        }

        /// <summary>
        /// Measures the texts again, for instance after the page size changed.
        /// </summary>
        public void ForceUpdate()
        {
            // InvalidateMeasure asks the layout to measure this stack and its labels again. It
            // changes no text and reads no property.
            InvalidateMeasure();
        }
    }
}
