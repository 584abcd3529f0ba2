// The prefabs the scripts load from Resources, built as their prefab files would hold them.
using UnityEngine;

public static partial class Prefabs
{
	public static void Register()
	{
	}
}
