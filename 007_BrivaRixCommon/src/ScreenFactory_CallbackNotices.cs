/*
 * Builds ready-made generic popups for errors, account and token problems, app updates, exit
 * confirmation, cellular-download warnings and coupon rewards. Each method awaits GetGenericPopup
 * from elsewhere in this partial class, fills in a title, one or more text lines and button labels
 * through the popup's With* calls, and returns the popup to the caller. None of them shows the
 * popup, so the caller decides when and how to display it.
 */
using System;
using System.Dynamic;
using System.Threading.Tasks;
using BrivaRix.Callbacks;
using BrivaRix.Common.Screens.Popups;
using Slots.Common.Extensions;
using Slots.Common.Lobby.Model.Gifts;
using Slots.Common.Utils;

namespace BrivaRix.Common
{
  public partial class ScreenFactory : IDisposable, IScreenFactory
  {
    /// <summary>
    /// The only builder here whose title and text both come from the caller; the message is wrapped
    /// as a single text line under one OK button.
    /// </summary>
    public async Task<GenericPopup> CreateError(string errorText, string errorTitle)
    {
      GenericPopup popup = await GetGenericPopup();
      popup.WithTitle(errorTitle).WithText(new[] { errorText });
      popup.WithButtons(new[] { "OK" });

      return popup;
    }

    /// <summary>
    /// The text is split into three array elements, one per line of the message; the title is set
    /// to an empty string.
    /// </summary>
    public async Task<GenericPopup> CreateLimitMerge(IPopupCallback callback)
    {
        GenericPopup popup = await GetGenericPopup();
        popup.WithTitle("").WithText(new []{"Sorry... you have reached your merge limit.", "Your Facebook and mobile balance", "can not be merged."});
        popup.WithButtons(new []{"OK"});
      
        return popup;
    }

    public async Task<GenericPopup> CreateMaxClient(IPopupCallback callback)
    {
      GenericPopup popup = await GetGenericPopup();
      // Each string in the array is a separate text entry, so the message breaks into two lines.
      popup.WithTitle("PLAYING AROUND?").WithText(new[]
      {
        "You're playing on multiple platforms."
        ,"To prevent errors, close one to continue."
      });
      popup.WithButtons(new[] { "OK" });
      
      return popup;
    }

    public async Task<GenericPopup> CreateTokenExpired(IPopupCallback callback)
    {
      GenericPopup popup = await GetGenericPopup();
      popup.WithTitle("").WithText(new[]
      {
        "Your token is expired",
        "Please request a new token."
      });
      popup.WithButtons(new[] { "OK" });
      
      return popup;
    }

    public async Task<GenericPopup> CreateInvalidToken(IPopupCallback callback)
    {
      GenericPopup popup = await GetGenericPopup();
      popup.WithTitle("").WithText(new[]
      {
        "This token has already been used.",
        "Please request a new token."
      });
      popup.WithButtons(new[] { "OK" });
      
      return popup;
    }

    /// <summary>
    /// A single button offers no way to dismiss the popup without choosing to update.
    /// </summary>
    public async Task<GenericPopup> CreateVeeryAppUpdate()
    {
      GenericPopup popup = await GetGenericPopup();
      popup.WithTitle("UPDATE TO PLAY");
      popup.WithText(new[]
      {
        "In order to play this game you need to", "update your BrivaRix application"
      });
      popup.WithButtons(new[] { "UPDATE NOW" });
      
      return popup;
    }
    
    public async Task<GenericPopup> CreateVeeryQuestionExit()
    {
        GenericPopup popup = await GetGenericPopup();
        popup.WithTitle("Exit BrivaRix?").WithText(new[]
        {
            "Are you sure you want to exit the application?"
        });
        // Two labels are passed, with Exit first and Cancel second.
        popup.WithButtons(new[] { "Exit", "Cancel" });
      
        return popup;
    }

    public async Task<GenericPopup> CreateVeeryNewAppVersion()
    {
      GenericPopup popup = await GetGenericPopup();
      popup.WithTitle("New game version");
      popup.WithText(new[]
      {
        "A new game version is now available.", "Please update your current version."
      });
      // Unlike CreateForceUpdate, a second "Later" button lets the player postpone the update.
      popup.WithButtons(new[] {"Update", "Later"});
      
      return popup;
    }

    /// <summary>
    /// Only one button, "Update", is given, so no postpone choice is offered here.
    /// </summary>
    public async Task<GenericPopup> CreateForceUpdate()
    {
      GenericPopup popup = await GetGenericPopup();
      popup.WithTitle("Version support");
      popup.WithText(new[]
      {
        "Your application version is no longer supported and", "must update. Don't worry about your balance and xp", "as they will be translated to the updated version."
      });
      popup.WithButtons(new[] {"Update"});
      
      return popup;
    }

    public async Task<GenericPopup> CreateConfirmMegaDownload()
    {
      GenericPopup popup = await GetGenericPopup();
      popup.WithTitle("DOWNLOAD TIP!");
      popup.WithText(new[]
      {
        "You are connected to your cellular network.",
        "It's recommended to switch",
        "to WiFi to download games."
      });
      // The cellular-network warning pairs a DOWNLOAD button with a CANCEL button.
      popup.WithButtons(new[] {"DOWNLOAD", "CANCEL"});
      
      return popup;
    }
    
    /// <summary>
    /// The reward wording depends on the coupon type: FreeSpins and FriendFreeSpins end with "
    /// spins are available.", and every other CouponType ends with " coins added to your balance.".
    /// </summary>
    public async Task<GenericPopup> CreateCoupon(long amount, CouponType couponType)
    {
      GenericPopup popup = await GetGenericPopup();
      popup.WithTitle("Awesome!");
      // The amount goes through ToShortenedString(4) and is then converted to a string before the
      // suffix is joined on.
      popup.WithText(new[]
      {
        amount.ToShortenedString(4).ToString() + (couponType != CouponType.FreeSpins && couponType != CouponType.FriendFreeSpins ? " coins added to your balance." : " spins are available.")
      });
      popup.WithButtons(new[] { "OK"});
      
      return popup;
    }
  }
}
