/*
 * Supplies the main page type by returning, on every Resolve call, the Type given to its
 * constructor.
 */
using System;

namespace SeldeTo.Core.Components.Onboarding.Services
{
    class DefaultMainPageResolver : IOnboardingMainPageResolver
    {
        readonly Type _mainPageType;

        public DefaultMainPageResolver(Type mainPageType)
        {
            // Stored without any null or Page-type check.
            _mainPageType = mainPageType;
        }

        public Type Resolve()
        {
            return _mainPageType;
        }
    }
}
