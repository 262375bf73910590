/*
 * Wraps a Xamarin.Forms INavigation so that registered multipage containers appear to callers as
 * their individual child pages. Configure records which child page types belong to which multipage
 * type, and InitializeWithForms supplies the wrapped navigation that every navigation member
 * reads. Pushing a child page either builds its multipage by reflection, passing the child to its
 * constructor, or switches the multipage already on top, while popping steps back inside a
 * multipage before leaving it. NavigationStack flattens multipages into their children, and modal
 * calls and pop-to-root go straight to the wrapped navigation.
 */
using SeldeTo.Core.Component.Navigation.Page;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.Navigation.Impl
{

    /// <summary>
    /// Provides multipage navigation in addition to the already-existing Xamarin.Forms NavigationController
    /// Register this class against <see cref="IPeMultiNavigation"/> contract
    /// </summary>
    public class PeMultiNavigation : IPeMultiNavigation
    {

        #region Constructor

        public PeMultiNavigation()
        {
        }

        #endregion



        /// <summary>
        /// Must run before any push, pop, remove, insert or stack read, since all of them
        /// dereference the wrapped navigation stored here; calling it again replaces it.
        /// </summary>
        public void InitializeWithForms(INavigation navigation)
        {
            _baseNavigation = navigation;
        }

        #region Fields

        /// <summary>
        /// Maps each multipage type to the child page types it hosts; the list given to Configure
        /// is stored by reference, so later changes to that list change the lookup.
        /// </summary>
        protected readonly Dictionary<Type, List<Type>> _pagesWithInternalNavigation = new Dictionary<Type, List<Type>>();

        INavigation _baseNavigation;

        #endregion

        #region Construct

        /// <summary>
        /// Declare a page as a page with internal navigation behaviour
        /// </summary>
        /// <param name="multiPageType">The multipage type</param>
        /// <param name="childType">All multipage-sub-pages</param>
        public void Configure(Type multiPageType, List<Type> childType)
        {
            // Dictionary.Add throws ArgumentException if the same multipage type is configured
            // twice.
            _pagesWithInternalNavigation.Add(multiPageType, childType);
        }
        #endregion

        #region Manipulation methods
        public void RemovePage(Page pageToRemove)
        {
            Type multiPageType = GetTypeForPageWithInternalNavigation(pageToRemove);
            if(multiPageType != null)
            {
                // Only the first stack entry whose exact type is the configured multipage type is
                // used; if none is found, the page is not removed at all.
                foreach (Page p in _baseNavigation.NavigationStack)
                {
                    PeMultiPage multiPage = p as PeMultiPage;
                    if (p.GetType() == multiPageType
                        && multiPage != null)
                    {
                        multiPage.RemovePage(pageToRemove);
                        //If not childs remaining
                        if (multiPage.Children.Count == 0)
                        {
                            // When the last child goes, the container itself leaves the wrapped
                            // stack; the break right after stops enumerating a stack that may just
                            // have changed.
                            _baseNavigation.RemovePage(multiPage);
                        }
                        break;
                    }
                }
            }
            else
            {
                // Pages whose type no multipage lists sit directly on the wrapped stack and are
                // removed from it.
                _baseNavigation.RemovePage(pageToRemove);
            }
        }

        /// <summary>
        /// If no multipage on the wrapped stack contains before, before itself is used as the
        /// anchor.
        /// </summary>
        public void InsertPageBefore(Page page, Page before)
        {
            // A child from the flattened stack is not on the wrapped stack: insert before its multipage.
            _baseNavigation.InsertPageBefore(page, _baseNavigation.NavigationStack.FirstOrDefault(p => p is PeMultiPage m && m.Children.Contains(before)) ?? before);
        }

        /// <summary>
        /// Delegates with animation on, so a child page still goes through the multipage handling
        /// of the two-argument overload.
        /// </summary>
        public Task PushAsync(Page page)
        {
            return PushAsync(page, true);
        }

        /// <summary>
        /// Delegates with animation on, so a multipage with several children still steps back
        /// internally.
        /// </summary>
        public Task<Page> PopAsync()
        {
            return PopAsync(true);
        }


        public Task PopToRootAsync()
        {
            return _baseNavigation.PopToRootAsync();
        }

        /// <summary>
        /// Modal pages bypass the multipage mapping and go straight to the wrapped navigation.
        /// </summary>
        public Task PushModalAsync(Page page)
        {
            return _baseNavigation.PushModalAsync(page);
        }

        public Task<Page> PopModalAsync()
        {
            return _baseNavigation.PopModalAsync();
        }

        /// <summary>
        /// If the page is part of multipage, display it instead of creating a new multipage
        /// </summary>
        public async Task PushAsync(Page page, bool animated)
        {
            // A null result means the page type is not listed under any multipage; otherwise the
            // check below reads the top of the wrapped stack, which must then hold at least one
            // page.
            Type multiPageType = GetTypeForPageWithInternalNavigation(page);
            if(multiPageType != null)
            {
                //Checker  si la dernière page est une multii
                if(_baseNavigation.NavigationStack.LastOrDefault().GetType() != multiPageType)
                {                    
                    // A new container is built with the child as its single constructor argument:
                    // a configured MultiA listing ChildB becomes new MultiA(childB).
                    await _baseNavigation.PushAsync(TransformKeyToPage(multiPageType, page));                    
                }
                else
                {
                    PeMultiPage multipage = _baseNavigation.NavigationStack.LastOrDefault() as PeMultiPage;
                    if(multipage != null)
                    {
                        // The top page already has the multipage type, so it switches to the child
                        // instead of stacking a second container; if that page is not a
                        // PeMultiPage, nothing happens.
                        multipage.GoToPage(page);
                    }                   
                }
            }
            else
            {
                await _baseNavigation.PushAsync(page, animated);
            }                            
        }

        /// <summary>
        /// Create an view that can be push to Application's Navigation Service
        /// </summary>
        public Page TransformKeyToPage(Type type, params object[] parameters)
        {
            ConstructorInfo ctor = null;
            // An explicit null array selects the parameterless constructor; a call with no
            // arguments passes an empty array and reaches the same kind of constructor through the
            // count check below.
            if (parameters == null)
            {
                ctor = type.GetTypeInfo().DeclaredConstructors.FirstOrDefault(c => !c.IsStatic && !c.GetParameters().Any());                
            }
            else
            {
                // Declared constructors include non-public ones; the first in declaration order is
                // taken whose parameter count matches and whose parameter types each accept the
                // argument's runtime type at that position.
                ctor = type.GetTypeInfo().DeclaredConstructors.FirstOrDefault(c =>
                {
                    ParameterInfo[] ctorParameters = c.GetParameters();
                    return !c.IsStatic && ctorParameters.Count() == parameters.Length && AllParametersAreIdentical(ctorParameters, parameters);
                });                
            }

            if (ctor == null)
            {
                throw new InvalidOperationException("No suitable constructor found for type " + type);
            }

            // The cast uses as, so a type that is not a Page yields null rather than an exception.
            return ctor.Invoke(parameters) as Page;
        }

        /// <summary>
        /// Compares by position and relies on the caller having matched the lengths; a parameter of
        /// type Page accepts a ChildB argument because Page is assignable from ChildB.
        /// </summary>
        private bool AllParametersAreIdentical(ParameterInfo[] methodParameters, object[] parameters)
        {
            for (int i = 0; i < methodParameters.Length; i++)
            {
                if(methodParameters[i].ParameterType != parameters[i].GetType() 
                    && !methodParameters[i].ParameterType.GetTypeInfo().IsAssignableFrom(parameters[i].GetType().GetTypeInfo()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Si page de multipage+ plusieurs enfants, remonter vers les enfants, sinon remonter de page normalement
        /// </summary>
        public async Task<Page> PopAsync(bool animated)
        {
            // Reads the top of the wrapped stack, so that stack must not be empty.
            Page currentPeage = _baseNavigation.NavigationStack.LastOrDefault();
            Type currentType = currentPeage.GetType();
            PeMultiPage multiPage = currentPeage as PeMultiPage;
            // Only a top page whose exact type is configured as a multipage and that holds more
            // than one child steps back internally; with a single child, the whole container is
            // popped.
            if (_pagesWithInternalNavigation.ContainsKey(currentType)
                && multiPage != null
                && multiPage.Children.Count > 1)
            {
                multiPage.GoToPreviousPage();
                // The multipage itself is returned, not a removed page, since nothing leaves the
                // wrapped stack.
                return currentPeage;
            }
            return await _baseNavigation.PopAsync(animated);
        }

        public Task PopToRootAsync(bool animated)
        {
            return _baseNavigation.PopToRootAsync(animated);
        }

        public Task PushModalAsync(Page page, bool animated)
        {
            return _baseNavigation.PushModalAsync(page, animated);
        }

        public Task<Page> PopModalAsync(bool animated)
        {
            return _baseNavigation.PopModalAsync(animated);
        }
        #endregion

        #region INavigation Implementation
        public IReadOnlyList<Page> NavigationStack
        {
            get {

                // Builds a new list on each read, replacing every multipage in place by its
                // children in order, so wrapped [A, M(B, C)] reads as [A, B, C]; editing the
                // result does not change navigation.
                IList<Page> unpackedPages = new List<Page>();
                foreach (Page p in _baseNavigation.NavigationStack)
                {
                    if(p is PeMultiPage)
                    {
                        foreach (Page child in (p as PeMultiPage).Children)
                        {
                            unpackedPages.Add(child);
                        }
                    }
                    else
                    {
                        unpackedPages.Add(p);
                    }
                }
                return unpackedPages as IReadOnlyList<Page>;
            }       
        }

        public IReadOnlyList<Page> ModalStack
        {
            get { return _baseNavigation.ModalStack; }
        }

        #endregion

        #region Service
        /// <summary>
        /// Get multipage type for a page
        /// </summary>
        public Type GetTypeForPageWithInternalNavigation(Page page)
        {
            // Scans in dictionary enumeration order and returns the first multipage whose list
            // holds the page's exact type; subclasses of a listed type do not match.
            foreach (var item in _pagesWithInternalNavigation)
            {
                if(item.Value.Contains(page.GetType()))
                {
                    return item.Key;
                }
            }
            return null;
        }
        #endregion

    }
}
