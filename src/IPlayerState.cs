/// <summary>
/// Exposes the player's current hit points through getHp.
/// </summary>
public interface IPlayerState
{
    int getHp();
}
