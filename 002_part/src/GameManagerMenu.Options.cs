/*
 * Draws three options panels of the in-game menu (graphics, controls and audio) as Unity
 * immediate-mode window functions that are rebuilt on every GUI pass. Each panel puts the shared
 * top navigation first, then lays its controls out in one scroll view whose offset,
 * optionsListPosition, is shared by all three panels. Arrow buttons step selected indices held by
 * QualityManager, and toggles write GameManager flags directly. Sliders go through the two helpers
 * at the end, which return the new value for the caller to store. The audio panel also starts or
 * stops music at once to match its toggle.
 */
using UnityEngine;


public partial class GameManagerMenu : MonoBehaviour {

	/// <summary>
	/// Window function for the graphics panel; the int parameter matches Unity's window callback
	/// signature. Each row is a &lt; button, a two-line label showing the option name and the entry
	/// of a QualityManager string array at the selected index, and a &gt; button that only changes
	/// that index.
	/// </summary>
	void GraphicsOptions(int id)
	{
		
		// Called before the scroll view opens, so the navigation buttons stay fixed while the
		// options below scroll.
		GobalTopButtonsNavigation();
		
		//SCROLL VIEW
		optionsListPosition = GUILayout.BeginScrollView(optionsListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		
		//VERTICAL, for setting panel in the middle
		GUILayout.BeginVertical();
		
		GUILayout.Space(8); //top padding for this panel
		
		//HORIZONTAL, with the option under it
		GUILayout.BeginHorizontal();
		
		//left button <
		if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.shaderQualitySelectedID --;
		}
		
		//label in the middle
		GUILayout.BeginVertical();
		GUILayout.Label("Shader Quality",  GUILayout.Width(140));
		GUILayout.Label(QualityManager.shaderQuality[QualityManager.shaderQualitySelectedID],  GUILayout.Width(230));
		GUILayout.EndVertical();
		
		//right button >
		if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.shaderQualitySelectedID ++;
		}
		
		GUILayout.EndHorizontal();
		
		
		
		// Texture and shadow rows are drawn only when the device vendor string differs from the
		// one compared here. Each block opens and closes its own horizontal group, so the
		// GUILayout Begin/End calls stay balanced either way.
		if(SystemInfo.graphicsDeviceVendor != "Imagination Technologies"){
			
			//SPACE
			GUILayout.Space(10);
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
				QualityManager.textureQualitySelectedID --;
			}
			
			//label in the middle
			GUILayout.BeginVertical();
			GUILayout.Label("Texture Quality",  GUILayout.Width(130));
			GUILayout.Label(QualityManager.textureQuality[QualityManager.textureQualitySelectedID],  GUILayout.Width(130));
			GUILayout.EndVertical();
			
