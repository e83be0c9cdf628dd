using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class OptionsTests {
	static HostRun Graphics() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send MenuTargets GraphicsOptions", "frames 1");
		return run;
	}

	[Fact]
	public void TheShaderAndTextureSteppersWrapAndApply() {
		HostRun run = Graphics();
		run.Run("click >", "frames 1");
		Assert.Equal(0, QualityManager.shaderQualitySelectedID);
		Assert.Equal(QualityManager.shaderQualityValues[0], Shader.globalMaximumLOD);
		run.Run("click <", "frames 1");
		Assert.Equal(2, QualityManager.shaderQualitySelectedID);

		run.Run("click <#2", "frames 1", "click <#2", "frames 1");
		Assert.Equal(QualityManager.textureQuality.Length - 1, QualityManager.textureQualitySelectedID);
		Assert.Equal(QualityManager.textureQualityValues[QualityManager.textureQuality.Length - 1], QualitySettings.masterTextureLimit);
	}

	[Fact]
	public void FrameRateAndAntiAliasingApplyThroughTheEngine() {
		HostRun run = Graphics();
		run.Run("click >#4", "frames 1", "click >#7", "frames 1");
		Assert.Equal(QualityManager.frameRateValues[QualityManager.frameRateSelectedID], Application.targetFrameRate);
		Assert.Equal(QualityManager.antiAliasQualityValues[QualityManager.antiAliasQualitySelectedID], QualitySettings.antiAliasing);
	}

	[Fact]
	public void QualityEventsReachTheControllersThatListen() {
		HostRun run = Graphics();
		// placed as a scene places them: set up, then woken
		GameObject view = new GameObject("View", typeof(Camera), typeof(glareFxCheapMobile), typeof(SunShafts));
		view.SetActive(false);
		CameraQualityController cameraQuality = view.AddComponent<CameraQualityController>();
		cameraQuality.glareFxCheapMobileScript = view.GetComponent<glareFxCheapMobile>();
		cameraQuality.sunShaftsScript = view.GetComponent<SunShafts>();
		AmbLightQualityController ambient = view.AddComponent<AmbLightQualityController>();
		ambient.ambColorAdvanced = Color.red;
		ambient.ambColorVertexLit = Color.blue;
		view.SetActive(true);
		run.Run("frames 1");
		Assert.False(cameraQuality.glareFxCheapMobileScript.enabled);

		run.Run("click >#6", "frames 1", "click >#9", "frames 1");
		Assert.True(cameraQuality.glareFxCheapMobileScript.enabled);
		Assert.True(cameraQuality.sunShaftsScript.enabled);

		QualityManager.lightingQualitySelectedID = 1;
		Assert.Equal(Color.red, RenderSettings.ambientLight);
		QualityManager.lightingQualitySelectedID = 0;
		Assert.Equal(Color.blue, RenderSettings.ambientLight);
	}

	[Fact]
	public void TheTogglesSetTheirFlagsAndTheVendorHidesRows() {
		HostRun run = Graphics();
		bool fog = GameManager.allowEffectFog, health = GameManager.allowHealthIndicator;
		run.Run("click #1", "frames 1", "click #2", "frames 1");
		Assert.Equal(!fog, GameManager.allowEffectFog);
		Assert.Equal(!health, GameManager.allowHealthIndicator);

		Assert.Contains("| Texture Quality", run.Run("screen"));
		SystemInfo.graphicsDeviceVendor = "Imagination Technologies";
		List<string> screen = run.Run("frames 1", "screen");
		Assert.DoesNotContain("| Texture Quality", screen);
		Assert.DoesNotContain("| Shadows:", screen);
	}

	[Fact]
	public void AnAmazonDeviceOnTheGooglePlayBuildIsDetectedAndHasNoBloodToggle() {
		HostRun run = new HostRun();
		SystemInfo.deviceModel = "Amazon KFTT";
		GameManager.instance.currentBuildTarget = GameManager.BuildTargetTypes.AndroidGooglePlay;
		List<string> screen = run.Run("frames 2", "send MenuTargets GraphicsOptions", "frames 1", "screen");
		Assert.Equal(GameManager.BuildTargetTypes.AndroidAmazon, GameManager._currentBuildTarget);
		Assert.DoesNotContain("| Blood", screen);
	}

	[Fact]
	public void TheControlsSetLookAndSensitivity() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send MenuTargets Controls", "frames 1", "click #1", "slide 0 15", "frames 1");
		Assert.True(GameManager.invertLook);
		Assert.Equal(15f, GameManagerMenu.optionSensitivityMultiplier);
	}

	[Fact]
	public void TheMusicToggleStartsTheMapsSongAndTheSlidersSetVolumes() {
		HostRun run = HostRun.InGame();
		run.Run("send MenuTargets Audio", "frames 1", "click #1", "slide 1 0.2", "frames 2");
		Assert.True(GameManager.allowMusic);
		Assert.True(GameSoundManager.isInPlayMode);
		Assert.Equal(MapManager.GetMapProfile("17", false).songName, GameSoundManager.instance.musicSource.clip.name);
		Assert.Equal(0.2f, GameManager.musicVolume, 3);

		run.Run("click #1", "frames 2");
		Assert.False(GameSoundManager.isInPlayMode);
	}

	[Fact]
	public void OnABuilderServerTheMusicIsTheBuildersSong() {
		HostRun run = BuilderTests.Building();
		run.Run("send MenuTargets Audio", "frames 1", "click #1", "frames 2");
		Assert.Equal(MapManager.GetMapProfileEdit("18").songName, GameSoundManager.instance.musicSource.clip.name);
	}

	[Fact]
	public void ALanguageButtonSetsTheLanguage() {
		HostRun run = new HostRun();
		run.Run("frames 1", "send LocalizationManager Japanese");
		Assert.Equal("Japanese", Localization.language);
	}
}

