/// <summary>
/// The states StateManager holds. Only the members the scripts name are declared.
/// </summary>
public enum GameState { PLAYING, PAUSED }

public enum MenuState { LEVELRESTART_OLABILIR }

public enum PressState { }

public enum PlayerState { }

public enum WalkDirection { }

public enum WeaponComingDirection { }
