using UnityEngine;
using iGUI;
using iGUI.Extensions;



public class iGUICode_Loading : MonoBehaviour {

	[HideInInspector]
	public iGUI.iGUILabel label1;
	private static iGUICode_Loading instance;
	[HideInInspector]
	public iGUI.iGUIRoot root1;

	// Attach this script to any game object in the scene requiring reference to the root
	public static iGUICode_Loading getInstance() { 
		return instance;
	}
	
	/// <summary>
	/// Each load overwrites the static reference, so getInstance returns the latest Loading screen,
	/// or null before one has woken.
	/// </summary>
	void Awake() {
		// Asssign for static getInstance() reference
		instance = this;
	}
}
