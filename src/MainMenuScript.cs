/*
 * Runs the main menu by handing its sounds, dim background, settings and ads to Scene.Dialog at
 * start. Each frame it reapplies the dialog skin and background layout, and it hides the title
 * while a menu dialog is toggled. OnGUI draws the three menu buttons first and then asks
 * Scene.Dialog to draw the setup, exit and tutorial dialogs on top. Once a level load begins, the
 * setup and tutorial buttons stop responding.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public GUISkin buttonSkin, menuSkin;
	public GUITexture menuBackground, dimBackground;
	public AudioSource confirm, cancel, error, bgm;
	public AdScript ad;
	public GUIText status;
	/// <summary>
	/// This is set to true when a level load is seen and cleared again only in Start.
	/// </summary>
	private bool isButtonLocked = false;
	public GameObject title;
	
	private Vector3 pos;

	void Start () {
		Scene.Dialog.setConfirmSFX (confirm);
		Scene.Dialog.setCancelSFX (cancel);
		Scene.Dialog.setErrorSFX (error);
		Scene.Dialog.setDimBackground (dimBackground);
		Scene.Dialog.loadSettings ();

		Scene.Dialog.setAds (ad);

		status.text = " ";
		isButtonLocked = false;

		// The title's original position is stored so Update can put it back after parking it at
		// (999, 999, 999).
		pos = title.transform.position;
	}

	void Update () {

		// The skin and the background inset are applied every frame, so the layout follows the
		// current screen values from Adjust.
		Scene.Dialog.setDialogSkin (menuSkin, menuBackground);
		menuBackground.pixelInset = new Rect(Adjust.setX(0f, 16f), Adjust.setY(0f, 10f), 
		                                     Adjust.setWidth(5f, 16f), Adjust.setHeight(10f, 10f));

		if (Application.isLoadingLevel) {
			status.text = "NOW LOADING...";
		}

		if (Scene.Dialog.isMenuToggled ()) {
			title.transform.position = new Vector3 (999f, 999f, 999f);
		} else {
			title.transform.position = pos;
		}
	}

	void OnGUI(){

		if (Application.isLoadingLevel) {
			status.text = "NOW LOADING...";
			isButtonLocked = true;
		}
		
		GameSetupWindow ();
		// These calls come after the buttons, so the dialogs are drawn over them.
		Scene.Dialog.showGameSetupDialog ();
		Scene.Dialog.showExitDialog ();
		Scene.Dialog.showTutorialsDialog ();

	}

	private void GameSetupWindow() {
		
		GUI.skin = buttonSkin;
		if (GUI.Button (new Rect(Adjust.setX(2.5f, 32f), Adjust.setY(2f, 20f), 
		                         Adjust.setWidth(2.5f, 16f), Adjust.setHeight(1.05f, 10f)), "GAME SETUP")) {
			// A click still registers while locked, but it plays no sound and toggles nothing.
			if(!isButtonLocked) {
				confirm.Play ();
				Scene.Dialog.toggleSetupDialog ();
			}
		}
		
		GUI.skin = buttonSkin;
		if (GUI.Button (new Rect(Adjust.setX(2.5f, 32f), Adjust.setY(5f, 20f), 
		                         Adjust.setWidth(2.5f, 16f), Adjust.setHeight(1.05f, 10f)), "TUTORIALS")) {
			if(!isButtonLocked) {
				confirm.Play ();
				Scene.Dialog.toggleTutorialsDialog ();
			}
		}
		
		GUI.skin = buttonSkin;
		if (GUI.Button (new Rect(Adjust.setX(2.5f, 32f), Adjust.setY(14f, 20f), 
		                         Adjust.setWidth(2.5f, 16f), Adjust.setHeight(1.05f, 10f)), "EXIT") ) {
			// The exit button is not gated by isButtonLocked, so it works during loading.
			confirm.Play ();
			Scene.Dialog.toggleExitDialog ();
		}
	}

} /* MainMenuScript.cs */
