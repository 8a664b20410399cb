using Evtero.Content;

namespace Evtero.Scene
{
	/// <summary>
	/// Represents reference model scene object that intenting for use with object pools for reducing memory using
	/// </summary>
	public class ReferenceModelSceneObject : SceneObject
	{
		private readonly ModelCollection _customModels;

		/// <summary>
		/// Update uses _customModels, which both constructors create.
		/// </summary>
		public ReferenceModelSceneObject()
		{
			_customModels = new ModelCollection();
		}

		public ReferenceModelSceneObject (Game game, IContentManager contentManager) : base(game, contentManager)
		{
			_customModels = new ModelCollection();
		}

		public override void Update (GameTime time, SceneObjectModel pSceneModel, ImageAdjustModel pImageModel, ModelCollection pCustomModels)
		{
			// World parameters are recomputed only when the parent or this model is dirty.
			if ((pSceneModel.Dirty | Model.Dirty) != SceneObjectModel.DirtyFlags.None) {
				Model.CalculateWorldParams (pSceneModel);
			}

			if (pImageModel.Dirty | ImageModel.Dirty) {
				ImageModel.CalculateWorldParams (pImageModel);
			}

			// The collection is reused each frame. It gets the parent's models plus this Model as
			// ReferenceModel, which is what children see.
			_customModels.Clear();
			_customModels.CopyFrom(pCustomModels);

			_customModels.SetModel (ModelCollection.Model.ReferenceModel, Model);

			processedCustomModels = _customModels;

			UpdateInOrder (time);

			// Flags are cleared only after children have updated, because they read this model's
			// dirty state.
			Model.Dirty = SceneObjectModel.DirtyFlags.None;
			ImageModel.Dirty = false;
		}
	}
}
