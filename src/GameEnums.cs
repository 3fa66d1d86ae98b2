/// <summary>
/// Declares the game's play phase, menu screen and power-up enums, plus a serializable struct of
/// per-level difficulty settings.
/// </summary>
public enum GameState
{
    Menu = 0,
    Intro = 1,
    Running = 2,
    /// <summary>
    /// The trigger script sets Dead on a hazard or monster hit.
    /// </summary>
    Dead = 3,
}

public enum MenuState
{
    MainMenu = 0,
    Store = 1,
    InGame = 2,
    Settings = 3,
}

public enum PowerUpType
{
    FireShield = 0,
}

[System.Serializable]
public struct LevelDifficulty
{
    public float diffHazard;
    public float diffMonster;
    public float diffSpeed;
    public float diffTime;
    public bool multiEnemy;
}
