/*
 * Driver status enum, plus a generic controller holding a TStatus, pending and dirty flags, and an
 * async update.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Internal
{
    public enum UpdatableModelDriverStatus
    {
        /// <summary>
        /// First member, so default(UpdatableModelDriverStatus) is NO_INFO.
        /// </summary>
        NO_INFO,
        DISABLED,
        DEGRADED,
        OK
    }

    public interface IUpdatableModelController<TStatus>
    {
        TStatus Status { get; set; }

        bool IsUpdatePending { get; set; }

        bool IsDirty { get; set; }

        UpdatableModelDriverStatus GetDriverStatus();

        /// <summary>
        /// Takes ModelStatus rather than TStatus, whatever TStatus the controller uses.
        /// </summary>
        Task UpdateData(ModelStatus nextStatus);
    }
}
