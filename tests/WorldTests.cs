/*
 * xUnit checks for the world's props and helper scripts, each run in the scene that holds it: the
 * menu for the turntable and colour sliders, the race for the rest. Checks go through transforms,
 * animator states, audio, meshes and the FindChildByRecursive extension after frames played by
 * Run. Turned turns two angle readings into a forward turn so that rates survive wrap-around.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The world's props and helpers, each in the scene that the start puts it in.
public class WorldTests : Play
{
    /// <summary>
    /// C#'s % keeps the sign of the dividend, so 360 is added before the second %. From 350 to 20:
    /// -330 % 360 is -330, plus 360 is 30, and 30 % 360 is 30.
    /// </summary>
    static float Turned(float before, float after) => ((after - before) % 360 + 360) % 360;

    [Fact]
    public void DoorOpensWhenTheCarEnters()
    {
        Race(1, 1);
        Assert.Null(Get<Animator>("Door").state);
        Run("enter Door");
        Assert.Equal("DoorOpening", Get<Animator>("Door").state);
    }

    [Fact]
    public void TempCarIsHiddenUntilTheCarEntersItsZone()
    {
        Race(1, 1);
        Assert.False(Shown("TempCar"));
        Run("enter TempCarZone");
        Assert.True(Shown("TempCar"));
    }

    [Fact]
    public void ShipSoundPlaysWhileTheCarStaysInside()
    {
        Race(1, 1);
        var sound = Get<AudioSource>("ShipZone");
        Run("enter ShipZone");
        Assert.True(sound.isPlaying);
        sound.Stop();
        Run("wait 0.1");
        Assert.True(sound.isPlaying);
        Run("exit ShipZone", "wait 0.1");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void PropsTurnAtTheirRates()
    {
        // The menu car starts at yaw 0 and turns about 30 degrees each second. Each rate is
        // checked after rounding to one decimal place.
        Run("wait 2.1", "click MenuManager.PlayButton", "wait 0.45");
        var car = Find("Car1").transform;
        Assert.Equal(0, car.eulerAngles.y);
        Run("wait 0.6");
        float y = car.eulerAngles.y;
        Run("wait 1");
        Assert.Equal(30, Turned(y, car.eulerAngles.y), 1);

        Race(1, 1);
        Transform thora = Find("Thora").transform, lamba = Find("Lamba").transform, whip = Find("Whip").transform;
        var before = new[] { thora.eulerAngles.y, lamba.eulerAngles.z, whip.eulerAngles.x };
        Run("wait 1");
        // Thora turns about y, Lamba about z and Whip about x, at 40, 100 and 120 degrees per
        // second.
        Assert.Equal(40, Turned(before[0], thora.eulerAngles.y), 1);
        Assert.Equal(100, Turned(before[1], lamba.eulerAngles.z), 1);
        Assert.Equal(120, Turned(before[2], whip.eulerAngles.x), 1);
    }

    [Fact]
    public void CloudFacesTheCameraAfterEachFrame()
    {
        Race(1, 1);
        Transform cloud = Find("Cloud").transform, camera = Find("RCCCamera").transform;
        // With the camera 10 units along +x the cloud's yaw must be 90. With the camera 10 units
        // along -z the yaw must be 180. Each reading follows one 0.02 s frame.
        camera.position = cloud.position + new Vector3(10, 0, 0);
        Run("wait 0.02");
        Assert.Equal(new Vector3(0, 90, 0).ToString(), cloud.eulerAngles.ToString());
        camera.position = cloud.position + new Vector3(0, 0, -10);
        Run("wait 0.02");
        Assert.Equal(new Vector3(0, 180, 0).ToString(), cloud.eulerAngles.ToString());
    }

    [Fact]
    public void GroundMeshIsTurnedInsideOut()
    {
        Race(1, 1);
        var mesh = Get<MeshFilter>("Ground").mesh;
        // Every normal points down, the first two indices of each triangle are in swapped order,
        // and the collider holds the same mesh instance.
        Assert.All(mesh.normals, n => Assert.Equal(new Vector3(0, -1, 0), n));
        Assert.Equal(new[] { 1, 0, 2, 1, 2, 3 }, mesh.GetTriangles(0));
        Assert.Same(mesh, Get<MeshCollider>("Ground").sharedMesh);
    }

    [Fact]
    public void MenuSceneLoaderPutsACopyOfTheMenuPrefabInTheScene()
    {
        Race(1, 1);
        Assert.True(Find("MenuUI(Clone)").activeInHierarchy);
        Assert.Null(Find("MenuUI"));
    }

    [Fact]
    public void ColorFollowsTheSliders()
    {
        Run("wait 2.1", "click MenuManager.PlayButton");
        Get<UnityEngine.UI.Slider>("redSlider").value = 0.2f;
        Get<UnityEngine.UI.Slider>("greenSlider").value = 0.4f;
        Get<UnityEngine.UI.Slider>("blueSlider").value = 0.6f;
        Run("wait 0.02");
        var color = Get<ColorPickerBySliders>("ColorPicker").color;
        Assert.Equal((0.2f, 0.4f, 0.6f, 1f), (color.r, color.g, color.b, color.a));
    }

    [Fact]
    public void FindChildByRecursiveTakesADirectChildFirstThenEachSubtree()
    {
        Race(1, 1);
        var canvas = Find("Canvas").transform;
        Assert.Same(Find("exceed").transform, canvas.FindChildByRecursive("exceed"));
        // The extra Liberate sits deeper, under FailPanal. The search must still return the
        // canvas's direct child, and give null for a name found nowhere.
        new GameObject("Liberate").transform.SetParent(Find("FailPanal").transform);
        Assert.Same(Find("Liberate").transform, canvas.FindChildByRecursive("Liberate"));
        Assert.Equal(Find("Liberate").transform.parent, canvas);
        Assert.Null(canvas.FindChildByRecursive("Nope"));
    }
}
