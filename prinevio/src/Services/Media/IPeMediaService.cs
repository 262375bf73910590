/*
 * Declares photo capture and picking: camera availability checks, the permission needed to pick,
 * taking a photo as a file and picking an existing photo.
 */
using System;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using PCLStorage;
using Plugin.Permissions.Abstractions;

namespace prinevio.Sources.Services.Media
{
    public interface IPeMediaService
    {        
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        
        Permission PermissionNeededToPickPhoto();
        /// <summary>
        /// Takes an optional asynchronous callback that accepts an exception; it is null by
        /// default.
        /// </summary>
        Task<IFile> TakePhotoAsync(Func<Exception, Task> onError = null);
        
        Task<MediaFile> PickPhotoAsync();
    }
}
