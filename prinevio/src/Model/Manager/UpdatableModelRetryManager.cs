using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using NormeZo.Time.Timer;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.Manager
{
    /// <summary>
    /// Counts the registered models left UNAVAILABLE. While there are some, Timer counts down the
    /// seconds before a retry may be asked; Update then updates them again.
    /// </summary>
    public class UpdatableModelRetryManager : IUpdatableModelRetryManager
    {
        public const string PROPERTY_NAME_NB_MODEL_UNAVAILABLE = "nbModelUnavailable";
        public const string PROPERTY_NAME_UPDATE_TIMER = "updateTimer";
        public const int RETRY_DELAY_IN_SECONDS = 10;

        private static readonly ILogger Logger = Log.ForContext<UpdatableModelRetryManager>();

        private readonly object _lock = new object();
        private readonly List<IUpdatableModel<ModelStatus>> _models = new List<IUpdatableModel<ModelStatus>>();
        private readonly ITimer _countdown;
        private int _nbModelUnavailable;
        private int _timer;

        public event PropertyChangedEventHandler PropertyChanged;

        public UpdatableModelRetryManager(ITimerFactory timerFactory)
        {
            _countdown = timerFactory.Create();
        }

        public int Timer
        {
            get => _timer;
            private set
            {
                if (_timer != value)
                {
                    _timer = value;
                    OnPropertyChanged(PROPERTY_NAME_UPDATE_TIMER);
                }
            }
        }

        public int NbModelUnavailable
        {
            get => _nbModelUnavailable;
            private set
            {
                if (_nbModelUnavailable != value)
                {
                    var hadNone = _nbModelUnavailable == 0;
                    _nbModelUnavailable = value;
                    OnPropertyChanged(PROPERTY_NAME_NB_MODEL_UNAVAILABLE);
                    if (value == 0)
                    {
                        StopCountdown();
                    }
                    else if (hadNone)
                    {
                        StartCountdown();
                    }
                }
            }
        }

        public void Register(IUpdatableModel<ModelStatus> updatableModel)
        {
            lock (_lock)
            {
                if (_models.Contains(updatableModel))
                {
                    return;
                }
                _models.Add(updatableModel);
            }
            updatableModel.PropertyChanged += HandleModelPropertyChanged;
            RefreshNbModelUnavailable();
        }

        public async Task Update()
        {
            List<IUpdatableModel<ModelStatus>> unavailableModels;
            lock (_lock)
            {
                unavailableModels = _models.Where(m => m.Status == ModelStatus.UNAVAILABLE).ToList();
            }
            Logger.Info("UpdatableModelRetryManager->Update : retry {0} model(s)", unavailableModels.Count);

            await Task.WhenAll(unavailableModels.Select(m => m.Update()));

            RefreshNbModelUnavailable();
            // Models still failing wait a new delay before the next retry.
            if (NbModelUnavailable > 0)
            {
                StartCountdown();
            }
        }

        private void HandleModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UpdatableModelConstants.PROPERTY_NAME_STATUS)
            {
                RefreshNbModelUnavailable();
            }
        }

        private void RefreshNbModelUnavailable()
        {
            lock (_lock)
            {
                NbModelUnavailable = _models.Count(m => m.Status == ModelStatus.UNAVAILABLE);
            }
        }

        private void StartCountdown()
        {
            Timer = RETRY_DELAY_IN_SECONDS;
            _countdown.Start(TimeSpan.FromSeconds(1), Tick);
        }

        private void StopCountdown()
        {
            _countdown.Cancel();
            Timer = 0;
        }

        private Task Tick()
        {
            if (Timer > 0)
            {
                Timer--;
            }
            if (Timer > 0)
            {
                _countdown.Start(TimeSpan.FromSeconds(1), Tick);
            }
            return Task.CompletedTask;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
