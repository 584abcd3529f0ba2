// The prefabs a level instantiates: the balls, the trajectory's ball and dots, the coin counter's
// camera, the cube-change dummy, the effects and the level's popups.
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterLevelPrefabs()
	{
		Engine.RegisterPrefab("Prefabs/Ball -  Normal", () => FireBall("Ball -  Normal", 0));
		Engine.RegisterPrefab("Prefabs/Ball - Bouncy", () => FireBall("Ball - Bouncy", 0));
		// The blast hides the explosive ball's second child, its glow.
		Engine.RegisterPrefab("Prefabs/Ball -  Explosive", () => FireBall("Ball -  Explosive", 2));
		Engine.RegisterPrefab("Prefabs/Ball - Nuclear", () => FireBall("Ball - Nuclear", 0));
		Engine.RegisterPrefab("Prefabs/Ball -  Laser", () => FireBall("Ball -  Laser", 0));

		// Flies the shot's path for a second, dropping a dot every tenth of a second.
		Engine.RegisterPrefab("Prefabs/TrajectoryBall", () =>
		{
			GameObject ball = Scenes.Make("TrajectoryBall");
			ball.AddComponent<Rigidbody>();
			ball.AddComponent<trajectory>().trajectoryDensity = 0.1f;
			return ball;
		});
		// Hidden until play is ready.
		Engine.RegisterPrefab("Prefabs/Trajectory_dot", () =>
		{
			GameObject dot = Scenes.Make("Trajectory_dot", null, "Trajectorydot");
			dot.AddComponent<MeshRenderer>().enabled = false;
			dot.AddComponent<TrajectoryDot>();
			return dot;
		});

		Engine.RegisterPrefab("Prefabs/CoinCamera", () =>
		{
			GameObject coins = Scenes.Make("CoinCamera", null, "CoinCamera");
			coins.AddComponent<Camera>();
			coins.AddComponent<InGameCoin>();
			return coins;
		});

		// Plays the change animation in the old look while the cube changes.
		Engine.RegisterPrefab("Prefabs/MainCube_Dummy", () =>
		{
			GameObject dummy = Scenes.Make("MainCube_Dummy");
			dummy.AddComponent<MeshRenderer>();
			dummy.AddComponent<Animation>().AddClip(new AnimationClip("change1", 1f), "change1");
			return dummy;
		});
		Engine.RegisterPrefab("Prefabs/NuclearFade", () =>
		{
			GameObject fade = Scenes.Make("NuclearFade");
			fade.AddComponent<AudioSource>();
			return fade;
		});
		Engine.RegisterPrefab("Prefabs/TaptoFire_Effect", () =>
		{
			GameObject hint = Scenes.Make("TaptoFire_Effect");
			GUITexture texture = hint.AddComponent<GUITexture>();
			texture.texture = new Texture2D { name = "TapToFire" };
			texture.pixelInset = new Rect(220, 400, 200, 100);
			hint.AddComponent<TapFadeeffect>();
			return hint;
		});

		foreach (string effect in new[] { "Impact", "Nuclear_Empty" })
		{
			string name = effect;
			Engine.RegisterPrefab("Particles/" + name, () => Effect(name).gameObject);
		}
		// BallFireScript makes the explosion and the TNT's once a level and replays them at each blast, so their end only hides them.
		foreach (string effect in new[] { "Explosion", "Explosion_TNT_cube" })
		{
			string name = effect;
			Engine.RegisterPrefab("Particles/" + name, () =>
			{
				CFX_AutoDestructShuriken explosion = Effect(name);
				explosion.OnlyDeactivate = true;
				return explosion.gameObject;
			});
		}
		// The nuke's fire turns as it burns.
		Engine.RegisterPrefab("Particles/Nuke fire", () => Effect("Nuke fire").gameObject.AddComponent<CFX2_AutoRotate>().gameObject);
		// The explosive ball's trail: the sparks under an empty parent that goes when they do.
		Engine.RegisterPrefab("Particles/Sparks", () =>
		{
			GameObject trail = Scenes.Make("Sparks");
			trail.AddComponent<CFX_AutodestructWhenNoChildren>();
			Effect("Sparks").transform.parent = trail.transform;
			return trail;
		});

		// The bonus picture on the root; its child is the area a touch closes it by.
		Engine.RegisterPrefab("Prefabs/Pop-ups/Popup_BallBonus", () =>
		{
			GameObject popup = Scenes.Make("Popup_BallBonus");
			popup.AddComponent<GUITexture>().texture = new Texture2D { name = "Popup/ball_bonus" };
			popup.AddComponent<PopupEffect>();
			Scenes.Make("TapArea", popup.transform).AddComponent<GUITexture>().pixelInset = new Rect(123, 441, 398, 147);
			return popup;
		});
		Engine.RegisterPrefab("ChestPopup/popup - Collectiables", () =>
		{
			GameObject popup = Scenes.Make("popup - Collectiables");
			popup.AddComponent<AudioSource>();
			popup.AddComponent<ChestPopup_Collectables>();
			return popup;
		});
	}

	/// <summary>A particle effect with its sound; it releases its emission a frame late and removes itself when its particles end.</summary>
	static CFX_AutoDestructShuriken Effect(string name)
	{
		GameObject particles = Scenes.Make(name);
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<AudioSource>();
		particles.AddComponent<CFX_ShurikenThreadFix>();
		return particles.AddComponent<CFX_AutoDestructShuriken>();
	}

	/// <summary>A ball as fired: tagged "fireball" on the "fireBall" layer, with body, collider, trail and children with renderers.</summary>
	static GameObject FireBall(string name, int children)
	{
		GameObject ball = Scenes.Make(name, null, "fireball");
		ball.layer = LayerMask.NameToLayer("fireBall");
		ball.AddComponent<MeshRenderer>();
		ball.AddComponent<BoxCollider>();
		ball.AddComponent<Rigidbody>().drag = 0.5f;
		ball.AddComponent<TrailRenderer>().enabled = false;
		ball.AddComponent<fireBallScript>();
		ball.AddComponent<DontGoThroughThings>();
		for (int i = 0; i < children; i++)
			Scenes.Make(name + "_" + i, ball.transform).AddComponent<MeshRenderer>();
		return ball;
	}
}
