using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene 0 and builds the objects a scene would hold.</summary>
public abstract class Scene
{
	protected readonly List<int> loads = new List<int>();

	protected Scene()
	{
		Host.Reset();
		Host.sceneLoaded = loads.Add;
	}

	/// <summary>An object named and tagged name, at (x, y), with these components.</summary>
	protected static GameObject Make(string name, float x, float y, params Type[] components)
	{
		GameObject go = new GameObject(name) { tag = name };
		go.transform.position = new Vector3(x, y);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	protected static Collider2D Box(string name, float x = 0, float y = 0) => Make(name, x, y, typeof(BoxCollider2D)).GetComponent<Collider2D>();

	/// <summary>The camera and a player with a body, a collider and this script.</summary>
	protected static GameObject Player(params Type[] scripts)
	{
		Make("MainCamera", 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
		GameObject player = Make("Player", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
		foreach (Type t in scripts)
			player.AddComponent(t);
		return player;
	}

	/// <summary>The stone prefab: kept out of the frame loop, as a prefab asset is.</summary>
	protected static GameObject Stone()
	{
		GameObject stone = Make("Stone", 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(projectileBehaviour));
		stone.GetComponent<projectileBehaviour>().sfx = new AudioClip { length = 0.5f };
		stone.GetComponent<projectileBehaviour>().Every = -1;
		Host.Prefab(stone);
		return stone;
	}

	protected static T[] All<T>() where T : UnityEngine.Object => (T[])UnityEngine.Object.FindObjectsOfType(typeof(T));
}
