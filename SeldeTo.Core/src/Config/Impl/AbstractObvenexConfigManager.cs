using System;
using System.ComponentModel;
using System.Threading.Tasks;
using SeldeTo.Core.Services.Obvenex;
using SeldeTo.Core.Services.Obvenex.Dto;

namespace SeldeTo.Core.Config.Impl
{
    /// <summary>
    /// Base of an application configuration read from the remote parameters: Update fetches them
    /// through the params service and hands them to ParseConfig, whose setters raise
    /// PropertyChanged through OnPropertyChanged.
    /// </summary>
    public abstract class AbstractObvenexConfigManager : INotifyPropertyChanged
    {
        private readonly IObvenexParamsService _paramsService;

        protected AbstractObvenexConfigManager(IObvenexParamsService paramsService)
        {
            _paramsService = paramsService;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ConfigStatus Status { get; private set; } = ConfigStatus.NOT_INITIALIZED;

        /// <summary>
        /// A failed fetch leaves the values read last and sets Status to UNAVAILABLE.
        /// </summary>
        public async Task Update()
        {
            try
            {
                ParseConfig(await _paramsService.GetAllParams());
                Status = ConfigStatus.OK;
            }
            catch (Exception)
            {
                Status = ConfigStatus.UNAVAILABLE;
            }
            OnPropertyChanged(nameof(Status));
        }

        protected abstract void ParseConfig(IObvenexParamsDto data);

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
