/*
 * Contract with a single parameterless Init method.
 */
namespace prinevio.Sources.Services.Manager
{
    public interface IAppManager
    {
        void Init();
    }
}
