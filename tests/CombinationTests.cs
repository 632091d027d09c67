using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CombinationTests
{
    [Fact]
    public void StartRegistersTheWoolAndCatInBothOrdersAndNothingElse()
    {
        CombinationObjectContainer container = new GameObject("GameFlowLogic").AddComponent<CombinationObjectContainer>();
        Engine.Frame();

        Assert.IsType<CatAction>(container.GetCombinationAction("Wool", "Cat_001"));
        Assert.IsType<CatAction>(container.GetCombinationAction("Cat_001", "Wool"));
        Assert.Null(container.GetCombinationAction("Wool", "Pizza"));
    }
}
