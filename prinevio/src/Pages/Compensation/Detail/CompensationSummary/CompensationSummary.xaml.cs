/*
 * Code-behind for a summary stack layout that loads its children from XAML and exposes three of
 * its named child views, so outside code can reach the expandable area, its title control and the
 * payment history gesture view.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Compensation.Detail.Components;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Views.Labels;
using SeldeTo.Core.Localization;

namespace prinevio.Sources.Pages.Compensation.Detail.CompensationSummary
{
	public partial class CompensationSummary : StackLayout
	{
        public CompensationSummary()
		{
			// This must run first, because it assigns the named fields that the three properties
			// below return.
			InitializeComponent();
		}

	    public StackLayout ExpandableView
	    {
	        get
	        {
	            return CompensationExpandableView;
	        }
	    }

	    public CompensationTitle ExpandableViewAction
	    {
	        get
	        {
	            return CompensationExpandableViewAction;
	        }
	    }

	    public ZaltevanGestureView PaymentHistoricGestureView
	    {
	        get
	        {
	            return paymentHistoricGestureView;
	        }
	    }
	}
}
