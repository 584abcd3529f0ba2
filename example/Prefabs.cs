// The prefabs the scripts load from Resources, built as their prefab files would hold them.
using UnityEngine;

public static partial class Prefabs
{
	public static void Register()
	{
		RegisterMenuPrefabs();
		RegisterShopPrefabs();
		RegisterLevelPrefabs();
	}
	static partial void RegisterMenuPrefabs();
	static partial void RegisterShopPrefabs();
	static partial void RegisterLevelPrefabs();
}
