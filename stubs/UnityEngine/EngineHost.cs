// Stand-in for the Unity engine: the host's side (scenes and prefabs to register, starting afresh, frames, the player's input).
using System;

namespace UnityEngine;

public static class EngineHost
{
	// Set by Application.Quit; RunFrames stops and the host ends.
	public static bool quitRequested;

	public static void RegisterScene(int index, string name, Action builder) => Engine.scenes[index] = (name, builder);

	// Resources.Load(path) returns the prefab.
	public static void RegisterPrefab(string path, GameObject prefab) => Engine.prefabs[path] = MakePrefab(prefab);

	// Moves a hierarchy made in a scene builder (not yet woken) out of the scene.
	public static GameObject MakePrefab(GameObject root)
	{
		if (root.prefab) return root;
		root.prefab = true;
		root.held = false;
		Engine.scene.Remove(root);
		Engine.held?.Remove(root);
		foreach (Transform t in root.transform) MakePrefab(t.gameObject);
		return root;
	}

	// Everything goes (DontDestroyOnLoad objects too), time, input and pending work are reset, PlayerPrefs read
	// from the file, scene 0 is built and woken.
	public static void StartApp(string playerPrefsPath = null)
	{
		foreach (GameObject g in Engine.scene.ToArray()) if (g.transform.parent is null) Engine.DestroyNow(g);
		Engine.scene.Clear();
		Engine.destroyQueue.Clear();
		Engine.invokes.Clear();
		Coroutines.all.Clear();
		Engine.loadPending = -1;
		Time.Reset();
		Input.Reset();
		quitRequested = false;
		PlayerPrefs.Load(playerPrefsPath ?? "PlayerPrefs.txt");
		Engine.Load(0);
	}

	public static void RunFrames(int n)
	{
		for (int i = 0; i < n && !quitRequested; i++) Engine.Frame();
	}

	public static void PressKey(KeyCode key) => Input.Press(key);

	// A finger down, moving delta pixels each frame until Lift.
	public static void Touch(Vector2 delta) => Input.Finger(true, delta);

	public static void Lift() => Input.Finger(false, Vector2.zero);

	public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;

	public static void SendApplicationPause(bool paused) => Engine.SendAll("OnApplicationPause", paused);
}
