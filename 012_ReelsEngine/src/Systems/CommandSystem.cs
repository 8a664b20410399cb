/*
 * Defers commands to the accelerating, braking, render and animation systems. Each call wraps its
 * target call in a closure and queues it, and Update runs the whole queue in first-in, first-out
 * order. As a result, these systems change state only while this system updates, in the order the
 * commands were issued.
 */
using System;
using System.Collections.Generic;
using Evtero;
using Evtero.Entities;
using ReelsEngine.Components;
using Evtero.Actions;
using ReelsEngine.ReelsSceneObjects;

namespace ReelsEngine.Systems {
    public class CommandSystem : AbstractSystem {
        /// <summary>
        /// Holds the deferred calls; Update empties it completely each time it runs.
        /// </summary>
        private Queue<Action> routineQueue;
        private AnimationSystem animationSystem;
        private BrakingSystem brakingSystem;
        private AcceleratingSystem acceleratingSystem;
        private UpdateRenderSystem renderSystem;

        public CommandSystem(
            Engine engine,
            AnimationSystem animationSystem,
            BrakingSystem brakingSystem,
            AcceleratingSystem acceleratingSystem,
            UpdateRenderSystem renderSystem
            ) : base(engine) {
            this.animationSystem = animationSystem;
            this.brakingSystem = brakingSystem;
            this.acceleratingSystem = acceleratingSystem;
            this.renderSystem = renderSystem;

            routineQueue = new Queue<Action>();
        }

        public void Start(int reel, Vector2D velocity, float time) {
            // The closure captures the arguments as passed, and the target system is called only
            // when Update drains the queue.
            Action action = () => {
                acceleratingSystem.StartReel(reel, velocity, time);
            };
            routineQueue.Enqueue(action);
        }

        public void StartEntity(int reel, int line, Vector2D velocity, float time) {
            Action action = () => {
                acceleratingSystem.StartEntity(reel, line, velocity, time);
            };
            routineQueue.Enqueue(action);
        }

        public void ChangeVelocity(int reel, Vector2D velocity, float time) {
            Action action = () => {
                acceleratingSystem.AccelerateReel(reel, velocity, time);
            };
            routineQueue.Enqueue(action);
        }

        public void Stop(int reel) {
            Action action = () => {
                brakingSystem.StopReel(reel);
            };
            routineQueue.Enqueue(action);
        }

        public void StopEntity(int reel, int line) {
            Action action = () => {
                brakingSystem.StopEntity(reel, line);
            };
            routineQueue.Enqueue(action);
        }

        public void SetVisible(Entity entity, bool isVisible) {
            Action action = () => {
                renderSystem.SetVisible(entity, isVisible);
            };
            routineQueue.Enqueue(action);
        }

        public void StartAnimation(Entity entity, FastString animation) {
            Action action = () => {
                animationSystem.StartAnimation(entity, animation);
            };
            routineQueue.Enqueue(action);
        }

        public void StopAnimation(Entity entity, FastString animation) {
            Action action = () => {
                animationSystem.StopAnimation(entity, animation);
            };
            routineQueue.Enqueue(action);
        }

        public void StopAllAnimations() {
            Action action = () => {
                animationSystem.StopAllAnimations();
            };
            routineQueue.Enqueue(action);
        }

        /// <summary>
        /// Lets any routine share the same queue, so it runs in order with the typed commands
        /// issued around it.
        /// </summary>
        public void Execute(Action routine) {
            routineQueue.Enqueue(routine);
        }

        public override void Update(GameTime time) {
            // The loop runs until the queue is empty, so a routine that queues another command has
            // it run in the same Update. Each item is dequeued before it is invoked, so if it
            // throws, it is already gone and the later items stay queued.
            while (routineQueue.Count > 0) {
                Action action = routineQueue.Dequeue();
                action();
            }
        }

    }
}
