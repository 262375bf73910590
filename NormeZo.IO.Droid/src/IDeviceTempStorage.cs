/*
 * Contract for an app temporary folder: Init sets it up, then names map to paths under optional
 * category subfolders that Clean empties.
 */
namespace NormeZo.IO
{
  //
  // === === === === === === === === === 
  // Interface
  // === === === === === === === === === 
  //
  public interface IDeviceTempStorage
  {
    void Init(string appName, bool cleanAll = true);

    bool IsInitialized {
      get;
    }

    string GetFullPathForName(string name, string category = null);

    void Clean(string category = null);

    string StorageDir {
      get;
    }

    long GetAvailableBytes ();
  }


}
