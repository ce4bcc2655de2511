// Host's part of Unity: the scene that holds Game, made as Unity makes a scene when it loads it. A scene file names
// each object, the scripts on it and the values the inspector gave their serialized fields; Unity makes the objects,
// adds the scripts, sets the fields and then wakes the objects (Awake, OnEnable; Start on the first frame). The scene
// file is not here, so this class holds what it would: a main camera, an event system, and Game with its Canvas,
// RootUI (its dialog container and the canvas' RectTransform, the music player, currency particles, message line and
// net panel) and FPSDisplay. The project's scripts are named as a scene names them (by class); one that is not in
// the build is reported missing, as Unity reports a missing script, and the rest of the scene still loads.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameScene
{
	/// <summary>
	/// The object that holds Game.
	/// </summary>
	public GameObject game { get; private set; }

	/// <summary>
	/// The scene's dialog container (RootUI's dialogHuds): the dialogs shown are its children.
	/// </summary>
	public Transform dialogs { get; private set; }

	/// <summary>
	/// Makes the scene and wakes it.
	/// </summary>
	public static GameScene Load()
	{
		var scene = new GameScene();
		var camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		new GameObject("EventSystem").AddComponent<EventSystem>();

		var game = new GameObject("Game");
		// The objects wake once they are all made and wired, as a loaded scene does.
		game.SetActive(false);
		var canvas = UIChild(game, "Canvas");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasScaler>();
		canvas.AddComponent<GraphicRaycaster>();
		// A screen-space canvas is as large as the screen.
		((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);

		var rootUIObject = UIChild(canvas, "RootUI");
		var rootUI = Script(rootUIObject, "RootUI");
		var dialogHuds = UIChild(rootUIObject, "DialogHuds");
		Set(rootUI, "dialogHuds", dialogHuds);
		Set(rootUI, "canvasRectTransform", canvas.transform);
		var particleAnimator = Script(UIChild(rootUIObject, "ParticleCurrencyAnimator"), "ParticleCurrencyAnimator");
		// a prefab: engine assets are not here, the stand-in gives a blank placeholder
		Set(particleAnimator, "uiParticleSystemPrefab", Resources.Load("UI/CurrencyParticleCloud", FieldType(particleAnimator, "uiParticleSystemPrefab")));
		Set(rootUI, "m_ParticleAnimator", particleAnimator);

		var fpsDisplayObject = UIChild(canvas, "FPSDisplay");
		var fpsDisplay = Script(fpsDisplayObject, "FPSDisplay");
		// hidden in the scene; FPSDisplay.Init shows it in dev builds
		fpsDisplayObject.SetActive(false);

		var gameScript = Script(game, "Game");
		Set(gameScript, "rootUI", rootUI);
		Set(gameScript, "fpsDisplay", fpsDisplay);

		// The remaining fields of the scene's scripts hold objects of the scene: each gets a child object with
		// what it asks for (its own fields wired the same way).
		foreach (var component in new[] { gameScript, rootUI, particleAnimator, fpsDisplay })
			WireChildren(component, 0);

		scene.game = game;
		scene.dialogs = dialogHuds.transform;
		game.SetActive(true);
		return scene;
	}

	static GameObject UIChild(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.AddComponent<RectTransform>();
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	// adds a project script by its class name, as a scene names it
	static Component Script(GameObject go, string className)
	{
		var type = typeof(GameObject).Assembly.GetType(className);
		if (type == null)
		{
			Debug.LogError("The referenced script (" + className + ") on this Behaviour (Game Object '" + go.name + "') is missing!");
			return null;
		}
		return go.AddComponent(type);
	}

	const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	// the serialized fields of a script: public or [SerializeField], from its class up to MonoBehaviour
	static IEnumerable<FieldInfo> SerializedFields(Type type)
	{
		for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (var f in t.GetFields(InstanceFields))
				if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
					yield return f;
	}

	static FieldInfo Field(Component component, string name)
	{
		foreach (var f in SerializedFields(component.GetType()))
			if (f.Name == name) return f;
		throw new MissingFieldException(component.GetType().Name, name);
	}

	static Type FieldType(Component component, string name)
	{
		return component == null ? typeof(GameObject) : Field(component, name).FieldType;
	}

	// sets a serialized field as the inspector does; a missing script has no fields to set
	static void Set(Component component, string name, object value)
	{
		if (component == null || value == null) return;
		Field(component, name).SetValue(component, value);
	}

	const int SceneDepth = 3;

	static void WireChildren(Component component, int depth)
	{
		if (component == null || depth > SceneDepth) return;
		foreach (var f in SerializedFields(component.GetType()))
		{
			if (f.GetValue(component) != null) continue;
			var type = f.FieldType;
			if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
			{
				// a list the inspector left empty
				f.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
				continue;
			}
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) continue;
			if (type.IsAbstract) continue;
			var child = UIChild(component.gameObject, f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name);
			if (type == typeof(GameObject)) { f.SetValue(component, child); continue; }
			if (type == typeof(Transform) || type == typeof(RectTransform)) { f.SetValue(component, child.transform); continue; }
			var value = child.AddComponent(type);
			f.SetValue(component, value);
			if (type.Assembly == typeof(GameObject).Assembly && !IsEngineType(type)) WireChildren(value, depth + 1);
		}
	}

	static bool IsEngineType(Type type)
	{
		var ns = type.Namespace ?? "";
		return ns.StartsWith("UnityEngine") || ns.StartsWith("TMPro");
	}
}
