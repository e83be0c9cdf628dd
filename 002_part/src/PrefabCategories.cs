/// <summary>
/// Builder prefab categories; each MapObject copies one from its prefab.
/// </summary>
public enum PrefabCategories {
	Architecture, GameLogic, Storage, Terrains, Decorations
}
