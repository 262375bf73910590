/*
 * Payments-and-debts model adding ForceUpdate, CancelUpdate and the loaded data on top of
 * IUpdatableModel<ModelStatus>.
 */
using prinevio.Sources.Model.PaymentsAndDebts;
using SeldeTo.Core.Model;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.PaymentsAndDebts
{
	public interface IPaymentsAndDebtsModel : IUpdatableModel<ModelStatus>
	{
		PaymentsAndDebtsData Data { get; }

		Task ForceUpdate();

		void CancelUpdate();
	}
}
