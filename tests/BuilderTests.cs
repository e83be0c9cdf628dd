/*
 * Exercises the map builder and custom maps in games through HostRun scripts, and
 * BuilderRulesTests covers cases where requests must be held back or maps left out. Besides menu
 * clicks, a "msg" line feeds the game a server message, "db" seeds a stored map row, "room" lists
 * an existing room, and "sent" returns the outgoing message lines. Those lines start with "sent "
 * and the room type, and end with ": ", the message type and its arguments, which the EndsWith
 * checks match. "sent" also empties the outgoing list, so Building ends with it and later checks
 * see only the test's own requests.
 */
using System.Collections.Generic;
using System.Linq;
using PlayerIOClient;
using UnityEngine;
using Xunit;

public class BuilderTests {
	/// <summary>
	/// A listed builder room with id b1 and type EditorV1009, followed by the key=value data that
	/// the builder list shows; it is given as the first command so the room exists before login.
	/// </summary>
	const string EditorRoom = "room EditorV1009 b1 MapName=MapBuilder GameMode=2 MapID=18 MaxPlayers=4 ServerName=b1 MapVersionNumber=107 CurrentPing=5 ServerCreator=Guest1 BelongsToCreatorsClan=False BelongsToClanName=YES BelongsToClanTag=YES";

