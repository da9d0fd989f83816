// Stand-in for the iGUI kit: elements are MonoBehaviours in a tree of transforms; `enabled` is
// whether an element is shown. Nothing is drawn; clicks come from the host.
using System;
using System.Collections;
using UnityEngine;

namespace iGUI {

	public class iGUIElement : MonoBehaviour {
		public bool passive;
		public float scale = 1;
		public GUIContent label = new GUIContent();
		public GUIStyle style = new GUIStyle();
		public Color backgroundColor = new Color(1, 1, 1, 1);
		/// <summary>Position and size within the container; a figure of 1 or less is a fraction of it.</summary>
		public Rect positionAndSize = new Rect(0, 0, 1, 1);
		public Action clickHandler, enableHandler, disableHandler;

		public iGUIElement container {
			get { return transform.parent == null ? null : transform.parent.gameObject.GetComponent<iGUIElement>(); }
		}

		public iGUIRoot root {
			get { return this is iGUIRoot r ? r : container.root; }
		}

		/// <summary>Shown, and so is every element above it.</summary>
		public bool isShown {
			get { return enabled && (container == null || container.isShown); }
		}

		/// <summary>The rect on the screen, worked out from the containers' positionAndSize.</summary>
		public Rect rect {
			get {
				Rect outer = container == null ? new Rect(0, 0, Screen.width, Screen.height) : container.rect;
				Rect p = positionAndSize;
				return new Rect(outer.x + Part(p.x, outer.width), outer.y + Part(p.y, outer.height), Part(p.width, outer.width), Part(p.height, outer.height));
			}
		}

		static float Part(float figure, float whole) { return figure <= 1 ? figure * whole : figure; }

		public void setEnabled(bool shown) {
			enabled = shown;
			Action handler = shown ? enableHandler : disableHandler;
			if (handler != null) handler();
		}

		public void setScale(float newScale) { scale = newScale; }

		/// <summary>Fades the background colour from one colour to another over a quarter second of real time.</summary>
		public void colorTo(Color from, Color to) { StartCoroutine(Fade(from, to)); }

		IEnumerator Fade(Color from, Color to) {
			float start = Time.realtimeSinceStartup;
			do {
				backgroundColor = Color.Lerp(from, to, (Time.realtimeSinceStartup - start) / .25f);
				yield return null;
			} while (Time.realtimeSinceStartup - start < .25f);
			backgroundColor = to;
		}
	}

	public class iGUIContainer : iGUIElement { }

	public class iGUIRoot : iGUIContainer {
		/// <summary>Rects are worked out whenever they are read, so there is nothing to recompute.</summary>
		public void refreshRect() { }
	}

	public class iGUIPanel : iGUIContainer { }

	public class iGUIWindow : iGUIContainer {
		public bool isModal;
		public int order;
		static int frontmost;

		/// <summary>Puts the window in front of all others at the next frame.</summary>
		public void bringToFrontLate() { StartCoroutine(ToFront()); }

		IEnumerator ToFront() {
			yield return null;
			order = ++frontmost;
		}
	}

	public class iGUISlidePanel : iGUIContainer {
		public int activePanel;
		public int itemCount;
		public iGUIAction activePanelChangeAction;

		public void setActivePanel(int index) {
			if (index == activePanel) return;
			activePanel = index;
			if (activePanelChangeAction != null) activePanelChangeAction.act(this);
		}
	}

	public class iGUIButton : iGUIElement {
		/// <summary>A click reaches the handler only when the button is shown and not passive.</summary>
		public void Click() {
			if (!isShown) Console.WriteLine(name + " is hidden");
			else if (passive) Console.WriteLine(name + " is passive");
			else if (clickHandler != null) clickHandler();
		}
	}

	public class iGUILabel : iGUIElement { }

	public class iGUIImage : iGUIElement { }

	public class iGUISwitch : iGUIElement { }

	public class iGUIFloatHorizontalSlider : iGUIElement {
		public float value;
		public void setValue(float newValue) { value = newValue; }
	}

	public abstract class iGUIAction {
		public abstract void act(iGUIElement caller);
	}
}

namespace iGUI.Extensions {
	/// <summary>The scripts import this namespace and use none of it.</summary>
	internal static class Unused { }
}
