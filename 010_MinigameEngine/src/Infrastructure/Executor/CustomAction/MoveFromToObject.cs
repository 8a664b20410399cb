/*
 * Extends MoveToObject so that the moving object first jumps to another object's position when the
 * action begins, giving a move between two objects instead of from the current position.
 */
using System;
using Evtero;
using Evtero.Actions;
using Evtero.Scene;

namespace MinigameEngine.Infrastructure.Executor.CustomAction
{
    /// <summary>
    /// Action from one to another scene object position.
    /// </summary>
    public class MoveFromToObject : MoveToObject
    {
        private readonly SceneObject _from;

        private readonly SceneObject _source;

        public MoveFromToObject(SceneObject source, SceneObject from, SceneObject to) : base(source, to)
        {
            this._from = from;
            this._source = source;
        }

        /// <summary>
        /// Default start.
        /// </summary>
        public override void Begin()
        {
            // The position is copied before base.Begin, so the base action starts with the source
            // already at the start object's position; when from is the source itself, this changes
            // nothing.
            this._source.Model.Position = this._from.Model.Position;
            base.Begin();
        }
    }
}
