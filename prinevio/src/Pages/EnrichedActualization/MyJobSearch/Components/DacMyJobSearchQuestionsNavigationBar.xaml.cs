/*
 * Xamarin.Forms header bar for the question and answer screens that shows a back button, a
 * category icon, a title and a separator line. Each bindable property has a change callback that
 * copies the new value into a child element created from the XAML by InitializeComponent. Values
 * only flow from the binding into the children; nothing is read back. A callback fires only when
 * the value differs from the current one, so binding a property to its default of null leaves the
 * child's XAML value in place.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
   /// <summary>
   /// Navigation bar à utiliser dans des catégories liées à des questions/réponses du labo de compétences
   /// </summary>
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class DacMyJobSearchQuestionsNavigationBar
   {
      /// <summary>
      /// Title property
      /// </summary>
      public static readonly BindableProperty TitleProperty = BindableProperty.Create(
         "Title", typeof(string), typeof(DacMyJobSearchQuestionsNavigationBar), null, BindingMode.OneWay,
         null, (bindable, oldValue, newValue) =>
         {
            // The property is registered with this control as its declaring type, so the bindable
            // is an instance of this class and its children already exist.
            var navigationBar = (DacMyJobSearchQuestionsNavigationBar)bindable;
            navigationBar.TitleLabel.Text = (string)newValue;
         });

      /// <summary>
      /// IconCategory property
      /// </summary>
      public static readonly BindableProperty IconCategoryProperty = BindableProperty.Create(
         "IconCategory", typeof(string), typeof(DacMyJobSearchQuestionsNavigationBar), null, BindingMode.OneWay,
         null, (bindable, oldValue, newValue) =>
         {
            var navigationBar = (DacMyJobSearchQuestionsNavigationBar)bindable;
            // The string becomes an ImageSource through Xamarin.Forms' implicit conversion from a
            // string, which treats it as a file name or a URI.
            navigationBar.IconCategoryImage.Source = (string)newValue;
         });

      /// <summary>
      /// SeparatorColor property
      /// </summary>
      public static readonly BindableProperty SeparatorColorProperty = BindableProperty.Create("SeparatorColor",
         typeof(Color), typeof(DacMyJobSearchQuestionsNavigationBar), default(Color), BindingMode.OneWay, null,
         (bindable, oldValue, newValue) =>
         {
            var navigationBar = (DacMyJobSearchQuestionsNavigationBar)bindable;
            navigationBar.SeparatorView.BackgroundColor = (Color)newValue;
         });

      /// <summary>
      /// GoBackCommand property
      /// </summary>
      public static readonly BindableProperty GoBackCommandProperty = BindableProperty.Create(
         "GoBackCommand", typeof(ICommand), typeof(DacMyJobSearchQuestionsNavigationBar), null, BindingMode.OneWay,
         null, (bindable, oldValue, newValue) =>
         {
            var navigationBar = (DacMyJobSearchQuestionsNavigationBar)bindable;
            // Swapping the command rewires the back button's click; the previous command is
            // dropped.
            navigationBar.GoBackButton.ClickedCommand = (ICommand)newValue;
         });

      /// <summary>
      /// Constructor
      /// </summary>
      public DacMyJobSearchQuestionsNavigationBar()
      {
         // This must run before any callback above, since they write into children that exist only
         // after it.
         InitializeComponent();
      }

      /// <summary>
      /// Titre de la catégorie.
      /// </summary>
      public string Title
      {
         // Going through the bindable property lets bindings reach the change callback, which
         // updates TitleLabel.
         get => (string)GetValue(TitleProperty);
         set => SetValue(TitleProperty, value);
      }

      /// <summary>
      /// Image path or URI for the category icon, forwarded to IconCategoryImage.
      /// </summary>
      public string IconCategory
      {
         get => (string)GetValue(IconCategoryProperty);
         set => SetValue(IconCategoryProperty, value);
      }

      /// <summary>
      /// Couleur du séparateur
      /// </summary>
      public Color SeparatorColor
      {
         get => (Color)GetValue(SeparatorColorProperty);
         set => SetValue(SeparatorColorProperty, value);
      }

      /// <summary>
      /// Commande déclenchée quand on clique sur le lien de retour
      /// </summary>
      public ICommand GoBackCommand
      {
         get => (ICommand)GetValue(GoBackCommandProperty);
         set => SetValue(GoBackCommandProperty, value);
      }
   }
}
