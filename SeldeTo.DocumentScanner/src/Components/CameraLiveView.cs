using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.Components
{
    /// <summary>
    /// Implémente le flux de prise de vue manuelle ou automatique.
    /// </summary>
    public class CameraLiveView : View
    {
        #region Propriétés liées

        /// <summary>
        /// Obtient ou définit le mode flash de la caméra.
        /// </summary>
        public static readonly BindableProperty FlashModeProperty = BindableProperty.Create(nameof(FlashMode), typeof(CameraFlashMode), typeof(CameraLiveView), CameraFlashMode.Auto, BindingMode.OneWay);

        /// <summary>
        /// Obtient ou définit le mode de capture de la caméra.
        /// </summary>
        public static readonly BindableProperty CaptureModeProperty = BindableProperty.Create(nameof(CaptureMode), typeof(CameraCaptureMode), typeof(CameraLiveView), CameraCaptureMode.Auto, BindingMode.OneWay);

        /// <summary>
        /// Obtient l'état de capture du document dans la caméra.
        /// </summary>
        private static readonly BindablePropertyKey CaptureStatePropertyKey = BindableProperty.CreateReadOnly(nameof(CaptureState), typeof(CameraCaptureState), typeof(CameraLiveView), CameraCaptureState.Searching, BindingMode.OneWayToSource);

        /// <summary>
        /// Obtient l'état de capture du document dans la caméra.
        /// </summary>
        public static readonly BindableProperty CaptureStateProperty = CaptureStatePropertyKey.BindableProperty;

        /// <summary>
        /// Obtient ou définit la couleur de la zone de contour de la caméra affichée en mode manuel.
        /// </summary>
        public static readonly BindableProperty ContourAreaColorProperty = BindableProperty.Create(nameof(ContourAreaColor), typeof(Color), typeof(CameraLiveView), Color.Blue, BindingMode.OneWay);

        /// <summary>
        /// Obtient ou définit le nom de fichier de la photo enregistrée sur le disque.
        /// </summary>
        /// <remarks>Ne pas spécifier l'extension du fichier.</remarks>
        public static readonly BindableProperty FileNameProperty = BindableProperty.Create(nameof(FileName), typeof(string), typeof(CameraLiveView), null, BindingMode.OneWay, defaultValueCreator: bindable => $"Photo {DateTime.Now:yyyyMMddHHmmss}");

        /// <summary>
        /// Obtient ou définit le mode flash de la caméra.
        /// </summary>
        public CameraFlashMode FlashMode
        {
            get
            {
                return (CameraFlashMode)GetValue(FlashModeProperty);
            }

            set
            {
                SetValue(FlashModeProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le mode de capture de la caméra.
        /// </summary>
        public CameraCaptureMode CaptureMode
        {
            get
            {
                return (CameraCaptureMode)GetValue(CaptureModeProperty);
            }

            set
            {
                SetValue(CaptureModeProperty, value);
            }
        }

        /// <summary>
        /// Obtient l'état de capture du document dans la caméra.
        /// </summary>
        public CameraCaptureState CaptureState
        {
            get
            {
                return (CameraCaptureState)GetValue(CaptureStateProperty);
            }

            internal set
            {
                // The value is written through the private key. Setting CaptureStateProperty
                // directly through the public field throws because the property is read-only.
                SetValue(CaptureStatePropertyKey, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la couleur de la zone de contour de la caméra affichée en mode manuel.
        /// </summary>
        public Color ContourAreaColor
        {
            get
            {
                return (Color)GetValue(ContourAreaColorProperty);
            }

            set
            {
                SetValue(ContourAreaColorProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le nom de fichier de la photo enregistrée sur le disque.
        /// </summary>
        /// <remarks>Ne pas spécifier l'extension du fichier.</remarks>
        public string FileName
        {
            get
            {
                // Unless FileName is set, the default name is built on each read from the current
                // 14-digit yyyyMMddHHmmss stamp.
                return IsSet(FileNameProperty) ? (string)GetValue(FileNameProperty) : $"Photo {DateTime.Now:yyyyMMddHHmmss}";
            }

            set
            {
                SetValue(FileNameProperty, value);
            }
        }

        #endregion

        #region Propriétés publiques

        /// <summary>
        /// Détermine si une prise de photo manuelle est en attente de résultat.
        /// </summary>
        public bool IsPendingTakePicture => _pictureTcs != null && !_pictureTcs.Task.IsCompleted;

        #endregion

        #region Evènements internes

        /// <summary>
        /// Notifie que l'utilisateur a demandé une prise de vue manuelle dans la caméra live view.
        /// </summary>
        internal event EventHandler<EventArgs> PictureRequested;

        /// <summary>
        /// Notifie que la caméra a rencontré un problème lors de son utilisation.
        /// </summary>
        internal event EventHandler<CameraErrorEventArgs> CameraError;

        #endregion

        #region Champs

        private readonly object _pictureLock = new object();
        private TaskCompletionSource<string> _pictureTcs;

        #endregion

        #region Constructeur(s)

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CameraLiveView" />.
        /// </summary>
        public CameraLiveView()
        {
            // Black is the fill shown behind or before the camera preview.
            BackgroundColor = Color.Black;
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Effectue une prise de vue de façon asynchrone.
        /// </summary>
        /// <returns>La tâche associée à la prise de vue.</returns>
        public Task<string> TakePicture()
        {
            // Unlocked fast path: while a capture is pending, every caller gets the same task, so
            // concurrent callers share one result instead of starting a second capture.
            if (IsPendingTakePicture)
            {
                return _pictureTcs.Task;
            }

            lock (_pictureLock)
            {
                // Checked again under the lock because another thread may have created a pending
                // capture between the first check and taking the lock.
                if (IsPendingTakePicture)
                {
                    return _pictureTcs.Task;
                }

                // A new completion source is created only when none exists or the previous one has
                // finished (result or cancellation). A finished task is never handed out again.
                _pictureTcs = new TaskCompletionSource<string>();
            }

            // This task completes only through OnPictureTaken or CancelTakePicture. Nothing here
            // starts the capture itself.
            return _pictureTcs.Task;
        }

        /// <summary>
        /// Demande une prise de vue manuelle.
        /// </summary>
        public void TakeManualPicture()
        {
            // This only raises the event. It creates no completion source, so a caller awaiting a
            // result must call TakePicture first. With no subscriber, nothing happens.
            PictureRequested?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Annule la prise de vue active s'il y en as une.
        /// </summary>
        public void CancelTakePicture()
        {
            // TrySetCanceled does nothing when there is no request or the task has already
            // finished. The field keeps the finished source, and IsPendingTakePicture becomes
            // false.
            _pictureTcs?.TrySetCanceled();
        }

        #endregion

        #region Méthodes internes

        /// <summary>
        /// Signale la fin d'une prise de vue manuelle.
        /// </summary>
        /// <param name="filePath">Chemin vers le fichier de la photo enregistrée.</param>
        internal void OnPictureTaken(string filePath)
        {
            // A result arriving after cancellation, or with no request made, is dropped. The Try
            // call never throws for an already finished task.
            _pictureTcs?.TrySetResult(filePath);
        }

        /// <summary>
        /// Notifie qu'une erreur lors de l'utilisation de la caméra o'est survenue.
        /// </summary>
        /// <param name="exception">Exception produite par la caméra.</param>
        internal void NotifyCameraError(Exception exception)
        {
            // With no subscriber, the exception is silently dropped.
            CameraError?.Invoke(this, new CameraErrorEventArgs(exception));
        }

        #endregion
    }
}
