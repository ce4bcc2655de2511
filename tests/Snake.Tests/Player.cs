using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Snake.Tests
{
    // A player at the game. The start as Host runs it (GameScene.Load and the frame loop, PlayerPrefs "username", the
    // debug switch SkipTutorial, a persistent folder of its own), then only what a player does: a click on a button on
    // screen, text typed into a field. What the game logs as an error or exception is kept in errors.
    public sealed class Player : IDisposable
    {
        public GameScene scene { get; private set; }
        public readonly List<string> errors = new List<string>();
        private readonly string persistentDataPath;
        private readonly string oldPersistentDataPath;

        private Player(string persistentDataPath)
        {
            oldPersistentDataPath = Application.persistentDataPath;
            this.persistentDataPath = persistentDataPath;
            Application.logMessageReceived += OnLog;
        }

        private void OnLog(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception) errors.Add(condition + " " + stackTrace);
        }

        // A new player (nothing saved yet): the game started with the user name.
        public static Player Start(string user = "mock", bool skipTutorial = true)
        {
            var player = new Player(Path.Combine(Path.GetTempPath(), "snake-player-" + Guid.NewGuid().ToString("N")));
            player.Load(user, skipTutorial);
            return player;
        }

        // The game quit and started again: what it saved is kept.
        public void Restart()
        {
            Load(null, null);
        }

        private void Load(string user, bool? skipTutorial)
        {
            Application.persistentDataPath = persistentDataPath;
            PlayerLoop.Reset();
            if (user != null) PlayerPrefs.SetString("username", user);
            if (skipTutorial.HasValue) new FlagsService().SetFlag(FlagsService.Flag.SkipTutorial, skipTutorial.Value);
            scene = GameScene.Load();
        }

        public void Frames(int frames)
        {
            PlayerLoop.RunFrames(frames);
        }

        // Runs frames until done (at most maxFrames); fails the test if it is not reached.
        public void Until(Func<bool> done, string what, int maxFrames = 3000)
        {
            for (int frame = 0; frame < maxFrames && !done(); frame++) PlayerLoop.RunFrame();
            Assert.True(done(), what + " not reached in " + maxFrames + " frames; errors: " + string.Join(" | ", errors.Distinct()));
        }

        // The shown component of this type on screen, or null.
        public T Shown<T>() where T : Component
        {
            return scene.game.GetComponentsInChildren<T>(true).FirstOrDefault(c => c.gameObject.activeInHierarchy);
        }

        // Runs frames until a T is on screen.
        public T UntilShown<T>(int maxFrames = 3000) where T : Component
        {
            Until(() => Shown<T>() != null, typeof(T).Name, maxFrames);
            return Shown<T>();
        }

        // The object of this name on screen (under within, else anywhere), or null.
        public GameObject Find(string name, Component within = null)
        {
            var root = within != null ? within.transform : scene.game.transform;
            return root.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject)
                .FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        // A tap on the object of this name on screen: its click handlers (a button that is not interactable takes none).
        public void Click(string name, Component within = null)
        {
            var target = Find(name, within);
            Assert.True(target != null, name + " is not on screen; errors: " + string.Join(" | ", errors.Distinct()));
            AssertNotCovered(target);
            Assert.True(ExecuteEvents.Execute<IPointerClickHandler>(target, new PointerEventData(EventSystem.current),
                (handler, data) => handler.OnPointerClick((PointerEventData)data)), name + " takes no click");
        }

        // Text typed into the field of this name, a character at a time as the keyboard gives it.
        public void Type(string name, string text, Component within = null)
        {
            var target = Find(name, within);
            Assert.True(target != null, name + " is not on screen");
            AssertNotCovered(target);
            var field = target.GetComponent<TMP_InputField>();
            Assert.True(field != null && field.interactable, name + " takes no text");
            foreach (var c in text)
            {
                var typed = field.onValidateInput != null ? field.onValidateInput(field.text, field.text.Length, c) : c;
                if (typed != '\0') field.text += typed;
            }
        }

        // A swipe on the object of this name on screen, from one screen point to another: pointer down, a drag, pointer up.
        public void Swipe(string name, Vector2 from, Vector2 to, Component within = null)
        {
            var target = Find(name, within);
            Assert.True(target != null, name + " is not on screen");
            AssertNotCovered(target);
            var data = new PointerEventData(EventSystem.current) { position = from };
            ExecuteEvents.Execute<IPointerDownHandler>(target, data, (handler, d) => handler.OnPointerDown((PointerEventData)d));
            data.position = to;
            ExecuteEvents.Execute<IDragHandler>(target, data, (handler, d) => handler.OnDrag((PointerEventData)d));
            ExecuteEvents.Execute<IPointerUpHandler>(target, data, (handler, d) => handler.OnPointerUp((PointerEventData)d));
        }

        // A tap reaches only what is on top where it lands. The root canvas draws in hierarchy order, so a dialog of the root UI
        // shown later (or a popup dialog opened in another) covers the dialogs under it; of the battle's overlays, the tutorial's
        // only with its full-screen unpause button while that is shown, and the time-up count's not at all (the battle goes on
        // under it). A canvas of its own sorted above the root canvas (what the UI tutorial raises) is above them all; what is on
        // a disabled canvas (a page of the main dialog not shown) is not drawn.
        private void AssertNotCovered(GameObject target)
        {
            var up = new List<GameObject>();
            for (var t = target.transform; t != null; t = t.parent) up.Add(t.gameObject);
            var canvases = up.SelectMany(go => go.GetComponents<Canvas>()).ToList();
            Assert.True(canvases.All(c => c.enabled), target.name + " is on a canvas not drawn");
            if (canvases.Any(c => c.overrideSorting && c.sortingOrder > canvases.Last().sortingOrder)) return;
            var dialogs = scene.dialogs.GetComponentsInChildren<common.unity.UIDialog>()
                .Where(d => d.transform.parent == scene.dialogs || d is PopUpDialog).ToList();
            var own = up.SelectMany(go => go.GetComponents<common.unity.UIDialog>()).FirstOrDefault(dialogs.Contains);
            var cover = dialogs.Skip(dialogs.IndexOf(own) + 1)
                .FirstOrDefault(d => d is TutorialBattleHud ? Find("unpauseButton", d) != null : !(d is MatchOverTransitionDialog));
            Assert.True(own == null || cover == null, target.name + " is covered by " + (cover != null ? cover.name : ""));
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            PlayerLoop.Reset();
            Application.persistentDataPath = oldPersistentDataPath;
            PlayerLoop.Reset();
        }

        // The GlobalContext Game made at the start: what the screens call the game's rules and backend through.
        public GlobalContext globalContext
        {
            get { return (GlobalContext)typeof(Game).GetField("globalContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(scene.game.GetComponent<Game>()); }
        }

        // The text of the field of this name erased, as the keyboard's delete key does.
        public void Erase(string name, Component within = null)
        {
            var target = Find(name, within);
            Assert.True(target != null, name + " is not on screen");
            AssertNotCovered(target);
            var field = target.GetComponent<TMP_InputField>();
            Assert.True(field != null && field.interactable, name + " takes no text");
            field.text = string.Empty;
        }
    }
}
