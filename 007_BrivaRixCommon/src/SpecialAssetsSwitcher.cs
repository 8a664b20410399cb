/*
 * Holds at most one pending request to switch between the special asset package and the default
 * one, and applies it when TryToSwitchAssets is called. A request is created at construction, when
 * the special package finishes downloading, and whenever the SpecialAssets feature changes status;
 * each new request replaces the previous one. Applying a request rebuilds popups, game icons and
 * panels and then clears the request, so it takes effect once. Dispose removes both event
 * subscriptions made in the constructor.
 */
using System;
using BrivaRix.Common.FeaturesChecker;
using Evtero;
using Slots.Common.Machines;

namespace BrivaRix.Common
{
  public class SpecialAssetsSwitcher : IDisposable
  {
    private class AssetsSwitchRequest
    {
      public bool IsSwitchToSpecialAssetsPackage;
      public string SpecialAssetsFileName;
      /// <summary>
      /// Passed through to SwitchToSpecialAssets; set by a finished download of the special package
      /// and carried over when the feature is enabled afterwards.
      /// </summary>
      public bool RenameTmpFile;

      public AssetsSwitchRequest(bool sw, string fileName, bool rt)
      {
        IsSwitchToSpecialAssetsPackage = sw;
        SpecialAssetsFileName = fileName;
        RenameTmpFile = rt;
      }
    }

    private readonly FeaturesChecker.FeaturesChecker _featuresChecker;
    private readonly ISpecialAssetsManager _specialAssetsManager;
    private readonly ResourceManager _resourceManager;
    private readonly ScreenFactory _screenFactory;
    private AssetsSwitchRequest _assetsSwitchRequest;

    public SpecialAssetsSwitcher(
      ISpecialAssetsManager specialAssetsManager,
      ResourceManager resourceManager,
      ScreenFactory screenFactory,
      FeaturesChecker.FeaturesChecker featuresChecker)
    {
      _specialAssetsManager = specialAssetsManager;
      _specialAssetsManager.OnPackageDownloaded += OnPackageDownloaded;
      _resourceManager = resourceManager;
      _screenFactory = screenFactory;
      _featuresChecker = featuresChecker;
      _featuresChecker.OnFeatureStatusChanged += OnFeatureStatusChanged;
      // The starting request targets the special package without the rename flag, so the first
      // TryToSwitchAssets call can apply it.
      _assetsSwitchRequest = new AssetsSwitchRequest(true, "package_ny.zip", false);
    }

    public void TryToSwitchAssets()
    {
      if (_assetsSwitchRequest == null)
        return;

      // With the feature off and the default package already in use there is nothing to change;
      // the request is kept rather than cleared.
      if (!_featuresChecker.IsEnabled(FeatureType.SpecialAssets) &&
          _resourceManager.CurrentPackageName == "package.zip")
        return;

      // The popup cache is cleared before the switch, and icons and panels are rebuilt after it,
      // so all three are built again once the package has changed.
      _screenFactory.ClearPopupCache();
      // A request for the special package still falls back to the default one if the feature is
      // disabled at the time it is applied.
      if (_assetsSwitchRequest.IsSwitchToSpecialAssetsPackage && _featuresChecker.IsEnabled(FeatureType.SpecialAssets))
        _resourceManager.SwitchToSpecialAssets(_assetsSwitchRequest.SpecialAssetsFileName,
          _assetsSwitchRequest.RenameTmpFile);
      else
        _resourceManager.SwitchToDefaultAssets();

      _screenFactory.UpdateGameIconFactory();
      _screenFactory.LoadPanels();

      _assetsSwitchRequest = null;
    }
    
    private void OnPackageDownloaded(string fileName)
    {
      if (fileName == "package_ny.zip")
        _assetsSwitchRequest = new AssetsSwitchRequest(true, fileName, true);
    }

    private void OnFeatureStatusChanged(FeatureType type, FeatureStatus oldStatus, FeatureStatus newStatus)
    {
      if (type != FeatureType.SpecialAssets)
        return;

      _specialAssetsManager.IsSpecialAssetsFeatureActive = newStatus == FeatureStatus.Enable;
      // Keeps the rename flag of a pending download request: a download that arrived before the
      // feature was enabled leaves RenameTmpFile true in the new request.
      var isNewSwitched = _assetsSwitchRequest != null && _assetsSwitchRequest.RenameTmpFile;
      if (newStatus == FeatureStatus.Enable)
      {
        _assetsSwitchRequest = new AssetsSwitchRequest(true, "package_ny.zip", isNewSwitched);
      }
      else
      {
        _assetsSwitchRequest = new AssetsSwitchRequest(false, "package.zip", false);
      }
    }

    public void Dispose()
    {
      _specialAssetsManager.OnPackageDownloaded -= OnPackageDownloaded;
      _featuresChecker.OnFeatureStatusChanged -= OnFeatureStatusChanged;
    }
  }
}
