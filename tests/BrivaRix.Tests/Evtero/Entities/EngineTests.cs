using System.Collections.Generic;
using global::Evtero;
using global::Evtero.Entities;
using Xunit;

namespace BrivaRix.Tests.Evtero.Entities
{
    public class EngineTests
    {
        [Fact]
        public void SystemsWorkOnTheEntitiesWithTheirComponentsInUpdateOrder()
        {
            var engine = new Engine(new Game(null), 2);
            int position = engine.GetComponentIndex("Position");
            int velocity = engine.GetComponentIndex("Velocity");
            var log = new List<string>();
            // Registered against their order: braking takes the velocity away after moving.
            var brake = new Step(engine, log, "brake", e => e.RemoveComponent("Velocity"), velocity) { UpdateOrder = 200 };
            var move = new Step(engine, log, "move", e => e.Set(position, e.Get<float>(position) + e.Get<float>(velocity)),
                position, velocity) { UpdateOrder = 100 };
            brake.Register();
            move.Register();

            var moving = new Entity(engine);
            moving.AddComponent("Position", 1f);
            moving.AddComponent("Velocity", 2f);
            moving.Register();
            var still = new Entity(engine);
            still.AddComponent("Position", 5f);
            still.Register();

            engine.Update(null);
            engine.Update(null);

            Assert.Equal(new[] { "move 1", "brake 3" }, log);
            Assert.Equal(0f, moving.Get<float>(velocity));
        }

        sealed class Step : AbstractSystem
        {
            readonly IArrayHolder<Entity> entities;
            readonly List<string> log;
            readonly string name;
            readonly System.Action<Entity> work;
            readonly int position;

            public Step(Engine engine, List<string> log, string name, System.Action<Entity> work, params int[] components)
                : base(engine)
            {
                entities = engine.GetEntities(engine.GetFilterByIndex(components));
                this.log = log;
                this.name = name;
                this.work = work;
                position = engine.GetComponentIndex("Position");
            }

            public override void Update(GameTime time)
            {
                foreach (Entity entity in entities.Array)
                {
                    log.Add(name + " " + entity.Get<float>(position));
                    work(entity);
                }
            }
        }
    }
}
