namespace Objective
{
    /// <summary>
    /// The player's state that a mission's criteria are evaluated against.
    /// </summary>
    public class PlayerState
    {
    }
}
