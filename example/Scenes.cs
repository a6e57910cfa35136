// The host's scenes, built in code in place of the engine's scene files: every object that a script
// sits on or looks up by name, with the inspector's wiring. Art and sound are named placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Start()
	{
		// Host.Load builds this scene for "Start", and it holds just the one object that carries
		// StartButton.
		Add<UITexture>("StartButton").gameObject.AddComponent<StartButton>();
	}

	public static void Scene1()
	{
		// StartObject1 to 3 are made inactive, so GameObject.Find does not see them and
		// Engine.Frame does not wake or update their components; StartObj reaches them only
		// through these references.
		StartObj startObj = Add<StartObj>("StartObj");
		startObj.Obj1 = Inactive("StartObject1");
		startObj.Obj2 = Inactive("StartObject2");
		startObj.Obj3 = Inactive("StartObject3");

		// The three elements, the overview that shrinks them, its tiles, the cables and the FX panel.
		Add<UITexture>("BG_texture").width = 1024;
		// Both tweens of each panel stay disabled, so Engine.Frame neither starts nor updates them
		// until something enables them.
		Shrinking("Panel").AddComponent<UIPanel>();
		Shrinking("PanelDM").AddComponent<UISprite>();
		Shrinking("PianoBackground").AddComponent<UISprite>();
		string[] tiles = { "MixerPanelCollider", "PianoPanelCollider", "DMCollider" };
		// The codes follow the array: MixerPanelCollider gets 1, PianoPanelCollider 2 and
		// DMCollider 3.
		for (int i = 0; i < tiles.Length; i++)
			Add<UISprite>(tiles[i]).gameObject.AddComponent<ESCAPESUKA>().elementCode = i + 1;
		Add<UISprite>("ButtonToAllElements").gameObject.AddComponent<ESCAPEBLYA>().sceneCode = 3;
		foreach (string name in new[] { "CableToSeq", "CableToPiano" })
			Add<UISprite>(name).gameObject.AddComponent<CableScript>().toSequencer = name == "CableToSeq";
		foreach (string name in new[] { "PanelFX", "PanelFXButtonBack", "Shadow" })
			Add<UISprite>(name).alpha = 0;
		Add<ChangeSkin_ButtonScript>("SkinButton");

		// The mixer: strip 3 is a two-part slider, strips 4 (sequencer) and 5 (piano) are volumes.
		Add<UISlider>("MasterVolume").value = 1;
		Strip(3, false);
		Strip(4, true);
		Strip(5, true);

		// The piano: twelve keys, each with its voice two levels below.
		Add<UISlider>("PianoVolumeSlider").value = 0.8f;
		Add<UIFader>("AttackFader").value = 0;
		Add<UIFader>("ReleaseFader").value = 0.5f;
		// A12KeysScr reaches its voice through GetChild(0).GetChild(0), so Voice must be the key's
		// first child and Sounder the voice's first child.
		for (int k = 1; k <= 12; k++)
		{
			A12KeysScr key = Add<A12KeysScr>("Key" + k);
			key.clip = Clip("piano" + k, 2.0f);
			GameObject voice = Add<AudioSource>("Sounder", Make("Voice", key.transform).transform).gameObject;
			// The tag lets FindGameObjectsWithTag("Sounder") collect all twelve voices while they
			// are active.
			voice.tag = "Sounder";
			voice.AddComponent<A12KeysSounderScr>();
		}

		// The sequencer: eight rows of sixteen elements, their sounds, names and row buttons.
		Sprite active = new Sprite { name = "btn_active" }, inactive = new Sprite { name = "btn_inactive" };
		PresetContorller controller = Add<PresetContorller>("PresetContorller");
		controller.ActiveSprite = active;
		controller.InactiveSprite = inactive;
		// Rows 1 to 8 and steps 1 to 16 match MainMassive.DotsMassive[8, 16], which is indexed by
		// row - 1 and step - 1.
		for (int row = 1; row <= 8; row++)
		{
			PresetChangeScript sound = Add<AudioSource>("Preset" + row).gameObject.AddComponent<PresetChangeScript>();
			sound.Clip1 = Clip("drum" + row + "-1", 0.3f);
			sound.Clip2 = Clip("drum" + row + "-2", 0.3f);
			sound.ClipNumber = 1;
			UILabel label = Add<UILabel>("PresetName" + row);
			label.text = "Drum" + row;
			label.gameObject.AddComponent<SkinColorForText>();
			UIButton change = Add<UIButton>("ChangeButton" + row);
			// EventDelegate.Execute runs the list in the order it was built, so a click first runs
			// ChangeClip and then ChangeName.
			EventDelegate.Add(change.onClick, sound.ChangeClip);
			EventDelegate.Add(change.onClick, label.gameObject.AddComponent<PresetName>().ChangeName);
			// Row buttons sit under the controller's transform, so Host paths read
			// "PresetContorller/PresetButtonN".
			PresetButtonScript rowButton = Add<PresetButtonScript>("PresetButton" + row, controller.transform);
			rowButton.personalPresetNumber = row;
			// Only row 1 starts with the active sprite's name.
			Add<UISprite>("Button", rowButton.transform).spriteName = (row == 1 ? active : inactive).name;
			// MainMassive finds "LineWidget" + row and then its child "Elem" + step, so these
			// names must stay as they are.
			Transform line = Make("LineWidget" + row).transform;
			for (int step = 1; step <= 16; step++)
			{
				GameObject elem = Add<StateOfTheElement>("Elem" + step, line).gameObject;
				elem.AddComponent<DotsScript>();
				// DotsScript saves its element's first child's colour at Start, so the saved
				// colour has an alpha of 0.
				Add<UISprite>("dot", elem.transform).alpha = 0;
			}
		}
		// MainMassive.Update looks up Button1 to Button16 by name every frame.
		for (int step = 1; step <= 16; step++)
		{
			ButtonPressScript button = Add<UISprite>("Button" + step).gameObject.AddComponent<ButtonPressScript>();
			button.ActiveSprite = active;
			button.DiactiveSprite = inactive;
			button.LongPress = true;
		}
		Add<MainMassive>("MainMassive");
		Add<StateOfTheElement>("PlayButton").gameObject.AddComponent<PlayButtonSeq>();
		Add<BPMScript>("Tempo");
		UISlider pitch = Add<UISlider>("PitchSlider");
		pitch.value = 0.5f;
		pitch.gameObject.AddComponent<PitchSliderScript>();
		// The default-position script is given the same slider that PitchSliderScript sits on.
		pitch.gameObject.AddComponent<UISliderDefaultPosition>().slider = pitch;
		Add<RefreshPitchValueButton>("RefreshPitchValueButton");
		UISlider volume = Add<UISlider>("VolumeSlider");
		volume.value = 1;
		volume.gameObject.AddComponent<VolumeSliderScript>();
		Add<MuteButton>("MuteButton");
		Add<EffectRack>("Output");

		// The NGUI modules: UI Root, a dialog, a loading panel, a drag module, an anchored sprite.
		Add<UIRoot>("UI Root").gameObject.AddComponent<BackButton>();
		TweenScale dialogTween = Add<TweenScale>("Dialog");
		dialogTween.from = new Vector3(0, 0, 0);
		// A factor of 1 puts the dialog at the end of the tween, at full scale. Because the tween
		// is disabled, Start and Update are not called until Play or PlayReverse enables it.
		dialogTween.tweenFactor = 1;
		dialogTween.enabled = false;
		UIModuleDialog dialog = dialogTween.gameObject.AddComponent<UIModuleDialog>();
		dialog.mButtons = Enumerable.Range(0, 3).Select(i => Add<UIButton>("Item" + i, dialogTween.transform)).ToArray();
		dialog.mCancel = Add<UIButton>("Cancel", dialogTween.transform);
		// Loading also has a "Background". This one is made first, so
		// GameObject.Find("Background") returns it, and a path like "Loading/Background" reaches
		// the other.
		dialog.mBackgroud = Add<UIButton>("Background", dialogTween.transform);
		dialog.mBackgroud.gameObject.AddComponent<UITexture>();
		EventDelegate.Add(dialog.OnItemClick, () => Debug.Log("Dialog item " + dialog.position));

		TweenScale loadingTween = Add<TweenScale>("Loading");
		loadingTween.from = new Vector3(0, 0, 0);
		// The tween stays enabled, so at 1/60 s a frame it adds about 0.056 a frame and reaches
		// full scale after about 18 frames, then disables itself.
		loadingTween.duration = 0.3f;
		UILoadingProgress loading = loadingTween.gameObject.AddComponent<UILoadingProgress>();
		loading.progress = Add<TweenRotation>("Spinner", loadingTween.transform);
		// With the default duration of 1 s, the spinner turns once over about 60 frames and then
		// stops.
		loading.progress.to = new Vector3(0, 0, -360);
		loading.mBackgroud = Add<UIButton>("Background", loadingTween.transform);
		loading.mBackgroud.gameObject.AddComponent<UISprite>();
		EventDelegate.Add(loading.mBackgroud.onClick, loading.Close);
		// EventDelegate.Add appends to the list it is given, so the list is set before anything is
		// added.
		loading.onShow = new List<EventDelegate>();
		EventDelegate.Add(loading.onShow, () => Debug.Log("Loading shown"));

		UIDragModule drag = Add<BoxCollider>("DragModule").gameObject.AddComponent<UIDragModule>();
		drag.onPress = new List<EventDelegate>();
		drag.onDrag = new List<EventDelegate>();
		EventDelegate.Add(drag.onPress, () => Debug.Log("DragModule pressed " + drag.pressed));
		EventDelegate.Add(drag.onDrag, () => Debug.Log("DragModule dragged " + drag.delta));
		Add<UISprite>("AnchorSprite").gameObject.AddComponent<SetAnchorNULL>();
		Add<TimerLenght>("TimerLenght");
	}

	/// <summary>A mixer strip: Line AnchorN > VerticalSliderB > slider and button > Pitch and Pan; SoloN, MuteN.</summary>
	private static void Strip(int n, bool isMute)
	{
		// Each strip repeats the names VerticalSliderB, Pitch and Pan, so Host paths start from
		// the anchor, as in "Line Anchor3/VerticalSliderB".
		Transform anchor = Make("Line Anchor" + n).transform;
		SliderMainScript main = Add<SliderMainScript>("VerticalSliderB", anchor);
		main.isMute = isMute;
		main.Tex_mute_off = new Texture { name = "slider_off" };
		Add<UISlider>("VerticalSliderB_slider", main.transform).value = 0.75f;
		UITexture button = Add<UITexture>("VerticalSliderB_button", main.transform);
		button.mainTexture = new Texture { name = "slider_on" };
		button.gameObject.AddComponent<SliderButtonScript>();
		Add<UIFader>("Pitch", button.transform);
		Add<UIFader>("Pan", button.transform);
		Add<SoloButton>("Solo" + n, anchor).gameObject.tag = "SoloButtons";
		Add<MuteButtons>("Mute" + n, anchor);
	}

	/// <summary>A panel with the tweens that take it into the overview at a third of its size.</summary>
	private static GameObject Shrinking(string name)
	{
		GameObject go = Make(name);
		go.AddComponent<TweenPosition>().enabled = false;
		TweenScale scale = go.AddComponent<TweenScale>();
		// From keeps its default of (1, 1, 1), so a full run takes the panel to a third of its
		// width and height while z stays 1.
		scale.to = new Vector3(1 / 3f, 1 / 3f, 1);
		scale.enabled = false;
		return go;
	}

	private static GameObject Make(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent setter appends to the parent's child list, so children are indexed in the
		// order they are made, which GetChild relies on.
		go.transform.parent = parent;
		return go;
	}

	private static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	private static GameObject Inactive(string name)
	{
		GameObject go = Make(name);
		// Inactive objects also make their children inactive through activeInHierarchy.
		go.SetActive(false);
		return go;
	}

	private static AudioClip Clip(string name, float length)
	{
		// The length is in seconds of frame time: AudioSource stops after length / pitch seconds,
		// so a 2.0 s clip at pitch 1 stops after 120 frames.
		return new AudioClip { name = name, length = length };
	}
}
