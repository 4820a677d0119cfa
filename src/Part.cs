/*
 * Declares Part, an internal class with no fields, methods or constructors.
 */
namespace EvolutionFightingForSurvival
{
    class Part
    {
    }
}
