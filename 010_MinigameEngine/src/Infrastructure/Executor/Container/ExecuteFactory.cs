using System;

namespace MinigameEngine.Infrastructure.Executor.Container
{
    /// <summary>
    /// Provide methods to create instances of IExecuteContainer.
    /// </summary>
    public static class ExecuteFactory
    {
        /// <summary>
        /// Creates instane of IExecuteContainer.
        /// After creation container must be loaded.
        /// </summary>
        /// <param name="type">Type of container.</param>
        /// <returns>Return instance of IExecuteContainer according to type. After creation container must be loaded.</returns>
        public static IExecuteContainer CreateContainer(ExecuteType type)
        {
            // The container comes back unloaded, so Load must run before it can produce executors.
            switch (type)
            {
                case ExecuteType.EmptyAction:
                    return new EmptyActionExecuteContainer();
                case ExecuteType.ComponentAction:
                    return new ComponentExecuteContainer();
                // IncrementAction and CounterAction share one container class, so any difference
                // between them comes only from the loaded configuration.
                case ExecuteType.IncrementAction:
                case ExecuteType.CounterAction:
                    return new CounterTextExecuteContainer();
                case ExecuteType.MoveElementAction:
                    return new MoveExecuteContainer();
                case ExecuteType.DynamicAction:
                    return new DynamicExecuteContainer();
                case ExecuteType.Sound:
                    return new SoundExecuteContainer();
                case ExecuteType.AddComponentAction:
                    return new AddElementExecuteContainer();
                case ExecuteType.RemoveComponentAction:
                    return new RemoveElementExecuteContainer();
                case ExecuteType.RotateElementAction:
                    return new RotateExecuteContainer();
                // Any type not listed here throws instead of returning null.
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }
}
