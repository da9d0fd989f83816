/*
 * Adds extension methods that put an iGUI element into a dimmed modal overlay and take it back
 * out. MakeModal records the element's container and position, wraps the element in a new window
 * and fades that window's tint in. MakeUnModal fades the tint out, and after a quarter second a
 * coroutine returns the element to its recorded place and destroys the overlay. modalMap tracks
 * open overlays and unModalMap tracks those still fading, so a call made mid-fade reuses the
 * original location.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;

public static class iGUIModalController {
	private static Texture2D m_white;
	private static Dictionary<iGUIElement, iGUIElementLocationInfo> modalMap = new Dictionary<iGUIElement, iGUIElementLocationInfo>();
	/// <summary>
	/// Maps each element whose overlay is fading out to what it is put back to when the fade ends.
	/// </summary>
	private static Dictionary<iGUIElement, iGUIElementLocationInfo> unModalMap = new Dictionary<iGUIElement, iGUIElementLocationInfo>();
	
	/// <summary>
	/// Loaded from Resources on first use and cached; a null result is retried on the next read.
	/// </summary>
	public static Texture2D white
	{
		get
		{
			if(m_white == null)
			{
				m_white = Resources.Load<Texture2D>("white");
			}
			return m_white;
		}
	}
	
	public static void MakeModal(this iGUIElement element){
		// An element that is already modal keeps its one overlay.
		if(element.isCurrentlyModal())return;
		var overlay = new GameObject("Modal mask");
		var overlayContainer = overlay.AddComponent<iGUIWindow>();
		// Add throws on an existing key, which the isCurrentlyModal check above rules out.
		modalMap.Add(element, new iGUIElementLocationInfo(element, overlayContainer));
		// An element still fading out of its last overlay is put back where it was before that one.
		if(unModalMap.ContainsKey(element)){
			modalMap[element].container=unModalMap[element].container;
			modalMap[element].positionAndSize=unModalMap[element].positionAndSize;
			unModalMap.Remove(element);
		}
		overlayContainer.style=new GUIStyle();
		overlayContainer.style.normal.background=white;
		// The overflow lets the white background draw 5000 pixels beyond every edge of the window.
		overlayContainer.style.overflow=new RectOffset(5000, 5000, 5000, 5000);
		overlayContainer.label.text=string.Empty;
		overlayContainer.positionAndSize=new Rect(.5f, .5f, 1, 1);
		overlayContainer.isModal=true;
		overlayContainer.backgroundColor = new Color(0,0,0,0);
		
		overlayContainer.transform.parent=element.root.transform;
		element.transform.parent = overlayContainer.transform;
		
		element.positionAndSize=element.rect;
		element.root.refreshRect();
		
		// Fades the tint from transparent to half-opaque black; MakeUnModal runs the reverse fade.
		overlayContainer.colorTo(new Color(0,0,0,0), new Color(0,0,0,.5f));
		overlayContainer.bringToFrontLate();
	}
	public static void MakeUnModal(this iGUIElement element){
		if(modalMap.ContainsKey(element)){
			var info = modalMap[element];
			modalMap.Remove(element);
			unModalMap[element]=info;
			info.modalWindow.colorTo(new Color(0,0,0,.5f), new Color(0,0,0,0));
			// The coroutine runs on the element itself, not on the overlay that is being removed.
			element.StartCoroutine(UnModalRoutine(element, info));
		}
	}
	private static IEnumerator UnModalRoutine(iGUIElement element, iGUIElementLocationInfo locationInfo){
		// Waits 0.25 s of real time, so the wait also ends while Time.timeScale is 0.
		for(var timeout = Time.realtimeSinceStartup + .25f;timeout > Time.realtimeSinceStartup;){yield return null;}
		// An element made modal again meanwhile stays in its new overlay.
		if(unModalMap.ContainsKey(element) && unModalMap[element]==locationInfo){
			unModalMap.Remove(element);
			element.transform.parent = locationInfo.container.transform;
			element.positionAndSize=locationInfo.positionAndSize;
		}
		// The old overlay is destroyed in both cases.
		Object.Destroy(locationInfo.modalWindow.gameObject);
		// Destroy takes effect at the end of the frame, so the root refresh waits one frame.
		yield return null;
		element.root.refreshRect();
	}
	
	public static bool isCurrentlyModal(this iGUIElement element){
		return modalMap.ContainsKey(element);
	}
}
/// <summary>
/// A snapshot of an element's position and container, taken before the element moves into an
/// overlay, together with that overlay.
/// </summary>
public class iGUIElementLocationInfo{
	public Rect positionAndSize;
	public iGUIElement container;
	public iGUIWindow modalWindow;
	public iGUIElementLocationInfo(iGUIElement element, iGUIWindow modalWindow){
		positionAndSize = element.positionAndSize;
		container = element.container;
		this.modalWindow = modalWindow;
	}
}
