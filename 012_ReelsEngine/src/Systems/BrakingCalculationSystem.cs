/*
 * Plans the braking of each entity that carries BrakingCalculationInfo. For each reel it finds a
 * braking duration so that the eased slowdown from the current speed covers the distance to a slot
 * boundary. It attaches a BrakingInterpolate with that duration, a FinalPosition snapped to a
 * symbol line, the line as PositionInReel, and an advanced FinalEnumerationIndex. It also
 * registers the mapped index with the icon enumerator. All entities of a reel handled in one
 * Update share the duration computed from the first of them.
 */
using System;
using ReelsEngine.Components;
using Evtero;
using Evtero.Entities;

namespace ReelsEngine.Systems
{
    public class BrakingCalculationSystem : AbstractSystem
    {
        private const float INTEGRATION_PRECISION  = 0.0001f;

        private Index brakingInfoIndex;
        private Index reelIndex;
        private Index enumerationIndex;

        private Filter brakingInfoFilter;

        private IArrayHolder<Entity> stoppable;

        private InternalReelsConfig config;
        
        private IIconEnumerator iconEnumerator;
        private IntegrationHelper integrationHelper;
        

        /// <summary>
        /// Per-reel braking duration for the current Update; 0 means it has not been computed yet.
        /// </summary>
        private float[] integratedTime;
        /// <summary>
        /// Per-reel integral of the unit braking curve (speed 1 to 0 over time 1), computed once in
        /// the constructor.
        /// </summary>
        private float[] integratedDest;

        public BrakingCalculationSystem(Engine engine, InternalReelsConfig config, IIconEnumerator iconEnumerator) : base (engine)
        {
            this.config = config;
            this.iconEnumerator = iconEnumerator;
            this.integrationHelper = new IntegrationHelper();

            this.integratedTime = new float[config.ReelCount];
            this.integratedDest = new float[config.ReelCount];
            
            //integrate all braking functions (from 0 to 1 seconds) to speed this up later
            for (var i = 0; i < config.ReelCount; i++)
            {
                var animation =
                    new VelocityInterpolation()
                        .WithParameters(1.0f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                        .WithTimeFunction(config.GetStopEasing(i));

                integratedDest[i] = integrationHelper.Integrate(animation, INTEGRATION_PRECISION);
            }
            
            this.brakingInfoIndex = engine.GetComponentIndex(ComponentNames.BrakingCalculationInfo);
            this.reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
            this.enumerationIndex = engine.GetComponentIndex(ComponentNames.EnumerationIndex);


            this.brakingInfoFilter = engine.GetFilterByIndex(brakingInfoIndex, reelIndex);

            this.stoppable = engine.GetEntities(this.brakingInfoFilter);
        }

        public override void Update(GameTime time)
        {
            var entities = stoppable.Array;

            for (var i = 0; i < entities.Length; i++)
            {
                var reel = entities[i].Get<int>(reelIndex);
                var brakeInfo = entities[i].Get<BrakingCalculationInfo>(brakingInfoIndex);
                
                // Only the first entity of each reel computes the duration; the rest reuse it
                // until the array is reset at the end.
                if (this.integratedTime[reel] == 0.0f)
                {
                    var velocity = brakeInfo.Velocity.Y;
                    var y = brakeInfo.Position.Y;
                    // t is the position within its symbol plus the offset. For example, with
                    // SymbolSize.Y 100, SlotSize.Y 300, y 250, offset 0 and velocity 10: t = 50, d
                    // = 300 + 100 − 50 = 350, and time1 = 35.
                    var t = y - (float) Math.Floor(y / config.SymbolSize.Y) * config.SymbolSize.Y + brakeInfo.Offset.Y;
                    var d = new Vector2D(0.0f, config.SlotSize.Y + config.SymbolSize.Y - (float) Math.Sign(velocity) * t);
                  
                    var time1 = d.Y / Math.Abs(velocity);
                    
                    // A curve with integral k over unit time covers |v|·T·k over duration T, so T
                    // = time1 / k makes that distance equal d. With k = 0.5 in the example, T =
                    // 70.
                    integratedTime[reel] = time1 / integratedDest[reel];

                    var animation =
                        new VelocityInterpolation()
                            .WithParameters(1.0f, Vector2D.One, Vector2D.Zero, Vector2D.LinearInterpolation)
                            .WithTimeFunction(config.GetStopEasing(reel));

                    // Re-integrates with a precision of 1/T, one unit of the estimated duration,
                    // and recomputes T from that result.
                    var dest = integrationHelper.Integrate(animation, 1.0f/integratedTime[reel]);

                    this.integratedTime[reel] = time1 / dest;
                }
                
                var position = brakeInfo.Position.Y;

                var animation1 =
                    new VelocityInterpolation()
                        .WithParameters(integratedTime[reel], new Vector2D(0.0f, brakeInfo.Velocity.Y), Vector2D.Zero, Vector2D.LinearInterpolation)
                        .WithTimeFunction(config.GetStopEasing(reel));

                var line = (int)Math.Floor(position / config.SymbolSize.Y);

                var currEnum = entities[i].Get<uint>(enumerationIndex);

                if (line >= 0)
                {
                    // The enumeration moves LineCount steps in the direction of travel. For
                    // negative speed the int-to-uint cast wraps, and in the default unchecked
                    // context the sum equals currEnum − LineCount.
                    iconEnumerator.SetMappedWinIndex(reel, line, currEnum + (uint)(config.LineCount * Math.Sign(brakeInfo.Velocity.Y)));
                }

                entities[i].AddComponent(ComponentNames.PositionInReel, line);
                entities[i].AddComponent(ComponentNames.CalculationReadyFlag, true);
                entities[i].AddComponent(ComponentNames.BrakingInterpolate, animation1);
                entities[i].AddComponent(ComponentNames.FinalPosition, new Vector2D(brakeInfo.Position.X, line*config.SymbolSize.Y - brakeInfo.Offset.Y));
                entities[i].AddComponent(ComponentNames.FinalEnumerationIndex, currEnum + (uint)(config.LineCount * Math.Sign(brakeInfo.Velocity.Y)));

                // Removing BrakingCalculationInfo takes the entity out of the filter, so each
                // braking is planned once.
                entities[i].RemoveComponent(ComponentNames.BrakingCalculationInfo);
            }

            // Clearing the durations after any work makes the next braking request recompute them
            // from fresh data.
            if (entities.Length > 0)
                integratedTime = new float[config.ReelCount];
        }
    }
}