			//right button >
			if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
				QualityManager.textureQualitySelectedID ++;
			}
			
			GUILayout.EndHorizontal();
		}
		
		// Same vendor test as the texture row; on a matching device this row and its spacing are
		// skipped together with it.
		if(SystemInfo.graphicsDeviceVendor != "Imagination Technologies"){
			
			//SPACE
			GUILayout.Space(10);
			
			GUILayout.BeginHorizontal();
			if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
				QualityManager.shadowQualitySelectedID --;
			}
			
			//label in the middle
			GUILayout.BeginVertical();
			GUILayout.Label("Shadows:",  GUILayout.Width(130));
			GUILayout.Label(QualityManager.shadowQuality[QualityManager.shadowQualitySelectedID],  GUILayout.Width(130));
			GUILayout.EndVertical();
			
			//right button >
			if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
				QualityManager.shadowQualitySelectedID ++;
			}
			
			GUILayout.EndHorizontal();
			
		}
		
		//SPACE
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.frameRateSelectedID --;
		}
		
		//label in the middle
		GUILayout.BeginVertical();
		GUILayout.Label("Frame Rate",  GUILayout.Width(130));
		GUILayout.Label(QualityManager.frameRate[QualityManager.frameRateSelectedID],  GUILayout.Width(130));
		GUILayout.EndVertical();
		
		//right button >
		if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.frameRateSelectedID ++;
		}
		
		GUILayout.EndHorizontal();
		
		
		//SPACE
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			// Unlike the other rows, view distance changes through QualityCameraDrawDistance with
			// a direction flag rather than by editing the index here: false for the left button,
			// true for the right.
			QualityCameraDrawDistance(false);
		}
		
		//label in the middle
		GUILayout.BeginVertical();
		GUILayout.Label("View Distance",  GUILayout.Width(130));
		GUILayout.Label(QualityManager.cameraDrawDistance[QualityManager.cameraDrawDistanceSelectedID],  GUILayout.Width(130));
		GUILayout.EndVertical();
		
		//right button >
		if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityCameraDrawDistance(true);
		}
		
		GUILayout.EndHorizontal();
		
		
		//SPACE
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.glareQualitySelectedID --;
		}
		
		//label in the middle
		GUILayout.BeginVertical();
		GUILayout.Label("Glare",  GUILayout.Width(130));
		GUILayout.Label(QualityManager.glareQuality[QualityManager.glareQualitySelectedID],  GUILayout.Width(130));
		GUILayout.EndVertical();
		
		//right button >
		if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.glareQualitySelectedID ++;
		}
		
		GUILayout.EndHorizontal();
		
		
		
		//SPACE
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.antiAliasQualitySelectedID --;
		}
		
		//label in the middle
		GUILayout.BeginVertical();
		GUILayout.Label("Anti-Alias",  GUILayout.Width(130));
		GUILayout.Label(QualityManager.antiAliasQuality[QualityManager.antiAliasQualitySelectedID],  GUILayout.Width(130));
		GUILayout.EndVertical();
		
		//right button >
		if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.antiAliasQualitySelectedID ++;
		}
		
		GUILayout.EndHorizontal();
		
		
		
		//SPACE
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.ssaoQualitySelectedID --;
		}
		
		//label in the middle
		GUILayout.BeginVertical();
		GUILayout.Label("SSAO",  GUILayout.Width(130));
		GUILayout.Label(QualityManager.ssaoQuality[QualityManager.ssaoQualitySelectedID],  GUILayout.Width(130));
		GUILayout.EndVertical();
		
		//right button >
		if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.ssaoQualitySelectedID ++;
		}
		
		GUILayout.EndHorizontal();
		
		
		//SPACE
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.sunShaftsQualitySelectedID --;
		}
		
		//label in the middle
		GUILayout.BeginVertical();
		GUILayout.Label("Sun Shafts",  GUILayout.Width(130));
		GUILayout.Label(QualityManager.sunShaftsQuality[QualityManager.sunShaftsQualitySelectedID],  GUILayout.Width(130));
		GUILayout.EndVertical();
		
		//right button >
		if(GUILayout.Button(">", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))){
			QualityManager.sunShaftsQualitySelectedID ++;
		}
		
		GUILayout.EndHorizontal();
		
		
		//SPACE
		GUILayout.Space(15);
		
		
		GUILayout.BeginHorizontal();
		
		// Toggle returns the new state, which is written straight back to the GameManager flag.
		// The checkOn or checkOff content is picked from the value before the call, so the box
		// shows the state as it was at the start of this pass.
		GameManager.allowEffectFog = GUILayout.Toggle(GameManager.allowEffectFog, (GameManager.allowEffectFog)?checkOn:checkOff);
		GUILayout.BeginVertical();
		GUILayout.Label("Fog");
		GUILayout.EndVertical();
		
		GameManager.allowHealthIndicator = GUILayout.Toggle(GameManager.allowHealthIndicator, (GameManager.allowHealthIndicator)?checkOn:checkOff);
		GUILayout.BeginVertical();
		GUILayout.Label("Injured Health");
		GUILayout.Label("Red Camera Fill");
		GUILayout.EndVertical();

		// The blood toggle is left out for the listed Android and iOS build targets. On those
		// targets allowBloodEffects keeps whatever value it already had, since nothing else in
		// this panel writes it.
		if(
			GameManager._currentBuildTarget != GameManager.BuildTargetTypes.AndroidOther &&
			GameManager._currentBuildTarget != GameManager.BuildTargetTypes.AndroidAmazon &&
			GameManager._currentBuildTarget != GameManager.BuildTargetTypes.AndroidNook &&
			GameManager._currentBuildTarget != GameManager.BuildTargetTypes.AppleIOS
		){
			GameManager.allowBloodEffects = GUILayout.Toggle(GameManager.allowBloodEffects, (GameManager.allowBloodEffects)?checkOn:checkOff);
			GUILayout.BeginVertical();
			GUILayout.Label("Blood");
			GUILayout.EndVertical();
		}
		
		GUILayout.EndHorizontal();
		
		
		//END VERTICAL
		GUILayout.EndVertical();
		
		//SPACE
		GUILayout.Space(20); //bottom padidng
		
		//END SCROLL VIEW
		GUILayout.EndScrollView();
		
		
		// DragWindow with no rectangle makes the whole window a drag handle. It comes last so the
		// buttons, toggles and sliders above receive their mouse events first.
		GUI.DragWindow();
		
	}
	/// <summary>
	/// Window function for the controls panel: two look toggles, then rows of integer sliders whose
	/// results are stored back into the fields they read.
	/// </summary>
	void Controls(int id)
	{
		GobalTopButtonsNavigation();
		
		// Shares optionsListPosition with the other panels, so switching panels keeps the current
		// scroll offset.
		optionsListPosition = GUILayout.BeginScrollView(optionsListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		
		GUILayout.BeginVertical();
		
		GUILayout.BeginHorizontal();
		
		GameManager.invertLook = GUILayout.Toggle(GameManager.invertLook, (GameManager.invertLook)?checkOn:checkOff);
		GUILayout.BeginVertical();
		GUILayout.Label("Invert");
		GUILayout.Label("Look");
		GUILayout.EndVertical();
		
		GameManager.autoLeveling = GUILayout.Toggle(GameManager.autoLeveling, (GameManager.autoLeveling)?checkOn:checkOff);	
		GUILayout.BeginVertical();
		GUILayout.Label("Auto");
		GUILayout.Label("Leveling");
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		

		GUILayout.Space(10);
		
		
		
		GUILayout.BeginHorizontal();	

		// The (int) casts drop any fraction of the stored value before the slider sees it, and
		// SettingsIntSlider returns an integer, so these settings move in whole steps. Look and
		// zoom sensitivity share the 5 to 20 range.
		optionSensitivityMultiplier = SettingsIntSlider("Look Sensitivity", (int)optionSensitivityMultiplier, 5, 20, 210);
		optionZoomSensitivityMultiplier = SettingsIntSlider("Zoom Sensitivity", (int)optionZoomSensitivityMultiplier, 5, 20, 210);
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		
		//SCALE MENU
		GUILayout.BeginHorizontal();
		
		optionScaleMultiplier = SettingsIntSlider("Scale Menu", optionScaleMultiplier, 0, 15, 210);
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		
		guiScaleOffset = SettingsIntSlider("Scale Controls", (int)guiScaleOffset, 0, 20, 210);
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		
		// The position and spacing sliders span 0 to 1000 on a 210-wide track, so a small drag
		// moves the value by several units.
		guiYOffset = SettingsIntSlider("Vertical Controls Position", (int)guiYOffset, 0, 1000, 210);
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
				
		GUILayout.BeginHorizontal();
		
		guiXOffsetLeftSide = SettingsIntSlider("Left Controls Spacing", (int)guiXOffsetLeftSide, 0, 1000, 210);
		guiXOffsetRightSide = SettingsIntSlider("Right Controls Spacing", (int)guiXOffsetRightSide, 0, 1000, 210);
		
		GUILayout.EndHorizontal();
		
		
		GUILayout.EndVertical();
		
		//SPACE
		GUILayout.Space(20);
		
		//END SCROLL VIEW
		GUILayout.EndScrollView();
		
		
		GUI.DragWindow();
		
	}
	/// <summary>
	/// Window function for the audio panel: music and voice chat toggles, then three volume sliders
	/// from 0 to 1.
	/// </summary>
	void Audio(int id)
	{
		GobalTopButtonsNavigation();
		
		optionsListPosition = GUILayout.BeginScrollView(optionsListPosition, false, false, GUILayout.Height(globalScrollableAreaHeight));
		
		GUILayout.BeginVertical();
		
		GUILayout.BeginHorizontal();
		
		GameManager.allowMusic = GUILayout.Toggle(GameManager.allowMusic, (GameManager.allowMusic)?checkOn:checkOff);
		GUILayout.BeginVertical();
		GUILayout.Label("Allow");
		GUILayout.Label("Music");
		GUILayout.EndVertical();
		
		
		//stop the music from playing if disabled
		if(!GameManager.allowMusic && GameSoundManager.isInPlayMode){
			// This check runs on every GUI pass, not only when the toggle is clicked. Playback is
			// stopped as soon as music is off while play mode is still active.
			GameSoundManager.DisablePlayMode();
		}
		
		if(GameManager.allowMusic && !GameSoundManager.isInPlayMode){
			// Restarts the current map's song, the builder's on a builder server, at the stored music
			// volume. A later change to the Music Volume slider does not reach this call.
			GameSoundManager.PlaySound((GameManager.isEditorServer ? MapManager.GetMapProfileEdit("18") : MapManager.GetMapProfile(GameManager.mapNameToDownload, false)).songName, GameManager.musicVolume);
		}
		
		// The voice chat toggle appears only after a voice room has been joined; until then
		// allowVoiceChat is not changed here.
		if(GameManager.joinedVoiceRoom){
			
			GameManager.allowVoiceChat = GUILayout.Toggle(GameManager.allowVoiceChat, (GameManager.allowVoiceChat)?checkOn:checkOff);
			GUILayout.BeginVertical();
			GUILayout.Label("Allow");
			GUILayout.Label("Voice Chat");
			GUILayout.EndVertical();
			
		}
		
		
		GUILayout.EndHorizontal();
		GUILayout.Space(5);
		
		
		GUILayout.BeginHorizontal();
		
		GameManager.soundVolume = SettingsFloatSlider("Effects Volume", GameManager.soundVolume, 0.0f, 1.0f, 210);
		GameManager.musicVolume = SettingsFloatSlider("Music Volume", GameManager.musicVolume, 0.0f, 1.0f, 210);
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		
		GameManager.voiceVolume = SettingsFloatSlider("Voice Volume", GameManager.voiceVolume, 0.0f, 1.0f, 210);
		
		GUILayout.EndHorizontal();
		
		
		GUILayout.EndVertical();
		
		GUILayout.Space(20);
		
		GUILayout.EndScrollView();
		
		GUI.DragWindow();
		
	}


	/// <summary>
	/// Draws greenBar over a slider track with a width proportional to val, clamped to 0 to 199
	/// pixels. For example, val 0.5 gives a bar 99.5 wide, and any val above 1 gives the full 199.
	/// </summary>
	void DrawSliderOverlay(Rect rect, float val){
		
		rect.width = Mathf.Clamp(val * 199, 0, 199);
		GUI.DrawTexture(rect, greenBar);
	
	}
	
	/// <summary>
	/// Draws steps + 1 tick marks, each 1 by 5, across a 196-pixel span that starts at margin + 5,
	/// at height y + 2. For steps 4, val takes 0, 0.25, 0.5, 0.75 and 1, so ticks fall at margin +
	/// 5, 54, 103, 152 and 201.
	/// </summary>
	void DrawMarker(float y, int steps){
		
		Rect rect = new Rect(margin, y + 2, 1, 5);
		
		float val;
		
		for(int i = 0; i <= steps; i++){//stepping count 0 origin
			
			val = i;
			// val is a float, so this is a real division; integer division would put every tick
			// but the last at the start.
			val /= steps;
	
			rect.x = margin + 5 + (val * 196);
	
			GUI.DrawTexture(rect, whiteMarker);
		
		}
		
	}
	
	/// <summary>
	/// Draws a label above a horizontal slider of the given width and returns the slider value,
	/// which Unity keeps between vmin and vmax. Nothing is written here, so the caller must store
	/// the result.
	/// </summary>
	float SettingsFloatSlider(string name, float v, float vmin, float vmax, int sliderSize){
		
		GUILayout.BeginHorizontal();
		
		GUILayout.BeginVertical();
		GUILayout.Label(name);
		v = GUILayout.HorizontalSlider (v, vmin, vmax, GUILayout.Width(sliderSize));
		GUILayout.EndVertical();
		
		GUILayout.EndHorizontal();
		
		return v;
		
	}
	
	
	int SettingsIntSlider(string name, int v, int vmin, int vmax, int sliderSize){
		
		GUILayout.BeginHorizontal();
		
		GUILayout.BeginVertical();
		GUILayout.Label(name);
		// The slider's float is truncated toward zero. For a non-negative range a drag to 7.8
		// returns 7, and the maximum is returned only with the thumb at the very end.
		v = (int)GUILayout.HorizontalSlider (v, vmin, vmax, GUILayout.Width(sliderSize));
		GUILayout.EndVertical();
		
		GUILayout.EndHorizontal();
		
		return v;
		
	}


}
