/*
 * Page configuration carrying two extra flags, login required and login page, both false unless
 * given to the constructor and still settable afterwards.
 */
using System;
using NormeZo.Forms.Extras.Navigations.Configurations;

namespace prinevio.Sources.Services.Authenticated
{
    public class LoginPageConfiguration : PageConfiguration
    {
        public LoginPageConfiguration(string pageKey, Type pageType, bool noHistory = false, bool isLoginRequired = false, bool isLoginPage = false) : base(pageKey, pageType, noHistory)
        {
            IsLoginRequired = isLoginRequired;
            IsLoginPage = isLoginPage;
        }
        
        public bool IsLoginRequired { get; set; }
        
        public bool IsLoginPage { get; set; }
    }
}
