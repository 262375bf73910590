/*
 * A configuration source, identified by an ID, that asynchronously applies itself to a settable
 * configuration.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;

namespace prinevio.Sources.Services.Configuration
{
    public interface IConfigurationProvider
    {
        string ID { get; }

        Task ApplyConfiguration(ISettableConfiguration configuration);
    }
}
