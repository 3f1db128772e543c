/*
 * Builds each scene's objects in code, and Engine.Load runs the builder listed at the scene's
 * index in Build. Make creates a named and tagged object with its parent and activity. Put creates
 * an object named after one public field of a component and stores it in that field, or stores a
 * new component of the field's type added to it. Wire then fills each public object, component or
 * clip field still null, all under one parent. Wire skips fields already set, so each builder
 * first sets the fields that need a given parent, activity or shared object and calls Wire last.
 * The builders run while Engine is building, so nothing added here is woken until the whole scene
 * stands.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

// The build's three scenes as saved scenes would hold them: the game's classes on named objects,
// with their public fields wired.
public static class Scenes
{
    /// <summary>
    /// Engine.Load uses these positions as scene indices: Loading is 0, Menu is 1 and Race is 2.
    /// </summary>
    public static readonly (string, Action)[] Build = { ("Loading", LoadingScene), ("Menu", MenuScene), ("Race", RaceScene) };

    /// <summary>
    /// Each new object joins Engine's list as it is constructed, so build order becomes
    /// Engine.Objects order. That order decides which object a search by name or tag finds first.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    // An object named after the field, holding the field's component where it is not a GameObject.
    static GameObject Put(Component c, string field, Transform parent, bool active = true)
    {
        // The field name must be a public instance field of the component. The new object takes
        // that name, so Game finds it under the field's name.
        var f = c.GetType().GetField(field);
        var go = Make(field, parent, active);
        // A GameObject field holds the object itself. A field of type Text, for example, holds a
        // new Text component on the new object.
        f.SetValue(c, f.FieldType == typeof(GameObject) ? go : go.AddComponent(f.FieldType));
        return go;
    }

    // Fills each object, component or clip field left empty.
    static T Wire<T>(T c, Transform parent) where T : Component
    {
        // Only public instance fields are considered. Strings, arrays such as carsspecs and any
        // other type are left as they are.
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.GetValue(c) != null) continue;
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)) Put(c, f.Name, parent);
        return c;
    }

    /// <summary>
    /// This is used where a field's name equals a generated object name, so Set(gm, "Car3", car)
    /// fills GameManager's Car3 field.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    /// <summary>
    /// Zones are root objects with a bare Collider, which Game's contact commands require before
    /// they send anything.
    /// </summary>
    static GameObject Zone(string name, string tag = "Untagged")
    {
        var go = Make(name, null, true, tag);
        go.AddComponent<Collider>();
        return go;
    }

    /// <summary>
    /// Every scene builds its own Ads object, because Load destroys all of the previous scene's
    /// objects.
    /// </summary>
    static void Ads() => Make("Ads").AddComponent<Android_Unity_Ads>();

    static void LoadingScene()
    {
        Ads();
        Make("Loading").AddComponent<Loading>();
    }

    static void MenuScene()
    {
        Ads();
        var m = Make("MenuManager").AddComponent<MenuManager>();
        var canvas = Make("Canvas").transform;
        var select = Put(m, "CarSelectionPanal", canvas).transform;
        var stages = Put(m, "StagesPanal", canvas).transform;
        var cars = Put(m, "AllCars", null).transform;
        // This makes Lock2 to Lock20, nineteen objects in all, with no lock for the first stage.
        for (int i = 2; i <= 20; i++) Put(m, "Lock" + i, stages);
        // Car1 to Car5 each get a MenuCarRotating on the object their field holds.
        for (int i = 1; i <= 5; i++) Put(m, "Car" + i, cars).AddComponent<MenuCarRotating>();
        foreach (var field in "Next2 Next3 Next4 Next5 Back1 Back2 Back3 Back4 LockButton NitroYes NitroNot UnlockCoins SpeedLimit HandlingLimit BrakeLimit NitroLimit".Split(' '))
            Put(m, field, select);
        // carsspecs is an array, which Wire would skip, so five inactive Specs objects are made
        // here by hand.
        m.carsspecs = Enumerable.Range(1, 5).Select(i => Make("Specs" + i, select, false)).ToArray();
        Put(m, "obj", canvas, false);
        Put(m, "notAvailablePanel", canvas, false);
        // Wire runs after the explicit Puts, so those objects keep their own parents and only the
        // fields left go under Canvas.
        Wire(m, canvas);
        var picker = Make("ColorPicker", select);
        Wire(picker.AddComponent<ColorPickerBySliders>(), picker.transform);
    }

    static void RaceScene()
    {
        Ads();
        var canvas = Make("Canvas").transform;
        var game = Make("GamePanal", canvas);
        // Only GamePanal starts active, while the pause, complete, fail and Liberate panels start
        // hidden.
        var pause = Make("PausePanal", canvas, false);
        var complete = Make("CompletePanal", canvas, false);
        var fail = Make("FailPanal", canvas, false);
        var liberate = Make("Liberate", canvas, false);
        var camera = Make("RCCCamera");
        camera.transform.position = new Vector3(0, 3, -8);
        camera.AddComponent<RCC_Camera>();
        // Both camera scripts share one object, with the orbit camera starting disabled.
        camera.AddComponent<RCC_CameraOrbit>().enabled = false;
        GameObject drum = Make("DrumStoper"), rain = Make("Rain"), snow = Make("Snow");

        var gm = Make("GameManager").AddComponent<GameManager>();
        var sw = Make("CameraSwitch").AddComponent<CameraSwitch>();
        var clear = Zone("FinishLine").AddComponent<StageClear>();
        for (int i = 1; i <= 5; i++)
        {
            // Each car is a zone tagged Player, so Game's contact commands use Car1 while it is
            // active.
            var car = Zone("Car" + i, "Player");
            car.AddComponent<Rigidbody>();
            var crash = car.AddComponent<CarColliderScript>();
            crash.DrumStoper = drum;
            crash.GamePanal = game;
            crash.FailPanal = fail;
            var resume = car.AddComponent<watchvideotoresume>();
            resume.LevelFail = fail;
            resume.GamePanal = game;
            resume.Liberate = liberate;
            resume.Rain = rain;
            resume.Snow = snow;
            // GameManager, StageClear and CameraSwitch need public fields Car1 to Car5.
            // CameraSwitch's fields take the car's controller, not the object.
            Set(gm, car.name, car);
            Set(clear, car.name, car);
            Set(sw, car.name, car.AddComponent<RCC_CarControllerV3>());
        }
        gm.GamePanal = game;
        gm.PausePanal = pause;
        gm.CompletePanal = complete;
        gm.FailPanal = fail;
        gm.MainCamera = camera;
        // Four materials named Sky1 to Sky4, whose names are what Show prints for an assigned
        // skybox.
        gm.sky = Enumerable.Range(1, 4).Select(i => new Material { name = "Sky" + i }).ToArray();
        Put(gm, "NitroButton", game.transform);
        // Stage1 to Stage20 start inactive under GameManager's own object.
        for (int i = 1; i <= 20; i++) Put(gm, "Stage" + i, gm.transform, false);
        Wire(gm, gm.transform);
        sw.MainCam = camera.GetComponent<RCC_Camera>();
        sw.RCCCam = camera;
        clear.MainCamera = camera;
        clear.GamePanal = game;
        clear.CompletePanal = complete;
        Put(clear, "Reward", complete.transform);
        Wire(clear, clear.transform);

        // Each panel script gets an Animator on its own panel, and Show prints the state last
        // played there.
        complete.AddComponent<CompletePop>().CompleteAnim = complete.AddComponent<Animator>();
        pause.AddComponent<PauseAnim>().PauseAnimation = pause.AddComponent<Animator>();
        fail.AddComponent<Set1000>();
        var video = fail.AddComponent<watchvideo>();
        Put(video, "exceed", fail.transform, false);
        Put(video, "notAvailablePanel", fail.transform, false);
        fail.AddComponent<restartgameplay>();
        Wire(game.AddComponent<ChangeControl>(), game.transform);
        game.AddComponent<camerachange>().RCCCam = camera;
        Make("ResetScene").AddComponent<RCC_ResetScene>();

        // Checkpoint2 is built first and then hidden, so Checkpoint1's next field can hold it.
        var second = Checkpoint("Checkpoint2", new Vector3(0, 0, 400), null);
        second.SetActive(false);
        Checkpoint("Checkpoint1", new Vector3(0, 0, 200), second).transform.eulerAngles = new Vector3(0, 90, 0);
        Zone("GameOver", "GameOver");
        // Name and tag differ here, so this object is tagged HeliCopterActivator, but a Game
        // command must call it HeliActivator.
        Zone("HeliActivator", "HeliCopterActivator");
        Zone("StillHeli", "StillHeli");
        Zone("DrumStoper1", "DrumStoper1");
        var slow = Zone("SlowZone").AddComponent<slowdown>();
        // The cinematic camera starts inactive, with the ordinary RCC camera kept alongside it.
        slow.Cam = Make("CinematicCamera", null, false);
        slow.rcccam = camera;
        var door = Zone("Door");
        door.AddComponent<DoorOpener>().Door = door.AddComponent<Animator>();
        Zone("TempCarZone").AddComponent<TempCarShow>().TempCar = Make("TempCar");
        var ship = Zone("ShipZone");
        ship.AddComponent<Jahazsound>().jazsound = ship.AddComponent<AudioSource>();

        Make("Thora").AddComponent<ThoraRotation>();
        Make("Lamba").AddComponent<rotatelamba>();
        Make("Whip").AddComponent<rotatewhip>();
        var cloud = Make("Cloud");
        cloud.transform.position = new Vector3(40, 30, 100);
        cloud.AddComponent<CameraTarget>().m_TargetOffset = camera.transform;
        var ground = Make("Ground");
        // The mesh has four upward normals and two triangles in submesh 0 that share the edge
        // between indices 1 and 2.
        var mesh = new Mesh { name = "GroundMesh", normals = Enumerable.Repeat(new Vector3(0, 1, 0), 4).ToArray() };
        mesh.SetTriangles(new[] { 0, 1, 2, 2, 1, 3 }, 0);
        ground.AddComponent<MeshFilter>().mesh = mesh;
        ground.AddComponent<MeshCollider>();
        ground.AddComponent<ReverseNormals>();
        // KeepOut takes MenuUI out of Engine's object list, so it is never woken, found by name or
        // printed by Show.
        Make("MenuLoader").AddComponent<MenuSceneLoader>().menuUI = Engine.KeepOut(Make("MenuUI"));
    }

    /// <summary>
    /// Each checkpoint is a zone tagged watchvideo, with a MeshRenderer and a Checkonoff that plays
    /// through its own AudioSource.
    /// </summary>
    static GameObject Checkpoint(string name, Vector3 position, GameObject next)
    {
        var go = Zone(name, "watchvideo");
        go.transform.position = position;
        go.AddComponent<MeshRenderer>();
        var check = go.AddComponent<Checkonoff>();
        check.check = go.AddComponent<AudioSource>();
        // With no next given, as for Checkpoint2, Put makes an inactive child object named next.
        check.next = next ?? Put(check, "next", go.transform, false);
        Wire(check, go.transform);
        return go;
    }
}
