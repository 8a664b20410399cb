/*
 * Lists the thirteen executor kinds an IExecuteContainer reports through its Type, covering
 * states, sounds, and dynamic, property, component and element actions.
 */
namespace MinigameEngine.Infrastructure.Executor
{
    public enum ExecuteType
    {
        State,
        DynamicAction,
        EmptyAction,
        PropertyAction,
        ComponentAction,
        ButtonComponentAction,
        Sound,
        AddComponentAction,
        RemoveComponentAction,
        IncrementAction,
        CounterAction,
        MoveElementAction,
        RotateElementAction
    }
}
