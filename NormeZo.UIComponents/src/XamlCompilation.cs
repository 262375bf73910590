using Xamarin.Forms.Xaml;

// The library's XAML is compiled when it builds, against this assembly: loaded at run time, a view's
// XAML would resolve its bare clr-namespace prefixes in the assembly of an app's subclass.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
