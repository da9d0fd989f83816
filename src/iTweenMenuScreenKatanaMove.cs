/*
 * Plays an entry animation chosen by the loaded scene. On MenuScreen the katana follows the
 * KatanaIn path over 0.6 seconds; on AftermathScreen the two clan symbols follow their own paths
 * over 0.3 seconds. In any other scene it does nothing.
 */
using UnityEngine;

public class iTweenMenuScreenKatanaMove : MonoBehaviour {
	
	GameObject katana;
	GameObject ImgCurrentClanSymbol;
	GameObject ImgBestClanSymbol;

	// Use this for initialization
	void Start () {
		switch (Application.loadedLevelName)
		{
		case "MenuScreen":
			katana = GameObject.Find("katana");
			iTween.MoveTo(katana.gameObject, iTween.Hash("path", iTweenPath.GetPath("KatanaIn"),
			                                             "time", 0.6f));
			break;
			
		case "AftermathScreen":

			ImgCurrentClanSymbol = GameObject.Find("ImgCurrentClanSymbol");
			ImgBestClanSymbol = GameObject.Find("ImgBestClanSymbol");
			iTween.MoveTo(ImgCurrentClanSymbol.gameObject, iTween.Hash("path", iTweenPath.GetPath("ClanSymbolIn1"),
			                                                "time", 0.3f));
			iTween.MoveTo(ImgBestClanSymbol.gameObject, iTween.Hash("path", iTweenPath.GetPath("ClanSymbolIn2"),
			                                                "time", 0.3f));
			break;
			
		}
	}
}
