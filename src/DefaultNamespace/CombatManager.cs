/*
 * Declares CombatManager in DefaultNamespace as an empty class with no state or behavior.
 */
namespace DefaultNamespace
{
    public class CombatManager
    {
        
    }
}
