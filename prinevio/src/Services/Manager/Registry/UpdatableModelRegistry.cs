/*
 * Holds a list of updatable models in insertion order. Registering the same model again is
 * ignored.
 */
using System.Collections.Generic;
using SeldeTo.Core.Model;
using prinevio.Sources.Model;

namespace prinevio.Sources.Services.Manager.Registry
{
    public class UpdatableModelRegistry : IUpdatableModelRegistry
    {
        private readonly List<IUpdatableModel<ModelStatus>> _registry = new List<IUpdatableModel<ModelStatus>>();

        public void Register(IUpdatableModel<ModelStatus> model) {
            // Duplicates are detected with List.Contains, which uses the model's equality.
            if (_registry.Contains(model)) {
                return;
            }
            _registry.Add(model);
        }

        public IEnumerable<IUpdatableModel<ModelStatus>> GetAll() {
            // Returns the live list itself, so later registrations show up in an enumeration
            // already handed out.
            return _registry;
        }

        public int Count => _registry.Count;
    }
}