	// on a builder server that you created
	internal static HostRun Building() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send LoginManager LoginAsGuest", "frames 5", "click BuildMap", "frames 3", "click CreateServer", "frames 2", "click Next", "frames 2", "click Create", "frames 5",
			"msg 0 AP s:Guest1 2 1 Alpha Delta s:Guest1 false 0 0 s: s: s:", "frames 3", "sent");
		return run;
	}

	[Fact]
	public void CreatingABuilderServerJoinsAnEditorRoomWithTheBuilder() {
		HostRun run = Building();

		Assert.True(GameManager.isEditorServer);
		Assert.Equal("EditorV1009", GameManager.instance.netRooms[0].connection.room.roomType);
		Assert.NotNull(BuilderManager.instance);
		Assert.Null(InGameMapWin.instance);
		Assert.Equal(5, BuilderAddWin.instance.listButtons.Count);
	}

	[Fact]
	public void TheBuilderMapPickerShowsTheBuilderMaps() {
		HostRun run = new HostRun();
		run.Run("frames 2", "send LoginManager LoginAsGuest", "frames 5", "click BuildMap", "frames 3");
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.BuilderServerCreatorMaps;
		List<string> screen = run.Run("frames 1", "screen");

		Assert.Contains("| Map: Map Builder [ Small ]", screen);
	}

	[Fact]
	public void JoiningFromTheBuilderListJoinsThatEditorRoom() {
		HostRun run = new HostRun();
		run.Run(EditorRoom, "frames 2", "send LoginManager LoginAsGuest", "frames 5", "click BuildMap", "frames 3", "click Join", "frames 5");

		Assert.True(GameManager.isEditorServer);
		Assert.Equal("b1", GameManager.instance.netRooms[0].connection.room.id);
		Assert.Equal("EditorV1009", GameManager.instance.netRooms[0].connection.room.roomType);
		Assert.NotNull(BuilderManager.instance);
	}

	[Fact]
	public void AnObjectIsAddedListedSelectedEditedAndDeleted() {
		HostRun run = Building();
		// Substring(0, 17) keeps "sent EditorV1009 ", so the add request of type f, with type 1
		// and name House, goes out on the editor room.
		Assert.Contains("sent EditorV1009 ", run.Run("send Builder/BuilderAddWin/targetParent/1 OnClick", "send GameManager RequestAddMapObject 1 House", "sent").Single(line => line.EndsWith(": f 1 House")).Substring(0, 17));
		Assert.Equal(1, BuilderManager.instance.selectedPrefabTypeIDToAdd);

		// The BZ message creates object 7 named House at 1 0 2; its GameObject is named after the
		// ID, and the builder list gets a button keyed 7.
		run.Run("msg 0 BZ l:7 s:House 1 false 2 true 1 0 2 90", "frames 1");
		MapObject house = BuilderActions.instance.mapObjects[7];
		Assert.Equal("7", house.moGameObject.name);
		Assert.Equal(new Vector3(1, 0, 2), house.moTransform.position);
		Assert.Equal(2, house.subMapObjects.Count);
		Assert.Equal("House", BuilderListWin.instance.listButtons[7].GetComponent<ButtonListObject>().label.text);

		// Edit mode plus a click on list entry 7 selects the object, fills the edit window's name
		// input and shows the edit gizmo.
		run.Run("send BuilderManager SetBuilderModeEdit", "send Builder/BuilderListWin/targetParent/7 OnClick", "frames 1");
		Assert.Equal(7, BuilderManager.instance.selectedObjectID);
		Assert.Equal("House", BuilderEditWin.instance.nameInput.value);
		Assert.True(BuilderManager.instance.editGizmo.activeSelf);

		// Server updates for object 7, matched in order by the checks below: AY renames it to
		// Barn, AX moves it to 5 0 5, AZ locks it, BF leaves three sub-objects and d turns roof
		// access off.
		run.Run("msg 0 AY l:7 s:Barn", "msg 0 AX l:7 5 0 5", "msg 0 AZ l:7 true", "msg 0 BF l:7 3", "msg 0 d l:7 false", "frames 1");
		Assert.Equal("Barn", BuilderEditWin.instance.nameInput.value);
		Assert.Equal(new Vector3(5, 0, 5), house.moTransform.position);
		Assert.True(house.isLocked);
		Assert.Equal(3, house.subMapObjects.Count);
		Assert.False(house.hasRoofAccess);

		// Each request becomes one outgoing line: the rename as type 7, the removal as h, and the
		// allow-everyone flag as 8 with False.
		List<string> sent = run.Run("send GameManager RequestUpdateMapObjectName 7 Shed", "send GameManager RequestRemoveMapObject 7", "send GameManager RequestUpdateAllowEveryoneToEdit false", "sent");
		Assert.Contains(sent, line => line.EndsWith(": 7 7 Shed"));
		Assert.Contains(sent, line => line.EndsWith(": h 7"));
		Assert.Contains(sent, line => line.EndsWith(": 8 False"));

		// The BP message removes object 7 from mapObjects and from the list buttons, and its
		// GameObject now compares equal to null because a destroyed Object equals null.
		run.Run("msg 0 BP l:7", "frames 1");
		Assert.False(BuilderActions.instance.mapObjects.ContainsKey(7));
		Assert.True(house.moGameObject == null);
		Assert.False(BuilderListWin.instance.listButtons.ContainsKey(7));
	}

	[Fact]
	public void YourMapsAreListedLoadedAndSaved() {
		HostRun run = Building();
		// Both rows have V=107, but only map 100 has U=Guest1, the current player, so only your
		// own maps reach customMapProfiles.
		run.Run("db MapsB 100 I=l:100 N=MyMap U=Guest1 V=107 M=2 P=true D=2026-01-01 E=2026-02-01 C=3",
			"db MapsB 101 I=l:101 N=Other U=simplebob V=107 M=2 P=true D=2026-01-01 E=2026-02-01 C=3",
			"send BuilderManager SetBuilderModeMap", "send MapWin SetSubContentLoad", "frames 2");
		Assert.Equal(new long[] { 100 }, CustomMapLoader.instance.customMapProfiles.Keys.ToArray());
		Assert.True(MapWin.instance.edittableMapButtons.ContainsKey(100));

		// Clicking the MyMap button selects map 100, and LoadMap sends type 16 with that ID.
		run.Run("send Builder/MapWin/loadTargetParent/MyMap OnClick", "frames 1");
		Assert.Equal(100, MapWin.instance.selectedMapID);
		Assert.Contains(run.Run("send GameManager LoadMap 100", "sent"), line => line.EndsWith(": 16 100"));

		// The type 16 reply loads the map, so it is no longer new, and SaveMap then sends type 14
		// with ID, name, mode, version and True.
		run.Run("msg 0 16 l:100 s:MyMap 2 true 107", "frames 1");
		Assert.False(BuilderManager.instance.currentMapIsNew);
		Assert.Equal("MyMap", BuilderManager.instance.currentMapProfile.mapName);
		Assert.Contains(run.Run("send BuilderManager SaveMap", "sent"), line => line.EndsWith(": 14 100 MyMap 2 107 True"));
	}

	[Fact]
	public void ANewMapAsksForANameAndClearingResetsIt() {
		HostRun run = Building();
		// SaveMap on a map that was never loaded opens the SaveAs panel instead of sending
		// anything.
		run.Run("send BuilderManager SetBuilderModeMap", "send BuilderManager SaveMap", "frames 1");
		Assert.Equal(BuilderMapWinSubContent.SaveAs, MapWin.instance.currentSubContent);

		// ClearMap empties mapObjects and marks the map as new again.
		run.Run("msg 0 BZ l:7 s:House 1 false 1 true 1 0 2 90", "frames 1", "send BuilderManager ClearMap");
		Assert.Empty(BuilderActions.instance.mapObjects);
		Assert.True(BuilderManager.instance.currentMapIsNew);
	}

	[Fact]
	public void ACustomMapInAGameIsChosenAndBuilt() {
		HostRun run = new HostRun();
		// The stored map carries one object in its O.0 fields (ID 7, name House), which is built
		// only after the map is set.
		run.Run("db MapsB 100 I=l:100 N=MyMap U=Guest1 V=107 M=2 P=true D=2026-01-01 E=2026-02-01 C=3 O.0.I=l:7 O.0.T=1 O.0.N=House O.0.L=false O.0.X=1 O.0.Y=0 O.0.Z=2 O.0.V=90",
			"frames 2", "send LoginManager LoginAsGuest", "frames 5", "click CreateServer", "frames 2");
		// the second map is the custom map
		run.Run("click >", "frames 1", "click Next", "frames 2", "click Create", "frames 5", "msg 0 AP s:Guest1 2 1 Alpha Delta s:Guest1 false 0 0 s: s: s:", "frames 3");
		// A normal game gets InGameMapWin rather than BuilderManager, and it lists the stored
		// custom map.
		Assert.False(GameManager.isEditorServer);
		Assert.NotNull(InGameMapWin.instance);
		Assert.Null(BuilderManager.instance);
		Assert.True(InGameCustomMapLoader.instance.customMapProfiles.ContainsKey(100));

		run.Run("send InGameMap/InGameMapWin/loadTargetParent/MyMap OnClick", "frames 1");
		// Choosing MyMap and requesting it sends type 15 with ID 100; the type 15 reply builds
		// object 7 and closes the map window.
		Assert.Contains(run.Run("send InGameCustomMapLoader RequestSetMap", "sent"), line => line.EndsWith(": 15 100"));
		run.Run("msg 0 15 l:100", "frames 3");
		Assert.Equal("House", BuilderActions.instance.mapObjects[7].objectName);
		Assert.Null(InGameMapWin.instance);
	}
}

