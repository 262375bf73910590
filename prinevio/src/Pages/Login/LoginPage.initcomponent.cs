/*
 * Builds the login page's interface at run time: it loads the XAML markup bound to LoginPage, then
 * resolves each named element of that markup and stores it in the page's field of the same name.
 * The rest of the partial class can then reach the navigation bar, the error area, the three
 * entries with their validators, the save checkbox button and the login button.
 */
using prinevio.Sources.Constants;
using prinevio.Sources.Pages.Component;
using SeldeTo.Core.Component.Navigation.Page;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MyResource = prinevio.Sources.Res.AppResources;

namespace prinevio.Sources.Pages.Login
{
    public partial class LoginPage : PeContentPage, IPageWithNavigationBar
    {
        /// <summary>
        /// Must run before any code of the partial class touches these fields, since until then
        /// they are not set from the markup.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // Loading comes first because the FindByName calls below search the name scope that
            // this load builds.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::prinevio.Sources.Pages.Login.LoginPage));
            // Each string passed here must equal an x:Name in the markup, and the type argument
            // must fit that element's type.
            this.NavigationBar = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::SeldeTo.Core.Component.NavigationBar>((global::Xamarin.Forms.Element)this, "NavigationBar");
            this.ErrorMessageLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>((global::Xamarin.Forms.Element)this, "ErrorMessageLayout");
            this.ErrorMessage = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>((global::Xamarin.Forms.Element)this, "ErrorMessage");
            this.LoginIdLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::NormeZo.Commons.Components.ZaltevanStackLayout>((global::Xamarin.Forms.Element)this, "LoginIdLayout");
            this.MyLoginEntry = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::prinevio.Sources.Pages.Login.Components.LoginEntry>((global::Xamarin.Forms.Element)this, "MyLoginEntry");
            this.LoginValidator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::NormeZo.Commons.Behaviors.RegexValidator>((global::Xamarin.Forms.Element)this, "LoginValidator");
            this.CheckButton = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::prinevio.Sources.Pages.Component.CheckButton>((global::Xamarin.Forms.Element)this, "CheckButton");
            this.MyPasswordEntry = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::prinevio.Sources.Pages.Component.EntrySelector>((global::Xamarin.Forms.Element)this, "MyPasswordEntry");
            this.PasswordValidator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::NormeZo.Commons.Behaviors.RegexValidator>((global::Xamarin.Forms.Element)this, "PasswordValidator");
            this.MyPostCodeEntry = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::prinevio.Sources.Pages.Component.EntrySelector>((global::Xamarin.Forms.Element)this, "MyPostCodeEntry");
            // The postcode uses RegexWithMinValidator, while the identifier and password use
            // RegexValidator.
            this.PostcodeValidator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::NormeZo.Commons.Behaviors.RegexWithMinValidator>((global::Xamarin.Forms.Element)this, "PostcodeValidator");
            this.BtnLogin = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::NormeZo.Commons.Components.ZaltevanNativeButton>((global::Xamarin.Forms.Element)this, "BtnLogin");
        }
    }
}