public class EnvironmentTests {
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BuilderPartsStayOnlyOnABuilderServer(bool editorServer) {
		HostRun run = new HostRun();
		run.Run("frames 1");
		GameManager.isEditorServer = editorServer;
		GameObject gameOnly = new GameObject("GameOnly", typeof(DestroyInBuilder));
		GameObject builderOnly = new GameObject("BuilderOnly", typeof(DestroyInNonBuilder));
		GameObject wall = new GameObject("Wall", typeof(BoxCollider), typeof(MeshRenderer), typeof(RemoveColiderInBuilder), typeof(DisableMeshRendererInNonBuilder));
		run.Run("frames 1");

		Assert.Equal(!editorServer, gameOnly != null);
		Assert.Equal(editorServer, builderOnly != null);
		Assert.Equal(!editorServer, wall.GetComponent<BoxCollider>() != null);
		Assert.Equal(editorServer, wall.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void TheBackgroundColourIsRestoredToTheSkyboxOnDestroy() {
		HostRun run = new HostRun();
		run.Run("frames 1");
		GameObject background = new GameObject("Background");
		background.AddComponent<CameraBGColor>().bgColor = Color.red;
		run.Run("frames 1");
		Assert.Equal(CameraClearFlags.Color, VehicleManager.updateCameraClearFlags);

		Object.Destroy(background);
		run.Run("frames 1");
		Assert.Equal(CameraClearFlags.Skybox, VehicleManager.updateCameraClearFlags);
	}

	[Fact]
	public void AFarRendererIsHiddenAndTheWaterFollowsTheAdvancedSetting() {
		HostRun run = new HostRun();
		new GameObject("Camera", typeof(Camera)).tag = "MainCamera";
		GameObject far = new GameObject("Far", typeof(MeshRenderer));
		far.transform.position = new Vector3(0, 0, 300);
		far.AddComponent<RendererVisibilityController>();
		GameObject water = new GameObject("Water"), low = new GameObject("Low"), high = new GameObject("High");
		WaterAdvancedQualityController waterQuality = water.AddComponent<WaterAdvancedQualityController>();
		waterQuality.lowQualityWater = low;
		waterQuality.highQualityWater = high;
		GameManager.allowEffectAdvancedWater = true;
		run.Run("frames 1");
		Assert.False(far.GetComponent<MeshRenderer>().enabled);
		Assert.True(high.activeSelf);
		Assert.False(low.activeSelf);

		GameManager.allowEffectAdvancedWater = false;
		run.Run("frames 1");
		Assert.False(high.activeSelf);
		Assert.True(low.activeSelf);
	}

	[Fact]
	public void SceneHelpersDetachActivateAndExpire() {
		HostRun run = new HostRun();
		GameObject holder = new GameObject("Holder");
		GameObject child = new GameObject("Child");
		child.transform.parent = holder.transform;
		holder.AddComponent<DetachChildrenAndDestroy>();
		GameObject hidden = new GameObject("Hidden");
		hidden.SetActive(false);
		GameObject waker = new GameObject("Waker");
		waker.SetActive(false);
		waker.AddComponent<SetActiveOnAwake>().targetObject = hidden;
		waker.SetActive(true);
		GameObject shortLived = new GameObject("ShortLived");
		shortLived.AddComponent<DestroyAfter>().destroyAfter = 0.5f;
		run.Run("frames 1");

		Assert.True(holder == null);
		Assert.Null(child.transform.parent);
		Assert.True(hidden.activeSelf);
		Assert.True(shortLived != null);
		run.Run("wait 1");
		Assert.True(shortLived == null);
	}
}
