using Evtero.Graphics;

namespace Evtero.Scene
{
    /// <summary>
    /// The models a scene object hands down to its children besides its own transform and image
    /// models, one for each kind.
    /// </summary>
    public class ModelCollection
    {
        public enum Model
        {
            SoundModel,
            ReferenceModel
        }

        readonly IModel[] models = new IModel[2];

        public void Clear()
        {
            for (int i = 0; i < models.Length; i++)
                models[i] = null;
        }

        /// <summary>Null copies nothing.</summary>
        public void CopyFrom(ModelCollection other)
        {
            if (other != null)
                other.models.CopyTo(models, 0);
        }

        public void SetModel(Model key, IModel model)
        {
            models[(int)key] = model;
        }

        /// <summary>Null when no model of that kind is set, or it is not a T.</summary>
        public T GetModel<T>(Model key) where T : class, IModel
        {
            return models[(int)key] as T;
        }

        /// <summary>Applies every effect model to the effect.</summary>
        public void ApplyEffectParams(Effect effect)
        {
            for (int i = 0; i < models.Length; i++)
            {
                var m = models[i] as IEffectModel;
                if (m != null)
                    m.ApplyParams(effect);
            }
        }
    }
}
