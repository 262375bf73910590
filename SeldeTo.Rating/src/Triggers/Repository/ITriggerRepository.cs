/*
 * Stores and retrieves a trigger's integer state by key.
 */
namespace SeldeTo.Rating.Triggers.Repository
{
    public interface ITriggerRepository
    {
        void Save(string key, int triggerCurrentState);

        int Load(string key);
    }
}
