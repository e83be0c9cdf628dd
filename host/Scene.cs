// The start's scene: what Unity would load from the scene file. The managers the game finds by
// instance, name or tag, each on a GameObject named after it; their inspector references filled
// with blank placeholders; the few prefabs the jobs instantiate. No art: everything is blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene {
	// the managers, in the order they wake
	static readonly Type[] managers = {
		typeof(GameManager), typeof(GameManagerMenu), typeof(QualityManager), typeof(VideoManager), typeof(MapManager),
		typeof(UIColorManager), typeof(ThemeColorManager), typeof(LocalizationManager),
		typeof(MenuManager), typeof(MenuTargets), typeof(LoginManager), typeof(PlayManager), typeof(HUDManager),
		typeof(CrossHairManager), typeof(ExitManager), typeof(CustomizeManager), typeof(StoreManager),
		typeof(CharacterObjects), typeof(CharacterCustomizer), typeof(CharacterList),
		typeof(PremiumCurrencyObjects), typeof(PremiumCurrencyManager), typeof(PremiumCurrencyTopProfiles), typeof(PremiumCurrencyTopList),
		typeof(ScoreboardProfiles), typeof(ScoreboardManager), typeof(ScoreboardListAlly), typeof(ScoreboardListEnemy),
		typeof(AssetBundleSceneLoader), typeof(ScenePackageManager), typeof(GlobalPlayerHealth), typeof(VehicleManager), typeof(NPCPrefabs), typeof(ItemManager), typeof(KeyManager), typeof(BuilderObjects),
		typeof(GameSoundManager), typeof(UnibillManager), typeof(CBShortCuts)
	};
	// the button each list makes its rows from
	static readonly Dictionary<Type, Type[]> listButtons = new Dictionary<Type, Type[]> {
		{ typeof(CharacterList), new[] { typeof(ButtonProperties), typeof(ButtonCharacterObject) } },
		{ typeof(ScoreboardListAlly), new[] { typeof(ButtonPropertiesScoreboard) } },
		{ typeof(ScoreboardListEnemy), new[] { typeof(ButtonPropertiesScoreboard) } },
		{ typeof(PremiumCurrencyTopList), new[] { typeof(ButtonPropertiesPremiumTop) } },
		{ typeof(BuilderAddWin), new[] { typeof(ButtonProperties), typeof(ButtonAddObject) } },
		{ typeof(BuilderListWin), new[] { typeof(ButtonProperties), typeof(ButtonListObject) } }
	};
	// where a manager's object sits in another's panel, as the scene nests them
	static readonly Dictionary<Type, string> parents = new Dictionary<Type, string> {
		{ typeof(LoginManager), "MenuManager/menuParent/loginContent" }
	};

	public static void Build() {
		FreshStatics();
		Engine.levelBuilder = LoadLevel;
		// the server's BigDB indexes: maps by creator and by use count
		PlayerIOClient.GameServer.AddIndex("MapsB", "UIndex", "U", false);
		PlayerIOClient.GameServer.AddIndex("MapsB", "CIndex", "C", true);
		// the coin packages by type, the players by coins collected
		PlayerIOClient.GameServer.AddIndex("StorePremium", "IndexByTypeID", "T", false);
		PlayerIOClient.GameServer.AddIndex("PlayerObjects", "IndexByTotalCollectedPremium", "TCP", true);
		List<GameObject> roots = new List<GameObject>();
		foreach (Type type in managers) {
			GameObject go = new GameObject(type.Name);
			go.SetActive(false);
			go.AddComponent(type);
			roots.Add(go);
		}
		foreach (GameObject go in roots.ToArray()) Fill(go.GetComponents<Component>().First(c => !(c is Transform)));
		foreach (ListBase list in roots.SelectMany(r => r.GetComponentsInChildren<ListBase>(true))) list.buttonPrefab = Button(list.GetType().Name + "Button", listButtons[list.GetType()]);
		// the prefabs the world spawns: the zombie and the item props
		roots.First(r => r.name == "NPCPrefabs").GetComponent<NPCPrefabs>().npcPrefabs = new[] { Zombie() };
		roots.First(r => r.name == "ItemManager").GetComponent<ItemManager>().itemPrefabs = new[] { "ItemPainKillers", "ItemAntibiotics", "ItemMoney", "ItemWeaponUnknown", "ItemAxe" }.Select(Item).ToArray();
		roots.Add(World(roots.First(r => r.name == "KeyManager").GetComponent<KeyManager>()));
		// a voice chatter's object carries the voice proxy
		roots.First(r => r.name == "GameManager").GetComponent<GameManager>().PlayerVoicePrefab = Prefab("PlayerVoicePrefab", typeof(VoiceChatNetworkProxy));
		// the builder's objects, one of each category
		GameObject builderObjects = roots.First(r => r.name == "BuilderObjects");
		int typeID = 0;
		foreach (PrefabCategories category in Enum.GetValues(typeof(PrefabCategories))) {
			typeID++;
			MapObjectPrefab mapObject = new MapObjectPrefab { prefabTypeID = typeID, displayName = category + " " + typeID, fileName = category.ToString(), category = category, prefabObject = Prefab(category.ToString(), typeof(MapObjectProperties)) };
			Fill(mapObject.prefabObject.GetComponent<MapObjectProperties>());
			builderObjects.AddComponent<BuilderObjectsCategory>().mapObjectPrefabs = new[] { mapObject };
		}
		// the character catalogue: the default model, 10, is the remote soldier
		roots.First(r => r.name == "CharacterObjects").GetComponent<CharacterObjects>().characterObjectPrefabs = new[] {
			new CharacterObjectPrefab { characterID = CharacterObjects.defaultCharacterID, displayName = "Soldier", prefabObject = Soldier(), isOwned = true },
			new CharacterObjectPrefab { characterID = 11, displayName = "Ranger", prefabObject = Soldier(), ItemPremiumCost = 100 }
		};
		// the four coin packages of the shop, with their labels
		GameObject coins = roots.First(r => r.name == "PremiumCurrencyObjects");
		coins.GetComponent<PremiumCurrencyObjects>().premiumCurrencyObjectProfiles = Enumerable.Range(0, 4).Select(i => new PremiumCurrencyObjectProfile {
			_currencyTypeID = i, amountLabel = Label(coins, "amount" + i), bonusLabel = Label(coins, "bonus" + i), originalLabel = Label(coins, "original" + i), costLabel = Label(coins, "cost" + i)
		}).ToArray();
		// the soldier is the player the code finds by tag; it and the helicopter each carry a weapon
		// manager
		VehicleManager vehicles = roots.First(r => r.name == "VehicleManager").GetComponent<VehicleManager>();
		vehicles.soldierFPSPlayer.tag = "Player";
		foreach (GameObject player in new[] { vehicles.soldierFPSPlayer, vehicles.helicopterFPSPlayer }) Child(player, "WeaponManager").gameObject.tag = "WeaponManager";
		// the inspector's UI colours
		UIColorManager colors = roots.First(r => r.name == "UIColorManager").GetComponent<UIColorManager>();
		colors.lightRed = new Color(1f, 0.5f, 0.5f);
		colors.lightGreen = new Color(0.5f, 1f, 0.5f);
		colors.lightBlue = new Color(0.5f, 0.75f, 1f);
		// the UI camera that NGUI handles its input with
		GameObject uiCamera = new GameObject("UICamera");
		uiCamera.SetActive(false);
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<UICamera>();
		roots.Add(uiCamera);
		// what shows only when the code opens it starts hidden
		roots.First(r => r.name == "ExitManager").GetComponent<ExitManager>().optionalForceClose.SetActive(false);
		roots.First(r => r.name == "MenuManager").GetComponent<MenuManager>().popUpUI.SetActive(false);
		// the menu's panels sit in its parent panel, the popup over them
		Transform menuParent = roots.First(r => r.name == "MenuManager").transform.Find("menuParent");
		foreach (Transform panel in menuParent.parent)
			if (panel != menuParent && !panel.name.StartsWith("popUp")) panel.parent = menuParent;
		foreach (KeyValuePair<Type, string> nesting in parents) {
			GameObject child = roots.First(r => r.name == nesting.Key.Name);
			string[] path = nesting.Value.Split(new[] { '/' }, 2);
			child.transform.parent = roots.First(r => r.name == path[0]).transform.Find(path[1]);
			roots.Remove(child);
			child.SetActive(true);
		}
		foreach (GameObject go in roots) go.SetActive(true);
	}

	// A start is a new program: every static of the game and the stand-ins as it was at the first
	// start, collections copied, the fixed ones emptied
	static Dictionary<FieldInfo, object> firstStatics;
	static void FreshStatics() {
		if (firstStatics == null)
			firstStatics = new[] { typeof(GameManager).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).Where(f => !f.IsLiteral)
				.ToDictionary(f => f, f => Copy(f.GetValue(null)));
		foreach (KeyValuePair<FieldInfo, object> first in firstStatics) {
			if (!first.Key.IsInitOnly) first.Key.SetValue(null, Copy(first.Value));
			else if (first.Key.GetValue(null) is ICollection) first.Key.FieldType.GetMethod("Clear", Type.EmptyTypes)?.Invoke(first.Key.GetValue(null), null);
		}
	}
	static object Copy(object value) {
		if (value is Array array) return array.Clone();
		if (value is ICollection && value.GetType().IsGenericType) {
			Type type = value.GetType();
			ConstructorInfo copy = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsAssignableFrom(type) && c.GetParameters()[0].ParameterType.Name.StartsWith("IDictionary"))
				?? type.GetConstructors().First(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsAssignableFrom(type) && c.GetParameters()[0].ParameterType.Name.StartsWith("IEnumerable"));
			return copy.Invoke(new[] { value });
		}
		return value;
	}

	// Unity's serialized defaults: a blank placeholder for each unset reference, empty arrays and lists
	static void Fill(Component component) {
		for (Type t = component.GetType(); t != null && t.Assembly == typeof(GameManager).Assembly; t = t.BaseType) {
			foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
				if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute))) continue;
				object value = field.GetValue(component);
				if (value is UnityEngine.Object unityObject ? unityObject != null : value != null) continue;
				object placeholder = Placeholder(field.FieldType, field.Name, component.gameObject);
				if (placeholder != null) field.SetValue(component, placeholder);
			}
		}
	}

	static object Placeholder(Type type, string name, GameObject owner) {
		if (type == typeof(GameObject)) {
			if (name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0) return Prefab(name);
			GameObject child = Child(owner, name).gameObject;
			if (name.EndsWith("Camera")) {
				child.AddComponent<Camera>();
				child.AddComponent<AudioListener>();
			}
			return child;
		}
		if (typeof(Component).IsAssignableFrom(type)) {
			// a reference to another of the game's scripts is to the scene's one, else to a part of this one
			bool gameScript = type.Assembly == typeof(GameManager).Assembly;
			Component found = gameScript ? owner.transform.root.GetComponentsInChildren<Component>(true).Concat(Engine.AllObjects().SelectMany(go => go.GetComponents<Component>())).FirstOrDefault(type.IsInstanceOfType) : null;
			if (found != null) return found;
			Transform child = Child(owner, name);
			if (type == typeof(SkinnedMeshRenderer)) child.gameObject.AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh { name = name, vertices = new Vector3[3] };
			if (gameScript) {
				Component part = child.gameObject.AddComponent(type);
				Fill(part);
				return part;
			}
			return type == typeof(Transform) ? child : child.GetComponent(type) ?? child.gameObject.AddComponent(type);
		}
		if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D { name = name };
		if (type == typeof(Material)) return new Material { name = name };
		if (type == typeof(AudioClip)) return new AudioClip { name = name };
		if (type == typeof(GUISkin)) return new GUISkin { name = name };
		if (type == typeof(string)) return string.Empty;
		// a list of widgets has a few, a list of anything else starts empty
		if (type.IsArray && typeof(Component).IsAssignableFrom(type.GetElementType()) && type.GetElementType().Assembly != typeof(GameManager).Assembly) {
			Array parts = Array.CreateInstance(type.GetElementType(), 3);
			for (int i = 0; i < parts.Length; i++) parts.SetValue(Placeholder(type.GetElementType(), name + i, owner), i);
			return parts;
		}
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
		if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(type);
		return null;
	}

	static UILabel Label(GameObject owner, string name) {
		return Child(owner, name).gameObject.AddComponent<UILabel>();
	}

	static Transform Child(GameObject owner, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = owner.transform;
		return child.transform;
	}

	// a remote player: the model with its animation, sounds, name tag, team icon and vehicles
	static GameObject Soldier() {
		GameObject soldier = Prefab("Soldier", typeof(Rigidbody), typeof(AnimationC), typeof(NetworkPlayerSounds));
		foreach (string tagName in new[] { "NameTag", "TeamIcon" }) Child(soldier, tagName).gameObject.AddComponent<TextMesh>().gameObject.AddComponent<MeshRenderer>().gameObject.AddComponent<NetworkNameTagController>();
		NetworkVehicleManager vehicles = Child(soldier, "NetworkVehicleManager").gameObject.AddComponent<NetworkVehicleManager>();
		vehicles.helicopterObject = Child(vehicles.gameObject, "helicopterObject").gameObject;
		vehicles.helicopterObject.AddComponent<MeshRenderer>();
		vehicles.helicopterObject.AddComponent<AudioSource>();
		vehicles.helicopterCollider = Child(vehicles.gameObject, "helicopterCollider").gameObject;
		vehicles.helicopterCollider.AddComponent<BoxCollider>();
		foreach (MonoBehaviour script in soldier.GetComponentsInChildren<MonoBehaviour>(true)) Fill(script);
		return soldier;
	}

	// The builder's level, also the custom map's: its map objects, the builder's panels where the
	// map is edited, the in-game map window where a game plays one; each panel removes itself from
	// the other
	static void LoadLevel(string levelName) {
		if (levelName != "Editor_TeamDeathmatch") return;
		new GameObject("MapObjects").AddComponent<BuilderActions>();
		GameObject builder = new GameObject("Builder");
		builder.SetActive(false);
		builder.AddComponent<DestroyInNonBuilder>();
		foreach (Type type in new[] { typeof(CustomMapLoader), typeof(BuilderManager), typeof(MapWin), typeof(BuilderAddWin), typeof(BuilderListWin), typeof(BuilderEditWin) })
			Child(builder, type.Name).gameObject.AddComponent(type);
		GameObject inGame = new GameObject("InGameMap");
		inGame.SetActive(false);
		inGame.AddComponent<DestroyInBuilder>();
		foreach (Type type in new[] { typeof(InGameMapWin), typeof(InGameCustomMapLoader), typeof(StaticBatcher) })
			Child(inGame, type.Name).gameObject.AddComponent(type);
		foreach (Transform part in builder.transform.Cast<Transform>().Concat(inGame.transform.Cast<Transform>()).ToArray()) Fill(part.GetComponents<MonoBehaviour>()[0]);
		foreach (ListBase list in builder.GetComponentsInChildren<ListBase>(true)) list.buttonPrefab = Button(list.GetType().Name + "Button", listButtons[list.GetType()]);
		// the map lists' buttons highlight with a label
		foreach (GameObject mapList in new[] { builder.transform.Find("MapWin").gameObject, inGame.transform.Find("InGameMapWin").gameObject }) {
			GameObject button = Prefab(mapList.name + "Button", typeof(ButtonProperties));
			ButtonProperties properties = button.GetComponent<ButtonProperties>();
			properties.highlight = Child(button, "highlight").gameObject.AddComponent<UILabel>();
			Fill(properties);
			MonoBehaviour window = mapList.GetComponents<MonoBehaviour>()[0];
			window.GetType().GetField("buttonPrefab").SetValue(window, button);
		}
		inGame.transform.Find("InGameCustomMapLoader").GetComponent<InGameCustomMapLoader>().ParentToDelete = inGame;
		builder.SetActive(true);
		inGame.SetActive(true);
	}

	// the zombie moves inside its prefab, away from the spawn beside it
	static GameObject Zombie() {
		GameObject zombie = Prefab("NPCZombieBasic");
		AIMelee ai = Child(zombie, "Zombie").gameObject.AddComponent<Rigidbody>().gameObject.AddComponent<AudioSource>().gameObject.AddComponent<AIMelee>();
		ai.spawn = Child(zombie, "spawn");
		ai.deadReplacement = Prefab("deadReplacement", typeof(Rigidbody));
		Fill(ai);
		ai.anim.AddComponent<Animation>();
		ai.speed = 3f;
		ai.rotationSpeed = 5f;
		return zombie;
	}

	static GameObject Item(string name) {
		GameObject item = Prefab(name, typeof(NameTagText));
		Child(item, "NameTag").gameObject.AddComponent<TextMesh>();
		return item;
	}

	// the map's world objects, placed as a map would place them around where the player starts, and
	// the goal 30 ahead
	static GameObject World(KeyManager keys) {
		GameObject world = new GameObject("World");
		world.SetActive(false);
		Child(world, "GUIBloodOnCamera");
		Child(world, "ZombieSpawn").gameObject.AddComponent<NPCSpawnPoint>().transform.position = new Vector3(0, 0, 15);
		Child(world, "ItemPoint").gameObject.AddComponent<PickupItemPoint>().transform.position = new Vector3(0, 0, 10);
		VehicleEntrancePoint helicopter = Child(world, "HelicopterPoint").gameObject.AddComponent<VehicleEntrancePoint>();
		helicopter.transform.position = new Vector3(-5, 0, 0);
		Fill(helicopter);
		Child(world, "Door1").gameObject.AddComponent<DoorController>().transform.position = new Vector3(10, 0, 0);
		GameObject goal = Child(world, "Goal").gameObject;
		goal.AddComponent<WinGame>();
		goal.AddComponent<TriggerNear>().transform.position = new Vector3(0, 0, 30);
		KeyController key = Child(world, "Key1").gameObject.AddComponent<KeyController>();
		keys.keys = new[] { new DoorKey { keyObject = key, keyIdentifier = KeyManager.KeyIdentifier.Gold } };
		return world;
	}

	static GameObject Button(string name, Type[] types) {
		GameObject button = Prefab(name, types);
		foreach (MonoBehaviour script in button.GetComponents<MonoBehaviour>()) Fill(script);
		return button;
	}

	// a prefab is an asset: out of the scene until it is instantiated
	public static GameObject Prefab(string name, params Type[] types) {
		GameObject prefab = new GameObject(name);
		Engine.MakeAsset(prefab);
		foreach (Type type in types) prefab.AddComponent(type);
		return prefab;
	}
}
