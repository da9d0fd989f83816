/*
 * Static game, menu, input, player and direction states that any script can read without an
 * instance.
 */
using UnityEngine;

public class StateManager : MonoBehaviour {
	
	public static GameState state;
	public static MenuState menuState;
	public static PressState pressState;
	public static PlayerState playerState;
	public static WalkDirection walkDirection;
	public static WeaponComingDirection weaponComingDirection;
}
