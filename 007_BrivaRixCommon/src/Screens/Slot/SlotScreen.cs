/*
 * Wraps the slot game's view context around its own root scene object, created with no parent.
 * Each show call locks the optional SceneObjectLocker before delegating to the base class and
 * releases it in a finally block, so the release runs whether the base call completes or throws.
 * Back navigation is handed to a collection of registered handlers, which decides whether a back
 * press is consumed.
 */
using System;
using System.Threading.Tasks;
using BrivaRix.Common.Screens.SuperBonus;
using Evtero;
using Evtero.Actions;
using Evtero.SceneV2;
using Evtero.Content;
using Evtero.Scene;
using Slots.Common.Navigation;
using ISceneObjectHolder = Slots.Common.Navigation.ISceneObjectHolder;
using Vector2D = Evtero.Vector2D;

namespace BrivaRix.Common.Screens.Slot
{
  public class SlotScreen : ViewContextImpl
  {
    /// <summary>
    /// Root scene object returned by the SceneObject override; it is created once in the
    /// constructor and never replaced.
    /// </summary>
    private readonly SceneObject _scene;
    private readonly NavigationBackSupportCollection _navigationBackSupportCollection;

    /// <summary>
    /// Optional; when it is null, the show methods display content without locking anything.
    /// </summary>
    public SceneObjectLocker SceneObjectLocker { get; set; }


    public SlotScreen(IComponentManager componentManager) : base(componentManager)
    {
      _scene = new SceneObject(Static.Game, null);
      _navigationBackSupportCollection = new NavigationBackSupportCollection();
    }


    public override SceneObject SceneObject
    {
      get { return _scene; }
    }


    /// <summary>
    /// Does nothing when no locker is assigned; otherwise every call here is paired with a Release
    /// in the show methods' finally blocks.
    /// </summary>
    public void TryPause()
    {
      if (SceneObjectLocker != null)
      {
        SceneObjectLocker.Lock();
      }
    }

    public override async Task ShowModalScreen(IScreen screen, Task closeTask)
    {
      try
      {
        TryPause();
        // The lock stays held until the base call's task finishes, not merely until it starts.
        await base.ShowModalScreen(screen, closeTask);
      }
      finally
      {
        if (SceneObjectLocker != null)
        {
          SceneObjectLocker.Release();
        }
      }
    }


    public override async Task<T> ShowModal<T>(
      ISceneObjectHolder sceneObjectHolder,
      Task<T> closeTask,
      Action addedCallback,
      float fade,
      Mode mode)
    {
      try
      {
        TryPause();
        // Locks and releases the same way as ShowModalScreen; the result of the base call is
        // passed through unchanged.
        return await base.ShowModal(sceneObjectHolder, closeTask, addedCallback, fade, mode);
      }
      finally
      {
        if (SceneObjectLocker != null)
        {
          SceneObjectLocker.Release();
        }
      }
    }

    public override async Task<T> ShowNormal<T>(
      ISceneObjectHolder sceneObjectHolder,
      Task<T> closeTask,
      Action addedCallback,
      float fade,
      Mode mode)
    {
      try
      {
        TryPause();
        return await base.ShowNormal(sceneObjectHolder, closeTask, addedCallback, fade, mode);
      }
      finally
      {
        if (SceneObjectLocker != null)
        {
          SceneObjectLocker.Release();
        }
      }
    }

    /// <summary>
    /// Zeroes the model's scale, then runs one update with zero elapsed and total time so the
    /// object's state is computed without advancing anything; the callback runs afterwards and may
    /// be null.
    /// </summary>
    private void ForceUpdate(ISceneObjectHolder sceneObjectHolder, Action addedCallback)
    {
      sceneObjectHolder.SceneObject.Model.Scale = Vector2D.Zero;
      sceneObjectHolder.SceneObject.Update(new GameTime(TimeSpan.Zero, TimeSpan.Zero));
      if (addedCallback != null)
      {
        addedCallback();
      }
    }


    public void RegisterNavigationBack(INavigationBackSupport obj)
    {
      _navigationBackSupportCollection.Register(obj);
    }


    public void UnRegisterNavigationBack(INavigationBackSupport obj)
    {
      _navigationBackSupportCollection.UnRegister(obj);
    }

    /// <summary>
    /// The result comes entirely from the registered handlers; this screen adds no back behaviour
    /// of its own.
    /// </summary>
    public override bool OnNavigateBack()
    {
      return _navigationBackSupportCollection.OnNavigateBack();
    }
  }
}
