/*
 * Implements a tappable item view that shows a title and a check icon marking it as highlighted.
 * Its bindable properties push each new value straight into the named XAML elements, and a change
 * to Highlighted also raises HighligthChanged. On touch-up, the view first raises onItemTapped
 * with itself and then runs the bound Command, if one is set, with a null parameter.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using NormeZo.Commons.Components;

namespace prinevio.Sources.Pages.Attestations.WithPeriod.Component
{
    public partial class AttestationPeriodItem : ZaltevanGestureView, IHighlightableView
    {
        public AttestationPeriodItem()
        {
            InitializeComponent();

            // itemCommand builds a new Command on every read, so this single read fixes the
            // instance handed to the base gesture view.
            TouchUpCommand = itemCommand;
        }

        /// <summary>
        /// Both events start with a no-op delegate, so invoking them without subscribers does not
        /// throw.
        /// </summary>
        public event Action<bool> HighligthChanged = new Action<bool>(a => { });
        public event Action<AttestationPeriodItem> onItemTapped = new Action<AttestationPeriodItem>(a => { });

        /// <summary>
        /// This uses propertyChanging, so the label is updated from newValue before the stored
        /// value changes.
        /// </summary>
        public static BindableProperty TitleProperty = BindableProperty.Create(
            propertyName: "Title",
            returnType: typeof(string),
            declaringType: typeof(AttestationPeriodItem),
            defaultValue: default( string),
            propertyChanging: (bindable, oldValue, newValue) => {
                
                ((AttestationPeriodItem)bindable).TitleText.Text = (string)newValue;
            });


        public static BindableProperty HighlightedProperty = BindableProperty.Create(
            propertyName: "Highlighted",
            returnType: typeof(bool),
            declaringType: typeof(AttestationPeriodItem),
            defaultValue: default(bool), 
            propertyChanging: HandleHighlightPropertyChanged );

        public static BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(ICommand),
            declaringType: typeof(AttestationPeriodItem),
            defaultValue: default(ICommand), 
            propertyChanging: (bindable, oldValue, newValue) => {

                ((AttestationPeriodItem)bindable)._touchUpCommand = (ICommand)newValue;
            });


        ICommand _touchUpCommand = null;
        ICommand itemCommand => new Command(
            obj => {

                onItemTapped.Invoke(this);
                if(_touchUpCommand != null)
                {
                    _touchUpCommand.Execute(null);
                }
            
            
            });
        
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        
        public bool Highlighted
        {
            get { return (bool)GetValue(HighlightedProperty); }
            set { SetValue(HighlightedProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }


        /// <summary>
        /// CheckIcon is shown only while the item is highlighted, and listeners then receive the
        /// same value.
        /// </summary>
        static void HandleHighlightPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var item = (AttestationPeriodItem)bindable;

            item.CheckIcon.IsVisible = (bool)newValue;
            item.HighligthChanged((bool)newValue);

        }

     
    }
}
