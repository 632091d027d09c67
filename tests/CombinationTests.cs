/*
 * After one engine frame on a new GameFlowLogic object, the test expects the container to give a
 * CatAction for Wool with Cat_001 in either order and null for a pair it has not registered.
 */
using UnityEngine;
using Xunit;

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