public class BuilderRulesTests {
	[Fact]
	public void EditRequestsAreSentOnlyOnAnEditorServer() {
		// InGame gives a game that is not an editor server, where neither the rename request nor
		// SaveMap may produce a type 7 or type 14 line.
		HostRun run = HostRun.InGame();
		Assert.DoesNotContain(run.Run("send GameManager RequestUpdateMapObjectName 7 Shed", "send GameManager SaveMap 1 Map TDM 107 true", "sent"), line => line.EndsWith(": 7 7 Shed") || line.Contains(": 14 "));
	}

	[Fact]
	public void MapsOfANewerBuilderAreNotListed() {
		HostRun run = BuilderTests.Building();
		// Map 100 has V=107 and map 101 has V=108, and only 100 is expected in customMapProfiles.
		run.Run("db MapsB 100 I=l:100 N=Old U=Guest1 V=107 M=2 P=true D=2026-01-01 E=2026-02-01 C=3",
			"db MapsB 101 I=l:101 N=New U=Guest1 V=108 M=2 P=true D=2026-01-01 E=2026-02-01 C=3",
			"send BuilderManager SetBuilderModeMap", "send MapWin SetSubContentLoad", "frames 2");
		Assert.Equal(new long[] { 100 }, CustomMapLoader.instance.customMapProfiles.Keys.ToArray());
	}

	[Fact]
	public void OfflineADeleteIsLocalWithNoRequest() {
		HostRun run = BuilderTests.Building();
		// Draining sent here means the empty check at the end covers only the delete.
		run.Run("msg 0 BZ l:7 s:House 1 false 1 true 1 0 2 90", "frames 1", "sent");
		BuilderManager.instance.selectedObjectID = 7;
		// Clearing GameManager.instance is what makes IsInEditorOffline true, so the delete then
		// removes object 7 locally and sends nothing.
		GameManager.instance = null;
		Assert.True(BuilderUtils.IsInEditorOffline());

		BuilderManager.instance.RequestDeleteSelectedNetMapObject();
		Assert.False(BuilderActions.instance.mapObjects.ContainsKey(7));
		Assert.Empty(PlayerIOClient.GameServer.sent);
	}
}
