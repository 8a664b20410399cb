/*
 * Runs named animations for symbol entities. StartAnimation looks up the action by name on the
 * scene icon for the entity's DrawableIndex. It adds the action to the action set of every
 * ProcessAnimation entity and begins it, then tags the symbol with a DrawAnimation component.
 * Update steps every action in those sets by the elapsed time. It drops finished actions from the
 * sets and strips DrawAnimation from any symbol drawing them. StopAnimation and StopAllAnimations
 * end actions, remove them from the sets and raise OnAnimStopped.
 */
using System;
using ReelsEngine.Components;
using Evtero;
using Evtero.Actions;
using Evtero.Entities;
using Evtero.Scene;

namespace ReelsEngine.Systems
{
    public class AnimationSystem : AbstractSystem
    {
        protected Index drawIndex;
        private Index drawAnimationIndex;
        private Index processAnimationIndex;

        private Filter processAnimationFilter;
        private Filter drawAnimationFilter;

        /// <summary>
        /// Entities holding a SetArray of running actions; these sets, not the symbols, are what
        /// Update steps.
        /// </summary>
        protected IArrayHolder<Entity> processAnimationEntities;
        private IArrayHolder<Entity> drawAnimationSymbols;

        private IIconModel iconModel;
        
        public event Action<Entity> OnAnimStarted;
        public event Action<Entity> OnAnimStopped;

        public AnimationSystem(Engine engine, IIconModel iconModel) : base (engine)
        {
            this.iconModel = iconModel;

            this.drawIndex = engine.GetComponentIndex(ComponentNames.DrawableIndex);

            this.processAnimationIndex = engine.GetComponentIndex(ComponentNames.ProcessAnimation);
            this.processAnimationFilter = engine.GetFilterByIndex(processAnimationIndex);
            this.processAnimationEntities = engine.GetEntities(processAnimationFilter);

            this.drawAnimationIndex = engine.GetComponentIndex(ComponentNames.DrawAnimation);
            this.drawAnimationFilter = engine.GetFilterByIndex(drawAnimationIndex);
            this.drawAnimationSymbols = engine.GetEntities(drawAnimationFilter);
        }

        /// <summary>
        /// Does nothing when the icon cannot be resolved or has no action with that name.
        /// </summary>
        public virtual void StartAnimation (Entity entity, FastString animation)
        {            
            var icon = entity.Get<int>(drawIndex);
            // The action comes from the icon's own Actions dictionary, so symbols showing the same
            // icon get the same action instance.
            var sceneIcon = iconModel.Icon(icon, true);

            AbstractIntervalAction action;

            if (sceneIcon != null && sceneIcon.Actions.TryGetValue(animation, out action))
            {
                var act = action;

                var entities = processAnimationEntities.Array;

                SetArray<AbstractIntervalAction> action1 = null;

                for (var i = 0; i < entities.Length; i++)
                {
                    action1 = entities[i].Get<SetArray<AbstractIntervalAction>>(processAnimationIndex);

                    // Begin is called only when Add returns true, so an action that is already in
                    // a set is not restarted by that set.
                    if (action1.Add(act))
                    {
                        act.Begin();      
                    }
                }
                
                // The symbol keeps a reference to the shared action, which Update compares by
                // reference to detach it once the action is done.
                entity.AddComponent(ComponentNames.DrawAnimation, act);

                if (OnAnimStarted != null)
                    OnAnimStarted(entity);
            }
        }

        /// <summary>
        /// Same add-and-begin step as StartAnimation, but over a given list of entities and a given
        /// action.
        /// </summary>
        protected virtual void StartAnimations(SceneObject sceneIcon, Entity[] entities, AbstractIntervalAction action)
        {
            foreach(var t in entities)
            {
                var actions = t.Get<SetArray<AbstractIntervalAction>>(this.processAnimationIndex);

                if (actions.Add(action))
                {
                    action.Begin();                                
                }
            }
        }

        /// <summary>
        /// Ends and detaches every drawn action and raises OnAnimStopped for each symbol, then
        /// empties every process set.
        /// </summary>
        public virtual void StopAllAnimations()
        {
            var entities = drawAnimationSymbols.Array;

            for (var i = 0; i < entities.Length; i++)
            {
                var action = entities[i].Get<AbstractIntervalAction>(drawAnimationIndex);

                action.End();

                entities[i].RemoveComponent(ComponentNames.DrawAnimation);

                if (OnAnimStopped != null)
                    OnAnimStopped(entities[i]);
            }

            // Clearing the sets also drops actions that no symbol was drawing.
            var proc = processAnimationEntities.Array;

            for (var i = 0; i < proc.Length; i++)
            {
                var actions = proc[i].Get<SetArray<AbstractIntervalAction>>(processAnimationIndex);
                actions.Clear();
            }
        }

        /// <summary>
        /// Does nothing unless the icon resolves and has the named action.
        /// </summary>
        public virtual void StopAnimation(Entity entity, FastString animation)
        {
            var icon = entity.Get<int>(drawIndex);
            var sceneIcon = iconModel.Icon(icon, true);

            AbstractIntervalAction action;

            if (sceneIcon != null && sceneIcon.Actions.TryGetValue(animation, out action))
            {
                var entities = processAnimationEntities.Array;

                for (var i = 0; i < entities.Length; i++)
                {
                    var actions = entities[i].Get<SetArray<AbstractIntervalAction>>(processAnimationIndex);

                    actions.Remove(action);
                    // End runs once for each process entity, not once in total.
                    action.End();
                }

                entity.RemoveComponent(ComponentNames.DrawAnimation);

                if (OnAnimStopped != null)
                    OnAnimStopped(entity);
            }
        }

        protected virtual void StopAnimations(SceneObject sceneIcon, Entity[] entities, AbstractIntervalAction action)
        {
            foreach (var t in entities)
            {
                var actions = t.Get<SetArray<AbstractIntervalAction>>(this.processAnimationIndex);
                actions.Remove(action);

                action.End();
            }
        }

        /// <summary>
        /// In this class a completion here only detaches components; OnAnimStopped is raised only
        /// by the Stop methods.
        /// </summary>
        public override void Update (GameTime time)
        {
            var entities = processAnimationEntities.Array;

            for (var i = 0; i < entities.Length; i++)
            {
                var action = entities[i].Get<SetArray<AbstractIntervalAction>>(processAnimationIndex);
                // running holds the set's Array as read before the inner loop, and that loop steps
                // each action in it.
                var running = action.Array;

                for (var j = 0; j < running.Length; j++)
                {
                    var a = running[j];
                    // Steps by time.ElapsedTime.Milliseconds, so action durations are in the same
                    // millisecond units.
                    a.Step(time.ElapsedTime.Milliseconds);

                    if (a.IsDone)
                    {
                        action.Remove(a);
                        
                        var drawables = drawAnimationSymbols.Array;
                        var length = drawAnimationSymbols.Array.Length;
                        
                        for (var k = 0; k < length; k++)
                        {
                            // Reference comparison matches every symbol drawing this exact action
                            // instance, which can be several when they share an icon.
                            if (drawables[k].Get<AbstractIntervalAction>(drawAnimationIndex) == a)
                            {
                                drawables[k].RemoveComponent(ComponentNames.DrawAnimation);
                            }
                        }
                    }
                }
            }
        }
    }
}
