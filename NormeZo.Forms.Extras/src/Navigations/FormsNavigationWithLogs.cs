/*
 * Wraps an INavigation so that every stack-changing call first prints a line naming the method and
 * its arguments through the supplied printer, then delegates to the inner navigation. The line is
 * printed before delegation, so it appears even when the inner call throws. Return values and
 * tasks from the inner navigation are handed back unchanged, and nothing is awaited or logged
 * after completion.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations
{
    public class FormsNavigationWithLogs : INavigation
    {
        /// <summary>
        /// The wrapped navigation receives every call after it is logged, and it also supplies both
        /// stack properties.
        /// </summary>
        private readonly INavigation _navigation;
        private readonly Action<string> _printer;

        /// <summary>
        /// Neither argument is checked, so a null printMethod surfaces as an exception at the first
        /// logged call, not here.
        /// </summary>
        public FormsNavigationWithLogs(INavigation navigation, Action<string> printMethod)
        {
            _navigation = navigation;
            _printer = printMethod;
        }

        public void InsertPageBefore(Page page, Page before)
        {
            // Pages are formatted through string interpolation, so a null page prints as an empty
            // value and any other page prints its ToString() result.
            _printer.Invoke($"Navigation->InsertPageBefore : page={page}, before={before}");
            _navigation.InsertPageBefore(page, before);
        }

        public Task<Page> PopAsync()
        {
            // Parameterless overloads log "no parameter" and call the matching inner overload,
            // leaving the animation default to the wrapped navigation.
            _printer.Invoke("Navigation->PopAsync : no parameter");
            return _navigation.PopAsync();
        }

        public Task<Page> PopAsync(bool animated)
        {
            _printer.Invoke($"Navigation->PopAsync : animated={animated}");
            return _navigation.PopAsync(animated);
        }

        public Task<Page> PopModalAsync()
        {
            _printer.Invoke("Navigation->PopModalAsync : no parameter");
            return _navigation.PopModalAsync();
        }

        public Task<Page> PopModalAsync(bool animated)
        {
            _printer.Invoke($"Navigation->PopModalAsync : animated={animated}");
            return _navigation.PopModalAsync(animated);
        }

        public Task PopToRootAsync()
        {
            _printer.Invoke("Navigation->PopToRootAsync : no parameter");
            return _navigation.PopToRootAsync();
        }

        public Task PopToRootAsync(bool animated)
        {
            _printer.Invoke($"Navigation->PopToRootAsync : animated={animated}");
            return _navigation.PopToRootAsync(animated);
        }

        public Task PushAsync(Page page)
        {
            _printer.Invoke($"Navigation->PushAsync : page={page}");
            return _navigation.PushAsync(page);
        }

        public Task PushAsync(Page page, bool animated)
        {
            _printer.Invoke($"Navigation->PushAsync : page={page}, animated={animated}");
            return _navigation.PushAsync(page, animated);
        }

        public Task PushModalAsync(Page page)
        {
            _printer.Invoke($"Navigation->PushModalAsync : page={page}");
            return _navigation.PushModalAsync(page);
        }

        public Task PushModalAsync(Page page, bool animated)
        {
            _printer.Invoke($"Navigation->PushModalAsync : page={page}, animated={animated}");
            return _navigation.PushModalAsync(page, animated);
        }

        public void RemovePage(Page page)
        {
            _printer.Invoke($"Navigation->RemovePage : page={page}");
            _navigation.RemovePage(page);
        }

        /// <summary>
        /// Stack reads are forwarded without logging.
        /// </summary>
        public IReadOnlyList<Page> ModalStack { get => _navigation.ModalStack; }
        public IReadOnlyList<Page> NavigationStack { get => _navigation.NavigationStack; }
    }
}
