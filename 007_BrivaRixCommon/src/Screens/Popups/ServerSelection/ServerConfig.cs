/*
 * Lists server stages in a scroll view. ServerConfiguration holds one stage's name, selection flag
 * and base path. The binding creates a ServerSelectionItem for each row and copies the stage's
 * name and selection into that row's text and checkbox. The item's controls are public fields, so
 * the binding can set them once InitializeComponents has filled them.
 */
using System;

namespace BrivaRix.Common.Screens.Popups.ServerSelection
{
	using Evtero.Content;
	using Evtero.SceneV2.Scroll;
	using Evtero.MVC;
	using Evtero.Scene;
	using Evtero.SceneV2.Widgets;

	public class ServerConfiguration
	{
		public string StageName { get; set; }

		public bool IsSelected { get; set; }

		public string BasePath { get; set; }
	}

	public class ServerConfigurationBinding : SimpleDataViewBinding<ServerSelectionItem, ServerConfiguration>
	{
		private readonly IContentManager _contentManager;

		public ServerConfigurationBinding(IContentManager contentManager)
		{
			this._contentManager = contentManager;
		}

		/// <summary>
		/// Only StageName and IsSelected reach the row; BasePath is not shown.
		/// </summary>
		protected override void SetDataOverride(ServerSelectionItem sceneItem, ServerConfiguration data, Index index)
		{
			sceneItem._checkboxItem.Down = data.IsSelected;
			sceneItem._textItem.Text = data.StageName;
		}

		protected override ServerSelectionItem CreateSceneItem()
		{
			// Every row is built with the content manager that was given to the binding.
			return new ServerSelectionItem(_contentManager);
		}
	}

	public class ServerSelectionItem : ScrollSceneItem
    {
        public Evtero.Scene.TextSceneObject _textItem;
        public Evtero.SceneV2.Widgets.CheckBox _checkboxItem;

        public ServerSelectionItem(Evtero.Content.IContentManager popupContentManager)
            : base(popupContentManager, "sceneServerSelectionItem.object")
        {
        }

        /// <summary>
        /// Finds the row's text and checkbox by id, and SetDataOverride writes to both.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._textItem = _sceneObject.FindById<TextSceneObject>("TextItem");
            this._checkboxItem = _sceneObject.FindById<CheckBox>("CheckboxItem");
        }
    }
}
