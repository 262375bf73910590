/*
 * Shows one appointment's type (label and white-background image), subject, date text and comment,
 * with each value set through a bindable property. Each property's change callback writes the new
 * value into named children from the XAML. Date and Duration both feed a single date label. The
 * comment text is kept in two views, an expandable one and a fixed one, and only one of them is
 * visible at a time.
 */
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Utils;
using prinevio.Sources.Pages.Constants;
using System;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Images;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components {
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class AppointmentView : UIContentView {

    /// <summary>
    /// A change of Type sets both the type label and the image from the same enum value, so the two
    /// always match. The default is None.
    /// </summary>
    public static readonly BindableProperty TypeProperty = BindableProperty.Create(
      nameof(Type),
      typeof(AppointmentType),
      typeof(AppointmentView),
      AppointmentType.None,
      BindingMode.OneWay,
      null,
      (bindable, oldValue, newValue) => {
        var view = (AppointmentView)bindable;
        var appointmentType = (AppointmentType)newValue;

        view.TypeLabel.Text = AppointmentMakingUtils.GetAppointmentTypeLabel(appointmentType);
        view.TypeImage.Source = AppointmentMakingUtils.GetAppointmentTypeImageSourceWithWhiteBackground(appointmentType);
      });

    public static readonly BindableProperty SubjectTextProperty = BindableProperty.Create(
      nameof(SubjectText),
      typeof(string),
      typeof(AppointmentView),
      string.Empty,
      BindingMode.OneWay,
      null,
      (bindable, oldValue, newValue) => {
        var view = (AppointmentView)bindable;
        var newSubjectText = (string)newValue;

        view.SubjectLabel.Text = newSubjectText;
      });

    /// <summary>
    /// Date and Duration share UpdateDateText, which reads both current values. Changing either one
    /// rebuilds the whole label, so the order they are set in does not matter.
    /// </summary>
    public static readonly BindableProperty DateProperty = BindableProperty.Create(
      nameof(Date),
      typeof(DateTime),
      typeof(AppointmentView),
      default(DateTime),
      BindingMode.OneWay,
      null,
      (bindable, oldValue, newValue) => {
        ((AppointmentView)bindable).UpdateDateText();
      });

    public static readonly BindableProperty DurationProperty = BindableProperty.Create(
      nameof(Duration),
      typeof(int),
      typeof(AppointmentView),
      0,
      BindingMode.OneWay,
      null,
      (bindable, oldValue, newValue) => {
        ((AppointmentView)bindable).UpdateDateText();
      });

    public static readonly BindableProperty CommentTextProperty = BindableProperty.Create(
      nameof(CommentText),
      typeof(string),
      typeof(AppointmentView),
      string.Empty,
      BindingMode.OneWay,
      null,
      (bindable, oldValue, newValue) => {
        ((AppointmentView)bindable).UpdateCommentText((string)newValue);
      });


    /// <summary>
    /// This flag chooses which of the two comment views is visible. The text in the hidden view
    /// stays unchanged.
    /// </summary>
    public static readonly BindableProperty IsTextExpandableProperty = BindableProperty.Create(
      nameof(IsTextExpandable),
      typeof(bool),
      typeof(AppointmentView),
      false,
      BindingMode.OneWay,
      null,
      (bindable, oldValue, newValue) => {
        ((AppointmentView)bindable).UpdateIsCommentExpandable((bool)newValue);
      });

    /// <summary>
    /// Change callbacks fire only when a value changes, so the default comment values would never
    /// reach the views without the calls below.
    /// </summary>
    public AppointmentView() {
      // InitializeComponent must run first, because the Update methods use child views that it
      // creates.
      InitializeComponent();
      UpdateIsCommentExpandable(IsTextExpandable);
      UpdateCommentText(CommentText);
    }

    private void UpdateDateText() {
      // FormatDateText gets Date and Duration through the getters, so it always sees the latest
      // pair even when only one of them changed.
      DateLabel.Text = AppointmentMakingUtils.FormatDateText(Date, Duration);
    }

    private void UpdateCommentText(string comment) {
      // Both views get the same text, so toggling IsTextExpandable later shows the current comment
      // without setting it again.
      CommentViewExpandable.Text = comment;
      CommentViewFixed.Text = comment;
    }

    private void UpdateIsCommentExpandable(bool isExpandable) {
      // The two assignments are opposites, so exactly one comment view is visible: with false (the
      // default) the fixed view shows.
      CommentViewExpandable.IsVisible = isExpandable;
      CommentViewFixed.IsVisible = !isExpandable;
    }

    public AppointmentType Type {
      get { return (AppointmentType)GetValue(TypeProperty); }
      set { SetValue(TypeProperty, value); }
    }

    public string SubjectText {
      get { return (string)GetValue(SubjectTextProperty); }
      set { SetValue(SubjectTextProperty, value); }
    }

    public DateTime Date {
      get { return (DateTime)GetValue(DateProperty); }
      set { SetValue(DateProperty, value); }
    }

    public int Duration {
      get { return (int)GetValue(DurationProperty); }
      set { SetValue(DurationProperty, value); }
    }

    public string CommentText {
      get { return (string)GetValue(CommentTextProperty); }
      set { SetValue(CommentTextProperty, value); }
    }

    public bool IsTextExpandable {
      get { return (bool)GetValue(IsTextExpandableProperty); }
      set { SetValue(IsTextExpandableProperty, value); }
    }
  }
}
