/*
 * Shows a paged paytable with back, next and back-to-game buttons. OnInitialized keeps the current
 * page in a local variable that the button handlers share. A common update step clamps the page,
 * switches the "page" object to "pageN" and enables or disables the arrows.
 */
using System;

using Evtero;
using Evtero.Input;
using Evtero.Content;
using Evtero.Scene;
using Evtero.Events;
using Evtero.States;
using Evtero.SceneV2.Widgets;


namespace BrivaRix.Common.Screens.Popups
{
    public class Paytable : InnerPopup<Unit>
    {
		public event Action Show = () => { };

		public override void OnShow ()
		{
			Show ();
		}

		public Paytable (IContentManager contentManager)
			: base (contentManager, "slot/paytable/scene.object")
		{

		}

		/// <summary>
		/// Counts the child states of the page's state machine. If the page, its state machine or
		/// its children are missing, the count falls back to 4.
		/// </summary>
		int PagesCount {
			get {
				if (_page != null
					&& _page.StateMachine != null
					&& _page.StateMachine.Children != null)
				{
					return _page.StateMachine.Children.Count;
				}
				
				return 4;
			}
		}

		protected override void OnInitialized ()
		{
			base.OnInitialized ();
			int page = 1;
			Action update = () => {
				// With 3 pages, next on page 3 makes page 4, which is cut back to 3 and posts
				// "page3" again. With zero child states, page ends at 0 and both arrows are
				// disabled.
				if (page < 1)
				{
					page = 1;
				}
				if (page > PagesCount)
				{
					page = PagesCount;
				}
				
				_page.StateMachine.PostEvent(new ParamEvent<FastString>(string.Format("page{0}",page)));
				
				_back_button.StateMachine.PostEvent (new ParamEvent<FastString> (page>1?"up":"dis"));
				_next_button.StateMachine.PostEvent (new ParamEvent<FastString> (page<PagesCount?"up":"dis"));
				
				_back_button.IsTouchable = page>1;
				_next_button.IsTouchable = page<PagesCount;
				
			};
			_back_button.TouchUp+=(o,touch,arg3)=>{page--;update();};
			_next_button.TouchUp+=(o,touch,arg3)=> {page++;update();};
			// Called once here so page 1 and the arrow states are set before any tap.
			update();
			_backtogame_button.TouchUp += (o, touch, arg3) =>
			{
				DoClose(Unit.Nothing);
			};
		}

		protected override void InitializeComponents ()
		{
			_page = _sceneObject.FindById<SceneObject> (FastString.Make ("page"));
			_next_button = _sceneObject.FindById<Button> (FastString.Make ("next_button"));
			_back_button = _sceneObject.FindById<Button> (FastString.Make ("back_button"));
			_backtogame_button = _sceneObject.FindById<Button> (FastString.Make ("backtogame_button"));

		}
		
		SceneObject _page;
		Button _next_button;
		Button _back_button;
		Button _backtogame_button;
	}
}
