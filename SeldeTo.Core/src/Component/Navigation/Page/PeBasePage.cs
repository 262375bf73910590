/*
 * Wraps a page and its view model, forwarding appearing, disappearing and back-button events to
 * the view model and skipping each one when the view model is null; Dispose runs a cleanup action
 * and then clears the view model.
 */
using System;
using Serilog;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page
{
	public class PeBasePage<T1, T2> where T1 : Xamarin.Forms.Page where T2 : IPePageViewModel
	{
		private T1 _page;
		private T2 _context;

		public PeBasePage(T1 page, T2 context)
		{
            _page = page;
			Vm = context;
		}

		public T2 Vm
		{
			get { return _context; }
			private set { _context = value; }
		}

		public void OnAppearing()
		{
			if (Vm != null)
			{
				Vm.OnAppearing();
			}
		}

		public void OnDisappearing()
		{
			if (Vm != null)
			{
				Vm.OnDisappearing();
			}
		}

		/// <summary>
		/// Returns true only after running a GoBackCommand that exists and can execute; any missing
		/// piece gives false.
		/// </summary>
		public bool OnBackButtonPressed()
		{
			if (Vm != null)
			{
				if (Vm.GoBackCommand != null)
				{
					if (Vm.GoBackCommand.CanExecute(null))
					{
						Vm.GoBackCommand.Execute(null);
						return true;
					}
				}
			}
			return false;
		}

		public void Dispose(Action removeListeners)
		{
			if (removeListeners != null)
			{
				removeListeners();
			}
			Vm = default(T2);
		}
	}
}
